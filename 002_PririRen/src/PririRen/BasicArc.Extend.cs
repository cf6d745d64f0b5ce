using System.Runtime.CompilerServices;
using GarviZo;

namespace PririRen
{
	public partial struct BasicArc
	{
		//! A full circle through startval about centerval: it starts and ends at startval
		[MethodImpl(MethodImplOptions.NoInlining)]
		public							BasicArc						(	BasicPoint			startval			,
																			BasicPoint			centerval			,
																			BasicVector			normalval			)
		{
			start = end = startval;
			center = centerval;
			normal = normalval;
		}

		//! The same start, centre and normal, ending at newEnd; the end fixes the sweep
		[MethodImpl(MethodImplOptions.NoInlining)]
		public					BasicArc			BuildExtendTo			(	BasicPoint		newEnd		)
		{
			return new BasicArc(start, newEnd, center, normal);
		}
	}
}
