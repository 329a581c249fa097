namespace Zendenia.Data
{
	/// <summary>
	/// Choose IsBrokenOrHasRuleSeverity when hash codes are used, as its own comment says.
	/// </summary>
	public enum BusinessRuleFilterType
	{
		/// <summary>
		/// Filter by rule Severity
		/// </summary>
		HasRuleSeverity,

		/// <summary>
		/// Filter by rule Category.
		/// </summary>
		HasCategory,

		/// <summary>
		/// Filter with a combination of broken rules or Severity. Set this policy when the GetHashCode method is used.
		/// </summary>
		IsBrokenOrHasRuleSeverity
	}
}
