/*
 * Keys for display position: none, a single field, or Priority paired with one field.
 */
namespace Zendenia.Data
{
	public enum BusinessRuleDisplayPositionPolicy
	{
		None,
		RuleGroupName,
		RuleName,
		Description,
		Priority,
		PriorityRuleGroupName,
		PriorityRuleName,
		PriorityDescription
	}
}
