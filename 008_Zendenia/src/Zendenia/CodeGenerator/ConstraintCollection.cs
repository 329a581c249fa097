/*
 * Keeps constraints keyed by Name with case-insensitive comparison, so "PK_User" and "pk_user"
 * count as one key. The Add overloads build a constraint from property objects or from property
 * names. KeyedCollection throws ArgumentException when a name is added twice. Import instead
 * merges into the existing entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zendenia.CodeGenerator
{
	public class ConstraintCollection : KeyedCollection<string, Constraint>
	{
		#region Methods
		
		public void Add(string name, IEnumerable<DomainObjectProperty> properties)
		{
			Constraint item;

			item = new Constraint()
			{
				Name = name
			};
			item.Properties.AddRange(properties);
			this.Add(item);
		}
		
		public void Add(string name, IEnumerable<string> propertyNames)
		{
			Constraint item;

			item = new Constraint()
			{
				Name = name
			};
			item.Properties.AddRange(propertyNames);
			this.Add(item);
		}
		
		public void Add(string name, params string[] propertyNames)
		{
			// Forwards the params array so the name-based overload does the work, including when
			// no names are passed.
			this.Add(name, propertyNames.AsEnumerable<string>());
		}
		
		public Constraint FindByName(string name)
		{
			// Checks before indexing because the indexer throws KeyNotFoundException for a missing
			// name. This method returns null instead.
			if (this.Contains(name))
				return this[name];
			return null;
		}

		public void Import(IEnumerable<Constraint> items)
		{
			if (items == null)
				return;

			foreach (var iItem in items)
			{
				// When the name matches, the stored constraint absorbs the incoming one. Otherwise
				// the incoming instance itself is stored, so both callers share that object.
				if (this.Contains(iItem.Name))
					this[iItem.Name].Import(iItem);
				else
					this.Add(iItem);
			}
		}
		#endregion

		#region KeyedCollection<string, Constraint>

		protected override string GetKeyForItem(Constraint item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			return item.Name;
		}

		#endregion

		#region Constructors

		public ConstraintCollection() : base(comparer: StringComparer.OrdinalIgnoreCase)
		{
		}
		
		#endregion
	}
}
