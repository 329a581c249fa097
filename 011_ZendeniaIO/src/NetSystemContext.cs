/*
 * Shares one lazily created settings instance and builds relative request addresses, either
 * through a supplied strategy or from a fixed prefix plus store id, resource, action and optional
 * path.
 */
using Zendenia.IO.Security;
using Zendenia.Net;

namespace Zendenia.IO
{
	public class NetSystemContext
	{
		#region Members

		static volatile NetSystemContext _Current;
		static readonly object _Mutex = new object();

		#endregion

		#region Properties

		public Zendenia.Security.IAuthenticationStrategy AuthenticationStrategy { get; set; }
		public INetFileSystemStrategy NetFileSystemStrategy { get; set; }
		public string StoreId { get; set; }
		public string BaseAddress { get; set; }
		public int DefaultBufferSize { get; set; }

		internal string GetWebAddress(INetFileSystemStrategy strategy, ResourceType resource, FileSystemOperation action, HttpMethod method, string storeId)
		{
			return GetWebAddress(strategy, resource, action, method, storeId, null);
		}
		internal string GetWebAddress(INetFileSystemStrategy strategy, ResourceType resource, FileSystemOperation action, HttpMethod method, string storeId, string path)
		{
			if (strategy != null)
				return strategy.GetHttpRequestAddress(resource, action, method, storeId, path);
			// For store s1 and ResourceType.Folder this gives api/V1/NetFileSystem/s1/Folder/ then
			// the action name; a null store id leaves an empty segment.
			var result = "api/V1/NetFileSystem/" + storeId + "/" + resource.ToString() + "/" + action.ToString();
			// Whitespace-only paths are dropped, and other paths are appended unescaped.
			if (!string.IsNullOrWhiteSpace(path))
				result = result + "/" + path;
			return result;
		}

		public static NetSystemContext Current
		{
			get
			{
				if (_Current == null)
				{
					lock (_Mutex)
					{
						// Rechecked under the lock so that racing threads create only one default.
						if (_Current == null)
						{
							var defaultContext = new NetSystemContext();
							defaultContext.DefaultBufferSize = 250000;
							_Current = defaultContext;
						}
					}
				}
				return _Current;
			}
			set
			{
				// Assigning null makes the next read build a fresh default.
				lock (_Mutex)
				{
					_Current = value;
				}
			}
		}
		#endregion
	}
}
