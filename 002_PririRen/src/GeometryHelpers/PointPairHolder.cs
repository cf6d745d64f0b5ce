/*
 * Holds one point or a pair of points by storing them as a BasicLine. A single point becomes a
 * zero-length line whose start and end coincide, so FirstPoint and SecondPoint then return the
 * same point. Each setter replaces the whole stored line rather than editing one end.
 */
using System.Runtime.CompilerServices;
using PririRen;
using GarviZo;


namespace GeometryHelpers
{
	internal struct PointPairHolder
	{
		private BasicLine line;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PointPairHolder(BasicPoint point)
		{
			this.line = new BasicLine(point, point);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PointPairHolder(BasicLine source)
		{
			// Copies the source's endpoints into a new line, so later calls on this holder never
			// touch the caller's line.
			this.line = new BasicLine(source);
		}
			
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetPoint(BasicPoint point)
		{
			this.line = new BasicLine(point, point);
		}
			
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetEndpoints(BasicPoint startPoint, BasicPoint endPoint)
		{
			this.line = new BasicLine(startPoint, endPoint);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicPoint FirstPoint()
		{
			return line.StartPoint;
		}
			
		[MethodImpl(MethodImplOptions.NoInlining)]
		public BasicPoint SecondPoint()
		{
			return line.EndPoint;
		}
	}

}
