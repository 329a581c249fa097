/*
 * Orders Container objects by their Name through its CompareTo, for any IComparer<Container>
 * consumer such as List.Sort.
 */
using System;
using System.Collections.Generic;

namespace Zendenia.CodeGenerator.SortComparison
{
	public class SortContainer : IComparer<DataObjects.Container>
	{
		public int Compare(DataObjects.Container x, DataObjects.Container y)
		{
			return x.Name.CompareTo(y.Name);
		}
	}
}
