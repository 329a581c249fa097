/*
 * Builds a PublicAuthorizationProvider from a serialized context string in the same steps as the
 * identity factory. The context is turned into instance item descriptions, which the current code
 * manager instantiates as IIdentityValidator objects that are appended to the provider's
 * Validators.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

using Zendenia.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;
using Zendenia.Xml;
using Zendenia.Collections;
using Zendenia.Reflection;

namespace Zendenia.Security
{
	public class PublicAuthorizationProviderFactory : IInstanceItemFactory<IAuthorizationProvider>
	{
		#region Methods

		public async Task<IAuthorizationProvider> CreateAsync(string context)
		{
			var result = new PublicAuthorizationProvider();
			// A new, empty collection is passed as the second argument to Deserialize.
			var identityValidatorItems = InstanceItemCollection.Deserialize(context, new InstanceItemCollection());

			var identityValidators = await SystemContext.Current.CodeManager.CreateInstancesAsync<IIdentityValidator>(identityValidatorItems).ConfigureAwait(false);
			result.Validators.AddRange(identityValidators);

			// The result is already complete, so awaiting Task.FromResult only hands back the same
			// provider.
			return await Task.FromResult(result).ConfigureAwait(false);
		}

		#endregion
	}
}
