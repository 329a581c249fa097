/*
 * Chooses how GetText renders cell text: as displayed, or ignoring column width.
 */
namespace Zendenia.Office
{
	public enum TextFormatMode
	{
		AsDisplayed,
		IgnoreCellWidth
	}
}
