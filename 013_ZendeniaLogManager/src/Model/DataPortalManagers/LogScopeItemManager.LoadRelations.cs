using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Collections;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;
using Fields = Zendenia.LogManager.Data.Fields;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	/// <summary>
	/// Base class for logScopeItem entity managers.
	/// </summary>
	/// <typeparam name="TEntity">The business object type.</typeparam>
	/// <typeparam name="TList">The collection type of the business object.</typeparam>
	public partial class LogScopeItemManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase
		where TEntity : ILogScopeItem
		where TList : IEnumerable<ILogScopeItem>
	{
		#region Methods

		/// <summary>
		/// Fetches the related data from the data source for the specified business object.
		/// </summary>
		/// <param name="item">The business object.</param>
		/// <param name="refresh">Specifies if existing data should be refreshed.</param>
		/// <param name="raisePropertyChanged">Specifies if the IOnPropertyChanged.OnPropertyChanged method should be called for each property that was filled.</param>
		/// <param name="criteria">The criteria to select LogScopeItemCategories for the item.</param>
		public virtual async System.Threading.Tasks.Task LoadLogScopeItemCategoriesAsync(ILogScopeItem item, bool refresh, bool raisePropertyChanged , FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			// A new entry has nothing stored yet, so it gets an empty collection instead of a data
			// source call.
			if (item.DataRowStateIsNew)
			{
				if (item.LogScopeItemCategories == null || refresh)
				{
					item.LogScopeItemCategories = this.DataPortalManager.ResourceManager.CreateLogScopeItemCategoryCollection();
					// Notification is optional so callers filling many entries can hold back
					// change events until the end.
					if (raisePropertyChanged)
					{
						if (item is IOnPropertyChanged c1) c1.OnPropertyChanged("LogScopeItemCategories", true, false);
					}
				}
			}
			else
			{
				if (item.LogScopeItemCategories == null || refresh)
				{
					// A saved entry without an id cannot be matched to stored categories; its
					// collection is left as it was and no notification is raised.
					if (item.LogScopeItemId.HasValue)
					{
						item.LogScopeItemCategories = await this.DataPortalManager.GenericDataPortal.LogScopeItemCategoryManager.GetItemsByLogScopeItemAsync(item.LogScopeItemId.Value, criteria).ConfigureAwait(false);
						if (raisePropertyChanged)
						{
							if (item is IOnPropertyChanged c3) c3.OnPropertyChanged("LogScopeItemCategories", true, false);
						}
					}
				}
			}
		}

		/// <summary>
		/// Fetches the related data from the data source for the specified business objects.
		/// </summary>
		/// <param name="items">The business objects.</param>
		/// <param name="refresh">Specifies if existing data should be refreshed.</param>
		/// <param name="raisePropertyChanged">Specifies if the IOnPropertyChanged.OnPropertyChanged method should be called for each property that was filled.</param>
		/// <param name="criteria">The criteria to select LogScopeItemCategories for the items.</param>
		public virtual async System.Threading.Tasks.Task LoadLogScopeItemCategoriesAsync(IEnumerable<ILogScopeItem> items, bool refresh, bool raisePropertyChanged , FetchListCriteria<LogScopeItemCategoryField, LogScopeItemCategoryRelation> criteria)
		{
			if (items == null)
				return;

			// Only entries whose relation is not loaded yet, or all of them when refresh is set,
			// take part in the batch query and the assignments below.
			var filteredItems = GetItemsWithUnloadedRelation(items, LogScopeItemRelation.LogScopeItemCategories, refresh, criteria);

			var newValues = await this.DataPortalManager.GenericDataPortal.LogScopeItemCategoryManager.GetItemsByLogScopeItemsAsync(filteredItems, criteria).ConfigureAwait(false);
			// Batch results are grouped by owning entry id, so each entry can take its own
			// categories from a single round trip.
			var dictionary = newValues.ToDictionaryCollection(item => item.LogScopeItemId);
			foreach (var item in filteredItems)
			{
				Collection<ILogScopeItemCategory> value;
				// An entry with no matching group still gets an empty collection, so after this
				// call every filtered entry has a non-null LogScopeItemCategories.
				if (dictionary.TryGetValue(item.LogScopeItemId.Value, out value) && value != null)
					item.LogScopeItemCategories = this.DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Copy(value, new CopySettings(FieldCopyOptions.All, true));
				else
					item.LogScopeItemCategories = this.DataPortalManager.ResourceManager.CreateLogScopeItemCategoryCollection();
				if (raisePropertyChanged)
				{
					if (item is IOnPropertyChanged c6) c6.OnPropertyChanged("LogScopeItemCategories", true, false);
				}
			}
		}

		/// <summary>
		/// Fetches the related data from the data source for the specified business object.
		/// </summary>
		/// <param name="item">The business object.</param>
		/// <param name="refresh">Specifies if existing data should be refreshed.</param>
		/// <param name="raisePropertyChanged">Specifies if the IOnPropertyChanged.OnPropertyChanged method should be called for each property that was filled.</param>
		/// <param name="criteria">The criteria to select LogScope for the item.</param>
		public virtual async System.Threading.Tasks.Task LoadLogScopeAsync(ILogScopeItem item, bool refresh, bool raisePropertyChanged , FetchCriteria<LogScopeField, LogScopeRelation> criteria)
		{
			// Both branches load the scope the same way, because LogScopeId can point to an
			// existing scope even when the entry itself is new.
			if (item.DataRowStateIsNew)
			{
				if (item.LogScope == null || refresh)
				{
					var value = await this.DataPortalManager.GenericDataPortal.LogScopeManager.GetItemByPrimaryKeyAsync(item.LogScopeId, criteria).ConfigureAwait(false);
					item.LogScope = value;
					if (raisePropertyChanged)
					{
						if (item is IOnPropertyChanged c9) c9.OnPropertyChanged("LogScope", true, false);
					}
				}
			}
			else
			{
				if (item.LogScope == null || refresh)
				{
					var value = await this.DataPortalManager.GenericDataPortal.LogScopeManager.GetItemByPrimaryKeyAsync(item.LogScopeId, criteria).ConfigureAwait(false);
					item.LogScope = value;
					if (raisePropertyChanged)
					{
						if (item is IOnPropertyChanged c11) c11.OnPropertyChanged("LogScope", true, false);
					}
				}
			}
		}

		/// <summary>
		/// Fetches the related data from the data source for the specified business objects.
		/// </summary>
		/// <param name="items">The business objects.</param>
		/// <param name="refresh">Specifies if existing data should be refreshed.</param>
		/// <param name="raisePropertyChanged">Specifies if the IOnPropertyChanged.OnPropertyChanged method should be called for each property that was filled.</param>
		/// <param name="criteria">The criteria to select LogScope for the items.</param>
		public virtual async System.Threading.Tasks.Task LoadLogScopesAsync(IEnumerable<ILogScopeItem> items, bool refresh, bool raisePropertyChanged , FetchListCriteria<LogScopeField, LogScopeRelation> criteria)
		{
			if (items == null)
				return;

			var filteredItems = GetItemsWithUnloadedRelation(items, LogScopeItemRelation.LogScope, refresh, criteria);

			var newValues = await this.DataPortalManager.GenericDataPortal.LogScopeManager.GetItemsByLogScopeItemsAsync(filteredItems, criteria).ConfigureAwait(false);
			// Keyed by the scope's own id, since an entry refers to its scope through LogScopeId
			// rather than the other way round.
			var dictionary = newValues.ToDictionary(item => item.LogScopeId ?? default(long), true);
			foreach (var item in filteredItems)
			{
				ILogScope value;
				// Unlike the categories fill, an entry whose scope was not returned is left
				// untouched and raises no change notification.
				if (dictionary.TryGetValue(item.LogScopeId, out value))
				{
					if (value != null)
						item.LogScope = this.DataPortalManager.GenericEntityFacade.LogScopeManager.Copy(value, new CopySettings(FieldCopyOptions.All, true));
					else
						item.LogScope = null;
					if (raisePropertyChanged)
					{
						if (item is IOnPropertyChanged c14) c14.OnPropertyChanged("LogScope", true, false);
					}
				}
			}
		}

		#endregion
	}
}
