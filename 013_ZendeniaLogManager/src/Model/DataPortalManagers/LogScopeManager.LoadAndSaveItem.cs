namespace Zendenia.LogManager.Model.DataPortalManagers
{
	#region Use Statements

	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Linq;
	using System.Threading.Tasks;
	#endregion

	/// <summary>
	/// Defines a manager for LogScope objects.
	/// </summary>
	public partial class LogScopeManager<TEntity, TList> : Business.BusinessManagerBase
		where TEntity : Data.ILogScope
		where TList : System.Collections.Generic.IEnumerable<Data.ILogScope>
	{
		#region Methods

		#region GetItemCount

		/// <summary>
		/// Gets the number of items matching the criteria.
		/// </summary>
		/// <param name="criteria">Criteria that the items must match.</param>
		/// <param name="runLocal">Forces a local call to the manager.</param>
		public async Task<long> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Data.Fields.LogScopeField> criteria, bool runLocal)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");

			var _args = Business.DataPortalManager.NewContext<long, Zendenia.Data.FetchCountCriteria<Data.Fields.LogScopeField>>("LogScope", "GetCount", null, criteria, 0);
			try
			{
				DataPortalEventManager.DataPortalInvoke(_args);
				// Each event call is followed by DoTaskAsync so that asynchronous work queued by a
				// handler finishes before the next step reads Result or ResultValue.
				await _args.DoTaskAsync().ConfigureAwait(false);
				// A hook run by DataPortalInvoke may already supply the result; the data portal is
				// called only when Result is still None, otherwise the hook's ResultValue is
				// returned unchanged.
				if (_args.Result == Business.DataPortalResult.None)
				{
#pragma warning disable 162
					// Passing runLocal as true always takes the local portal; otherwise the
					// configuration decides per call, based on the context args.
					if (!runLocal && !SystemContext.Current.ConfigurationContext.RunLocal(_args))
						_args.ResultValue = await this.DataPortalManager.RemoteDataPortal.LogScopeManager.GetItemCountAsync(criteria).ConfigureAwait(false);
					else
						_args.ResultValue = await this.DataPortalManager.LocalDataPortal.LogScopeManager.GetItemCountAsync(criteria).ConfigureAwait(false);
#pragma warning restore 162
				}
				DataPortalEventManager.DataPortalInvokeComplete(_args);
				await _args.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				// Failures are stored on the context and passed to the exception hook instead of
				// being rethrown here.
				_args.Exception = ex;
				DataPortalEventManager.DataPortalException(_args);
			}
			// Runs on both paths, so an exception recorded by the catch is surfaced through the
			// context's task; the method then returns whatever ResultValue holds, which stays 0 if
			// the portal call never set it.
			await _args.DoTaskAsync().ConfigureAwait(false);
			return _args.ResultValue;
		}

		#endregion
		#region LoadLogScopeItems

		/// <summary>
		/// Loads the LogScopeItems property.
		/// </summary>
		/// <param name="item">The item whose LogScopeItems property is loaded.</param>
		public async Task LoadLogScopeItemsAsync(Data.ILogScope item, bool refresh = false, bool raisePropertyChanged = true, Zendenia.Data.FetchListCriteria<Data.Fields.LogScopeItemField, Data.Relations.LogScopeItemRelation> criteria = null)
		{
			// A new scope has nothing stored yet, so it gets an empty collection and no portal
			// call is made.
			if (item.DataRowStateIsNew)
			{
				if (item.LogScopeItems == null || refresh)
				{
					var _value = this.DataPortalManager.ResourceManager.CreateLogScopeItemCollection();
					item.LogScopeItems = _value;
					if (raisePropertyChanged)
						{
							var _item = item as Business.IOnPropertyChanged;
							if (_item != null)
								_item.OnPropertyChanged("LogScopeItems", true, false);
						}
				}
				return;
			}
			// Already-loaded items are kept unless refresh is true, which avoids reloading on
			// every access.
			if (item.LogScopeItems != null && !refresh)
				return;
			// Without an id there is no key to query by, so the property is left as it is.
			if (item.LogScopeId == null)
				return;
			var _itemValue = await this.DataPortalManager.GenericDataPortal.LogScopeItemManager.GetItemsByLogScopeAsync(item.LogScopeId.Value, criteria).ConfigureAwait(false);
			item.LogScopeItems = _itemValue;
			if (raisePropertyChanged)
			{
				var _item = item as Business.IOnPropertyChanged;
				if (_item != null)
					_item.OnPropertyChanged("LogScopeItems", true, false);
			}
		}

		/// <summary>
		/// Loads the LogScopeItems property.
		/// </summary>
		/// <param name="items">A collection containing items whose LogScopeItems property is loaded.</param>
		public async Task LoadLogScopeItemsAsync(IEnumerable<Data.ILogScope> items, bool refresh = false, bool raisePropertyChanged = true, Zendenia.Data.FetchListCriteria<Data.Fields.LogScopeItemField, Data.Relations.LogScopeItemRelation> criteria = null)
		{
			IEnumerable<Data.ILogScopeItem> _items;
			if (items == null)
				return;
			// Only scopes whose LogScopeItems still need loading, or all of them when refresh is
			// true, go into the single bulk query.
			var _loadedItems = GetItemsWithUnloadedRelation(items, Data.Relations.LogScopeRelation.LogScopeItems, refresh, criteria);
			_items = await this.DataPortalManager.GenericDataPortal.LogScopeItemManager.GetItemsByLogScopesAsync(_loadedItems, criteria).ConfigureAwait(false);
			// Results are grouped by LogScopeId; with
			// scopes 1 and 2 and items A(1), B(1), C(2), scope 1 receives {A, B}.
			var _dictionary = Zendenia.Collections.EnumerableExtension.ToDictionaryCollection(_items, x => x.LogScopeId);
			foreach (var _item in _loadedItems)
			{
				Collection<Data.ILogScopeItem> _value;
				// Each scope gets a copy of its group, so scopes never share collection instances;
				// a scope with no matches gets a new empty collection, so after the loop none is
				// left null.
				if (_dictionary.TryGetValue(_item.LogScopeId.Value, out _value) && _value != null)
					_item.LogScopeItems = this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Copy(_value, new Zendenia.Data.CopySettings(Business.FieldCopyOptions.All, false));
				else
					_item.LogScopeItems = this.DataPortalManager.ResourceManager.CreateLogScopeItemCollection();
				if (raisePropertyChanged)
				{
					var _itemInterface = _item as Business.IOnPropertyChanged;
					if (_itemInterface != null)
						_itemInterface.OnPropertyChanged("LogScopeItems", true, false);
				}
			}
		}

		#endregion
		#region SaveItem

		/// <summary>
		/// Saves item.
		/// </summary>
		/// <param name="item">The item to be saved.</param>
		public async Task<TEntity> SaveItemAsync(TEntity item)
		{
			return await this.SaveItemAsync(item, null, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Saves item.
		/// </summary>
		/// <param name="item">The item to be saved.</param>
		/// <param name="mode">Determines how the save operation should be handled.</param>
		public async Task<TEntity> SaveItemAsync(TEntity item, Zendenia.Data.SaveMode mode)
		{
			// Only Mode is set here; every other setting keeps the SaveSettings default.
			var _settings = new Zendenia.Data.SaveSettings();
			_settings.Mode = mode;
			return await this.SaveItemAsync(item, _settings, false).ConfigureAwait(false);
		}

		/// <summary>
		/// Saves item.
		/// </summary>
		/// <param name="item">The item to be saved.</param>
		/// <param name="settings">Save settings.</param>
		public async Task<TEntity> SaveItemAsync(TEntity item, Zendenia.Data.SaveSettings settings)
		{
			return await this.SaveItemAsync(item, settings, false).ConfigureAwait(false);
		}

		#endregion
		#endregion
	}
}
