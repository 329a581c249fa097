/*
 * Exposes a BusinessRuleCollection through a read-only BusinessRules property.
 */
using Zendenia.Business;

namespace Zendenia.Data
{
	public interface IBusinessRulesProvider
	{
		#region Public Properties

		BusinessRuleCollection BusinessRules { get; }
		
		#endregion
	}
}
