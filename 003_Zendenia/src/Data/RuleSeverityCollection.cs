using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a collection of rule severities.
	/// </summary>
	public class RuleSeverityCollection : Collection<RuleSeverity>
	{
		/// <summary>
		/// A null sequence is ignored.
		/// </summary>
		public void AddRange(IEnumerable<RuleSeverity> items)
		{
			if (items == null)
				return;
			foreach (var item in items)
				this.Add(item);
		}
	}
}
