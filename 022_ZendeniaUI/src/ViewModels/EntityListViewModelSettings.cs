/*
 * Holds list settings; CreateDefaultSettings turns SaveOnExit on, while a bare constructor leaves
 * it false.
 */
namespace Zendenia.UI.ViewModels
{
	public class EntityListViewModelSettings
	{
		public bool SaveOnExit { get; set; }

		public static EntityListViewModelSettings CreateDefaultSettings()
		{
			return new EntityListViewModelSettings() { SaveOnExit = true };
		}
	}
}
