/*
 * Orders Reference objects by their Name through its CompareTo, for any IComparer<Reference>
 * consumer such as sorting.
 */
using System;
using System.Collections.Generic;

namespace Zendenia.CodeGenerator.SortComparison
{
	public class SortReferences : IComparer<DataObjects.Reference>
	{
		public int Compare(DataObjects.Reference x, DataObjects.Reference y)
		{
			return x.Name.CompareTo(y.Name);
		}
	}
}
