/*
 * Sheet view settings: frozen row and column counts, a freeze switch and gridlines.
 */
namespace Zendenia.Office
{
	public interface IWorksheetDisplayOptions
	{
		int FrozenColumns { get; set; }
		int FrozenRows { get; set; }
		bool PanesAreFrozen { get; set; }
		bool ShowGridLines { get; set; }
	}
}
