using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// Properties keyed by Name, compared without regard to case; when an owner is set (the properties of a domain
	/// object), every item added or replaced is pointed at it.
	/// </summary>
	public class DomainObjectPropertyCollection : KeyedCollection<string, DomainObjectProperty>
	{
		#region Fields

		private DomainObject _DomainObject;

		#endregion

		#region Methods

		public void AddRange(IEnumerable<DomainObjectProperty> items)
		{
			if (items == null) return;
			foreach (DomainObjectProperty lItem in items)
				this.Add(lItem);
		}
		public void AddRange(IEnumerable<string> propertyNames)
		{
			if (propertyNames == null) return;
			foreach (string lName in propertyNames)
				this.Add(new DomainObjectProperty() { Name = lName });
		}
		/// <summary>
		/// Adds the items whose names are not in the collection yet; existing properties are kept.
		/// </summary>
		public void Import(IEnumerable<DomainObjectProperty> items)
		{
			if (items == null) return;
			foreach (DomainObjectProperty lItem in items)
			{
				if (!this.Contains(lItem.Name))
					this.Add(lItem);
			}
		}
		protected override string GetKeyForItem(DomainObjectProperty item)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			return item.Name;
		}
		protected override void InsertItem(int index, DomainObjectProperty item)
		{
			if (item != null && _DomainObject != null)
				item.DomainObject = _DomainObject;
			base.InsertItem(index, item);
		}
		protected override void SetItem(int index, DomainObjectProperty item)
		{
			if (item != null && _DomainObject != null)
				item.DomainObject = _DomainObject;
			base.SetItem(index, item);
		}

		#endregion

		#region Internal Methods

		internal void SetDomainObject(DomainObject item)
		{
			_DomainObject = item;
		}

		#endregion

		#region Constructors

		public DomainObjectPropertyCollection()
			: base(StringComparer.OrdinalIgnoreCase)
		{
		}

		#endregion
	}
}
