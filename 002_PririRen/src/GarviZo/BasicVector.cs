using System;

namespace GarviZo
{
	/// <summary>
	/// A direction or displacement in space. <c>*</c> between vectors is the dot product and
	/// <c>^</c> the cross product.
	/// </summary>
	public class BasicVector
	{
		public double x, y, z;

		public BasicVector(double x, double y) : this(x, y, 0.0) { }
		public BasicVector(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
		public BasicVector(BasicPoint from, BasicPoint to) : this(to.x - from.x, to.y - from.y, to.z - from.z) { }

		public static BasicVector Delta(ref BasicPoint a, ref BasicPoint b) { return new BasicVector(a, b); }

		public double LengthSq { get { return x * x + y * y + z * z; } }
		public double Length { get { return Math.Sqrt(LengthSq); } }

		public static BasicVector operator *(BasicVector v, double d) { return new BasicVector(v.x * d, v.y * d, v.z * d); }
		public static BasicVector operator +(BasicVector a, BasicVector b) { return new BasicVector(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static BasicVector operator -(BasicVector a, BasicVector b) { return new BasicVector(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static double operator *(BasicVector a, BasicVector b) { return a.Dot(b); }
		public static BasicVector operator ^(BasicVector a, BasicVector b) { return a.Cross(b); }

		public double Dot(BasicVector v) { return x * v.x + y * v.y + z * v.z; }
		public BasicVector Cross(BasicVector v) { return new BasicVector(y * v.z - z * v.y, z * v.x - x * v.z, x * v.y - y * v.x); }
		public BasicVector GetNormalize() { return this * (1.0 / Length); }
		public double Distance(BasicVector v) { return (this - v).Length; }

		/// <summary>True for the same or the opposite direction, and for a zero vector.</summary>
		public bool IsParallelTo(ref BasicVector v) { return Cross(v).Length <= IVectorCalc.BasicTolerance * Length * v.Length; }

		/// <summary>True when the two vectors are perpendicular.</summary>
		public bool IsSquaredTo(BasicVector v) { return Math.Abs(Dot(v)) <= IVectorCalc.BasicTolerance * Length * v.Length; }

		/// <summary>True when both point the same way, whatever their lengths.</summary>
		public bool NormEquals(BasicVector v) { return GetNormalize().Distance(v.GetNormalize()) <= IVectorCalc.BasicTolerance; }

		/// <summary>
		/// The angle between the two vectors, 0 to 180 when directed; otherwise the angle between
		/// the lines they span, 0 to 90.
		/// </summary>
		public Degree FindAngle(BasicVector v, bool directed)
		{
			double c = Math.Max(-1.0, Math.Min(1.0, Dot(v) / (Length * v.Length)));
			double a = Math.Acos(directed ? c : Math.Abs(c)) * 180.0 / Math.PI;
			return new Degree(a);
		}

		public override string ToString() { return new BasicPoint(x, y, z).ToString(); }
	}
}
