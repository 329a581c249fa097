using System.ComponentModel;

namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// The type of connection: local runs the calls against SQL Server storage, remote sends them
	/// to the web service.
	/// </summary>
	public enum ConnectionType
	{
		/// <summary>
		/// SQL Server storage.
		/// </summary>
		[Description("SQL Server")]
		Local = 0,

		/// <summary>
		/// The web service.
		/// </summary>
		[Description("Web service")]
		Remote = 1
	}
}
