// Stand-in for Zendenia.IdentityManager (the host product that loads this plug-in, not in the repository), written from the plug-in's callers: the users a plug-in returns.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zendenia.IdentityManager.Data
{
	public class PluginUserCollection : Collection<PluginUser>
	{
		/// <summary>
		/// Finds the user of the id, whatever its case; returns null when there is none.
		/// </summary>
		public PluginUser FindItemById(string id)
		{
			return this.FirstOrDefault(o => string.Equals(o.Id, id, StringComparison.OrdinalIgnoreCase));
		}

		public PluginUser Add(string id, string data1)
		{
			var item = new PluginUser { Id = id, Data1 = data1 };
			this.Add(item);
			return item;
		}
	}
}
