/*
 * Video file formats: Mp4 or Wmv.
 */
namespace Zendenia.Devices
{
	public enum VideoFormat
	{
		Mp4,
		Wmv
	}
}
