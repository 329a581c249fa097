/*
 * Logical connectives for filters: And, the default, or Or.
 */
namespace Zendenia.Data
{
	public enum LogicalOperator
	{
		And,

		Or
	}
}
