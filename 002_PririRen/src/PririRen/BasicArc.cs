#region Using directives

using System;

using System.Collections.Generic;
using System.IO;
using System.Linq;

using GarviZo;
using GarviZo.Unit;

using FENDETOSystem;

using GarviZo;
using PririRen;

using System.Xml.Serialization;

#endregion
using System.Runtime.CompilerServices;

namespace PririRen
{
	public interface IBasicArc : IBasicGeometry
	{
		IBasicArc	BuildWithCenter( double radius )							;
		
        [XmlIgnore]
		double Radius															{ get; }
		[XmlIgnore]
		bool IsCircle															{ get; }

		Degree Sweep()															;
		Degree StartAngle()														;
		Degree EndAngle()														;
	}

    //! Arc
    /*! NOTE: This class assumes that the arc does not span more than 180 degrees unless it is a full circle.  Arcs with sweeps greater than 180
        are tessellated correctly, but things like the GetAngle() and RestrictAngletoSweep() methods assume less than 180. */
    public partial struct BasicArc : IBasicArc, IBasicGeometry, ITestCaptureSupport
	{
		#region Bits

		public		bool		Valid																				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return IsValidPoint(start) && IsValidPoint(end) && IsValidPoint(center) && !ReferenceEquals(normal, null) && normal.LengthSq > 0.0; } }

		#endregion

		#region Construction
		//! Copy
		[MethodImpl(MethodImplOptions.NoInlining)]
		public							BasicArc						( IBasicArc		a											)
		{
			this = (BasicArc)a;
		}
		//! Copy
		[MethodImpl(MethodImplOptions.NoInlining)]
		public							BasicArc						( ref BasicArc	a											)
		{
			this = a;
		}
		//! Copy
		[MethodImpl(MethodImplOptions.NoInlining)]
		public							BasicArc						( BasicArc		a											)
		{
			this = a;
		}

		//! Standard 3-point constructor, with vector normal
		[MethodImpl(MethodImplOptions.NoInlining)]
		public							BasicArc						(	ref BasicPoint		startval			,
																			ref BasicPoint		endval				,
																			ref BasicPoint		centerval			,
																			ref BasicVector		normalval			)	
		{
			start = startval;
			end = endval;
			center = centerval;
			normal = normalval;
		}
		//! Standard 3-point constructor, with vector normal
		[MethodImpl(MethodImplOptions.NoInlining)]
		public							BasicArc						(	BasicPoint			startval			,
																			BasicPoint			endval				,
																			BasicPoint			centerval			,
																			BasicVector			normalval			)	
		{
			start = startval;
			end = endval;
			center = centerval;
			normal = normalval;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public							BasicArc						(	double				startx				,
																			double				starty				,
																			double				startz				,
																			double				endx				,
																			double				endy				,
																			double				endz				,
																			double				centerx				,
																			double				centery				,
																			double				centerz				,
																			double				normalx				,
																			double				normaly				,
																			double				normalz				)
		{
			start = new BasicPoint(startx, starty, startz);
			end = new BasicPoint(endx, endy, endz);
			center = new BasicPoint(centerx, centery, centerz);
			normal = new BasicVector(normalx, normaly, normalz);
		}
		//! Draw a circle, passing freeform normal
		[MethodImpl(MethodImplOptions.NoInlining)]
		public							BasicArc						(	BasicPoint			centerval			,
																			double				radius				,
																			BasicVector			normalval			)	
		{
			// The circle starts and ends at angle 0 of the arc's plane.
			start = end = PointAtAngle(centerval, radius, normalval, 0.0);
			center = centerval;
			normal = normalval;
		}
		//! Draw an arc, specifying angles
		[MethodImpl(MethodImplOptions.NoInlining)]
		public							BasicArc						(	BasicPoint			centerval			,
																			double				radius				,
																			Degree				startAngle			,
																			Degree				endAngle			,
																			BasicVector			normalval			)
		{
			start = PointAtAngle(centerval, radius, normalval, startAngle);
			end = PointAtAngle(centerval, radius, normalval, endAngle);
			center = centerval;
			normal = normalval;
		}
		//! Draw an arc, specifying start, mid and end point
		[MethodImpl(MethodImplOptions.NoInlining)]
		public							BasicArc						(	BasicPoint			startpoint			,
																			BasicPoint			midpoint			,
																			BasicPoint			endpoint			)
		{
			// The centre is the circumcentre; the normal turns start -> mid -> end counterclockwise,
			// so the arc passes through midpoint.
			BasicVector a = startpoint - endpoint, b = midpoint - endpoint, axb = a ^ b;
			center = endpoint + ((b * a.LengthSq - a * b.LengthSq) ^ axb) * (1.0 / (2.0 * axb.LengthSq));
			start = startpoint;
			end = endpoint;
			normal = ((midpoint - startpoint) ^ (endpoint - midpoint)).GetNormalize();
		}
		//! Draw an arc, specifying start, end and radius
		[MethodImpl(MethodImplOptions.NoInlining)]
		public							BasicArc						(	BasicPoint			startpoint			,
																			BasicPoint			endpoint			,
																			double				radius				,
																			BasicVector			normalvect			)
		{
			// The centre lies on the chord's bisector, on the side that gives a counterclockwise sweep
			// of at most 180 degrees about the normal; a radius under half the chord gives its midpoint.
			BasicVector chord = endpoint - startpoint;
			double half = chord.Length / 2.0;
			double h = Math.Sqrt(Math.Max(0.0, radius * radius - half * half));
			center = (startpoint + endpoint) * 0.5 + (normalvect ^ chord).GetNormalize() * h;
			start = startpoint;
			end = endpoint;
			normal = normalvect;
		}
		#endregion

		#region Operations - Geometry

		[MethodImpl(MethodImplOptions.NoInlining)]
		private					BasicPoint		PointAlong			(	BasicVector			direction	,
																			double				distance	)
		{																											
			return null;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public					IBasicArc			BuildWithCenter			(	BasicPoint		center		)
		{																											
			return new BasicArc(start, end, center, normal);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public					IBasicArc			BuildWithStart			(	BasicPoint		newStart	)
		{																											
			return new BasicArc(newStart, end, center, normal);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public					IBasicArc			BuildWithEnd			(	BasicPoint		newEnd		)
		{																											
			return new BasicArc(start, newEnd, center, normal);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public					IBasicArc			BuildWithStartEnd		(	BasicPoint		newStart	,
																				BasicPoint		newEnd		)
		{																											
			return new BasicArc(newStart, newEnd, center, normal);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public					IBasicArc			BuildWithCenter			(	double				radius		)
		{																											
			return new BasicArc(start, end, radius, normal);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public					IBasicGeometry		BuildReversed			(											)
		{																											
			return new BasicArc(end, start, center, normal * -1.0);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public					bool				IsDegenerateCenter		(											)
        {
			return !IsValidPoint(center) || Radius.EQZero();
		}

		#region Angle-related methods

		//! Find the angle of the line connecting the arc's center with the target point
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			Degree			GetAngle			(	BasicPoint			target		)
		{	
			// A target at the center has no direction, so 0 degrees is returned and no transform
			// is built.
			if( target == Center ) 
			{ 
				return new Degree(0);
			}

            // Angles are measured in the arc's own plane: the target is moved into a frame at
            // Center with Normal as its axis, so X and Y are in-plane offsets.
            BasicTransformation bt = new BasicTransformation				(	BasicMatrix.Identity					() , 
																				new Point3d					( Center , Normal )		);
			BasicPoint pt = (BasicPoint) bt.Invert().Transform( target );

			// On-axis cases return exact 0, 90, 180 or 270 so that points within tolerance of an
			// axis don't come back as 359.999 or similar.
			if( pt.Y.EQZero() )
			{
				if( pt.X >= 0 ) { return new Degree(0);   }
				else { return new Degree(180);  }
			}
			if( pt.X.EQZero() )
			{
				if( pt.Y >= 0 ) { return new Degree(90);   }
				else { return new Degree(270);  }
			}
            // Atan2 returns -180..180 degrees; the loop below folds negatives into 0..360, e.g.
            // -90 becomes 270.
            double r = Math.Atan2(pt.Y, pt.X);
            Degree a = new Degree(r * 180.0 / Math.PI);
            while (a.Value < 0.0) { a = a.Value + 360; }	// converts angle to 0 -> +360 degrees

			return a;
		}

		//! Returns FALSE if angle is "outside" of the arc, in other words, if the angle is between the global end and the global start
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			bool			RestrictAngleToSweep	(	ref Degree			angle		)
		{
			if( Valid == false ) { return false; }						// paranoid bail

            Degree start = StartAngle();
            Degree end = EndAngle();

			// normal case
			if( ( start < end && ( angle >= start && angle <= end ) ) )
			{
				return true;		// did not need to restrict
			}

			// check when start angle is greater than the end angle
			if( start > end )
			{
				// With start greater than end the sweep wraps through 0, e.g. start 300 and end 60
				// covers 300..360 and 0..60.
				if	(	( angle >= start ) 
					||	angle <= end 
					)
				{
					return true;	// did not need to restrict 
				}
			}
            // When the angle falls outside, it is clamped to the smaller of start and end. With
            // start 30 and end 90, an angle of 120 becomes 30, not the nearer 90.
            angle = ( start > end ) ? end : start;
			return false;
		}

		//! Returns the point on the arc at the given angle
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			BasicPoint		GetPoint				(	Degree				angle		,
																	bool				restrict	)
		{
			if( Valid == false ) { return null; }									// paranoid bail
			// With restrict set, an angle outside the sweep gives null rather than the clamped
			// point.
			if( restrict == true ) { if( RestrictAngleToSweep( ref angle ) == false ) { return null; } } 

			// The point is built in the arc's plane, in the frame GetAngle measures in.
			return PointAtAngle( Center , Radius , Normal , angle );
		}

		//! Return the start angle
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			Degree			StartAngle				(										)
		{
			return GetAngle( StartPoint );
		}

		//! Return the end angle
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			Degree			EndAngle				(										)
		{
			return GetAngle( EndPoint );
		}

		//! Return the angle between the given start and end points
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			Degree			Sweep				(										)
		{
			// calculate how much to sweep given our start and end points
			Degree angle;
			Degree start = StartAngle();
			Degree end = EndAngle();

            // Start 30 and end 90 give 60. Start 300 and end 60 give |240| = 240, which becomes
            // 360 - 240 = 120, the wrapped sweep.
            angle = Math.Abs(start - end);

			// Equal start and end give 0 here; a full circle sweeps the whole 360.
			if( start > end || IsCircle )
			{
				angle = 360.0 - angle;
			}
			return angle;
		}

		//! Determine if the given point is in the sweep of the arc NOTE: assumes the point is known to be of the correct radius
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			bool			PointInSweep			(	BasicPoint			p			)
		{
			Degree angle = GetAngle( p );
			return RestrictAngleToSweep( ref angle );

		}

		#endregion

		//! Classify the sweep between two angles
		[MethodImpl(MethodImplOptions.NoInlining)]
		private	SweepRange		ClassifySweep	(	Degree			start		,
													Degree			end			)
		{
			double	sa = start.ToRadians();
			double	ea = end.ToRadians();
			double	sweep = ea - sa;
			// The sweep is wrapped into [0, 2π), so a result near 2π means start and end nearly
			// coincide on the far side.
			if( sweep < 0 ) { sweep += Math.PI * 2.0; }

			if( Math.Abs( sweep ) > ( Math.PI * 2.0 - IVectorCalc.BasicTolerance ) ) // full circle
			{
				return SweepRange.FullCircle;
			}
			if( Math.Abs( sweep ) < IVectorCalc.BasicTolerance	) 	// 0 length really
			{
				return SweepRange.ZeroLength;
			}
			// SmallArc is strictly under π; exactly 180 degrees is classed as LargeArc.
			if( sweep < Math.PI )	// smallarc
			{
				return SweepRange.SmallArc;
			}
			return SweepRange.LargeArc;
		}

		//! Project an offset arc (on same plane as this arc) to the target point
		[MethodImpl(MethodImplOptions.NoInlining)]
		private	void					ComputeOffsetEnds	(	Degree				start					,
																Degree				end						, 
																BasicVector			normal					, 
																double				distance				, 
																BasicPoint		cpt						, 
																out BasicPoint	startpt					, 
																out BasicPoint	endpt					)
		{
            double s;
            // This is π/180, so degree values become radians.
            double	radians						= .01745329251944;
			double	sa							= start * radians;
			double	ea							= end * radians;
			double	sweep						= ea - sa;

			// make sure the sweep goes the right direction
            if (sweep < 0) { sweep += Math.PI * 2.0; }

			Point3d xy						= new Point3d( new BasicPoint( ) , normal );

            BasicTransformation transform             = new BasicTransformation	(	xy									,
																						xy.Origin, normal					);

			// A zero distance just projects the end angles at the current radius with no tangent
			// shift.
			if( distance.EQZero() ) 
			{
				startpt		= cpt + (BasicVector			) transform.Transform( new BasicPoint( Radius * Math.Cos( sa ) , Radius * Math.Sin( sa ) ) );
				endpt		= cpt + (BasicVector			) transform.Transform( new BasicPoint( Radius * Math.Cos( ea ) , Radius * Math.Sin( ea ) ) );
				return;
			}

			// At 180 degrees or more the offset is applied to the other side of the arc. With
			// radius 10 and distance 2, s is -12 here and -8 below.
			if( sweep >= 3.1415926535897931 ) // if more than 180 degrees needs to be swapped... for whyever it is
			{
				s					= Radius * -1.0 - distance;
			}
			else
			{
				s					= -Radius + distance ;
			}

			// (cos, sin) scaled by the radius plus s times the perpendicular (-sin, cos) moves
			// each end along the tangent by s in the plane frame.
			startpt 			= cpt + (BasicVector			) transform.Transform( new BasicPoint( Radius * Math.Cos( sa ) - s * Math.Sin( sa ) , Radius * Math.Sin( sa ) + s * Math.Cos( sa ) ) );
			endpt				= cpt + (BasicVector			) transform.Transform( new BasicPoint( Radius * Math.Cos( ea ) - s * Math.Sin( ea ) , Radius * Math.Sin( ea ) + s * Math.Cos( ea ) ) );
		}

		//! Get the bounds of the arc
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			BoundingBox		Bounds					(											)
		{
            BoundingBox	bb					= new BoundingBox();

			AddToBounds( (BoundingBox			) bb );
			return bb;
		}

		//! Build an offset arc in the same plane that is starDist from the current center
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			BasicArc		BuildOffset				(	double				dist			,
																	bool				allowReversal	)
		{
			Degree		startAngle			=			StartAngle				(											);
			Degree		endAngle			=			EndAngle				(											);

			// offsets only occur on the same plane, so we use whatever vectors we want
			BasicVector		zview				=			Normal;

			BasicPoint		startpt, endpt;

			ComputeOffsetEnds					(			startAngle				,
															endAngle				, 
															zview					, 
															dist					, 
															Center					,
															out startpt				, 
															out endpt				);
			// let us know which case this arc has been composed from, 
			// then we can deal with that as applicable
			switch( IsCircle ? SweepRange.FullCircle : ClassifySweep		(			startAngle				, 
															endAngle				) )	
			{
				// zero length, we will assume it's a point that has flipped to one side
				case SweepRange.ZeroLength:
				{
					// A zero-length arc is offset to a circle of the same radius, shifted one
					// radius in ±X and using a +Z normal whatever Normal is.
					if( dist < 0 )
					{
						return new BasicArc			(			Center + ( new BasicVector( Radius , 0 ) ) ,
																Radius ,
																new BasicVector( 0 , 0 , 1 )						);
					}
					else
					{
						return new BasicArc			(			Center - ( new BasicVector( Radius , 0 ) ) ,
																Radius ,
																new BasicVector( 0 , 0 , 1 )						);
					}
				}
				// full circle - report point on circle
				// on the side of the circle we are drawing it on
				case SweepRange.FullCircle:
				{
					// A full circle gets the concentric circle of radius Radius + dist in its own
					// plane, so dist below -Radius yields a negative radius.
					return new BasicArc			(			Center ,
															Radius + dist ,
															Normal												);
				}
			}

			// if we are inset too far -- beyond a 180 degree turn -- then flip the sweep to match what happens with a 
			// degenerate circle.  This maintains continuity
			if( Sweep( ) >= 180 && startpt.DistanceTo( endpt ) > System.Math.Abs( dist * 2 ) && allowReversal == true )
			{
				// swap start and end
				BasicPoint	swap				= startpt;
							startpt				= endpt;
							endpt				= swap;
			}
			return new BasicArc				(			startpt ,
														endpt ,
														Center ,
														zview									);
		}

		//! Tessellate a sequence of offset arcs
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			IBasicGeometry	GetOffset			(	double				dist		,
																ref BasicVector		zView		)
		{
			// When zView matches the arc normal, the offset stays in the plane and BuildOffset
			// handles it; otherwise points are sampled below.
			if( Normal.NormEquals( zView ) ) { return BuildOffset	(	dist				,
																		true				); }

			// will need to calculate center point
			double angle = Normal.FindAngle(zView,true).ToRadians();

            double rad = Radius;
			Degree startAngle = GetAngle( StartPoint );
			Degree sweep =  Sweep( );
			double dx1,dy1, dx2,dy2,a1,dist2,L;
            List<BasicPoint> tess = new List<BasicPoint>();
            // The sweep is sampled every 5 degrees from the start angle; a sweep through 0
            // degrees runs on past 360.
            for ( Degree i = 0 ; i <= sweep ; i += 5.0 )
			{
				Degree newangle = i + startAngle;
				dx1 = Math.Sin( newangle.ToRadians() );
				dy1 = Math.Cos( newangle.ToRadians() );
                dx2 = Math.Sin( newangle.ToRadians() + angle );
                dy2 = Math.Cos( newangle.ToRadians() + angle );
                a1 = Math.Atan2( dy1, dx1 );
                // Math.Sin(π) is about 1.2e-16, not 0, so dist2 is dist scaled by a tiny factor.
                // The Sin(angle) divisor blows up as the views align.
                dist2 = dist * Math.Abs( ( Math.Abs( Math.Cos( newangle.ToRadians() - a1 ) ) * Math.Sin( ( System.Math.PI ) ) * Radius ) / ( Math.Sin( newangle.ToRadians() - a1 + System.Math.PI / 2 ) * Math.Abs(
                    Math.Sin( angle ) ) ) );

							 // Tan(angle) is 0 when zView is parallel or antiparallel to Normal,
							 // which makes L infinite. Only the exactly parallel case is caught
							 // above.
							 L = Math.Abs(rad / Math.Tan(angle ));

				// correct for inner offset end going over the center point
                double apy = Center.Y + ( dy2 * ( Radius - dist2 ) );
                double opy = Center.Y + ( dy2 * ( Radius - dist ) );
                int checksign = Math.Sign( ( Center.Y - apy ) * ( -Center.Y + opy ) );
                // A negative sign means the adjusted and plain offsets fall on opposite sides of
                // the center in Y, so dist2 is remapped before use.
                if ( checksign < 0 ) { dist2 = dist2 * Math.Sign( Math.Abs( ( Center.Y - apy ) - ( -Center.Y + opy ) ) - 2 * Radius ) + Radius; }

                double p1o, p1n;
                p1n = ( Math.Sqrt( ( Math.Pow( L * dx1 + Center.X, 2 ) ) + ( Math.Pow( L * dy1 + Center.Y, 2 ) ) ) ) - L;
                p1o = ( Math.Sqrt( ( Math.Pow( dx2 * ( Radius - dist ) + Center.X, 2 ) ) + ( Math.Pow( dy2 * ( Radius - dist ) + Center.Y, 2 ) ) ) ) - L;
                double p2o, p2n;
                p2o = ( Math.Sqrt( ( Math.Pow( dx2 * ( Radius - dist ) + Center.X, 2 ) ) + ( Math.Pow( dy2 * ( Radius - dist ) + Center.Y, 2 ) ) ) ) - L;
                p2n = ( Math.Sqrt( ( Math.Pow( dx2 * ( Radius - dist2 ) + Center.X, 2 ) ) + ( Math.Pow( dy2 * ( Radius - dist2 ) + Center.Y, 2 ) ) ) ) - L;

                if ( ( p1o - p1n ) * ( p2o - p2n ) < 0 ) { dist2 = dist2 * Math.Sign( Math.Abs( ( p1n - p1o ) - ( p2n - p2o ) ) - 2 * Radius ) + Radius; }

                tess.Add(new BasicPoint( 	Center.X + ( dx2 * ( Radius - dist2 ) ) , 
											Center.Y + ( dy2 * ( Radius - dist2 ) )
							));
			}
			return Geometry.FromPoints( tess );
		}

		#region Tessellation

		//! Tessellate using the current tolerance
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			List<BasicPoint>	Tessellate		(	double				tolerance		)
		{
			Degree sweep				= Sweep( );

			double circ					= 2 * System.Math.PI * Radius;
            // The point count is the sweep's share of the circumference divided by tolerance, with
            // at least 2. Radius 10, tolerance 1 and a 90 degree sweep give (int)(62.83 × 0.25) =
            // 15. A zero tolerance gives infinity, cast to int.
            int numPts                  = Math.Max(2, (int)(circ / tolerance * (sweep / 360.0)));

            return InitTessellate(numPts);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public			List<BasicPoint>	Tessellate		(										)
		{
			return Tessellate(DefaultTolerance);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private			int				PointCount						(	double					tolerance		)
		{

			Degree sweep				= Sweep( );

			// tessellation based on tolerance
			double circ					= (Math.PI / 180) * Radius * 360;
			// This is the same count as Tessellate(double) but without the lower bound of 2, so it
			// can be 0.
			return (int)(circ/tolerance * (sweep/360));
		}

		//! Actually tessellate the arc
		[MethodImpl(MethodImplOptions.NoInlining)]
		private			List<BasicPoint>	InitTessellate						(	int						numPts			)
		{
			List<BasicPoint>		pts									= new List<BasicPoint>( );

			// initialize the arc's starting point and setup our divisions
            Degree current = StartAngle();
            Degree sweep = Sweep();

            Degree steps = sweep / (double)numPts;
            for (int i = 0; i < numPts; i++)
            {
                // Points are taken in the arc's plane, in the frame GetAngle measures in.
                BasicPoint v = PointAtAngle(Center, Radius, Normal, current);
                pts.Add(v);
                current += steps;
            }

            // EndPoint is appended rather than computed, so the last segment ends exactly at the
            // end point with no drift from the angle steps. The result has numPts + 1 points.
            BasicPoint p = EndPoint;
            pts.Add(p);

			return pts;
		}

		//! Add points
		[MethodImpl(MethodImplOptions.NoInlining)]
		private			void		AddPoints					(	ref List<BasicPoint>	points			,
																	int						count			,
																	bool					reverse			)
		{
		}

		//! Tessellate the curve to another object that can deal with the points
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			void		Tessellate					(		BasicTesselation			target		)
		{
            target.AddPath(Tessellate(target.StepSize));
		}

		#endregion
		//! Build a transformed copy of the arc
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			IBasicGeometry				BuildTransformed				(			BasicMatrix			m				)
		{
			// The normal is the cross product of the images of the arc's in-plane axes, so the arc
			// keeps its own turning also under a transform that reverses handedness (a mirror).
			Point3d frame = new Point3d( center , normal );
			BasicPoint c = m * center;
			return new BasicArc(m * start, m * end, c, ((m * (center + frame.XAxis) - c) ^ (m * (center + frame.YAxis) - c)).GetNormalize());
		}

		//! Add the arc's bounds to a bounding box object
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			void						AddToBounds						(			BoundingBox			b				)
		{
			b.AddSafe(start);
			b.AddSafe(end);
			// The circle's extremes along each axis, where the sweep reaches them.
			foreach( BasicVector axis in new[] { new BasicVector(1, 0, 0), new BasicVector(0, 1, 0), new BasicVector(0, 0, 1) } )
			{
				BasicVector inPlane = InPlane(axis);
				if( inPlane.Length.EQZero() ) { continue; }
				foreach( double side in new[] { 1.0, -1.0 } )
				{
					BasicPoint p = center + inPlane.GetNormalize() * (side * Radius);
					if( IsCircle || PointInSweep(p) ) { b.AddSafe(p); }
				}
			}
        }

		#region Parametrics
		//! Get the parameter of a given point
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			TParameter					GetParameter					(			BasicPoint				p			,
																							bool					clamped		)
		{
			return GetParameter(ref p, clamped);
		}

		//! Ref to GetParameter
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			TParameter					GetParameter					(	ref		BasicPoint				p			,
																							bool					clamped		)
		{
			// -1 for a point off the circle, or past the end when clamped; otherwise the share of the
			// sweep from the start to the point's angle.
			BasicVector v = p - center;
			BasicVector inPlane = InPlane(v);
			BasicPoint onCircle = center + inPlane.GetNormalize() * Radius;
			if( inPlane.Length.EQZero() || !Config.EqualsBPoints(ref p, ref onCircle) ) { return new TParameter(-1.0); }
			double angle = GetAngle(p) - StartAngle();
			if( angle < 0.0 ) { angle += 360.0; }
			double t = angle / Sweep();
			if( clamped && t > 1.0 ) { return new TParameter(-1.0); }
			return new TParameter(t);
		}

		//! Build the point of the curve at the given parameter
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			BasicPoint					ParametricPoint					(			TParameter				t			)
		{
			double u = t.Evaluate;
			if( u == 0.0 ) { return start; }
			if( u == 1.0 ) { return end; }
			return PointAtAngle(center, Radius, normal, StartAngle() + Sweep() * u);
		}

		//! Build the vector at the given parameter
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			BasicVector					ParametricVector				(			TParameter				t			)
		{
			return ParametricPoint(t).ToBasicVector;
		}
		#endregion
		//! Clone
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			IBasicGeometry				Clone							(											)
		{
			// A struct copy made through the BasicArc copy constructor, returned boxed as
			// IBasicGeometry.
			return new BasicArc											(	this										);
		}
        #endregion
		#region Handle the basics of a curve
		//! Start of the arc
		public 			BasicPoint				StartPoint				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return start; } }
		//! End of arc
		public 			BasicPoint				EndPoint				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return end; } }
		//! Starting point vector
		public			BasicVector				StartVector				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return start.ToBasicVector; } }
		//! Ending point vector
		public			BasicVector				EndVector				{ [MethodImpl(MethodImplOptions.NoInlining)] get { return end.ToBasicVector; } }

        [XmlIgnore]
        //! Length of the curve
        public			double					Length					{ [MethodImpl(MethodImplOptions.NoInlining)] get { return Radius * Sweep() * Math.PI / 180.0; } }

		//! Build a new curve that has a specific length
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			IBasicGeometry			BuildWithLength			(	double				finalLength				,
																			PtToMove			ptToChange				, 
																			TParameter			growFrom				)
		{
			// Centre, radius and normal stay; the sweep becomes finalLength / Radius. With growFrom
			// in [0,1] the point at that parameter stays fixed, else ptToChange picks the end that
			// moves (EndPt the end, otherwise the start, as BasicLine does).
			double radius = Radius;
			if( radius == 0.0 ) { return new BasicArc(this); }
			double sweep = finalLength / radius * 180.0 / Math.PI;
			double g = growFrom.Evaluate;
			Degree from, to;
			if( g >= 0.0 && g <= 1.0 )
			{
				double anchor = StartAngle() + Sweep() * g;
				from = anchor - sweep * g;
				to = anchor + sweep * (1.0 - g);
			}
			else if( ptToChange == PtToMove.EndPt )
			{
				from = StartAngle();
				to = from + sweep;
			}
			else
			{
				to = EndAngle();
				from = to - sweep;
			}
			return new BasicArc(PointAtAngle(center, radius, normal, from), PointAtAngle(center, radius, normal, to), center, normal);
		}

		//! Default is to grow entire curve in relation to the whole
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			IBasicGeometry			BuildWithLength			(	double				finalLength				,
																			PtToMove			ptToChange				)
		{
			return BuildWithLength(finalLength, ptToChange, new TParameter(-1.0));
		}

		//! Build a copy of this geometry with the given final length, keeping the start point
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			IBasicGeometry			BuildWithLength			(	double				value					)
		{
			return BuildWithLength(value, PtToMove.EndPt);
		}
		#endregion

		#region Object overrides

		//! Allows direct comparison of one BasicArc with another
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override	bool						Equals							(	object				obj				)      
        {
			if( obj is BasicArc )
			{
				BasicArc other = (BasicArc)obj;
				return start == other.start && end == other.end && center == other.center && AsPoint(normal) == AsPoint(other.normal);
			}
			return false;
		}

		//! avoids a compiler warning
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override	int							GetHashCode						(											)	   
        {
            return start.x.GetHashCode();
		}

        public bool IsCircle																	{ [MethodImpl(MethodImplOptions.NoInlining)] get { return start == end; } }

		//! Convert the object to a string
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string						ToString							(											)      
		{
			return string.Format("({0} {1} {2} {3})", start.ToString(), end.ToString(), center.ToString(), normal.ToString());
		} 
		#endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        public					FENDETOSystem.ITestCaptureSupport			CreateFrom				(	BinaryReader		reader							)
		{
			// Reads start, end, centre and normal in the order BinarySerializeOut writes them.
			return new BasicArc(new BasicPoint(reader), new BasicPoint(reader), new BasicPoint(reader), new BasicPoint(reader).ToBasicVector);
		}

		//! Standard
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			void		BinarySerializeOut							(	BinaryWriter	writer							)
		{
			start.BinarySerializeOut(writer);
			end.BinarySerializeOut(writer);
			center.BinarySerializeOut(writer);
			AsPoint(normal).BinarySerializeOut(writer);
        }

        #region ITest overrides
        //! Standard
        [MethodImpl(MethodImplOptions.NoInlining)]
        public			string		BinarySerializeOut							(												)
        {
			string tmpFilename = FileTools.GetTempFileNameExtended(".bin");
			FileTools.WriteFileTempAsBinary(tmpFilename, this);
			return tmpFilename;

		}

		//! This is reserved for calling from Monitor for serialized test creation and comparison; this should be a static
		//! method that creates a BasicArc object and hands it to the caller.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static			BasicArc	BinarySerializeFrom							(	string			sourceFilename					)
		{
			return (BasicArc)FileTools.ReadFileTempAsBinary(sourceFilename, new BasicArc());
			}

		//! This is an overridden method standard to all our supporting classes
		[MethodImpl(MethodImplOptions.NoInlining)]
		public					string		AsTestConstructor							(												)
		{
			// C# source that recreates this arc through the twelve-double constructor.
			return string.Format("new BasicArc({0})", string.Join(",", new[] { start.x, start.y, start.z, end.x, end.y, end.z, center.x, center.y, center.z, normal.x, normal.y, normal.z }.Select(v => v.ToString(System.Globalization.CultureInfo.InvariantCulture))));
		}

		#region info
		//! Show object info for debugging
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			void						GetInfo						(	ref Dictionary<string,object>			info			)
		{
			info.Add("nX", start.x.ToString());
			info.Add("nY", start.y.ToString());
			info.Add("nZ", start.z.ToString());
			info.Add("nX1", end.x.ToString());
			info.Add("nY1", end.y.ToString());
			info.Add("nZ1", end.z.ToString());
			info.Add("cX", center.x.ToString());
			info.Add("cY", center.y.ToString());
			info.Add("cZ", center.z.ToString());
			info.Add("Radius", Radius.ToString());
		}
		#endregion
        #endregion
		[MethodImpl(MethodImplOptions.NoInlining)]
		private							List<IBasicGeometry>			BreakAtPoints		(	List<BasicPoint>					points		)
		{
			List<TParameter> scope = new List<TParameter>();
			foreach( BasicPoint p in points )
			{
				scope.Add(GetParameter(p, true));
			}
			return Break(scope);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public			IBasicGeometry				BuildCombined					(	IBasicGeometry				extendWith		)
        {

			// Joins an arc of the same circle that starts where this one ends; anything else gives null.
			if( extendWith is BasicArc )
			{
				BasicArc a = (BasicArc)extendWith;
				if( end == a.start && center == a.center && normal.NormEquals(a.normal) )
				{
					return new BasicArc(start, a.end, center, normal);
				}
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public			List<IBasicGeometry>		Break							(	List<TParameter>			tlist			)
		{
			// As BasicLine.Break: 0 and 1 are added to the caller's list, which is sorted in place,
			// and a sub-arc is built between neighbouring parameters up to the first above 1.
			List<IBasicGeometry> geoms = new List<IBasicGeometry>();
			tlist.Add(new TParameter(0.0));
			tlist.Add(new TParameter(1.0));
			tlist.Sort((x, y) => x.Evaluate.CompareTo(y.Evaluate));
			for( int i = 0; i < tlist.Count - 1; ++i )
			{
				if( tlist[i + 1].Evaluate > 1.0 ) { break; }
				geoms.Add(new BasicArc(ParametricPoint(tlist[i]), ParametricPoint(tlist[i + 1]), center, normal));
			}
			return geoms;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public			List<IBasicGeometry>		Break							(	List<BasicPoint>			p				)
		{
			return BreakAtPoints(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public			BasicPoint					GetExtentPoint					(	BasicVector					direction		)
		{
			// The farthest along direction of the ends and of the circle's extreme point, where the
			// sweep reaches it; on a tie EndPoint.
			BasicPoint best = EndPoint;
			if( direction.Dot(StartVector) > direction.Dot(best.ToBasicVector) ) { best = StartPoint; }
			BasicVector inPlane = InPlane(direction);
			if( !inPlane.Length.EQZero() )
			{
				BasicPoint extreme = center + inPlane.GetNormalize() * Radius;
				if( ( IsCircle || PointInSweep(extreme) ) && direction.Dot(extreme.ToBasicVector) > direction.Dot(best.ToBasicVector) ) { best = extreme; }
			}
			return best;
		}

		#region Arc-specific items
		public				BasicPoint			Center			{ [MethodImpl(MethodImplOptions.NoInlining)] get { return center; } }
		public				BasicVector			Normal			{ [MethodImpl(MethodImplOptions.NoInlining)] get { return normal; } }
		public				double				Radius			{ [MethodImpl(MethodImplOptions.NoInlining)] get { return (start - center).Length; } }
		#endregion

		private				BasicPoint			start, end, center;
		private				BasicVector			normal;

		//! Step along the arc used when no tolerance is given
		private const		double				DefaultTolerance = 1.0;

		//! True for a point that is set and not invalid
		[MethodImpl(MethodImplOptions.NoInlining)]
		private	static	bool			IsValidPoint	(	BasicPoint			p			)
		{
			return !ReferenceEquals(p, null) && !p.isInvalid;
		}

		//! A vector's coordinates as a point, null for an unset vector, so vectors compare by value
		[MethodImpl(MethodImplOptions.NoInlining)]
		private	static	BasicPoint		AsPoint			(	BasicVector			v			)
		{
			return ReferenceEquals(v, null) ? null : new BasicPoint(v.x, v.y, v.z);
		}

		//! The part of v that lies in the arc's plane
		[MethodImpl(MethodImplOptions.NoInlining)]
		private			BasicVector		InPlane			(	BasicVector			v			)
		{
			return v - normal * (v.Dot(normal) / normal.LengthSq);
		}

		//! The point at an angle in the plane of the frame GetAngle measures in
		[MethodImpl(MethodImplOptions.NoInlining)]
		private	static	BasicPoint		PointAtAngle	(	BasicPoint			c			,
															double				radius		,
															BasicVector			n			,
															Degree				angle		)
		{
			Point3d frame = new Point3d(c, n);
			double a = angle.ToRadians();
			return c + frame.XAxis * (radius * Math.Cos(a)) + frame.YAxis * (radius * Math.Sin(a));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public			static			bool			operator ==							(	BasicArc			left			, 
																									BasicArc			right			)
		{
			return left.Equals(right);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public			static			bool			operator !=							(	BasicArc			left			, 
																									BasicArc			right			)
		{
			return !left.Equals(right);
		}
	}
 }
