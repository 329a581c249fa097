using Zendenia.Data;
using System.Threading.Tasks;
using Zendenia.Net;

namespace Zendenia.Business
{
	/// <summary>
	/// Interface for implementing a custom data portal strategy for a data portal that runs client side.
	/// </summary>
	public interface IRemoteDataPortalStrategy
	{
		#region Public Methods

		/// <summary>
		/// Builds the address from the context and a path, so the endpoint can vary per request.
		/// </summary>
		string GetWebAddress(IDataPortalContext dataPortalContext, string path);
		/// <summary>
		/// The client returned here is the one passed to GetResultAsync.
		/// </summary>
		Zendenia.Net.IHttpClient GetHttpClient(IDataPortalContext dataPortalContext);
		/// <summary>
		/// content is the request body already serialized to a string. The raw HttpResponse is
		/// returned for the caller to interpret.
		/// </summary>
		Task<HttpResponse> GetResultAsync(IDataPortalContext dataPortalContext, Zendenia.Net.IHttpClient client, string webAddress, string content);

		#endregion
	}
}
