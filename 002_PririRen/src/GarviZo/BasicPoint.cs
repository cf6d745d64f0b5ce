/*
 * Holds a mutable 3-D point with value equality, NaN-based invalidity, binary serialization and
 * arithmetic that mixes points with BasicVector: a point minus a point gives a vector, and a point
 * plus or minus a vector gives a point. Each operator returns a new instance and leaves its
 * operands unchanged, so only writes to the fields or properties change a point. The BinaryReader
 * constructor reads x, y and z in the order BinarySerializeOut writes them, since C# evaluates
 * arguments left to right.
 */
using System;
using System.Globalization;
using System.IO;

namespace GarviZo
{
	/// <summary>
	/// A point in space. Compared by value; a point whose coordinates are NaN is invalid.
	/// </summary>
	public class BasicPoint
	{
		public double x, y, z;

		/// <summary>
		/// The coordinates keep their default 0.0, so a new point is the origin and is valid.
		/// </summary>
		public BasicPoint() { }
		public BasicPoint(double x, double y) : this(x, y, 0.0) { }
		public BasicPoint(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }

		/// <summary>Reads the three coordinates that BinarySerializeOut writes.</summary>
		public BasicPoint(BinaryReader reader) : this(reader.ReadDouble(), reader.ReadDouble(), reader.ReadDouble()) { }

		/// <summary>
		/// Each read builds a new instance, so changing one invalid point never affects another.
		/// </summary>
		public static BasicPoint InvalidPoint { get { return new BasicPoint(double.NaN, double.NaN, double.NaN); } }

		public double X { get { return x; } set { x = value; } }
		public double Y { get { return y; } set { y = value; } }
		public double Z { get { return z; } set { z = value; } }

		/// <summary>
		/// One NaN coordinate is enough to make the point invalid; infinite coordinates still count
		/// as valid.
		/// </summary>
		public bool isInvalid { get { return double.IsNaN(x) || double.IsNaN(y) || double.IsNaN(z); } }
		public bool Valid { get { return !isInvalid; } }

		public BasicVector ToBasicVector { get { return new BasicVector(x, y, z); } }

		public void BinarySerializeOut(BinaryWriter writer)
		{
			writer.Write(x);
			writer.Write(y);
			writer.Write(z);
		}

		public static double Distance(ref BasicPoint a, ref BasicPoint b) { return (b - a).Length; }
		public double DistanceTo(BasicPoint p) { return (p - this).Length; }

		public static BasicPoint operator +(BasicPoint a, BasicPoint b) { return new BasicPoint(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static BasicPoint operator /(BasicPoint a, double d) { return new BasicPoint(a.x / d, a.y / d, a.z / d); }
		public static BasicPoint operator *(BasicPoint a, double d) { return new BasicPoint(a.x * d, a.y * d, a.z * d); }
		public static BasicVector operator -(BasicPoint a, BasicPoint b) { return new BasicVector(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static BasicPoint operator +(BasicPoint a, BasicVector v) { return new BasicPoint(a.x + v.x, a.y + v.y, a.z + v.z); }
		public static BasicPoint operator -(BasicPoint a, BasicVector v) { return new BasicPoint(a.x - v.x, a.y - v.y, a.z - v.z); }
		public static explicit operator BasicVector(BasicPoint p) { return p.ToBasicVector; }

		public static bool operator ==(BasicPoint a, BasicPoint b)
		{
			if (ReferenceEquals(a, b)) return true;
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
			// The comparison is exact, with no tolerance (Config.EqualsBPoints gives that).
			// double.Equals treats NaN as equal to NaN, so two InvalidPoint values compare equal
			// here.
			return a.x.Equals(b.x) && a.y.Equals(b.y) && a.z.Equals(b.z);
		}
		public static bool operator !=(BasicPoint a, BasicPoint b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is BasicPoint && this == (BasicPoint)obj; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() * 397) ^ (z.GetHashCode() * 7919); }

		public override string ToString()
		{
			// The invariant culture keeps the decimal separator a dot in every locale, so the
			// commas only separate coordinates, as in "(1, 0.5, 0)".
			return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
		}
	}
}
