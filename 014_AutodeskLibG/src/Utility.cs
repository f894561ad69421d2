/*
 * Converts angles between degrees and radians using the factor pi over 180.
 */
using System;
using SystemMath = System.Math;

namespace Autodesk.LibG
{
	internal class Utility
	{
		internal static double ConvertDegreesToRadians(double degrees) { return SystemMath.PI / 180.0 * degrees; }
		internal static double ConvertRadiusToDegrees(double radians) { return radians / (SystemMath.PI / 180.0); }
	}
}
