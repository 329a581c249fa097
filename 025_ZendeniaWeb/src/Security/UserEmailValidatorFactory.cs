/*
 * Builds a UserEmailValidator from serialized settings. When deserialization falls back, an empty
 * context is used, leaving the endpoint and ignored users null.
 */
using System;
using System.Security.Principal;
using System.Threading.Tasks;
using Zendenia.Reflection;
using Zendenia.Security;

namespace Zendenia.Web.Security
{
	public class UserEmailValidatorFactory : IInstanceItemFactory<IIdentityValidator>
	{
		public async Task<IIdentityValidator> CreateAsync(string context)
		{
			var contextValue = UserEmailValidatorFactoryContext.Deserialize(context, new UserEmailValidatorFactoryContext());
			return await Task.FromResult(new UserEmailValidator(contextValue.AuthorityUserInfoEndpoint, contextValue.IgnoredUsers));
		}
	}
}
