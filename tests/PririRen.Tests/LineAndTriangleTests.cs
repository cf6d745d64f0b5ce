/*
 * Tests a segment from (0,0,0) to (2,0,0): projection, distance, parameter lookup, offsets,
 * resizing, breaking, combining, transforms, bounds, tessellation and binary capture. It then
 * checks triangle measures. Near is shared with the arc tests and checks points to within 1e-9.
 */
using System.Collections.Generic;
using GarviZo;
using PririRen;
using Xunit;

namespace PririRen.Tests
{
	public class LineAndTriangleTests
	{
		/// <summary>
		/// Internal and static so that other test classes can import it with using static; on
		/// failure the message shows both points.
		/// </summary>
		internal static void Near(BasicPoint expected, BasicPoint actual)
		{
			Assert.True(BasicPoint.Distance(ref expected, ref actual) < 1e-9, "expected " + expected + " got " + actual);
		}

		private static readonly BasicLine line = new BasicLine(0, 0, 0, 2, 0, 0);

		[Fact]
		public void ProjectsMeasuresAndFindsParameters()
		{
			BasicPoint p = new BasicPoint(1, 5, 0), beyond = new BasicPoint(3, 1, 0);
			// (1,5,0) drops straight down to (1,0,0), 5 away. (3,1,0) lies past the end, so it is
			// clamped to (2,0,0); passing false projects onto the infinite line instead, giving
			// (3,0,0).
			Near(new BasicPoint(1, 0, 0), line.Project(ref p));
			Near(new BasicPoint(2, 0, 0), line.Project(ref beyond));
			Near(new BasicPoint(3, 0, 0), line.Project(ref beyond, false));
			Assert.Equal(5.0, line.Distance(p), 9);
			// The parameter is the distance along the segment divided by its length: 0.5/2 = 0.25.
			// A point off the line gives -1.
			Assert.Equal(0.25, line.GetParameter(new BasicPoint(0.5, 0, 0), true).Evaluate, 9);
			Assert.Equal(-1.0, line.GetParameter(p, true).Evaluate);
			Assert.Equal(2.0, line.Length, 9);
		}

		[Fact]
		public void OffsetsSideways_OrAlongTheViewWhenParallelToIt()
		{
			// An offset of 1 moves the line to y=-1, the right-hand side when walking from start
			// to end as seen from +Z.
			BasicLine offset = line.Offset(1.0);
			Near(new BasicPoint(0, -1, 0), offset.StartPoint);
			Near(new BasicPoint(2, -1, 0), offset.EndPoint);
			Assert.True(line.IsParallel(ref offset));

			BasicLine vertical = new BasicLine(0, 0, 0, 0, 0, 3);
			BasicVector z = new BasicVector(0, 0, 1);
			// A line running along the view direction has no sideways side, so the result is moved
			// along Z instead.
			Assert.Equal(new BasicLine(0, 0, 1, 0, 0, 4), vertical.Offset(5.0, ref z));
		}

		[Fact]
		public void ResizesFromEitherEndOrAroundAnAnchor()
		{
			// Resizing 0..2 to length 4: by default the end moves (0..4), and StartPt moves the
			// start (-2..2). With the anchor at t=0.5, x=1 stays fixed and each end ends up 2 away
			// (-1..3). A delta of 1 moves the end to 3.
			Assert.Equal(new BasicLine(0, 0, 0, 4, 0, 0), line.BuildWithLength(4.0));
			Assert.Equal(new BasicLine(-2, 0, 0, 2, 0, 0), line.BuildWithLength(4.0, PtToMove.StartPt));
			Assert.Equal(new BasicLine(-1, 0, 0, 3, 0, 0), line.BuildWithLength(4.0, PtToMove.EndPt, new TParameter(0.5)));
			Assert.Equal(new BasicLine(0, 0, 0, 3, 0, 0), line.BuildWithDeltaLength(1.0, PtToMove.EndPt));
		}

