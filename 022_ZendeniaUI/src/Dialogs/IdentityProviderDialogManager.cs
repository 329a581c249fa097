/*
 * Contracts for an identity provider dialog: a manager that passes HTTP responses through a
 * client, supplies a user control and unloads, and a handler, passed to GetUserControlAsync,
 * exposing GoBack and LogOn.
 */
using System.Threading.Tasks;
using Zendenia.UI.Messaging;
using Zendenia.Net;

namespace Zendenia.UI.Dialogs
{
	public interface IIdentityProviderDialogManager
	{

		#region Public Methods

		Task<HttpResponseItem> CallIdentityProviderAsync(IHttpClient client, HttpResponseItem responseItem);
		Task<object> GetUserControlAsync(IIdentityProviderDialogManagerHandler handler);
		void Unload();

		#endregion
	}

	public interface IIdentityProviderDialogManagerHandler
	{
		#region Public Methods

		void GoBack();
		void LogOn();

		#endregion
	}
}
