/*
 * Shared contract for curve geometry such as BasicArc: output to a tessellation or bounding box,
 * copies built by the Build methods, plus length, validity and debug info.
 */
using System.Collections.Generic;

using GarviZo;

namespace PririRen
{
	public interface IBasicGeometry
	{
		void			Tessellate				( BasicTesselation target )					;
		void			AddToBounds				( BoundingBox b )							;
		IBasicGeometry	BuildTransformed		( BasicMatrix m )							;
		IBasicGeometry	BuildReversed			( )											;
		/// <summary>
		/// BasicArc returns null when the other geometry cannot be joined, so callers must check.
		/// </summary>
		IBasicGeometry	BuildCombined			( IBasicGeometry extendWith )				;
		IBasicGeometry	BuildWithLength			( double length )							;
		IBasicGeometry	BuildWithLength			( double finalLength , PtToMove ptToChange )	;
		IBasicGeometry	Clone					( )											;

		double Length															{ get; }
		bool Valid																{ get; }

		void			GetInfo					( ref Dictionary<string,object> info )		;
	}
}
