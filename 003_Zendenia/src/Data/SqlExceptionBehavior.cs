/*
 * Whether SQL errors get default handling or are ignored.
 */
namespace Zendenia.Data
{
	public enum SqlExceptionBehavior
	{
		Default,
		Ignore
	}
}
