/*
 * Stores property mappings keyed by PropertyFullName, compared case-insensitively. Adding
 * "Order.Id" and then "order.id" throws ArgumentException. Add(property, name) only wraps the two
 * values in a mapping. A null mapping throws from GetKeyForItem.
 */
using System;
using System.Collections.ObjectModel;

namespace Zendenia.CodeGenerator
{
	public class DomainObjectPropertyMappingCollection : KeyedCollection<string, DomainObjectPropertyMapping>
	{
		#region Methods

		public void Add(DomainObjectProperty property, string propertyFullName)
		{
			var item = new DomainObjectPropertyMapping()
			{
				Property = property,
				PropertyFullName = propertyFullName
			};

			this.Add(item);
		}

		#endregion

		#region KeyedCollection<string, DomainObjectPropertyMapping>

		protected override string GetKeyForItem(DomainObjectPropertyMapping item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			return item.PropertyFullName;
		}

		#endregion

		#region Constructors

		public DomainObjectPropertyMappingCollection() : base(comparer: StringComparer.OrdinalIgnoreCase)
		{
		}
		
		#endregion
	}
}
