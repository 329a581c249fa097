/*
 * Exposes the configuration, HTTP client and transaction settings, and builds a web address from a
 * base address and a parameter collection.
 */
using Zendenia;
using Zendenia.Data;
using Zendenia.Net;

namespace WebOptimizer.Configuration
{
	public interface IConfigurationContext
	{
		#region Properties

		ConfigurationSettings ConfigurationSettings { get; }

		HttpClientSettings HttpClientSettings { get; }

		TransactionSettings TransactionSettings { get; }

		#endregion

		#region Methods

		string GetWebbAddress(string webbAddress, ParameterCollection parameters);

		#endregion
	}
}
