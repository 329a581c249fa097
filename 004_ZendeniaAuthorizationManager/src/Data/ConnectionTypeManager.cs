using System.Text;

namespace Zendenia.AuthorizationManager.Data
{
	/// <summary>
	/// Provides procedures for the connection types.
	/// </summary>
	public static class ConnectionTypeManager
	{
		#region Public Static Methods

		/// <summary>
		/// Builds the Entity Framework connection string of a local connection, which the storage
		/// manager factory opens. A remote connection has no database of its own and gives an empty
		/// string; a local one without provider, server address or data source gives null.
		/// </summary>
		public static string GetServerConnectionString(IServerConnection value)
		{
			if (value == null)
				return null;
			if (value.ConnectionTypeId == ConnectionType.Remote)
				return string.Empty;
			if (string.IsNullOrWhiteSpace(value.Provider) || string.IsNullOrWhiteSpace(value.ServerAddress) || string.IsNullOrWhiteSpace(value.DataSource))
				return null;

			// The metadata resources are those of the model in the
			// Zendenia.AuthorizationManager.Data.Entity assembly; the provider connection string
			// is quoted.
			var result = new StringBuilder();
			result.Append("metadata=res://Zendenia.AuthorizationManager.Data.Entity/Model.Model.csdl|res://Zendenia.AuthorizationManager.Data.Entity/Model.Model.ssdl|res://Zendenia.AuthorizationManager.Data.Entity/Model.Model.msl;");
			result.Append("provider=" + value.Provider + ";");
			result.Append("provider connection string=\"");
			result.Append("data source=" + value.ServerAddress + ";");
			result.Append("initial catalog=" + value.DataSource + ";");
			result.Append("persist security info=True;");
			// Without a user id Windows authentication is used.
			if (string.IsNullOrWhiteSpace(value.UserId))
			{
				result.Append("Integrated Security=true;");
			}
			else
			{
				result.Append("user id=" + value.UserId + ";");
				if (!string.IsNullOrWhiteSpace(value.Password))
					result.Append("password=" + value.Password + ";");
			}
			result.Append("MultipleActiveResultSets=True;App=EntityFramework;");
			result.Append("\"");
			return result.ToString();
		}

		#endregion
	}
}
