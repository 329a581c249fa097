/*
 * Scope options with the fixed values 0, 1 and 2.
 */
namespace Zendenia.Data
{
	public enum TransactionScopeOption
	{
		Required = 0,
		RequiresNew = 1,
		Suppress = 2
	}
}
