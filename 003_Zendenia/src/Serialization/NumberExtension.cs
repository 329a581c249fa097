/*
 * Gives null-aware addition and range checks for doubles. Add either follows ordinary nullable
 * addition or treats a null side as absent. IsBetween tests a value against optional bounds, each
 * of which is inclusive or exclusive.
 */
namespace Zendenia.Serialization
{
	public static class NumberExtension
	{
		#region Methods

		public static double? Add(this double? item, double? value, bool ignoreNull)
		{
			if (ignoreNull)
			{
				if (item.HasValue)
				{
					if (value.HasValue)
						return item + value;
					else
						return item;
				}
				else
				{
					if (value.HasValue)
						return value;
					else
						return null;
				}
			}
			else
			{
				// Lifted addition: if either operand is null the sum is null, e.g. 2 + null is
				// null.
				return item + value;
			}
		}
		public static bool IsBetween(this double value, double? minValue, double? maxValue, bool minInclusive, bool maxInclusive)
		{
			if (minValue.HasValue)
			{
				if (maxValue.HasValue)
				{
					if ((minInclusive && minValue.Value <= value || ! minInclusive && minValue.Value < value) && (maxInclusive && maxValue.Value >= value || ! maxInclusive && maxValue.Value > value))
						return true;
				}
				else
				{
					if ((minInclusive && minValue.Value <= value || ! minInclusive && minValue.Value < value))
						return true;
				}
			}
			else
			{
				if (maxValue.HasValue)
				{
					if ((maxInclusive && maxValue.Value >= value || ! maxInclusive && maxValue.Value > value))
						return true;
				}
			}
			// With both bounds null no bound applies, yet the result is still false.
			return false;
		}
		
		#endregion
	}
}
