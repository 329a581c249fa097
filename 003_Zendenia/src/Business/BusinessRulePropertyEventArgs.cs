using System;
using System.Collections.Generic;

namespace Zendenia.Business
{
	/// <summary>
	/// Event arguments of BusinessRuleCollection.BusinessRulePropertyChanged: the properties whose
	/// rules were added or removed.
	/// </summary>
	public class BusinessRulePropertyEventArgs : EventArgs
	{
		public IEnumerable<string> PropertyNames { get; private set; }

		public BusinessRulePropertyEventArgs(IEnumerable<string> propertyNames)
		{
			this.PropertyNames = propertyNames ?? new string[0];
		}
	}
}
