/*
 * Exercises arc and location geometry: arcs built from three points, from angles, from a radius or
 * as full circles, then tessellated, offset, transformed, reversed, broken, combined, bounded,
 * resized and serialized. It also uses a bare location through the shared geometry interface. Most
 * arcs lie in the XY plane with normal +Z, so angles run counterclockwise from +X around the
 * center. Points are compared within 1e-9 by Near, imported from the line tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using GarviZo;
using PririRen;
using Xunit;
using static PririRen.Tests.LineAndTriangleTests;

namespace PririRen.Tests
{
	public class ArcAndLocationTests
	{
		private static readonly BasicVector Z = new BasicVector(0, 0, 1);
		// A quarter of the unit circle, counterclockwise from (1,0) to (0,1).
		private static readonly BasicArc quarter = new BasicArc(new BasicPoint(1, 0), new BasicPoint(0, 1), new BasicPoint(0, 0), Z);

		[Fact]
		public void BuildsEachWayWithTheRightCircleAndSweep()
		{
			// With no normal given, the circle through (1,0), (0,1) and (-1,0) is the unit circle
			// at the origin. Going from the first point through the second to the third runs
			// counterclockwise, so the normal is +Z, the sweep is 180 degrees and the length is π.
			BasicArc half = new BasicArc(new BasicPoint(1, 0), new BasicPoint(0, 1), new BasicPoint(-1, 0));
			Near(new BasicPoint(0, 0), half.Center);
			Near(new BasicPoint(0, 0, 1), new BasicPoint() + half.Normal);
			Assert.Equal(1.0, half.Radius, 9);
			Assert.Equal(0.0, half.StartAngle().Value, 9);
			Assert.Equal(180.0, half.EndAngle().Value, 9);
			Assert.Equal(180.0, half.Sweep().Value, 9);
			Assert.Equal(Math.PI, half.Length, 9);
			Assert.True(half.PointInSweep(new BasicPoint(0, 1)));
			// (0,-1) is on the circle but at 270 degrees, outside the 0–180 sweep.
			Assert.False(half.PointInSweep(new BasicPoint(0, -1)));

			Assert.Equal(90.0, quarter.Sweep().Value, 9);
			Assert.Equal(Math.PI / 2, quarter.Length, 9);

			// Center (1,1) and radius 2: angle 0 gives (1+2,1) = (3,1), and angle 90 gives (1,1+2)
			// = (1,3).
			BasicArc byAngles = new BasicArc(new BasicPoint(1, 1), 2.0, new Degree(0), new Degree(90), Z);
			Near(new BasicPoint(3, 1), byAngles.StartPoint);
			Near(new BasicPoint(1, 3), byAngles.EndPoint);

			// The unit radius puts the center at the origin, and the +Z normal selects the
			// 90-degree counterclockwise path.
			BasicArc byRadius = new BasicArc(new BasicPoint(1, 0), new BasicPoint(0, 1), 1.0, Z);
			Near(new BasicPoint(0, 0), byRadius.Center);
			Assert.Equal(90.0, byRadius.Sweep().Value, 9);

			// Center and radius alone make a full circle that starts at angle 0, at (2+3,0), with
			// length 2π·3 = 6π.
			BasicArc circle = new BasicArc(new BasicPoint(2, 0), 3.0, Z);
			Assert.True(circle.IsCircle);
			Assert.False(quarter.IsCircle);
			Near(new BasicPoint(5, 0), circle.StartPoint);
			Assert.Equal(6 * Math.PI, circle.Length, 9);
			Assert.True(circle.Valid && !circle.IsDegenerateCenter());
		}

		[Fact]
		public void TessellatesAndOffsetsOntoCircles()
		{
			BasicArc arc = new BasicArc(new BasicPoint(10, 0), new BasicPoint(0, 10), new BasicPoint(0, 0), Z);
			List<BasicPoint> points = arc.Tessellate(1.0);
			// Tolerance 1.0 on radius 10 gives 16 points, all on the circle, and the last one is
			// exactly the end point.
			Assert.Equal(16, points.Count);
			foreach (BasicPoint p in points)
				Assert.Equal(10.0, p.DistanceTo(arc.Center), 4);
			Assert.Equal(arc.EndPoint, points[points.Count - 1]);

			// The offset stays concentric: both ends are the same distance from the unchanged
			// center. Viewing along +Z gives the same arc, and a zero offset leaves the end where
			// it was.
			BasicArc offset = arc.BuildOffset(2.0, false);
			Assert.Equal(offset.StartPoint.DistanceTo(arc.Center), offset.EndPoint.DistanceTo(arc.Center), 9);
			Assert.Equal(arc.Center, offset.Center);
			BasicVector view = new BasicVector(0, 0, 1);
			Assert.Equal(offset, arc.GetOffset(2.0, ref view));
			Near(arc.EndPoint, arc.BuildOffset(0.0, false).EndPoint);

			// A full circle sweeps 360 degrees and offsets to the concentric circle in its plane.
			List<BasicPoint> round = new BasicArc(new BasicPoint(0, 0), 10.0, Z).Tessellate(1.0);
			// The full circle gives 63 points with index 31 in the middle, so that point lands at
			// 180 degrees, (-10,0).
			Assert.Equal(63, round.Count);
			Near(new BasicPoint(-10, 0), round[31]);
			BasicVector side = new BasicVector(0, -1, 0);
			// A circle with normal (0,-1,0), offset by 2, grows from radius 1 to radius 3 about
			// the same center and keeps its normal.
			BasicArc ring = new BasicArc(new BasicPoint(1, 2, 3), 1.0, side).BuildOffset(2.0, false);
			Assert.Equal(new BasicPoint(1, 2, 3), ring.Center);
			Assert.Equal(3.0, ring.Radius, 9);
			Assert.True(ring.Normal.NormEquals(side));

			// An arc in the XZ plane is tessellated and evaluated in that plane.
			BasicArc upright = new BasicArc(new BasicPoint(1, 0, 0), new BasicPoint(0, 0, 1), new BasicPoint(0, 0, 0), side);
			foreach (BasicPoint p in upright.Tessellate(0.1))
				Assert.Equal(0.0, p.Y, 9);
			Near(new BasicPoint(0, 0, 1), upright.GetPoint(new Degree(90), false));

			// Seen along another direction, an arc through angle 0 is still sampled.
			BasicVector tilted = new BasicVector(0, 1, 1);
			// Angles 300 to 60 wrap through 0, and the offset seen along (0,1,1) still has
			// non-zero length.
			Assert.True(new BasicArc(new BasicPoint(0, 0), 10.0, new Degree(300), new Degree(60), Z).GetOffset(1.0, ref tilted).Length > 0);
		}

		[Fact]
		public void TransformsReversesBreaksCombinesBoundsAndResizes()
		{
			// The 3x4 matrix holds rotation on the left and translation in the last column, here
			// +5 in X, so the quarter moves to center (5,0).
			BasicMatrix shift = new BasicMatrix(new double[,] { { 1, 0, 0, 5 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 } });
			BasicArc moved = (BasicArc)quarter.BuildTransformed(shift);
			Assert.Equal(new BasicArc(new BasicPoint(6, 0), new BasicPoint(5, 1), new BasicPoint(5, 0), Z), moved);
			// A mirror keeps the arc's own sweep: it does not turn into the complement.
			BasicArc arc = new BasicArc(new BasicPoint(6, 2), new BasicPoint(4, 6), new BasicPoint(-3, 5));
			// Negating X sends (4,6) to (-4,6). The mirrored arc still passes through that point
			// with the same length, so it keeps its own part of the circle.
			BasicArc mirrored = (BasicArc)arc.BuildTransformed(new BasicMatrix(new double[,] { { -1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 } }));
			Assert.Equal(arc.Length, mirrored.Length, 9);
			Assert.True(mirrored.PointInSweep(new BasicPoint(-4, 6)));

			BasicArc reversed = (BasicArc)quarter.BuildReversed();
			Assert.Equal(quarter.EndPoint, reversed.StartPoint);
			Assert.Equal(90.0, reversed.Sweep().Value, 9);
			// Reversal swaps the ends and keeps the 90-degree sweep, but equality depends on
			// direction, so the reversed arc is not equal to the original.
			Assert.NotEqual(quarter, reversed);
			Assert.True(new BasicArc() == new BasicArc());
			Assert.False(quarter != new BasicArc(quarter));

			// t=0.5 splits the quarter at 45 degrees, at (√0.5,√0.5), and each piece sweeps 45
			// degrees.
			List<IBasicGeometry> pieces = quarter.Break(new List<TParameter> { new TParameter(0.5) });
			Assert.Equal(2, pieces.Count);
			Near(new BasicPoint(Math.Sqrt(0.5), Math.Sqrt(0.5)), ((BasicArc)pieces[0]).EndPoint);
			Assert.Equal(45.0, ((BasicArc)pieces[1]).Sweep().Value, 9);
			Assert.Equal(quarter, pieces[0].BuildCombined(pieces[1]));
			// Combining works only when this piece's end meets the other piece's start, so the
			// reverse order gives null.
			Assert.Null(pieces[1].BuildCombined(pieces[0]));
			Assert.Equal(0.5, quarter.GetParameter(((BasicArc)pieces[0]).EndPoint, true).Evaluate, 9);
			// A point that is not on the arc gives the parameter -1.
			Assert.Equal(-1.0, quarter.GetParameter(new BasicPoint(0, -1), true).Evaluate);

			// The upper half circle from (1,0) to (-1,0) passes through (0,1), so the box reaches
			// y=1 even though neither end does.
			BoundingBox box = new BasicArc(new BasicPoint(1, 0), new BasicPoint(-1, 0), new BasicPoint(0, 0), Z).Bounds();
			Near(new BasicPoint(-1, 0, 0), box.Min);
			Near(new BasicPoint(1, 1, 0), box.Max);
			// Along (-1,1) the score -cosθ+sinθ peaks at 135 degrees, outside the quarter, so the
			// end point (0,1) wins. Along (1,1) the score peaks at 45 degrees, which is inside the
			// sweep.
			Near(new BasicPoint(0, 1), quarter.GetExtentPoint(new BasicVector(-1, 1, 0)));
			Near(new BasicPoint(Math.Sqrt(0.5), Math.Sqrt(0.5)), quarter.GetExtentPoint(new BasicVector(1, 1, 0)));

			// A length of π on the unit circle is 180 degrees, so by default the end moves to
			// (-1,0). With StartPt the start moves instead, and the length is still π.
			Near(new BasicPoint(-1, 0), ((BasicArc)quarter.BuildWithLength(Math.PI)).EndPoint);
			Assert.Equal(Math.PI, quarter.BuildWithLength(Math.PI, PtToMove.StartPt).Length, 9);
		}

		[Fact]
		public void RoundTripsThroughXmlAndBinaryCapture()
		{
			BasicArc arc = new BasicArc(new BasicPoint(1, 2, 0), new BasicPoint(-1, 2, 0), new BasicPoint(0, 2, 0), Z);
			XmlSerializer serializer = new XmlSerializer(typeof(BasicArcSerialized));
			StringWriter xml = new StringWriter();
			// BasicArcSerialized wraps the arc for XmlSerializer, writes a BasicArc element, and
			// converts back to BasicArc on assignment.
			serializer.Serialize(xml, new BasicArcSerialized(arc));
			Assert.Contains("<BasicArc", xml.ToString());
			BasicArc back = (BasicArcSerialized)serializer.Deserialize(new StringReader(xml.ToString()));
			Assert.Equal(arc, back);

			Assert.Equal(arc, BasicArc.BinarySerializeFrom(arc.BinarySerializeOut()));
			// The constructor text lists start, end, center and normal, with three numbers each.
			Assert.Equal("new BasicArc(1,2,0,-1,2,0,0,2,0,0,0,1)", arc.AsTestConstructor());
		}

		[Fact]
		public void LocationWorksAsGeometry()
		{
			IBasicGeometry location = new BasicLocation(1, 2, 3);
			BasicMatrix shift = new BasicMatrix(new double[,] { { 1, 0, 0, 1 }, { 0, 1, 0, 1 }, { 0, 0, 1, 1 } });
			// The shift by (1,1,1) moves (1,2,3) to (2,3,4).
			BasicPoint moved = (BasicLocation)location.BuildTransformed(shift);
			Assert.Equal(new BasicPoint(2, 3, 4), moved);

			BoundingBox box = new BoundingBox();
			location.AddToBounds(box);
			// Added to an empty box, the location becomes its corner; a location has zero length.
			Assert.Equal(new BasicPoint(1, 2, 3), box.Max);
			Assert.Equal(0.0, location.Length);

			BasicLocation l = (BasicLocation)location;
			Assert.Equal(0.0, l.GetParameter(new BasicPoint(1, 2, 3), true).Evaluate);
			// GetParameter is 0 at the location itself and -1 anywhere else.
			Assert.Equal(-1.0, l.GetParameter(new BasicPoint(1, 2, 4), true).Evaluate);
			BasicLocation fromPoint = new BasicPoint(4, 5, 6);
			Assert.Equal(new BasicPoint(4, 5, 6), (BasicPoint)fromPoint);
			Assert.Equal(new BasicPoint(1, 2, 3), (BasicPoint)new BasicLocation("(1, 2, 3)", ParseStyle.CommaSeparated));
			Assert.Equal(new BasicPoint(1, 2, 3), (BasicPoint)BasicLocation.BinarySerializeFrom(l.BinarySerializeOut()));
			// A null location converts to a null point.
			Assert.Null((BasicPoint)(BasicLocation)null);
		}
	}
}
