/*
 * Holds entity settings; CreateDefaultSettings turns SaveOnExit on, while plain construction
 * leaves it false.
 */
namespace Zendenia.UI.ViewModels
{
	public class EntityViewModelSettings
	{
		public bool SaveOnExit { get; set; }

		public static EntityViewModelSettings CreateDefaultSettings()
		{
			return new EntityViewModelSettings() { SaveOnExit = true };
		}
	}
}
