/*
 * Builds one line, one triangle and one arc from fixed coordinates and writes each to the console
 * with its measures through composite format strings.
 */
using System;
using GarviZo;
using PririRen;

// Builds a line, a triangle and an arc and prints their measures.
static class Program
{
	static void Main()
	{
		BasicLine line = new BasicLine(0, 0, 0, 3, 4, 0);
		Console.WriteLine("line {0}: length {1}, offset by 1 {2}", line, line.Length, line.Offset(1.0));

		// Each vertex uses the two-coordinate BasicPoint constructor, so all three lie in the
		// plane z = 0.
		BasicTriangle triangle = new BasicTriangle(new BasicPoint(0, 0), new BasicPoint(2, 0), new BasicPoint(0, 2));
		Console.WriteLine("triangle {0}: area {1}, centroid {2}, normal {3}", triangle, triangle.Area(), triangle.Centroid(), triangle.Normal());

		BasicArc arc = new BasicArc(new BasicPoint(1, 0), new BasicPoint(0, 1), new BasicPoint(-1, 0));
		Console.WriteLine("arc {0}: radius {1}, sweep {2}, length {3}", arc, arc.Radius, arc.Sweep(), arc.Length);
	}
}
