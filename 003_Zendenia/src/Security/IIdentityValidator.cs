using System.Security.Principal;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	/// <summary>
	/// One check of an identity; IdentityValidatorCollection merges the results of all of them.
	/// </summary>
	public interface IIdentityValidator
	{
		#region Public Methods

		Task<IdentityValidationResult> ValidateAsync(IIdentity identity);

		#endregion
	}
}
