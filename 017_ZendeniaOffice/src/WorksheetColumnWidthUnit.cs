/*
 * Units in which IWorksheetColumn.SetWidth interprets its width value.
 */
namespace Zendenia.Office
{
	public enum WorksheetColumnWidthUnit
	{
		Character,
		Character256th,
		CharacterPaddingExcluded,
		Pixel,
		Point,
		Twip
	}
}
