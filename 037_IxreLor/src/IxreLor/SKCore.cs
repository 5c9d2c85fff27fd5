/*
 * Declares interfaces that return radii for a path and index, and an integer colour.
 */
using System;
using System.Collections.Generic;

namespace IxreLor
{
	public interface ISSMCoupler
	{
		[System.CLSCompliant(false)]
		List<double> getRadius ( string path, int index );
	};


	public interface IShinkWrap
	{
		[System.CLSCompliant(false)]
		Int32 getColor();
	}
}
