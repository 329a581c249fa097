// Stand-in for the LinqToXsd runtime's XTypedList: a live typed list over the child elements of one name.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Xml.Schema.Linq
{
	public class XTypedList<T> : IList<T> where T : XTypedElement, new()
	{
		private readonly XTypedElement _Container;
		private readonly ILinqToXsdTypeManager _TypeManager;
		private readonly XName _Name;

		public XTypedList(XTypedElement container, ILinqToXsdTypeManager typeManager, XName name)
		{
			_Container = container;
			_TypeManager = typeManager;
			_Name = name;
		}

		public static XTypedList<T> Initialize(XTypedElement container, ILinqToXsdTypeManager typeManager, IEnumerable<T> items, XName name)
		{
			var list = new XTypedList<T>(container, typeManager, name);
			foreach (var item in items)
				list.Add(item);
			return list;
		}

		private IEnumerable<XElement> Elements
		{
			get { return _Container.Untyped.Elements(_Name); }
		}

		public T this[int index]
		{
			get { return XTypedServices.ToXTypedElement<T>(this.Elements.ElementAt(index), _TypeManager); }
			set { this.Elements.ElementAt(index).ReplaceWith(XTypedServices.GetCloneIfRooted(value).Untyped); }
		}

		public int Count
		{
			get { return this.Elements.Count(); }
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Adds the item's element after the last one of the list's name (at the end when there is none).
		/// </summary>
		public void Add(T item)
		{
			var element = XTypedServices.GetCloneIfRooted(item).Untyped;
			var last = this.Elements.LastOrDefault();
			if (last != null)
				last.AddAfterSelf(element);
			else
				_Container.Untyped.Add(element);
		}

		public void Clear()
		{
			this.Elements.Remove();
		}

		public bool Contains(T item)
		{
			return IndexOf(item) >= 0;
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			foreach (var item in this)
				array[arrayIndex++] = item;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return this.Elements.Select(o => XTypedServices.ToXTypedElement<T>(o, _TypeManager)).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public int IndexOf(T item)
		{
			int index = 0;
			foreach (var element in this.Elements)
			{
				if (element == item.Untyped)
					return index;
				index++;
			}
			return -1;
		}

		public void Insert(int index, T item)
		{
			if (index == this.Count)
				Add(item);
			else
				this.Elements.ElementAt(index).AddBeforeSelf(XTypedServices.GetCloneIfRooted(item).Untyped);
		}

		public bool Remove(T item)
		{
			int index = IndexOf(item);
			if (index < 0)
				return false;
			RemoveAt(index);
			return true;
		}

		public void RemoveAt(int index)
		{
			this.Elements.ElementAt(index).Remove();
		}
	}
}
