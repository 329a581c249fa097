/*
 * IsValid and IsSelfValid both check validity against a BusinessRuleFilter.
 */
namespace Zendenia.Data
{
	public interface IValidParentProvider
	{
		#region Public Methods

		bool IsValid(BusinessRuleFilter policy);
		bool IsSelfValid(BusinessRuleFilter policy);

		#endregion
	}
}
