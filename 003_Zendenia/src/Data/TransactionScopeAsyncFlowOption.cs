/*
 * Async flow setting with explicit values, Suppress 0 and Enabled 1.
 */
namespace Zendenia.Data
{
	public enum TransactionScopeAsyncFlowOption
	{
		Suppress = 0,
		Enabled = 1
	}
}
