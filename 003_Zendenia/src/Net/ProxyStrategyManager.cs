namespace Zendenia.Net
{
    /// <summary>
    /// Represents a proxy strategy manager.
    /// </summary>
    public class ProxyStrategyManager
    {
        /// <summary>
        /// Creates a new proxy strategy manager.
        /// </summary>
        /// <param name="proxyStrategy">The proxy strategy.</param>
        public ProxyStrategyManager(IProxyStrategy proxyStrategy)
        {
            // A null strategy is allowed. Every member then returns or does nothing instead of
            // throwing.
            ProxyStrategy = proxyStrategy;
        }

        /// <summary>
        /// Gets or sets the proxy strategy.
        /// </summary>
        public IProxyStrategy ProxyStrategy { get; set; }
        /// <summary>
        /// Gets the proxy information.
        /// </summary>
        public ProxySettings Proxy => ProxyStrategy?.Proxy;
        /// <summary>
        /// Loads proxy information.
        /// </summary>
        /// <param name="content">The source content.</param>
        public void LoadProxy(string content)
        {
            ProxyStrategy?.LoadProxy(content);
        }
        /// <summary>
        /// Loads proxy information from the specified object.
        /// </summary>
        /// <param name="proxy">The source proxy information Loaded.</param>
        public void LoadProxy(ProxySettings proxy)
        {
            ProxyStrategy?.LoadProxy(proxy);
        }
        /// <summary>
        /// Loads proxy information as an asynchronous operation.
        /// </summary>
        /// <param name="refresh">A value indicating whether proxy information should be refreshed.</param>
        public async System.Threading.Tasks.Task LoadProxyAsync(bool refresh)
        {
            // When the strategy is null, the task completes without loading anything.
            // ConfigureAwait(false) lets the rest of the method run off the caller's
            // synchronization context.
            if (ProxyStrategy != null)
                await ProxyStrategy.LoadProxyAsync(refresh).ConfigureAwait(false);
        }
        /// <summary>
        /// Saves proxy information as an asynchronous operation.
        /// </summary>
        public async System.Threading.Tasks.Task SaveProxyAsync()
        {
            // When the strategy is null, nothing is saved and the task still completes normally.
            if (ProxyStrategy != null)
                await ProxyStrategy.SaveProxyAsync().ConfigureAwait(false);
        }
        /// <summary>
        /// Returns an explicit string representation of the current object.
        /// </summary>
        public override string ToString()
        {
            // The text is fixed and does not describe the strategy that is currently assigned.
            return "ProxyStrategyManager - Zendenia.Net.IProxyStrategy";
        }
    }
}
