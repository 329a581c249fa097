/*
 * The four aggregate functions: sum, average, maximum and minimum.
 */
namespace Zendenia.Data
{
	public enum AggregationOperator
	{
		Sum,
		Average,
		Max,
		Min
	}
}
