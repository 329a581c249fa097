/*
 * One filter condition: a field, a comparison operator and a typed value that may be an array. It
 * also has a settable logical operator and returns nested sub-filters from GetSubFilters.
 */
using System.Collections.Generic;

namespace Zendenia.Data
{
	public interface IFilterItem
	{
		#region Public Properties

		string FieldName { get; }
		ComparisonOperator ComparisonOperator { get; }
		object Value { get; }
		DataType ValueDataType { get; }
		bool ValueIsArray { get; }
		LogicalOperator LogicalOperator { get; set; }

		#endregion

		#region Public Methods

		ICollection<IFilterItem> GetSubFilters();

		#endregion
	}
}
