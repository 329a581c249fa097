using Zendenia.Business;
using Zendenia.Data;
using System.Linq;

namespace Zendenia.UI.Entities
{
	/// <summary>A key/value pair that can be selected.</summary>
	/// <typeparam name="TKey">Specifies the type of the key.</typeparam>
	/// <typeparam name="TValue">Specifies the type of the value.</typeparam>
	public class SelectableKeyValue<TKey, TValue> : BusinessBase
	{
		#region Properties

		/// <summary>Gets or sets the key.</summary>
		public TKey Key
		{
			get { return _Key; }
			set
			{
				_Key = value;
				OnPropertyChanged("Key");
			}
		}

		/// <summary>Gets or sets the value.</summary>
		public TValue Value
		{
			get { return _Value; }
			set
			{
				_Value = value;
				OnPropertyChanged("Value");
			}
		}

		/// <summary>Gets or sets a value indicating whether the item is selected.</summary>
		public bool IsSelected
		{
			get { return _IsSelected; }
			set
			{
				// The change notification is skipped when the value is the same, so setting the
				// current state raises nothing.
				if (_IsSelected == value)
					return;
				_IsSelected = value;
				OnPropertyChanged("IsSelected");
			}
		}

		/// <summary>Gets or sets the data item the pair was created from.</summary>
		public object DataItem
		{
			get { return _DataItem; }
			set
			{
				_DataItem = value;
				// DataItem is raised through a three-argument overload, unlike the other
				// properties.
				OnPropertyChanged("DataItem", true, false);
			}
		}

		#endregion
		#region Business

		/// <summary>Returns the key and the selection state as text.</summary>
		/// <returns>The key followed by the selection state, or null if there is no key.</returns>
		public override string ToString()
		{
			// Without a key there is nothing to show, so null is returned rather than text with
			// only the selection state.
			if (Key == null)
				return null;
			else
			{
				if (IsSelected)
					return Key.ToString() + @": True";
				else
					return Key.ToString() + @": False";
			}
		}

		#endregion
		#region Fields

		TKey _Key;
		TValue _Value;
		bool _IsSelected;
		object _DataItem;

		#endregion
	}
}
