/*
 * Photo file formats: Jpeg, Png or JpegXR.
 */
namespace Zendenia.Devices
{
	public enum PhotoFormat
	{
		Jpeg,
		Png,
		JpegXR
	}
}
