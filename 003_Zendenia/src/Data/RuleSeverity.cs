/*
 * Rule severities, from Error through Warning to Information.
 */
namespace Zendenia.Data
{
	public enum RuleSeverity
	{
		Error,

		Warning,

		Information
	}
}
