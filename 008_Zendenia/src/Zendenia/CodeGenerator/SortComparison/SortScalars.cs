/*
 * Orders Scalar objects by their Name through its CompareTo, for any IComparer<Scalar> consumer.
 */
using System;
using System.Collections.Generic;

namespace Zendenia.CodeGenerator.SortComparison
{
	public class SortScalars : IComparer<DataObjects.Scalar>
	{
		public int Compare(DataObjects.Scalar x, DataObjects.Scalar y)
		{
			return x.Name.CompareTo(y.Name);
		}
	}
}
