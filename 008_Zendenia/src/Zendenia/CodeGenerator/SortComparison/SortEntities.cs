/*
 * Orders Entity objects by their Name through its CompareTo, for any IComparer<Entity> consumer.
 */
using System;
using System.Collections.Generic;

namespace Zendenia.CodeGenerator.SortComparison
{
	public class SortEntities : IComparer<DataObjects.Entity>
	{
		public int Compare(DataObjects.Entity x, DataObjects.Entity y)
		{
			return x.Name.CompareTo(y.Name);
		}
	}
}
