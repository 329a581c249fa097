// Stand-in for Zendenia.IdentityManager (the host product that loads this plug-in, not in the repository), written from the plug-in's members: what a plug-in offers the host.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.IdentityManager
{
	/// <summary>
	/// A plug-in that adds its own data to the host's users: a filter panel, a user editor and a
	/// data column in the user list.
	/// </summary>
	public interface IPlugin
	{
		string Title { get; }

		/// <summary>
		/// Gets the context shown to the administrator as a pattern for the one handed to InitializeAsync.
		/// </summary>
		string DefaultContext { get; }

		/// <summary>
		/// Gets the type of the view model that edits one user; it receives the user through ContextParameter.
		/// </summary>
		Type EditViewModelType { get; }

		/// <summary>
		/// Gets the type of the view model of the filter panel; it sends its filter context through OnPluginMessage.
		/// </summary>
		Type FilterViewModelType { get; }

		string DataColumnCaption1 { get; }
		string DataColumnCaption2 { get; }
		string DataColumnCaption3 { get; }

		/// <summary>
		/// Deletes the plug-in's data of the users; returns null on success.
		/// </summary>
		Task<Data.PluginResult> DeleteUsersAsync(IEnumerable<string> userIds);

		/// <summary>
		/// Gets the users that match the plug-in's filter context, with the data of their column.
		/// </summary>
		Task<Data.PluginFilterResult> GetUsersAsync(string pluginFilterContext, IEnumerable<string> userIds, string textFilter, int? rowCount, bool sortReversed);

		/// <summary>
		/// Initializes the plug-in on the context the administrator entered (see DefaultContext).
		/// </summary>
		Task InitializeAsync(string context);
	}
}
