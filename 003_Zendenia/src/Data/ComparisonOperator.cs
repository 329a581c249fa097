namespace Zendenia.Data
{
	public enum ComparisonOperator
	{
		Equal,

		NotEqual,

		LessThan,

		LessThanOrEqual,

		GreaterThan,

		GreaterThanOrEqual,

		Like,

		NotLike,

		StartsWith,

		EndsWith,

		/// <summary>
		/// In and NotIn compare against several values, which IFilterItem signals through
		/// ValueIsArray.
		/// </summary>
		In,

		NotIn,

		/// <summary>
		/// Only supported by Sql Server
		/// </summary>
		BitwiseEqual,

		/// <summary>
		/// Only supported by Sql Server
		/// </summary>
		BitwiseNotEqual
	}
}
