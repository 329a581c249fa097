using System.Threading.Tasks;

namespace Zendenia.Net
{
	/// <summary>
	/// Loads and saves the proxy used for web requests.
	/// </summary>
	public interface IProxyStrategy
	{
		/// <summary>
		/// Gets the current proxy.
		/// </summary>
		ProxySettings Proxy { get; }

		/// <summary>
		/// Loads the proxy from its serialized form.
		/// </summary>
		void LoadProxy(string content);
		/// <summary>
		/// Loads the specified proxy.
		/// </summary>
		void LoadProxy(ProxySettings proxy);
		/// <summary>
		/// Loads the stored proxy as an asynchronous operation.
		/// </summary>
		/// <param name="refresh">A value indicating whether a proxy already loaded is read again.</param>
		Task LoadProxyAsync(bool refresh);
		/// <summary>
		/// Stores the current proxy as an asynchronous operation.
		/// </summary>
		Task SaveProxyAsync();
	}
}
