/*
 * Holds one process-wide instance that lazily builds the configuration, entity cache, entity
 * facade and the CSS and JavaScript compressors on first use. Each member is wrapped in Lazy, so
 * nothing costly is created until a caller reads it. HTTP clients and transaction scopes come from
 * the factories on Zendenia's context, set up with the matching settings from this configuration.
 */
using System;
using Zendenia;
using Zendenia.Reflection;
using WebOptimizer.Configuration;
using WebOptimizer.IO.Compression;
using WebOptimizer.Net.Services.V1.Caching;
using WebOptimizer.Net.Services.V1.Model;

namespace WebOptimizer
{
	public class SystemContext : ISystemContext
	{
		#region Constants

		public const string SystemName = "ModelContainer";

		#endregion

		#region Public properties

		public IConfigurationContext ConfigurationContext
		{
			get { return _ConfigurationContext.Value; }
		}

		public EntityCache EntityCache
		{
			get { return _EntityCache.Value; }
		}

		public EntityFacade EntityFacade
		{
			get { return _EntityFacade.Value; }
		}

		/// <summary>
		/// Returns null when no HTTP client factory is registered, so callers must allow for a
		/// missing client.
		/// </summary>
		public Zendenia.Net.IHttpClient GetHttpClient()
		{
            if (Zendenia.SystemContext.Current.HttpClientFactory != null)
				return Zendenia.SystemContext.Current.HttpClientFactory.GetHttpClient(ConfigurationContext.HttpClientSettings);
			else
				return null;
		}

		/// <summary>
		/// Gives null when no transaction scope factory is registered; the parameters argument is
		/// not used.
		/// </summary>
		public Zendenia.Data.ITransactionScope GetTransactionScope(Zendenia.Data.ParameterCollection parameters)
		{
			Zendenia.Data.ITransactionScope result = null;

			if (result != null)
				return result;
            else if (Zendenia.SystemContext.Current.TransactionScopeFactory != null)
                return Zendenia.SystemContext.Current.TransactionScopeFactory.GetTransactionScope(ConfigurationContext.TransactionSettings);
			else
				return null;
		}

		#endregion

		#region Singleton Pattern

		/// <summary>
		/// Lazy with default options runs the constructor once even if several threads touch
		/// Current first.
		/// </summary>
		private static readonly Lazy<SystemContext> _Current = new Lazy<SystemContext>(() => new SystemContext());
		public static ISystemContext Current
		{
			get { return _Current.Value; }
		}

		private SystemContext()
		{
		}

		private static IConfigurationContext GetConfigurationContext()
		{
			Func<IConfigurationContext> instanceCreator = () => new ConfigurationContext();
			return ClassManager.CreateInstance(null, instanceCreator);
		}

		#endregion

		#region Private members

		/// <summary>
		/// Field initialisers run inside the private constructor, but each value is only built when
		/// its property is first read.
		/// </summary>
		private Lazy<IConfigurationContext> _ConfigurationContext = new Lazy<IConfigurationContext>(GetConfigurationContext);
		private Lazy<EntityCache> _EntityCache = new Lazy<EntityCache>();
		private Lazy<EntityFacade> _EntityFacade = new Lazy<EntityFacade>();

		#endregion

		#region Public properties

		public ICssCompressor CssCompressor
		{
			get { return _CssCompressor.Value; }
		}

		public IJavaScriptCompressor JavaScriptCompressor
		{
			get { return _JavaScriptCompressor.Value; }
		}

		#endregion

		#region Private members

		private Lazy<ICssCompressor> _CssCompressor = new Lazy<ICssCompressor>(GetCssCompressor);
		private Lazy<IJavaScriptCompressor> _JavaScriptCompressor = new Lazy<IJavaScriptCompressor>(GetJavaScriptCompressor);

		private static ICssCompressor GetCssCompressor()
		{
			// Both compressors are created through ClassManager from the interface type rather
			// than a fixed class.
			return ClassManager.CreateInstance<ICssCompressor>(null, true);
		}

		private static IJavaScriptCompressor GetJavaScriptCompressor()
		{
			return ClassManager.CreateInstance<IJavaScriptCompressor>(null, true);
		}

		#endregion
	}
}
