// Stand-in for Zendenia.IdentityManager (the host product that loads this plug-in, not in the repository), written from the plug-in's callers: the result of a plug-in's operation.
namespace Zendenia.IdentityManager.Data
{
	/// <summary>
	/// A failed operation of a plug-in; a plug-in returns null on success.
	/// </summary>
	public class PluginResult
	{
		public PluginResultType Type { get; set; }
		public string ErrorMessage { get; set; }
	}

	public enum PluginResultType
	{
		Error
	}
}
