/*
 * Picks the end BuildWithLength moves; BasicArc treats anything but EndPt as the start.
 */
namespace PririRen
{
	public enum PtToMove : int
	{
		StartPt	= 0,
		EndPt	= 1,
		Both	= 2,
	}
}
