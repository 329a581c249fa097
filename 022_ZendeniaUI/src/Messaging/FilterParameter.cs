/*
 * Holds a set of filter and display settings, such as a text filter, a row limit, sort items and
 * several list flags, and raises PropertyChanged when one of them changes. Each setter calls
 * OnPropertyChanged(string), which wraps the property name and passes it to the overridable args
 * overload that fires the event.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Zendenia.UI.Messaging
{
	public class FilterParameter : INotifyPropertyChanged
	{
		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
		#region Public Properties

		string _TextFilter;
		public string TextFilter
		{
			get { return this._TextFilter; }
			set
			{
				// The value is normalized before the equality check, so a value that normalizes to
				// the current one raises no event.
				value = Zendenia.Business.ValidationManager.GetValidString(value);
				if(this._TextFilter == value) return;
				this._TextFilter = value;
				this.OnPropertyChanged("TextFilter");
			}
		}

		int _RowCount;
		public int RowCount
		{
			get { return this._RowCount; }
			set
			{
				// Returning early on an equal value means PropertyChanged fires only on a real
				// change.
				if(this._RowCount == value) return;
				this._RowCount = value;
				this.OnPropertyChanged("RowCount");
			}
		}

		bool _PreloadList;
		public bool PreloadList
		{
			get { return this._PreloadList; }
			set
			{
				if(this._PreloadList == value) return;
				this._PreloadList = value;
				this.OnPropertyChanged("PreloadList");
			}
		}

		bool _AllowEdit;
		public bool AllowEdit
		{
			get { return this._AllowEdit; }
			set
			{
				if(this._AllowEdit == value) return;
				this._AllowEdit = value;
				this.OnPropertyChanged("AllowEdit");
			}
		}

		bool _AllowDelete;
		public bool AllowDelete
		{
			get { return this._AllowDelete; }
			set
			{
				if(this._AllowDelete == value) return;
				this._AllowDelete = value;
				this.OnPropertyChanged("AllowDelete");
			}
		}

		bool _ShowList;
		public bool ShowList
		{
			get { return this._ShowList; }
			set
			{
				if(this._ShowList == value) return;
				this._ShowList = value;
				this.OnPropertyChanged("ShowList");
			}
		}

		Collection<Zendenia.Data.SortItem> _SortItems;
		public Collection<Zendenia.Data.SortItem> SortItems
		{
			get { return this._SortItems; }
			set
			{
				// Unlike the other setters, this one always raises PropertyChanged, even when the
				// same collection is reassigned. Adding or removing items inside the collection
				// raises nothing.
				this._SortItems = value;
				this.OnPropertyChanged("SortItems");
			}
		}

		#endregion
		#region Protected Methods

		/// <summary>
		/// The name passed in must match the property name exactly, because listeners match on that
		/// string.
		/// </summary>
		protected void OnPropertyChanged(string propertyName)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs args)
		{
			// With no handlers attached, the event is simply skipped.
			if(this.PropertyChanged != null)
			{
				this.PropertyChanged(this, args);
			}
		}

		#endregion

		#region Public Methods

		public FilterParameter()
		{
			// Assigning the fields directly means these defaults raise no PropertyChanged.
			// SortItems also starts as an empty collection rather than null.
			this._RowCount = 1000;
			this._SortItems = new Collection<Zendenia.Data.SortItem>();
		}

		#endregion
	}
}
