using Zendenia.Business;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace Zendenia.UI.Entities
{
	/// <summary>A collection of selectable key/value pairs.</summary>
	/// <typeparam name="TKey">Specifies the type of the keys.</typeparam>
	/// <typeparam name="TValue">Specifies the type of the values.</typeparam>
	public class SelectableKeyValueCollection<TKey, TValue> : BusinessBaseCollection<SelectableKeyValue<TKey, TValue>>
	{
		#region Properties

		/// <summary>Gets the values of the selected items.</summary>
		public ObservableCollection<TValue> SelectedValues
		{
			get
			{
				if (_SelectedValues == null)
					SelectedValues = new ObservableCollection<TValue>();
				return _SelectedValues;
			}
			private set
			{
				_SelectedValues = value;
			}
		}

		#endregion
		#region Methods

		/// <summary>Adds a new key/value pair to the collection.</summary>
		/// <param name="isSelected">Specifies whether the item is selected.</param>
		/// <param name="key">Specifies the key.</param>
		/// <param name="value">Specifies the value.</param>
		public void Add(bool isSelected, TKey key, TValue value)
		{
			Add(isSelected, key, value, null);
		}

		/// <summary>Adds a new key/value pair to the collection.</summary>
		/// <param name="isSelected">Specifies whether the item is selected.</param>
		/// <param name="key">Specifies the key.</param>
		/// <param name="value">Specifies the value.</param>
		/// <param name="dataItem">Specifies the data item the pair was created from.</param>
		public void Add(bool isSelected, TKey key, TValue value, object dataItem)
		{
			var item = new SelectableKeyValue<TKey, TValue>() { IsSelected = isSelected, Key = key, Value = value, DataItem = dataItem };
			Add(item);
		}

		/// <summary>Keeps SelectedValues in line with the items.</summary>
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			InitializeSelectedValues();
			base.OnCollectionChanged(e);
		}

		/// <summary>Keeps SelectedValues in line when an item is selected or unselected.</summary>
		protected override void OnChildChanged(ChildChangedEventArgs args)
		{
			if (args.PropertyChangedArgs?.PropertyName == "IsSelected")
				InitializeSelectedValues();
			base.OnChildChanged(args);
		}

		/// <summary>
		/// Brings SelectedValues into line with the selected items while keeping the existing list
		/// instance, so bindings to it stay attached.
		/// </summary>
		private void InitializeSelectedValues()
		{
			// Duplicate values among selected items are added to SelectedValues only once.
			var values = new HashSet<TValue>();
			foreach (var item in this)
			{
				if (item.IsSelected)
				{
					if (!values.Contains(item.Value))
						values.Add(item.Value);
					if (!SelectedValues.Contains(item.Value))
						SelectedValues.Add(item.Value);
				}
			}
			// The loop runs backwards so that removing entries does not shift the indexes still to
			// be visited.
			for (int index = SelectedValues.Count - 1; index >= 0; index--)
			{
				var value = SelectedValues[index];
				// Remove takes out the first equal value, and values are unique after the loop
				// above, so the entry at this index is the one removed.
				if (!values.Contains(value))
					SelectedValues.Remove(value);
			}
		}

		#endregion
		#region Fields

		ObservableCollection<TValue> _SelectedValues;

		#endregion
	}
}
