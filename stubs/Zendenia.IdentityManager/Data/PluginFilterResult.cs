// Stand-in for Zendenia.IdentityManager (the host product that loads this plug-in, not in the repository), written from the plug-in's callers: the users a plug-in's filter found.
namespace Zendenia.IdentityManager.Data
{
	/// <summary>
	/// The users that a plug-in found, with the data of its column, and how the host reads them.
	/// </summary>
	public class PluginFilterResult
	{
		public PluginFilterResultType Type { get; set; }
		public PluginUserCollection Users { get; set; }
	}

	public enum PluginFilterResultType
	{
		/// <summary>
		/// The plug-in's data of the users the host asked for.
		/// </summary>
		FilteredUsers,

		/// <summary>
		/// The users of the plug-in's filter, to be narrowed by the host's text filter.
		/// </summary>
		UserFilter,

		/// <summary>
		/// Every user of the plug-in's filter.
		/// </summary>
		AllUsers
	}
}
