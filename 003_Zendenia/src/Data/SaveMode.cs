/*
 * Save modes: the default, or forcing an add or an update for one item or for all.
 */
namespace Zendenia.Data
{
	public enum SaveMode
	{
		Default,

		ForceAdd,

		ForceAddForAll,

		ForceAddForAllKeepKey,

		ForceUpdate,

		ForceUpdateForAll
	}
}