		[Fact]
		public void BreaksCombinesAndReverses()
		{
			List<IBasicGeometry> halves = line.Break(new List<TParameter> { new TParameter(0.5) });
			Assert.Equal(new IBasicGeometry[] { new BasicLine(0, 0, 0, 1, 0, 0), new BasicLine(1, 0, 0, 2, 0, 0) }, halves);
			// Breaking at a point on the line gives the same halves as breaking at the matching
			// parameter.
			Assert.Equal(halves, line.Break(new List<BasicPoint> { new BasicPoint(1, 0, 0) }));
			Assert.Equal(line, halves[0].BuildCombined(halves[1]));
			// A line cannot combine with a location, so the result is null.
			Assert.Null(line.BuildCombined(new BasicLocation()));
			Assert.Equal(new BasicLine(2, 0, 0, 0, 0, 0), line.BuildReversed());
			Assert.NotEqual(line, line.BuildReversed());
		}

		[Fact]
		public void TransformsBoundsAndTessellates()
		{
			BasicMatrix shift = new BasicMatrix(new double[,] { { 1, 0, 0, 5 }, { 0, 1, 0, 0 }, { 0, 0, 1, -1 } });
			// Matrix times line applies the shift (5,0,-1) to both ends.
			Assert.Equal(new BasicLine(5, 0, -1, 7, 0, -1), shift * line);

			BoundingBox box = new BoundingBox();
			new BasicLine(3, -1, 0, 1, 2, 4).AddToBounds(box);
			Near(new BasicPoint(1, -1, 0), box.Min);
			// The box takes the smallest and largest value of each coordinate over both ends,
			// whichever end holds them.
			Near(new BasicPoint(3, 2, 4), box.Max);

			BasicTesselation tess = new BasicTesselation();
			line.Tessellate(tess);
			Assert.Equal(line, tess.Lines[0]);
		}

		[Fact]
		public void CapturesToABinaryFileAndReadsBack()
		{
			BasicLine original = new BasicLine(1.5, -2, 3, 4, 5.25, -6);
			string file = original.BinarySerializeOut();
			Assert.Equal(original, BasicLine.BinarySerializeFrom(file));
			Assert.Equal("new BasicLine(1.5,-2,3,4,5.25,-6)", original.AsTestConstructor());
		}

		[Fact]
		public void TriangleMeasures()
		{
			BasicTriangle t = new BasicTriangle(new BasicPoint(0, 0, 0), new BasicPoint(2, 0, 0), new BasicPoint(0, 2, 0));
			// Right triangle with legs of 2: area 2·2/2 = 2, and the centroid is the mean of the
			// vertices, (2/3,2/3). The normal is +Z from the counterclockwise vertex order, and
			// reversing the triangle flips it.
			Assert.Equal(2.0, t.Area(), 9);
			Near(new BasicPoint(2.0 / 3, 2.0 / 3, 0), t.Centroid());
			Near(new BasicPoint(0, 0, 1), new BasicPoint() + t.Normal());
			Near(new BasicPoint(0, 0, -1), new BasicPoint() + t.Reversed().Normal());
			Assert.True(t.IsRectangular);

			BasicPoint uv = t.GetBarycentricCoordinate(new BasicPoint(0.5, 1, 0));
			// (0.5,1) = A + u(B−A) + v(C−A) with B−A = (2,0) and C−A = (0,2), so u=0.25 and v=0.5;
			// the cartesian call maps back to the point.
			Near(new BasicPoint(0.25, 0.5, 0), uv);
			Near(new BasicPoint(0.5, 1, 0), t.GetCartesianCoordinate(uv));

			Assert.True(t.HasAspectMax(1000.0, true));
			Assert.False(t.HasAspectMax(1000.0));
			Assert.False(t.IsDegenerate());
			// Collinear points make a degenerate triangle.
			Assert.True(new BasicTriangle(new BasicPoint(0, 0, 0), new BasicPoint(1, 1, 1), new BasicPoint(2, 2, 2)).IsDegenerate());
			Assert.False(BasicTriangle.Invalid.Valid);
		}
	}
}
