using System;
using System.Collections.Generic;

namespace GarviZo
{
	/// <summary>Tolerances shared by the geometry.</summary>
	public static class IVectorCalc
	{
		public static double BasicTolerance = 1e-6;
	}

	public static class Config
	{
		/// <summary>Two points are equal when they lie within the basic tolerance of each other.</summary>
		public static bool EqualsBPoints(ref BasicPoint a, ref BasicPoint b)
		{
			return BasicPoint.Distance(ref a, ref b) <= IVectorCalc.BasicTolerance;
		}
	}

	public static class DoubleExtensions
	{
		public static bool EQZero(this double d) { return Math.Abs(d) <= IVectorCalc.BasicTolerance; }
	}

	/// <summary>A curve parameter; 0 is the start, 1 the end, -1 off the curve.</summary>
	public class TParameter
	{
		private readonly double value;
		public TParameter(double value) { this.value = value; }
		public double Evaluate { get { return value; } }
		public static explicit operator double(TParameter t) { return t.value; }
	}

	/// <summary>An angle in degrees; converts to and from double freely.</summary>
	public struct Degree
	{
		public double Value;
		public Degree(double value) { Value = value; }
		public double ToRadians() { return Value * Math.PI / 180.0; }
		public static implicit operator Degree(double d) { return new Degree(d); }
		public static implicit operator double(Degree d) { return d.Value; }
		public override string ToString() { return Value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
	}

	public enum SweepRange { ZeroLength, SmallArc, LargeArc, FullCircle }

	/// <summary>The text form a point is read from: coordinates separated by commas or by white space.</summary>
	public enum ParseStyle { CommaSeparated, SpaceSeparated }

	public interface IBasicLine
	{
		BasicPoint StartPoint { get; }
		BasicPoint EndPoint { get; }
	}

	/// <summary>Axis-aligned bounds; empty until the first valid point is added.</summary>
	public class BoundingBox
	{
		public BasicPoint Min { get; private set; }
		public BasicPoint Max { get; private set; }

		public void AddSafe(BasicPoint p)
		{
			if (ReferenceEquals(p, null) || p.isInvalid) return;
			if (Min == null) { Min = new BasicPoint(p.x, p.y, p.z); Max = new BasicPoint(p.x, p.y, p.z); return; }
			Min = new BasicPoint(Math.Min(Min.x, p.x), Math.Min(Min.y, p.y), Math.Min(Min.z, p.z));
			Max = new BasicPoint(Math.Max(Max.x, p.x), Math.Max(Max.y, p.y), Math.Max(Max.z, p.z));
		}
	}

	/// <summary>Collects what curves tessellate into: whole lines and point paths.</summary>
	public class BasicTesselation
	{
		public List<IBasicLine> Lines = new List<IBasicLine>();
		public List<List<BasicPoint>> Paths = new List<List<BasicPoint>>();
		/// <summary>The step along a curve between two tessellated points.</summary>
		public double StepSize = 1.0;
		public void AddPath(List<BasicPoint> path) { Paths.Add(path); }
	}
}

namespace GarviZo.Unit
{
	public class Millimeter
	{
		public double Value;
		public Millimeter(double value) { Value = value; }
	}
}
