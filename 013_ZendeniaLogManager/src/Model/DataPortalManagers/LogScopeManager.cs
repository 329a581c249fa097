namespace Zendenia.LogManager.Model.DataPortalManagers
{
	/// <summary>
	/// Defines a manager class for the LogScope data source.
	/// </summary>
	/// <typeparam name="TEntity">The entity type the manager can perform actions against.</typeparam>
	/// <typeparam name="TList">The list of entities the manager can perform actions against.</typeparam>
	public class LogScopeManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase
		where TEntity : Zendenia.LogManager.Data.ILogScope
		where TList : System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>
	{
		#region Methods

		/// <summary>
		/// Deletes a LogScope item with the specified primary key by calling the DeleteItemByPrimaryKey method.
		/// </summary>
		/// <param name="logScopeId">The primary key.</param>
		/// <returns>The number of affected records.</returns>
		public async System.Threading.Tasks.Task<int> DeleteItemByPrimaryKeyAsync(long logScopeId)
		{
			try
			{
				var criteria = new Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeField>();
				criteria.Fields.LogScopeId.Operator = Zendenia.Data.CriteriaOperatorType.Equal;
				// The key is written in invariant culture, so the criteria value does not depend
				// on the current thread's number format. For example, 1234 always becomes "1234".
				criteria.Fields.LogScopeId.Value = new string[] { System.Convert.ToString(logScopeId, System.Globalization.CultureInfo.InvariantCulture) };

				// The delete runs through the overload with runLocal set to false. If it fails,
				// that overload and this one each report the failure before it reaches the caller.
				return await this.DeleteAsync(criteria).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				// Delete failures are reported to the current session's log context through the
				// delete report. The original exception is then rethrown with its stack trace
				// kept.
				Zendenia.LogManager.Data.Reports.LogScopeReport.Delete(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Deletes items by calling the Delete method.
		/// </summary>
		/// <returns>The number of affected records.</returns>
		public async System.Threading.Tasks.Task<int> DeleteAsync()
		{
			try
			{
				// A null criteria is passed on unchanged. Whatever the data portal does with null
				// criteria decides which records are deleted.
				return await this.DeleteAsync(null).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Delete(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Deletes items by calling the Delete method.
		/// </summary>
		/// <param name="criteria">The criteria parameters of the delete action.</param>
		/// <returns>The number of affected records.</returns>
		public async System.Threading.Tasks.Task<int> DeleteAsync(Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeField> criteria)
		{
			try
			{
				return await this.DeleteAsync(criteria, false).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Delete(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Deletes items by calling the Delete method.
		/// </summary>
		/// <param name="criteria">The criteria parameters of the delete action.</param>
		/// <param name="runLocal">True if the action should be executed at the source location, otherwise false.</param>
		/// <returns>The number of affected records.</returns>
		public async System.Threading.Tasks.Task<int> DeleteAsync(Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeField> criteria, bool runLocal)
		{
			try
			{
				// The data portal manager is fetched on first use and then kept for this instance.
				// Every later call reuses the same one.
				if (this.dataPortalManager == null)
					this.dataPortalManager = Zendenia.Business.DataPortalAssistant.GetManager(this.Context, Zendenia.LogManager.Model.DataPortalManagers.LogManagersAssistant.LogScopeManagerName);

				return await this.dataPortalManager.DeleteAsync<Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeField>>(criteria, runLocal).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Delete(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets one item by calling the GetItemByPrimaryKey method.
		/// </summary>
		/// <param name="logScopeId">The primary key.</param>
		/// <returns>A list of matching records.</returns>
		public System.Threading.Tasks.Task<TEntity> GetItemByPrimaryKeyAsync(long logScopeId)
		{
			// Passing null criteria leaves it to the data portal to decide which fields and
			// relations are fetched.
			return this.GetItemByPrimaryKeyAsync(logScopeId, null);
		}
		/// <summary>
		/// Gets one item by calling the GetItemByPrimaryKey method.
		/// </summary>
		/// <param name="logScopeId">The primary key.</param>
		/// <param name="criteria">The criteria parameters of the action. Items, fields etc. to be fetched and or included.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TEntity> GetItemByPrimaryKeyAsync(long logScopeId, Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria)
		{
			try
			{
				if (this.dataPortalManager == null)
					this.dataPortalManager = Zendenia.Business.DataPortalAssistant.GetManager(this.Context, Zendenia.LogManager.Model.DataPortalManagers.LogManagersAssistant.LogScopeManagerName);

				return await this.dataPortalManager.GetItemByPrimaryKeyAsync<TEntity, Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation>>(logScopeId, criteria).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				// Read failures are reported through the read report, and the exception is
				// rethrown unchanged.
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets a list of items by calling the GetItemsByPrimaryKeys method.
		/// </summary>
		/// <param name="keys">A list of key values.</param>
		/// <returns>A list of matching records.</returns>
		public System.Threading.Tasks.Task<TList> GetItemsByPrimaryKeysAsync(System.Collections.Generic.IEnumerable<long> keys)
		{
			return this.GetItemsByPrimaryKeysAsync(keys, null);
		}
		/// <summary>
		/// Gets a list of items by calling the GetItemsByPrimaryKeys method.
		/// </summary>
		/// <param name="keys">A list of key values.</param>
		/// <param name="criteria">The criteria parameters of the action. Items, fields etc. to be fetched and or included.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> GetItemsByPrimaryKeysAsync(System.Collections.Generic.IEnumerable<long> keys, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria)
		{
			try
			{
				if (this.dataPortalManager == null)
					this.dataPortalManager = Zendenia.Business.DataPortalAssistant.GetManager(this.Context, Zendenia.LogManager.Model.DataPortalManagers.LogManagersAssistant.LogScopeManagerName);

				return await this.dataPortalManager.GetItemsByPrimaryKeysAsync<TList, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation>>(keys, criteria).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets a list of items by calling the GetItemsByLogScopeItems method.
		/// </summary>
		/// <param name="logScopeIds">The list of unique identifier to the parent items whose children that should be retrieved.</param>
		/// <returns>A list of matching records.</returns>
		public System.Threading.Tasks.Task<TList> GetItemsByLogScopeItemsAsync(System.Collections.Generic.IEnumerable<long> logScopeIds)
		{
			return this.GetItemsByLogScopeItemsAsync(logScopeIds, null);
		}
		/// <summary>
		/// Gets a list of items by calling the GetItemsByLogScopeItems method.
		/// </summary>
		/// <param name="logScopeIds">The list of unique identifier to the parent items whose children that should be retrieved.</param>
		/// <param name="criteria">The criteria parameters of the action. Items, fields etc. to be fetched and or included.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> GetItemsByLogScopeItemsAsync(System.Collections.Generic.IEnumerable<long> logScopeIds, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria)
		{
			try
			{
				if (this.dataPortalManager == null)
					this.dataPortalManager = Zendenia.Business.DataPortalAssistant.GetManager(this.Context, Zendenia.LogManager.Model.DataPortalManagers.LogManagersAssistant.LogScopeManagerName);

				// "LogScopeItem" names the parent relation used to match the keys. It must agree
				// with the name the data portal expects for this relation.
				return await this.dataPortalManager.GetItemsByParentPrimaryKeysAsync<TList, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation>>("LogScopeItem", logScopeIds, criteria).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets a list of items by calling the GetItemsByLogScopeItems method.
		/// </summary>
		/// <param name="items">The list of parent items whose children that should be retrieved.</param>
		/// <returns>A list of matching records.</returns>
		public System.Threading.Tasks.Task<TList> GetItemsByLogScopeItemsAsync(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItem> items)
		{
			return this.GetItemsByLogScopeItemsAsync(items, null);
		}
		/// <summary>
		/// Gets a list of items by calling the GetItemsByLogScopeItems method.
		/// </summary>
		/// <param name="items">The list of parent items whose children that should be retrieved.</param>
		/// <param name="criteria">The criteria parameters of the action. Items, fields etc. to be fetched and or included.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> GetItemsByLogScopeItemsAsync(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItem> items, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria)
		{
			try
			{
				// Keys are taken from the items' LogScopeId and kept unique. For example, items
				// with keys 5, 7, 5 give the list [5, 7], so the portal is never asked for the
				// same parent twice.
				var itemPrimaryKeyFieldList = new System.Collections.Generic.List<long>();
				// A null sequence and null entries are skipped instead of throwing. In those cases
				// the query still runs, with fewer keys or with none at all.
				if (items != null)
				{
					foreach (var item in items)
					{
						if (item != null)
						{
							this.AddUniqueValue(item.LogScopeId, itemPrimaryKeyFieldList, (o) => o);
						}
					}
				}

				// This hands off to the key-based overload. A failure there is reported once by
				// that overload and once more here.
				return await this.GetItemsByLogScopeItemsAsync(itemPrimaryKeyFieldList, criteria).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets one item by calling the GetItem method.
		/// </summary>
		/// <param name="criteria">The criteria parameters of the action. Items, fields etc. to be fetched and or included.</param>
		/// <returns>A list of matching records.</returns>
		public System.Threading.Tasks.Task<TEntity> GetItemAsync(Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria)
		{
			// A plain call runs with runLocal set to false.
			return this.GetItemAsync(criteria, false);
		}
		/// <summary>
		/// Gets one item by calling the GetItem method.
		/// </summary>
		/// <param name="criteria">The criteria parameters of the action. Items, fields etc. to be fetched and or included.</param>
		/// <param name="runLocal">True if the action should be executed at the source location, otherwise false.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TEntity> GetItemAsync(Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria, bool runLocal)
		{
			try
			{
				if (this.dataPortalManager == null)
					this.dataPortalManager = Zendenia.Business.DataPortalAssistant.GetManager(this.Context, Zendenia.LogManager.Model.DataPortalManagers.LogManagersAssistant.LogScopeManagerName);

				return await this.dataPortalManager.GetItemAsync<TEntity, Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation>>(criteria, runLocal).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets a list of items by calling the GetItems method.
		/// </summary>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> GetItemsAsync()
		{
			try
			{
				return await this.GetItemsAsync(null).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets a list of items by calling the GetItems method.
		/// </summary>
		/// <param name="criteria">The criteria parameters of the action. Items, fields etc. to be fetched and or included.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> GetItemsAsync(Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria)
		{
			try
			{
				return await this.GetItemsAsync(criteria, false).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets a list of items by calling the GetItems method.
		/// </summary>
		/// <param name="criteria">The criteria parameters of the action. Items, fields etc. to be fetched and or included.</param>
		/// <param name="runLocal">True if the action should be executed at the source location, otherwise false.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> GetItemsAsync(Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria, bool runLocal)
		{
			try
			{
				if (this.dataPortalManager == null)
					this.dataPortalManager = Zendenia.Business.DataPortalAssistant.GetManager(this.Context, Zendenia.LogManager.Model.DataPortalManagers.LogManagersAssistant.LogScopeManagerName);

				return await this.dataPortalManager.GetItemsAsync<TList, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation>>(criteria, runLocal).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets a new item by calling the NewItem method.
		/// </summary>
		/// <param name="criteria">The criteria parameters of the action.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TEntity> NewItemAsync(Zendenia.Data.CreateCriteria criteria)
		{
			try
			{
				return await this.NewItemAsync(criteria, false).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				// Creating a new item reports failures through the read report, not through a
				// separate create report.
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets a new item by calling the NewItem method.
		/// </summary>
		/// <param name="criteria">The criteria parameters of the action.</param>
		/// <param name="runLocal">True if the action should be executed at the source location, otherwise false.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TEntity> NewItemAsync(Zendenia.Data.CreateCriteria criteria, bool runLocal)
		{
			try
			{
				if (this.dataPortalManager == null)
					this.dataPortalManager = Zendenia.Business.DataPortalAssistant.GetManager(this.Context, Zendenia.LogManager.Model.DataPortalManagers.LogManagersAssistant.LogScopeManagerName);

				return await this.dataPortalManager.NewItemAsync<TEntity>(criteria, runLocal).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets a new list of items by calling the NewItems method.
		/// </summary>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> NewItemsAsync()
		{
			try
			{
				return await this.NewItemsAsync(null).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets a new list of items by calling the NewItems method.
		/// </summary>
		/// <param name="criteria">The criteria parameters of the action.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> NewItemsAsync(Zendenia.Data.CreateCriteria criteria)
		{
			try
			{
				return await this.NewItemsAsync(criteria, false).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets a new list of items by calling the NewItems method.
		/// </summary>
		/// <param name="criteria">The criteria parameters of the action.</param>
		/// <param name="runLocal">True if the action should be executed at the source location, otherwise false.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> NewItemsAsync(Zendenia.Data.CreateCriteria criteria, bool runLocal)
		{
			try
			{
				if (this.dataPortalManager == null)
					this.dataPortalManager = Zendenia.Business.DataPortalAssistant.GetManager(this.Context, Zendenia.LogManager.Model.DataPortalManagers.LogManagersAssistant.LogScopeManagerName);

				return await this.dataPortalManager.NewItemsAsync<TList>(criteria, runLocal).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets the item count by calling the GetItemCount method.
		/// </summary>
		/// <returns>The Count property value.</returns>
		public async System.Threading.Tasks.Task<long> GetItemCountAsync()
		{
			try
			{
				return await this.GetItemCountAsync(null).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets the item count by calling the GetItemCount method.
		/// </summary>
		/// <param name="criteria">The criteria parameters of the action. Items, fields etc. to be fetched and or included.</param>
		/// <returns>The Count property value.</returns>
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeField> criteria)
		{
			try
			{
				return await this.GetItemCountAsync(criteria, false).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Gets the item count by calling the GetItemCount method.
		/// </summary>
		/// <param name="criteria">The criteria parameters of the action. Items, fields etc. to be fetched and or included.</param>
		/// <param name="runLocal">True if the action should be executed at the source location, otherwise false.</param>
		/// <returns>The Count property value.</returns>
		public async System.Threading.Tasks.Task<long> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeField> criteria, bool runLocal)
		{
			try
			{
				if (this.dataPortalManager == null)
					this.dataPortalManager = Zendenia.Business.DataPortalAssistant.GetManager(this.Context, Zendenia.LogManager.Model.DataPortalManagers.LogManagersAssistant.LogScopeManagerName);

				// The count is returned as a long, so large tables do not overflow an int.
				return await this.dataPortalManager.GetItemCountAsync(criteria, runLocal).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Read(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Loads items by calling the LoadLogScopeItems method.
		/// </summary>
		/// <param name="item">The data item to be loaded.</param>
		/// <param name="refresh">True if the currently loaded items should be refreshed, otherwise false.</param>
		/// <param name="raisePropertyChanged">True if the RaisePropertyChangedEvent method should be called, otherwise false.</param>
		/// <param name="criteria">The criteria parameters of the action. Items, fields etc. to be fetched and or included.</param>
		public async System.Threading.Tasks.Task LoadLogScopeItemsAsync(Zendenia.LogManager.Data.ILogScope item, bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation> criteria)
		{
			// This overload checks for null up front and, unlike the others, has no
			// log-and-rethrow wrapper. A failure inside the fetch is still reported by
			// GetItemByPrimaryKeyAsync.
			if (item == null)
				throw new System.ArgumentNullException(nameof(item));

			// A scope is fetched again when refresh is asked for, when it has no item list yet, or
			// when its list is not marked as loaded. An already loaded list is otherwise left
			// untouched.
			if (refresh || item.LogScopeItems == null || !item.LogScopeItems.IsLoaded)
			{
				// A fresh criteria is used so that the caller's item criteria, which is a
				// different type, never reaches the scope fetch.
				var fetchCriteria = Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation>.CreateInstance();
				if (criteria != null)
				{
					fetchCriteria.Fields.LogScopeId = criteria.Fields.LogScopeId;
					fetchCriteria.Relations.Include(criteria.Relations.LogScopeItems);
				}

				// The fetch asks the data portal for this scope again by its key, with the item
				// relations from the given criteria included. The fetched children are copied into
				// the caller's item, which is then marked as loaded and raises the change events below.
				var loaded = await this.GetItemByPrimaryKeyAsync(item.LogScopeId, fetchCriteria).ConfigureAwait(false);
				item.LogScopeItems.Items.Clear();
				foreach (var childItem in loaded.LogScopeItems.Items)
					item.LogScopeItems.Items.Add(childItem);
				item.LogScopeItems.IsLoaded = true;
				// The two change notifications are raised only when the caller asks for them. The
				// loaded flag is set either way.
				if (raisePropertyChanged)
				{
					item.OnPropertyChanged("LogScopeItems_Loaded");
					item.OnPropertyChanged("LogScopeItems_Items");
				}
			}
		}
		/// <summary>
		/// Loads items by calling the LoadLogScopeItems method.
		/// </summary>
		/// <param name="items">The data items to be loaded.</param>
		/// <param name="refresh">True if the currently loaded items should be refreshed, otherwise false.</param>
		/// <param name="raisePropertyChanged">True if the RaisePropertyChangedEvent method should be called, otherwise false.</param>
		/// <param name="criteria">The criteria parameters of the action. Items, fields etc. to be fetched and or included.</param>
		public async System.Threading.Tasks.Task LoadLogScopeItemsAsync(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope> items, bool refresh, bool raisePropertyChanged, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation> criteria)
		{
			if (items != null)
			{
				var itemFieldList = new System.Collections.Generic.List<long>();
				foreach (var item in items)
				{
					// A scope whose items are not loaded is always fetched. A loaded scope is
					// fetched again only when refresh is set and it already holds at least one
					// child. A loaded scope with no children is left as it is, even on refresh.
					if (!item.LogScopeItems.IsLoaded)
					{
						var primaryKey = item.LogScopeId;
						if (itemFieldList == null)
							itemFieldList = new System.Collections.Generic.List<long>();

						itemFieldList.Add(primaryKey);
					}
					else if (refresh && item.LogScopeItems.Items.Count > 0)
					{
						// Each child's own item list is marked as not loaded before the parent is.
						// A later load call will then fetch those children again instead of
						// keeping their stale lists.
						foreach (var childItem in item.LogScopeItems.Items)
						{
							childItem.LogScopeItems.IsLoaded = false;
						}
						item.LogScopeItems.IsLoaded = false;

						var primaryKey = item.LogScopeId;
						if (itemFieldList == null)
							itemFieldList = new System.Collections.Generic.List<long>();

						itemFieldList.Add(primaryKey);
					}
				}

				// When nothing needs loading, no data portal call is made and no events are
				// raised.
				if (itemFieldList != null && itemFieldList.Count > 0)
				{
					// The list criteria is built in the same way as in the single-item overload,
					// taking the key field and item relation from the caller's criteria when it is
					// given.
					var fetchCriteria = Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation>.CreateInstance();
					if (criteria != null)
					{
						fetchCriteria.Fields.LogScopeId = criteria.Fields.LogScopeId;
						fetchCriteria.Relations.Include(criteria.Relations.LogScopeItems);
					}

					// All pending scopes are fetched in one call by their parent keys. Asking once
					// per scope would cost one round trip each.
					var childItems = await this.GetItemsByLogScopeItemsAsync(itemFieldList, fetchCriteria).ConfigureAwait(false);

					// The original sequence is enumerated a second time here, so it must return
					// the same scopes on each pass. A single-pass sequence would leave every
					// parent without its items.
					foreach (var parent in items)
					{
						// Only parents whose key was collected above are rebuilt. Scopes that were
						// skipped keep their current items and loaded flag.
						if (itemFieldList.Contains(parent.LogScopeId))
						{
							// The list is cleared before the fetched children are added. Otherwise
							// a refresh would add duplicates next to the old entries.
							parent.LogScopeItems.Items.Clear();
							// The whole fetched result is passed for each parent. It is up to
							// AddLogScopeItemList to pick out the children that belong to this
							// parent.
							Zendenia.LogManager.Data.LogScopeItemQuery.AddLogScopeItemList(parent, childItems);
							// The flag is set only after the items are in place, so anything
							// watching it never sees a loaded but empty list.
							parent.LogScopeItems.IsLoaded = true;
							if (raisePropertyChanged)
							{
								parent.OnPropertyChanged("LogScopeItems_Loaded");
								parent.OnPropertyChanged("LogScopeItems_Items");
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Saves an item by calling the SaveItem method.
		/// </summary>
		/// <param name="item">The item to be saved.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TEntity> SaveItemAsync(TEntity item)
		{
			try
			{
				return await this.SaveItemAsync(item, Zendenia.Data.SaveMode.Save).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				// Save failures are reported through the save report. Each overload in the save
				// chain reports a failure again as it passes back through.
				Zendenia.LogManager.Data.Reports.LogScopeReport.Save(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Saves an item by calling the SaveItem method.
		/// </summary>
		/// <param name="item">The item to be saved.</param>
		/// <param name="mode">The SaveMode parameter that determines the actual behavior.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TEntity> SaveItemAsync(TEntity item, Zendenia.Data.SaveMode mode)
		{
			try
			{
				// The chosen mode is wrapped in new settings. Every other setting keeps its
				// default value.
				var options = new Zendenia.Data.SaveSettings();
				options.Mode = mode;

				return await this.SaveItemAsync(item, options).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Save(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Saves an item by calling the SaveItem method.
		/// </summary>
		/// <param name="item">The item to be saved.</param>
		/// <param name="settings">The settings including the SaveMode parameter that determines the actual behavior.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TEntity> SaveItemAsync(TEntity item, Zendenia.Data.SaveSettings settings)
		{
			try
			{
				return await this.SaveItemAsync(item, settings, false).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Save(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Saves an item by calling the SaveItem method.
		/// </summary>
		/// <param name="item">The item to be saved.</param>
		/// <param name="settings">The settings including the SaveMode parameter that determines the actual behavior.</param>
		/// <param name="runLocal">True if the action should be executed at the source location, otherwise false.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TEntity> SaveItemAsync(TEntity item, Zendenia.Data.SaveSettings settings, bool runLocal)
		{
			try
			{
				if (this.dataPortalManager == null)
					this.dataPortalManager = Zendenia.Business.DataPortalAssistant.GetManager(this.Context, Zendenia.LogManager.Model.DataPortalManagers.LogManagersAssistant.LogScopeManagerName);

				return await this.dataPortalManager.SaveItemAsync<TEntity, Zendenia.Data.SaveSettings>(item, settings, runLocal).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Save(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Saves a list of items by calling the SaveItems method.
		/// </summary>
		/// <param name="items">The items to be saved.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> SaveItemsAsync(TList items)
		{
			try
			{
				return await this.SaveItemsAsync(items, Zendenia.Data.SaveMode.Save).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Save(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Saves a list of items by calling the SaveItems method.
		/// </summary>
		/// <param name="items">The items to be saved.</param>
		/// <param name="mode">The SaveMode parameter that determines the actual behavior.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> SaveItemsAsync(TList items, Zendenia.Data.SaveMode mode)
		{
			try
			{
				var settings = new Zendenia.Data.SaveSettings();
				settings.Mode = mode;

				return await this.SaveItemsAsync(items, settings).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Save(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Saves a list of items by calling the SaveItems method.
		/// </summary>
		/// <param name="items">The items to be saved.</param>
		/// <param name="settings">The settings including the SaveMode parameter that determines the actual behavior.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> SaveItemsAsync(TList items, Zendenia.Data.SaveSettings settings)
		{
			try
			{
				return await this.SaveItemsAsync(items, settings, false).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Save(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Saves an item by calling the SaveItems method.
		/// </summary>
		/// <param name="items">The items to be saved.</param>
		/// <param name="settings">The settings including the SaveMode parameter that determines the actual behavior.</param>
		/// <param name="runLocal">True if the action should be executed at the source location, otherwise false.</param>
		/// <returns>A list of matching records.</returns>
		public async System.Threading.Tasks.Task<TList> SaveItemsAsync(TList items, Zendenia.Data.SaveSettings settings, bool runLocal)
		{
			try
			{
				if (this.dataPortalManager == null)
					this.dataPortalManager = Zendenia.Business.DataPortalAssistant.GetManager(this.Context, Zendenia.LogManager.Model.DataPortalManagers.LogManagersAssistant.LogScopeManagerName);

				return await this.dataPortalManager.SaveItemsAsync<TList, Zendenia.Data.SaveSettings>(items, settings, runLocal).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				Zendenia.LogManager.Data.Reports.LogScopeReport.Save(context, exc);
				throw;
			}
		}
		/// <summary>
		/// Executes a command by calling the Execute method.
		/// </summary>
		/// <param name="commandId">The name of the command.</param>
		/// <param name="parameters">The list of command parameters.</param>
		/// <returns>The command execution status.</returns>
		public async System.Threading.Tasks.Task<Zendenia.Data.CommandCriteria> ExecuteAsync(string commandId, Zendenia.Data.ParameterCollection parameters)
		{
			try
			{
				// The command id and parameters are wrapped in criteria so that the criteria-based
				// overload can run them.
				var criteria = new Zendenia.Data.CommandCriteria(commandId, parameters);

				return await this.ExecuteAsync(criteria).ConfigureAwait(false);
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				// The command id is reported together with the failure, so the log shows which
				// command failed.
				Zendenia.LogManager.Data.Reports.LogScopeReport.ExecuteCommand(context, commandId, exc);
				throw;
			}
		}
		/// <summary>
		/// Executes a command by calling the Execute method.
		/// </summary>
		/// <param name="criteria">The command criteria parameters.</param>
		/// <returns>The command execution status.</returns>
		public async System.Threading.Tasks.Task<Zendenia.Data.CommandCriteria> ExecuteAsync(Zendenia.Data.CommandCriteria criteria)
		{
			try
			{
				if (criteria == null)
					throw new System.ArgumentNullException(nameof(criteria));

				// A new data portal manager is fetched on every command call. The cached field
				// used by the other methods is not touched here.
				var manager = Zendenia.Business.DataPortalAssistant.GetManager(this.Context, Zendenia.LogManager.Model.DataPortalManagers.LogManagersAssistant.LogScopeManagerName);
				var result = await manager.ExecuteAsync(criteria).ConfigureAwait(false);
				// The results are copied back onto the caller's criteria and that same object is
				// returned. A caller that keeps its criteria therefore sees the command's output
				// parameters and result.
				criteria.Parameters = result.Parameters;
				criteria.CommandResult = result.CommandResult;

				return criteria;
			}
			catch (System.Exception exc)
			{
				var context = Zendenia.Business.Session.Current.Logs.GetLogContext();
				// The id is read only when criteria is set, because this block also handles the
				// null check above.
				Zendenia.LogManager.Data.Reports.LogScopeReport.ExecuteCommand(context, criteria != null ? criteria.CommandId : null, exc);
				throw;
			}
		}
		#endregion

		#region Fields

		/// <summary>
		/// This is set on first use by whichever method runs first. Calls on the same instance
		/// share it, and nothing here ever resets it.
		/// </summary>
		private IDataPortalManager dataPortalManager;

		#endregion
	}
}
