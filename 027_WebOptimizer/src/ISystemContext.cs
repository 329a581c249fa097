/*
 * Gathers the services the application runs on: configuration, the entity cache and facade, and
 * compressors for CSS and JavaScript. It also supplies an HTTP client, and a transaction scope
 * built from a parameter collection, each through its own method.
 */
using System;
using Zendenia;
using Zendenia.Data;
using Zendenia.IO;
using Zendenia.Net;
using WebOptimizer.Configuration;
using WebOptimizer.Net.Services.V1;
using WebOptimizer.Net.Services.V1.Caching;
using WebOptimizer.Net.Services.V1.Model;
using WebOptimizer.IO.Compression;

namespace WebOptimizer
{
	public interface ISystemContext
	{
		#region Properties

		IConfigurationContext ConfigurationContext { get; }

		EntityCache EntityCache { get; }

		EntityFacade EntityFacade { get; }

		#endregion

		#region Methods

		IHttpClient GetHttpClient();

		ITransactionScope GetTransactionScope(ParameterCollection parameters);

		#endregion

		#region Delegate Properties

		ICssCompressor CssCompressor { get; }

		IJavaScriptCompressor JavaScriptCompressor { get; }

		#endregion
	}
}
