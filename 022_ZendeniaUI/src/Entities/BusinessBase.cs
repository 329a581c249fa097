using Zendenia.Business;
using Zendenia.Data;
using System;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Zendenia.UI.Entities
{
	/// <summary>Provides a base implementation for entities: property and child change notification, row state and busy state.</summary>
	public abstract class BusinessBase : INotifyPropertyChanged, INotifyChildChanged, INotifyBusy, IBusyProvider, IDataRowContextProvider, IOnPropertyChanged, IBusinessSettingsProvider
	{
		#region Events

		/// <summary>Occurs when a property value changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Occurs after a property value has been changed for a child object.</summary>
		public event EventHandler<ChildChangedEventArgs> ChildChanged;

		/// <summary>Occurs when the busy state of the object changes.</summary>
		public event EventHandler<BusyChangedEventArgs> BusyChanged;

		#endregion
		#region Properties

		/// <summary>Gets the business rules of the object.</summary>
		public BusinessRuleCollection DataRowBusinessRules
		{
			get
			{
				if (_DataRowBusinessRules == null)
				{
					_DataRowBusinessRules = new BusinessRuleCollection();
					_DataRowBusinessRules.CollectionChanged += (sender, e) => OnPropertyChanged(nameof(DataRowBusinessRules), true, false);
				}
				return _DataRowBusinessRules;
			}
		}

		/// <summary>Gets or sets the key of the row.</summary>
		public string DataRowContextKey
		{
			get { return _DataRowContextKey; }
			set { _DataRowContextKey = value; }
		}

		/// <summary>Gets a value indicating whether an operation on the object or its children is processing.</summary>
		public virtual bool DataRowIsBusy
		{
			get { return _IsSelfBusy; }
		}

		/// <summary>Gets a value indicating whether the object has changes that can be saved: it is dirty, valid and not busy.</summary>
		public bool DataRowIsSavable
		{
			get { return DataRowStateIsDirty && DataRowIsValid() && !DataRowIsBusy; }
		}

		/// <summary>Gets a value indicating whether the row is marked as deleted.</summary>
		public bool DataRowStateIsDeleted
		{
			get { return _DataRowState == DataRowState.Deleted; }
		}

		/// <summary>Gets a value indicating whether the object or any of its children has been changed.</summary>
		public virtual bool DataRowStateIsDirty
		{
			get { return DataRowStateIsSelfDirty; }
		}

		/// <summary>Gets a value indicating whether the object itself has been changed.</summary>
		public bool DataRowStateIsSelfDirty
		{
			get { return _DataRowState != DataRowState.Unchanged; }
		}

		/// <summary>Gets a value indicating whether the row is new.</summary>
		public bool DataRowStateIsNew
		{
			get { return _DataRowState == DataRowState.Added; }
		}

		/// <summary>Gets the settings that determines which events that should be raised.</summary>
		protected BusinessSettings BusinessSettings
		{
			get { return _BusinessSettings; }
		}

		/// <summary>Gets the key under which the row is stored; by default the key of the row.</summary>
		protected virtual string DataRowStorageKey
		{
			get { return DataRowContextKey; }
		}

		#endregion
		#region Methods

		/// <summary>Determines whether this object is valid and can be saved.</summary>
		/// <returns>True if this object is valid; otherwise, False.</returns>
		public bool DataRowIsValid()
		{
			return DataRowIsValid(BusinessRuleFilter.CreateFilter());
		}

		/// <summary>Determines whether this object is valid and can be saved, without checking any broken business rules prohibited by a validation policy.</summary>
		/// <param name="policy">Specifies the broken business rules prohibited by the validation policy.</param>
		/// <returns>True if this object is valid; otherwise, False.</returns>
		public virtual bool DataRowIsValid(BusinessRuleFilter policy)
		{
			return _DataRowBusinessRules == null || _DataRowBusinessRules.IsValid(policy);
		}

		/// <summary>Notifies that a property value has changed and updates the row state.</summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		protected void OnPropertyChanged(string propertyName)
		{
			OnPropertyChanged(propertyName, true, true);
		}

		/// <summary>Notifies that a property value has changed.</summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		/// <param name="raisePropertyChanged">Specifies whether to raise the PropertyChanged event.</param>
		/// <param name="updateState">Specifies whether an unchanged row becomes modified.</param>
		public void OnPropertyChanged(string propertyName, bool raisePropertyChanged, bool updateState)
		{
			var stateChanged = false;
			if (updateState && IsEnabled(BusinessEvents.UpdateState) && _DataRowState == DataRowState.Unchanged)
			{
				_DataRowState = DataRowState.Modified;
				stateChanged = true;
			}
			if (raisePropertyChanged)
				RaisePropertyChanged(propertyName);
			if (stateChanged)
				RaiseDataRowStateChanged();
		}

		/// <summary>Sets the row state and key from another row.</summary>
		/// <param name="item">Specifies the row whose key (and state, when none is given) is taken; null keeps the own key.</param>
		/// <param name="dataRowState">Specifies the new state; null keeps the current one.</param>
		public void SetDataRowContext(IDataRowContextProvider item, DataRowState? dataRowState)
		{
			SetDataRowContext(item, dataRowState, item != null ? item.DataRowContextKey : DataRowContextKey);
		}

		/// <summary>Sets the row state and key.</summary>
		/// <param name="item">Specifies the row whose state is taken when none is given.</param>
		/// <param name="dataRowState">Specifies the new state; null keeps the current one.</param>
		/// <param name="dataRowKey">Specifies the new key.</param>
		public void SetDataRowContext(IDataRowContextProvider item, DataRowState? dataRowState, string dataRowKey)
		{
			if (dataRowState == null && item != null)
				dataRowState = DataRowContextManager.GetDataRowState(item);
			DataRowContextKey = dataRowKey;
			if (dataRowState != null && dataRowState.Value != _DataRowState)
			{
				_DataRowState = dataRowState.Value;
				RaiseDataRowStateChanged();
			}
		}

		/// <summary>Raises the ChildChanged event.</summary>
		/// <param name="args">A ChildChangedEventArgs object that contains the event data.</param>
		protected virtual void OnChildChanged(ChildChangedEventArgs args)
		{
			if (IsEnabled(BusinessEvents.NotifyChildChanged) && ChildChanged != null)
				ChildChanged(this, args);
		}

		/// <summary>Moves the change notification of a child property from its old value to its new value.</summary>
		/// <param name="oldChild">Specifies the old child, whose events are no longer passed on.</param>
		/// <param name="newChild">Specifies the new child, whose events are passed on as ChildChanged.</param>
		protected void UpdateChildProperty(object oldChild, object newChild)
		{
			if (object.ReferenceEquals(oldChild, newChild))
				return;
			if (oldChild is INotifyPropertyChanged oldPropertyChanged)
				oldPropertyChanged.PropertyChanged -= OnChildPropertyChanged;
			if (oldChild is INotifyCollectionChanged oldCollectionChanged)
				oldCollectionChanged.CollectionChanged -= OnChildCollectionChanged;
			if (oldChild is INotifyChildChanged oldChildChanged)
				oldChildChanged.ChildChanged -= OnChildChildChanged;
			if (newChild is INotifyPropertyChanged newPropertyChanged)
				newPropertyChanged.PropertyChanged += OnChildPropertyChanged;
			if (newChild is INotifyCollectionChanged newCollectionChanged)
				newCollectionChanged.CollectionChanged += OnChildCollectionChanged;
			if (newChild is INotifyChildChanged newChildChanged)
				newChildChanged.ChildChanged += OnChildChildChanged;
		}

		#endregion
		#region Private Methods

		private bool IsEnabled(BusinessEvents businessEvent)
		{
			return _BusinessSettings.EnabledBusinessEvents.HasFlag(businessEvent);
		}

		private void OnChildPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnChildChanged(new ChildChangedEventArgs(sender, e));
		}

		private void OnChildCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			OnChildChanged(new ChildChangedEventArgs(sender, e));
		}

		private void OnChildChildChanged(object sender, ChildChangedEventArgs e)
		{
			OnChildChanged(e);
		}

		private void RaiseDataRowStateChanged()
		{
			RaisePropertyChanged(nameof(DataRowStateIsDeleted));
			RaisePropertyChanged(nameof(DataRowStateIsDirty));
			RaisePropertyChanged(nameof(DataRowStateIsNew));
			RaisePropertyChanged(nameof(DataRowStateIsSelfDirty));
		}

		private void RaisePropertyChanged(string propertyName)
		{
			if (IsEnabled(BusinessEvents.NotifyPropertyChanged) && PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
		#region IBusinessSettingsProvider

		BusinessSettings IBusinessSettingsProvider.BusinessSettings
		{
			get { return BusinessSettings; }
		}

		#endregion
		#region IBusyProvider, INotifyBusy

		bool IBusyProvider.IsBusy
		{
			get { return DataRowIsBusy; }
		}

		bool IBusyParentProvider.IsBusy
		{
			get { return DataRowIsBusy; }
		}

		bool IBusyParentProvider.IsSelfBusy
		{
			get { return _IsSelfBusy; }
		}

		void IBusyProvider.SetIsBusy(bool isBusy, string message, string scope)
		{
			if (_IsSelfBusy == isBusy)
				return;
			_IsSelfBusy = isBusy;
			if (IsEnabled(BusinessEvents.NotifyBusyChanged) && BusyChanged != null)
				BusyChanged(this, new BusyChangedEventArgs(isBusy));
		}

		#endregion
		#region IDataRowContextProvider

		string IDataRowContextProvider.DataRowContextStorageKey
		{
			get { return DataRowStorageKey; }
		}

		#endregion
		#region Fields

		private readonly BusinessSettings _BusinessSettings = BusinessSettings.CreateSettingsAll();
		private BusinessRuleCollection _DataRowBusinessRules;
		private string _DataRowContextKey;
		private DataRowState _DataRowState;
		private bool _IsSelfBusy;

		#endregion
		#region Constructors

		/// <summary>Initializes a new instance of the class as an unchanged row.</summary>
		protected BusinessBase() : this(null)
		{
		}

		/// <summary>Initializes a new instance of the class.</summary>
		/// <param name="dataRowState">Specifies the state of the row; null makes it unchanged.</param>
		protected BusinessBase(DataRowState? dataRowState)
		{
			_DataRowState = dataRowState ?? DataRowState.Unchanged;
		}

		#endregion
	}
}
