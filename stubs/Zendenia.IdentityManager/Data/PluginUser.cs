// Stand-in for Zendenia.IdentityManager (the host product that loads this plug-in, not in the repository), written from the plug-in's callers: a user with the plug-in's column data.
namespace Zendenia.IdentityManager.Data
{
	public class PluginUser
	{
		public string Id { get; set; }

		/// <summary>
		/// Gets or sets the text of the plug-in's first data column.
		/// </summary>
		public string Data1 { get; set; }
	}
}
