/*
 * Two concurrency modes: None, which is the default zero value, and Fixed.
 */
namespace Zendenia.Data
{
	public enum ConcurrencyMode
	{
		None,
		Fixed
	}
}
