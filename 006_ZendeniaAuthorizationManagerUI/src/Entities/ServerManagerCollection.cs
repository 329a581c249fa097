using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// The server managers of the enabled, valid connections; one for each connection.
	/// </summary>
	public class ServerManagerCollection : Collection<ServerManager>
	{
		/// <summary>
		/// Gets the managers that reached their server.
		/// </summary>
		public IEnumerable<ServerManager> ValidItems { get { return this.Where(o => o.IsValid); } }
		/// <summary>
		/// Gets whether any manager reached its server.
		/// </summary>
		public bool IsValid { get { return this.Any(o => o.IsValid); } }
	}
}
