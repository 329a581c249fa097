/*
 * Bit set of row states to match; Current is 7, Modified is 14 and All is 15.
 */
using System;

namespace Zendenia.Data
{
	[Flags]
	public enum DataRowFilters
	{
		None = 0,
		Unchanged = 1,
		Added = 2,
		Updated = 4,
		Deleted = 8,
		
		Current = Unchanged | Added | Updated,
		Modified = Added | Updated | Deleted,
		All = Unchanged | Added | Updated | Deleted
	}
}
