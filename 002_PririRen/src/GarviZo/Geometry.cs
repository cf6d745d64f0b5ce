/*
 * Wraps an ordered list of points as a polyline behind IBasicGeometry, reachable only through
 * FromPoints because Polyline is private. Every Build method and Clone returns a new Polyline over
 * a fresh list and leaves this one unchanged; BuildWithLength at the start is done by reversing,
 * trimming at the end and reversing back.
 */
using System.Collections.Generic;
using System.Linq;
using PririRen;

namespace GarviZo
{
	public static class Geometry
	{
		/// <summary>A polyline through the points, in order.</summary>
		public static IBasicGeometry FromPoints(List<BasicPoint> points)
		{
			return new Polyline(points);
		}

		private class Polyline : IBasicGeometry
		{
			private readonly List<BasicPoint> points;

			public Polyline(IEnumerable<BasicPoint> points) { this.points = points.ToList(); }

			public double Length
			{
				get
				{
					double len = 0.0;
					// Sums the distances between neighbouring points, so fewer than two points
					// give 0.
					for (int i = 1; i < points.Count; i++) len += points[i].DistanceTo(points[i - 1]);
					return len;
				}
			}

			public bool Valid { get { return points.Count >= 2 && points.All(p => p.Valid); } }

			public void Tessellate(BasicTesselation target) { target.AddPath(new List<BasicPoint>(points)); }

			public void AddToBounds(BoundingBox b) { points.ForEach(b.AddSafe); }

			public IBasicGeometry BuildTransformed(BasicMatrix m) { return new Polyline(points.Select(p => m * p)); }

			public IBasicGeometry BuildReversed() { return new Polyline(Enumerable.Reverse(points)); }

			public IBasicGeometry Clone() { return new Polyline(points); }

			/// <summary>Joins a polyline that starts where this one ends; anything else gives null.</summary>
			public IBasicGeometry BuildCombined(IBasicGeometry extendWith)
			{
				Polyline other = extendWith as Polyline;
				// The ends must match exactly under BasicPoint equality, with no tolerance; the
				// shared point is kept once by skipping the other polyline's first point.
				if (other == null || points.Last() != other.points.First()) return null;
				return new Polyline(points.Concat(other.points.Skip(1)));
			}

			public IBasicGeometry BuildWithLength(double length) { return BuildWithLength(length, PtToMove.EndPt); }

			/// <summary>Cuts or extends (along the last segment) at the end, or at the start unless EndPt is given.</summary>
			public IBasicGeometry BuildWithLength(double finalLength, PtToMove ptToChange)
			{
				if (ptToChange != PtToMove.EndPt)
					return ((Polyline)((Polyline)BuildReversed()).BuildWithLength(finalLength, PtToMove.EndPt)).BuildReversed();
				List<BasicPoint> result = new List<BasicPoint> { points[0] };
				double left = finalLength;
				for (int i = 1; i < points.Count; i++)
				{
					double seg = points[i].DistanceTo(points[i - 1]);
					// The last segment is always taken, so a longer length extends past the end:
					// for (0,0),(1,0) and length 3, seg is 1 and the new end is (0,0) + (1,0)*3 =
					// (3,0).
					if (seg >= left || i == points.Count - 1)
					{
						result.Add(seg == 0.0 ? points[i] : points[i - 1] + (points[i] - points[i - 1]) * (left / seg));
						break;
					}
					result.Add(points[i]);
					left -= seg;
				}
				return new Polyline(result);
			}

			public void GetInfo(ref Dictionary<string, object> info) { info.Add("Points", points.Count.ToString()); }
		}
	}
}
