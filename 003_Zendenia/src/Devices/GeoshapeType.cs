/*
 * Geographic shape kinds: point, circle, path or bounding box.
 */
using Zendenia.Data;

namespace Zendenia.Devices
{
	public enum GeoshapeType
	{
		Geopoint,
		Geocircle,
		Geopath,
		GeoboundingBox
	}
}
