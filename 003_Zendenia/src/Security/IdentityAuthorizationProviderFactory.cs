/*
 * Builds an IdentityAuthorizationProvider from a serialized context string. The string is
 * deserialized into instance item descriptions, the current system context's code manager turns
 * those into IIdentityValidator instances, and they are appended to the new provider's Validators
 * before it is returned.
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
	public class IdentityAuthorizationProviderFactory : IInstanceItemFactory<IAuthorizationProvider>
	{
		#region Methods

		public async Task<IAuthorizationProvider> CreateAsync(string context)
		{
			var result = new IdentityAuthorizationProvider();
			// A new, empty collection is passed as the second argument to Deserialize.
			var identityValidatorItems = InstanceItemCollection.Deserialize(context, new InstanceItemCollection());

			var identityValidators = await SystemContext.Current.CodeManager.CreateInstancesAsync<IIdentityValidator>(identityValidatorItems).ConfigureAwait(false);
			result.Validators.AddRange(identityValidators);

			// Task.FromResult wraps the provider that is already built, so awaiting it returns
			// that same object.
			return await Task.FromResult(result).ConfigureAwait(false);
		}

		#endregion
	}
}
