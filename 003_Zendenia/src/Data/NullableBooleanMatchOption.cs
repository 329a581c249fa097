/*
 * Matching choices for nullable booleans: All, MatchNulls or SkipNulls.
 */
namespace Zendenia.Data
{
	public enum NullableBooleanMatchOption
	{
		All,
		MatchNulls,
		SkipNulls
	}
}
