/*
 * Orders ReferenceField objects by their Key, not by a name, through its CompareTo, for any
 * IComparer<ReferenceField> consumer.
 */
using System;
using System.Collections.Generic;

namespace Zendenia.CodeGenerator.SortComparison
{
	public class SortReferenceFields : IComparer<DataObjects.ReferenceField>
	{
		public int Compare(DataObjects.ReferenceField x, DataObjects.ReferenceField y)
		{
			return x.Key.CompareTo(y.Key);
		}
	}
}
