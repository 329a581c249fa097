using Zendenia.Data;
using Zendenia.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Zendenia.UI.Entities
{
	/// <summary>Creates collections of selectable key/value pairs.</summary>
	public static class SelectableKeyValueManager
	{
		#region Create

		/// <summary>Creates a collection from items, using their ids as keys and their names as values.</summary>
		/// <returns>The new collection.</returns>
		public static SelectableKeyValueCollection<string, string> Create(bool isSelected, IEnumerable<IItem> items)
		{
			var data = new SelectableKeyValueCollection<string, string>();
			if (items == null)
				return data;

			foreach (var x in items)
				data.Add(isSelected, x.Id, x.Name, x);
			return data;
		}

		/// <summary>Creates a collection from items, using their ids as keys and their names as values.</summary>
		/// <returns>The new collection.</returns>
		public static SelectableKeyValueCollection<string, string> Create(bool isSelected, params IItem[] items)
		{
			// A null params array makes AsEnumerable throw before the null check in the other
			// overload is reached.
			return Create(isSelected, items.AsEnumerable<IItem>());
		}

		/// <summary>Creates a collection from the members of an enum.</summary>
		/// <returns>The new collection.</returns>
		public static SelectableKeyValueCollection<string, TValue> CreateFromEnum<TValue>(bool isSelected)
		{
			return CreateFromEnum<TValue>(o => isSelected);
		}

		/// <summary>Creates a collection from the members of an enum, selecting the members contained in the specified flags.</summary>
		/// <returns>The new collection.</returns>
		public static SelectableKeyValueCollection<string, TValue> CreateFromEnum<TValue>(int selectedValues)
		{
			// A member counts as selected only when all of its bits are set. A zero member is
			// therefore always selected: for example, with selectedValues = 5 the members 1, 4 and
			// 0 are selected, but 2 and 6 are not.
			return CreateFromEnum<TValue>(o => { if ((selectedValues & o) == o) return true; else return false; });
		}

		private static SelectableKeyValueCollection<string, TValue> CreateFromEnum<TValue>(Func<int, bool> selectedHandler)
		{
			var type = typeof(TValue);
			var data = new SelectableKeyValueCollection<string, TValue>();
			var values = Enum.GetValues(type);
			var names = Enum.GetNames(type);

			var count = values.Length;
			for (int index = 0; index < count; index++)
			{
				// The cast to int requires an enum with an int underlying type; other underlying
				// types throw InvalidCastException.
				var value = (int)values.GetValue(index);
				var isSelected = selectedHandler(value);
				var name = names[index];
				// A DescriptionAttribute on a member replaces the member name as the displayed
				// key.
				var attribute = type.GetTypeInfo().GetDeclaredField(name).GetCustomAttribute(typeof(DescriptionAttribute), false);
				if (attribute != null)
					name = ((DescriptionAttribute)attribute).Description;
				data.Add(isSelected, name, (TValue)values.GetValue(index));
			}
			return data;
		}

		/// <summary>Creates a collection from values, using their text as keys.</summary>
		/// <returns>The new collection.</returns>
		public static SelectableKeyValueCollection<string, TValue> CreateFromValues<TValue>(bool isSelected, IEnumerable<TValue> items)
		{
			var data = new SelectableKeyValueCollection<string, TValue>();
			if (items == null)
				return data;

			foreach (var x in items)
				data.Add(isSelected, x.ToString(), x);
			return data;
		}

		/// <summary>Creates a collection from values, using their text as keys.</summary>
		/// <returns>The new collection.</returns>
		public static SelectableKeyValueCollection<string, TValue> CreateFromValues<TValue>(bool isSelected, params TValue[] items)
		{
			return CreateFromValues<TValue>(isSelected, items.AsEnumerable<TValue>());
		}

		#endregion
	}
}
