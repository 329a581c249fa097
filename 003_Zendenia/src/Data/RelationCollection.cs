using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a collection of relations.
	/// </summary>
	public class RelationCollection<TRelation> : Collection<TRelation>
	{
		#region Public Methods

		/// <summary>
		/// Adds a range of relations to the end of the collection.
		/// </summary>
		public void AddRange(IEnumerable<TRelation> relations)
		{
			if (relations == null)
				return;
			foreach (var item in relations)
			{
				this.Add(item);
			}
		}
		/// <summary>
		/// Removes all relations that are not in the specified collection.
		/// </summary>
		public void RemoveAllExcept(IEnumerable<TRelation> relations)
		{
			// Relations are compared by their ToString text, so two distinct relations with the
			// same text count as equal.
			var names = relations.Select(o => o.ToString());
			this.RemoveAllExcept(names);
		}
		/// <summary>
		/// Removes all relations that are not in the specified name collection.
		/// </summary>
		public void RemoveAllExcept(IEnumerable<string> relationNames)
		{
			// A null or empty name list removes every relation rather than none.
			if (relationNames != null && relationNames.Any())
			{
				// Names match ignoring case, and each relation is compared through its ToString
				// value.
				var names = new HashSet<string>(relationNames, StringComparer.OrdinalIgnoreCase);

				// Walks backwards so RemoveAt does not shift the items still to be checked.
				for (var i = this.Count - 1; i >= 0; i--)
				{
					var relationName = this[i].ToString();

					if (!names.Contains(relationName))
						this.RemoveAt(i);
				}
			}
			else
				this.Clear();
		}
		#endregion
	}
}
