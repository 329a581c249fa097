/*
 * Reference systems against which an altitude may be measured.
 */
using Zendenia.Data;

namespace Zendenia.Devices
{
	public enum AltitudeReferenceSystem
	{
		Unspecified,
		Terrain,
		Ellipsoid,
		Geoid,
		Surface
	}
}
