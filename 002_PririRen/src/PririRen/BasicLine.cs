/*
 * Represents a straight segment by its start and end points and answers geometric queries on it:
 * parametric evaluation, projection and distance, offsetting, resizing, splitting, transforming
 * and serialization. Parameters run from 0 at start to 1 at end, and ParametricPoint,
 * GetParameter, BuildWithLength and Break all share that convention. Projection underlies both
 * Distance and GetParameter. Every Build method returns a new line and leaves this one unchanged,
 * because the two fields are only written by constructors and by CreateFrom on its own local copy.
 */
using System.Collections.Generic;
using System;
using System.Diagnostics.Contracts;
using System.Globalization;

using System.Xml.Serialization;
using GarviZo;
using GarviZo.Unit;
using FENDETOSystem;

using System.Runtime.CompilerServices;
using System.IO;

namespace PririRen
{
	public struct BasicLine : IBasicLine, IBasicGeometry, ITestCaptureSupport
	{

		#region constructors
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicLine (IBasicLine l) {
			this.start = l.StartPoint;
			this.end= l.EndPoint;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicLine(BasicLine l) {
			this.start = l.start;
			this.end= l.end;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicLine (ref BasicLine l) {
			this.start = l.start;
			this.end= l.end;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicLine (ref BasicPoint startval, ref BasicPoint endval) {
			this.start = startval;
			this.end= endval;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicLine (BasicPoint startval, BasicPoint endval) {
			this.start = startval;
			this.end = endval;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicLine(double startX,double startY, double startZ, double endX, double endY, double endZ) {
			this.start = new BasicPoint(startX,startY,startZ);
			this.end = new BasicPoint(endX, endY, endZ);
		}

		/// <summary>
		/// Scales direction by half the length and steps both ways from center. Example: center
		/// (0,0,0), direction (1,0,0), length 4 gives (-2,0,0) to (2,0,0). The result has the
		/// requested length only when direction has unit length.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicLine (BasicPoint center, BasicVector direction, double length) {
			BasicVector v = direction*(length*0.5);
			this.start = center - v;
			this.end = center + v;
		}
		#endregion
	
		#region statics
		public bool Valid {[MethodImpl(MethodImplOptions.NoInlining)] get {return !start.isInvalid && !end.isInvalid;}}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BasicLine operator*(BasicMatrix m, BasicLine l) {
			// The cast holds because BuildTransformed always builds a BasicLine.
			return (BasicLine)l.BuildTransformed(m);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetMidpointExtents(out BasicPoint center, out BasicVector extents) {
			// extents is the half-vector from the midpoint to end, so center ± extents gives back
			// the two endpoints.
			center = (start + end) * 0.5;
			extents = (end - start) * 0.5;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicVector ParametricVector(TParameter t) {
			return (EndVector - StartVector) * (double)t + StartVector;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicPoint ParametricPoint (TParameter t) {
			return start + (EndVector - StartVector) * (double)t;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TParameter GetParameter (BasicPoint p, bool clamped) {
			return GetParameter(ref p, clamped);
		}
		/// <summary>
		/// Projects p onto the segment, clamped or not, and only when p equals its projection
		/// computes t from the first axis on which the direction is nonzero. A point off the line
		/// yields -1. A zero-length line yields 0 for a point at start.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TParameter GetParameter (ref BasicPoint p, bool clamped) {
			BasicPoint ret = Project(ref p, clamped);

			if (Config.EqualsBPoints(ref p, ref ret)) {
				BasicVector v = EndVector - StartVector;
				if (v.x != 0.0) {
					return new TParameter ((ret.x - start.x) / v.x);
				} else if (v.y != 0.0) {
					return new TParameter ((ret.y - start.y) / v.y);
				} else if (v.z != 0.0) {
					return new TParameter ((ret.z - start.z) / v.z);
				} else {
					return new TParameter (0.0);
				}
			}
			return new TParameter(-1.0f);
		}

		[XmlIgnore]
		public BasicPoint StartPoint {[MethodImpl(MethodImplOptions.NoInlining)] get {return start;}}
		[XmlIgnore]
		public BasicPoint EndPoint {[MethodImpl(MethodImplOptions.NoInlining)] get {return end;}}
		public BasicVector StartVector {[MethodImpl(MethodImplOptions.NoInlining)] get {return start.ToBasicVector;}}
		public BasicVector EndVector {[MethodImpl(MethodImplOptions.NoInlining)] get {return end.ToBasicVector;}}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicPoint Project (ref BasicPoint p) {
			return Project(ref p, true);
		}
		
		/// <summary>
		/// t is p's position along v as a fraction of the segment. Example: start (0,0,0), end
		/// (10,0,0), p (4,3,0) gives t = 40/100 = 0.4 and returns (4,0,0). With restrictToSegment,
		/// p (15,1,0) gives t = 1.5 and returns end. A zero-length line always returns start.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicPoint Project (ref BasicPoint p, bool restrictToSegment) {
			BasicVector v = EndVector - StartVector;
			double psd = v.LengthSq;
			
			if (psd == 0.0) {
				return start;
			} 
			double t = ((p - start) * v) / psd;
			
			if (restrictToSegment) {
				if (t < 0.0) {
					return start;
				} 
				if (t > 1.0) {
					return end;
				} 
			}
			return start + v * t;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double Distance(BasicPoint p) {
		    return Distance(ref p);
		}

		/// <summary>
		/// Measures to the clamped projection, so points beyond either end are measured to that
		/// endpoint.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public double Distance (ref BasicPoint p) {
			BasicPoint ret = Project(ref p);
			return BasicPoint.Distance(ref p, ref ret);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IBasicGeometry GetOffset(double dist, ref BasicVector zView) {
		    return Offset(dist, ref zView);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicLine Offset(double dist) {
		    // Offsetting without a view direction assumes the view looks along +Z.
		    BasicVector zView = new BasicVector(0.0, 0.0, 1.0);
		    return Offset(dist, ref zView);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicLine Offset (double dist, ref BasicVector zView) {
			// The side of the shift comes from d ^ zView. When the segment runs along zView, that
			// vector cannot be used, and both ends are shifted by zView itself instead of by dist.
			BasicVector d = EndVector - StartVector, n = d ^ zView;
			if((new BasicVector (start, end)).IsParallelTo(ref zView) == true) {
				return new BasicLine (start + zView, end + zView);
			} else {
				n = n.GetNormalize() * dist;
				return new BasicLine (start + n, end + n);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsParallel(ref BasicLine l) {
			BasicVector direction1 = EndVector - StartVector;
			BasicVector direction2 = l.EndVector - l.StartVector;
			return direction1.IsParallelTo(ref direction2);
		}

		[XmlIgnore]
		public double Length {[MethodImpl(MethodImplOptions.NoInlining)] get {return StartVector.Distance(EndVector);}}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicLine BuildWithDeltaLength(double delta, PtToMove ptToChange) {
			return (BasicLine)BuildWithLength (Length + delta, ptToChange);
		}

		/// <summary>
		/// Rescales the direction to finalLength. A growFrom inside [0,1] anchors at that parameter
		/// and splits the growth by it. Example: (0,0,0)-(10,0,0), length 4, growFrom 0.5 gives
		/// (3,0,0)-(7,0,0). Otherwise EndPt keeps start, giving (0,0,0)-(4,0,0), and any other
		/// choice keeps end. A zero-length line is returned unchanged, since it has no direction to
		/// scale.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IBasicGeometry BuildWithLength(double finalLength, PtToMove ptToChange, TParameter growFrom) {
			BasicVector v = EndVector - StartVector;
			double len = v.Length;
			if (len == 0.0) {
				return new BasicLine(start, end);
			}
			v *= finalLength / len;
			double g = growFrom.Evaluate;
			if (g >= 0.0 && g <= 1.0) {
				BasicPoint anchor = ParametricPoint(growFrom);
				return new BasicLine(anchor - v * g, anchor + v * (1.0 - g));
			}
			return ptToChange == PtToMove.EndPt 
				? new BasicLine(start, start + v) 
				: new BasicLine(end - v, end);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IBasicGeometry BuildWithLength(double finalLength, PtToMove ptToChange) {
			// Passing -1 as growFrom falls outside [0,1], so ptToChange decides which end moves.
			return BuildWithLength(finalLength, ptToChange, new TParameter(-1.0f));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicLine BuildWithLength(TParameter t) {
			return new BasicLine(start, ParametricPoint(t));
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IBasicGeometry BuildWithLength(double d) {
			return BuildWithLength(d, PtToMove.EndPt);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IBasicGeometry BuildReversed() {
			return new BasicLine(end, start);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Tessellate(BasicTesselation target) {
			target.Lines.Add(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void AddToBounds(BoundingBox b) {
			b.AddSafe(start);
			b.AddSafe(end);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IBasicGeometry BuildTransformed(BasicMatrix m) {
			return new BasicLine(m * start, m * end);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IBasicGeometry Clone() {
			return new BasicLine(start, end);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool Equals(object obj) {
			// Lines with reversed endpoints are not equal, because start is compared with start
			// and end with end.
			if (obj is BasicLine) {
				BasicLine other = (BasicLine)obj;
				return start == other.start && end == other.end;
			} 
			return false;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode() {
			// The hash comes from start.x alone.
			return start.x.GetHashCode();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString() {
			return string.Format("({0} {1})", start.ToString(), end.ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ITestCaptureSupport CreateFrom(BinaryReader reader) {
			// Reads start then end, the same order BinarySerializeOut writes them, so the two must
			// change together.
			var retVal = new BasicLine(0d,0d,0d,0d,0d,0d);
			retVal.start = new BasicPoint(reader);
			retVal.end = new BasicPoint(reader);
			return retVal;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BinarySerializeOut(BinaryWriter writer) {
			start.BinarySerializeOut(writer);
			end.BinarySerializeOut(writer);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public string BinarySerializeOut() {
			// Writes the line to a new temporary file and returns its name for BinarySerializeFrom
			// to read back.
			string  tmpFilename = FileTools.GetTempFileNameExtended(".bin");
			FileTools.WriteFileTempAsBinary(tmpFilename, this);
			return tmpFilename;
		}
			
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BasicLine BinarySerializeFrom(string sourceFilename) {
			BasicLine retVal = new BasicLine();
			return (BasicLine)FileTools.ReadFileTempAsBinary(sourceFilename, retVal);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string AsTestConstructor() {
			// Invariant culture keeps '.' as the decimal separator, so the text parses as the
			// six-double constructor in any locale.
			return string.Format("new BasicLine({0})", string.Join(",", new[] {StartPoint.x.ToString(CultureInfo.InvariantCulture), StartPoint.y.ToString(CultureInfo.InvariantCulture), StartPoint.z.ToString(CultureInfo.InvariantCulture), EndPoint.x.ToString(CultureInfo.InvariantCulture), EndPoint.y.ToString(CultureInfo.InvariantCulture), EndPoint.z.ToString(CultureInfo.InvariantCulture)}));
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetInfo(ref Dictionary<string, object> info) {
			// Dictionary.Add throws on duplicate keys, so calling this twice on one dictionary
			// fails. Unlike AsTestConstructor, these values use the current culture.
			info.Add("nX", this.start.x.ToString());
			info.Add("nY", this.start.y.ToString());
			info.Add("nZ", this.start.z.ToString());
			info.Add("nX1", this.end.x.ToString());
			info.Add("nY1", this.end.y.ToString());
			info.Add("nZ1", this.end.z.ToString());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private List<IBasicGeometry> BreakAtPoints (List<BasicPoint> a) {
			List<TParameter> scope = new List<TParameter> ();
			foreach (BasicPoint p in a) {
				// Parameters come from clamped projection, so each point is expected to lie on the
				// segment.
				scope.Add (GetParameter (p, true));
			}
			return Break (scope);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IBasicLine BuildWithStart(BasicPoint newStart) {
			return new BasicLine(newStart, this.end);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IBasicLine BuildWithEnd(BasicPoint newEnd) {
			return new BasicLine(this.start, newEnd);
		}
	    
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IBasicGeometry BuildCombined(IBasicGeometry extendWith) {
			if (extendWith is BasicLine) {
				BasicLine l = (BasicLine)extendWith;

				// The pieces must meet end to start. Only a BasicLine can be joined; any other
				// geometry gives null.
				Contract.Assert(this.end == l.start);
				return new BasicLine(this.start, l.end);
			}
			return null;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<IBasicGeometry> Break (List<TParameter> t) {
			List<IBasicGeometry> geoms = new List<IBasicGeometry>();
			// The caller's list gets 0 and 1 appended and is sorted in place. Consecutive
			// parameters then bound each piece. Example: [0.25] becomes [0, 0.25, 1], giving two
			// lines.
			t.Add (new TParameter (0.0));
			t.Add (new TParameter (1.0));
			t.Sort (delegate (TParameter x, TParameter y) {
				return x.Evaluate.CompareTo (y.Evaluate);
			});
			for (int i = 0; i < t.Count - 1; ++i) {
				TParameter t0 = t [i];
				TParameter t1 = t [i + 1];
				// Stops before any piece that would reach past the end point.
				if (t1.Evaluate > 1.0) {
					break;
				}
				geoms.Add (new BasicLine (ParametricPoint (t0), ParametricPoint (t1)));
			}
			return geoms;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public List<IBasicGeometry> Break (List<BasicPoint> p) {
			return BreakAtPoints (p);
		}
		#endregion

		private BasicPoint start;
		private BasicPoint end;


        #region equality
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator ==(BasicLine left, BasicLine right)
        {
            return left.Equals(right);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool operator !=(BasicLine left, BasicLine right)
        {
            return !left.Equals(right);
        }
		#endregion
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicPoint GetExtentPoint(BasicVector direction)
		{
			// Picks the endpoint farther along direction; when both project equally, EndPoint
			// wins.
			return direction.Dot(StartVector) > direction.Dot(EndVector) ? StartPoint : EndPoint;
		}
	}
}
