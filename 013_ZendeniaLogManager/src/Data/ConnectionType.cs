using System.ComponentModel;
using Zendenia.Serialization;

namespace Zendenia.LogManager.Data
{
	/// <summary>
	/// The type of connection.
	/// </summary>
	public enum ConnectionType
	{
		/// <summary>
		/// Network SQL Server.
		/// </summary>
		[DescriptionAttribute("SQL Server")]
		NetworkSqlServer = 0,

		/// <summary>
		/// Using Remote Access.
		/// </summary>
		[DescriptionAttribute("Webbtjänst")]
		RemoteAccess = 1
	}
}
