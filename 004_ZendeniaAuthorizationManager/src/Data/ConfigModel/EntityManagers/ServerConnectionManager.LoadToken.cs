using System.Threading.Tasks;
using Zendenia.Security;

namespace Zendenia.AuthorizationManager.Data.ConfigModel.EntityManagers
{
	public partial class ServerConnectionManager<TEntity, TList>
	{
		#region Public Methods

		/// <summary>
		/// Requests an access token for a remote connection that names an authorization server,
		/// with the connection's user id and password, and keeps it with its token type in the
		/// connection. A failed request throws an HttpException.
		/// </summary>
		public async Task LoadTokenAsync(IServerConnection value)
		{
			if (value == null || value.ConnectionTypeId != ConnectionType.Remote || string.IsNullOrWhiteSpace(value.AuthorizationServer))
				return;
			var client = Zendenia.SystemContext.Current.AuthenticationManager.GetAuthenticationClient(value.AuthorizationServer);
			var response = await client.RequestResourceOwnerPasswordAsync(value.UserId, value.Password).ConfigureAwait(false);
			Zendenia.Net.HttpResponse.EnsureSuccessStatusCode(response.HttpErrorStatusCode, response.HttpErrorReason, response.IsHttpError);
			if (response.IsError)
				throw new Zendenia.Net.HttpException(response.Error);
			value.AccessToken = response.AccessToken;
			value.TokenType = response.TokenType;
		}

		#endregion
	}
}
