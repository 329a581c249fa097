using System.Threading.Tasks;

namespace Zendenia.Net
{
	/// <summary>
	/// Represents an Http proxy strategy.
	/// </summary>
	public class ProxyStrategy : IProxyStrategy
	{
		#region Fields

		private bool _ProxyIsLoaded;

		#endregion

		#region Properties

		/// <summary>
		/// Gets current proxy.
		/// </summary>
		public virtual ProxySettings Proxy { get { return HttpSystemContext.Current.Proxy; } }

		/// <summary>
		/// Gets current proxy file name.
		/// </summary>
		protected virtual string ProxyFilePath { get { return "proxy.json"; } }

		/// <summary>
		/// Gets a value indicating whether current proxy is loaded.
		/// </summary>
		public virtual bool ProxyIsLoaded { get { return _ProxyIsLoaded; } protected set { _ProxyIsLoaded = value; } }

		#endregion

		#region Methods

		/// <summary>
		/// Loads the specified proxy.
		/// </summary>
		public virtual void LoadProxy(string content)
		{
			// When the content cannot be deserialized, the fallback yields null, and that null is
			// still passed on to LoadProxy.
			var proxy = Zendenia.Serialization.SerializerManager.Current.TryDeserialize<ProxySettings>(content, () => { return null; });
			LoadProxy(proxy);
		}


		/// <summary>
		/// Loads the specified proxy configuration.
		/// </summary>
		/// <param name="proxy">
		/// The proxy configuration to load.
		/// </param>
		public virtual void LoadProxy(ProxySettings proxy)
		{
			// The proxy is stored in the shared HttpSystemContext, so the Proxy property of every
			// strategy instance reads this value.
			HttpSystemContext.Current.InitializeProxy(proxy);
		}


		/// <summary>
		/// Loads the current proxy configuration from the proxy configuration file.
		/// </summary>
		/// <param name="refresh">
		/// A <see cref="System.Boolean">Boolean</see> value that indicates whether to refresh the current proxy file if already loaded.
		/// </param>
		public virtual async Task LoadProxyAsync(bool refresh)
		{
			// The flag is set only on the first successful read, so later calls reread the file
			// only when refresh is true.
			if (!this.ProxyIsLoaded)
			{
				var content = await this.ReadTokenFileAsync().ConfigureAwait(false);
				this.LoadProxy(content);
				// This is set even when the file is missing or unreadable and a null proxy was
				// loaded.
				this.ProxyIsLoaded = true;
			}
			else if (refresh)
			{
				var content = await this.ReadTokenFileAsync().ConfigureAwait(false);
				this.LoadProxy(content);
			}
		}


		/// <summary>
		/// Read current proxy configuration from the proxy configuration file.
		/// </summary>
		protected virtual async Task<string> ReadTokenFileAsync()
		{
			// Without a user storage manager, this returns null, and the caller then loads a null
			// proxy.
			if (SystemContext.Current.UserStorageManager != null)
			{
				// Storage errors are swallowed and treated the same as a missing file.
				try
				{
					var filePath = this.ProxyFilePath;
					if (await SystemContext.Current.UserStorageManager.FileExistsAsync(filePath).ConfigureAwait(false))
						return await SystemContext.Current.UserStorageManager.ReadAllTextAsync(filePath).ConfigureAwait(false);
				}
				catch (System.Exception)
				{
					return null;
				}
			}
			return null;
		}


		/// <summary>
		/// Saves the current proxy configuration to the proxy configuration file.
		/// </summary>
		public virtual async Task SaveProxyAsync()
		{
			// A null proxy deletes the stored file instead of writing it, so the next load finds
			// no file.
			if (this.Proxy != null)
			{
				var content = Zendenia.Serialization.SerializerManager.Current.SerializeObject(this.Proxy);
				// Unlike the read path, this does not check for a user storage manager or catch
				// storage errors.
				await SystemContext.Current.UserStorageManager.WriteAllTextAsync(this.ProxyFilePath, content).ConfigureAwait(false);
			}
			else
			{
				var filePath = this.ProxyFilePath;
				if (await SystemContext.Current.UserStorageManager.FileExistsAsync(filePath).ConfigureAwait(false))
					await SystemContext.Current.UserStorageManager.DeleteFileAsync(filePath).ConfigureAwait(false);
			}
		}

		#endregion
	}
}
