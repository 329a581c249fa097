/*
 * Transaction isolation levels; Serializable comes first and so is the default.
 */
using System;

namespace Zendenia.Data
{
	public enum IsolationLevel
	{
		Serializable,

		RepeatableRead,

		ReadCommitted,

		ReadUncommitted,

		Snapshot,

		Chaos,

		Unspecified,
	}
}
