/*
 * Builds a UserAuthenticationMethodValidator from a serialized settings string. If deserialization
 * falls back, an empty context is used and the method and ignored users are null.
 */
using System;
using System.Security.Principal;
using System.Threading.Tasks;
using Zendenia.Reflection;
using Zendenia.Security;
using Zendenia.Serialization;

namespace Zendenia.Web.Security
{
	public class UserAuthenticationMethodValidatorFactory : IInstanceItemFactory<IIdentityValidator>
	{
		public async Task<IIdentityValidator> CreateAsync(string context)
		{
			var contextValue = UserAuthenticationMethodValidatorFactoryContext.Deserialize(context, new UserAuthenticationMethodValidatorFactoryContext());
			// Construction is synchronous; Task.FromResult only fits it to the async interface.
			return await Task.FromResult(new UserAuthenticationMethodValidator(contextValue.AuthenticationMethod, contextValue.IgnoredUsers));
		}
	}
}
