using System;

namespace GarviZo
{
	/// <summary>
	/// An affine transform: the first three rows of a 4x4 matrix (rotation, scale and
	/// translation in the fourth column) applied to points.
	/// </summary>
	public class BasicMatrix
	{
		private readonly double[,] m = new double[3, 4];

		/// <summary>Takes the rows given (three or four rows of four); the fourth row is taken as 0 0 0 1.</summary>
		public BasicMatrix(double[,] rows)
		{
			for (int r = 0; r < 3; r++)
				for (int c = 0; c < 4; c++)
					m[r, c] = rows[r, c];
		}

		public static BasicMatrix Identity()
		{
			return new BasicMatrix(new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 } });
		}

		/// <summary>The frame with the given axes as columns and origin as translation.</summary>
		internal static BasicMatrix FromFrame(BasicVector xAxis, BasicVector yAxis, BasicVector zAxis, BasicPoint origin)
		{
			return new BasicMatrix(new double[,] {
				{ xAxis.x, yAxis.x, zAxis.x, origin.x },
				{ xAxis.y, yAxis.y, zAxis.y, origin.y },
				{ xAxis.z, yAxis.z, zAxis.z, origin.z } });
		}

		public static BasicPoint operator *(BasicMatrix a, BasicPoint p)
		{
			if (ReferenceEquals(p, null)) return null;
			double[] v = new double[3];
			for (int r = 0; r < 3; r++)
				v[r] = a.m[r, 0] * p.x + a.m[r, 1] * p.y + a.m[r, 2] * p.z + a.m[r, 3];
			return new BasicPoint(v[0], v[1], v[2]);
		}

		public static BasicMatrix operator *(BasicMatrix a, BasicMatrix b)
		{
			double[,] res = new double[3, 4];
			for (int r = 0; r < 3; r++)
				for (int c = 0; c < 4; c++)
					res[r, c] = a.m[r, 0] * b.m[0, c] + a.m[r, 1] * b.m[1, c] + a.m[r, 2] * b.m[2, c] + (c == 3 ? a.m[r, 3] : 0.0);
			return new BasicMatrix(res);
		}

		/// <summary>The inverse affine transform (3x3 part by cofactors, then the translation).</summary>
		internal BasicMatrix Inverse()
		{
			double a = m[0, 0], b = m[0, 1], c = m[0, 2], d = m[1, 0], e = m[1, 1], f = m[1, 2], g = m[2, 0], h = m[2, 1], i = m[2, 2];
			double det = a * (e * i - f * h) - b * (d * i - f * g) + c * (d * h - e * g);
			double[,] inv = {
				{ (e * i - f * h) / det, (c * h - b * i) / det, (b * f - c * e) / det, 0 },
				{ (f * g - d * i) / det, (a * i - c * g) / det, (c * d - a * f) / det, 0 },
				{ (d * h - e * g) / det, (b * g - a * h) / det, (a * e - b * d) / det, 0 } };
			for (int r = 0; r < 3; r++)
				inv[r, 3] = -(inv[r, 0] * m[0, 3] + inv[r, 1] * m[1, 3] + inv[r, 2] * m[2, 3]);
			return new BasicMatrix(inv);
		}
	}

	/// <summary>A coordinate frame: an origin and its axes; Normal is the third axis.</summary>
	public class Point3d
	{
		public BasicPoint Origin;
		public BasicVector XAxis, YAxis, Normal;

		public Point3d() : this(new BasicPoint(), new BasicVector(0, 0, 1)) { }

		/// <summary>A frame at origin whose in-plane axes are derived from normal (global X and Y for a Z normal).</summary>
		public Point3d(BasicPoint origin, BasicVector normal)
		{
			Origin = origin;
			Normal = normal.GetNormalize();
			BasicVector reference = Math.Abs(Normal.x) < 0.9 ? new BasicVector(1, 0, 0) : new BasicVector(0, 1, 0);
			XAxis = (reference - Normal * reference.Dot(Normal)).GetNormalize();
			YAxis = Normal.Cross(XAxis);
		}
	}

	/// <summary>Maps points given in a local frame into global space.</summary>
	public class BasicTransformation
	{
		private readonly BasicMatrix matrix;

		private BasicTransformation(BasicMatrix matrix) { this.matrix = matrix; }

		/// <summary>The frame's coordinates, then m applied to them.</summary>
		public BasicTransformation(BasicMatrix m, Point3d frame)
			: this(m * BasicMatrix.FromFrame(frame.XAxis, frame.YAxis, frame.Normal, frame.Origin)) { }

		/// <summary>A frame at origin with normal as its axis; the frame's own axes are derived again from normal.</summary>
		public BasicTransformation(Point3d frame, BasicPoint origin, BasicVector normal)
			: this(BasicMatrix.Identity(), new Point3d(origin, normal)) { }

		public BasicTransformation Invert() { return new BasicTransformation(matrix.Inverse()); }

		public BasicPoint Transform(BasicPoint p) { return matrix * p; }
	}
}
