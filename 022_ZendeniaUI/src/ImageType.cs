/*
 * Image encoding formats; Png is the zero default.
 */
namespace Zendenia.UI
{
	public enum ImageType
	{
		Png = 0,
		Jpeg,
		Bmp,
		Tiff,
		Wmp,
	}
}
