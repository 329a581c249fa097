/*
 * Each public method runs one operation on log scope items through the same pipeline. It builds a
 * data portal context named for the operation and raises the invoke event, then awaits the
 * context's queued tasks. Only if the context's Result is still None does it get a storage manager
 * from SystemContext and call the matching storage method. Fetched or saved objects are copied
 * into resource items through the generic entity facade's Import, and delete and save wrap storage
 * work in a transaction scope. Exceptions raised inside the pipeline are stored on the context and
 * passed to DataPortalException, and the method then returns whatever ResultValue holds.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Model;

namespace Zendenia.LogManager.Model.Local.DataPortalManagers
{
	/// <summary>
	/// Any handler or queued task that sets the context's Result before the storage step makes a
	/// method skip storage and go straight to the completion event.
	/// </summary>
	public class LogScopeItemManager : Zendenia.LogManager.Model.DataPortalManagers.ILogScopeItemManager
	{
		#region Properties

		/// <summary>
		/// Supplies the resource manager, which creates empty items and collections, and the
		/// generic entity facade, which imports storage results into them.
		/// </summary>
		private IDataPortalManager DataPortalManager { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// The argument is stored as given and is first dereferenced only when a method creates or
		/// imports a result.
		/// </summary>
		public LogScopeItemManager(IDataPortalManager dataPortalManager)
		{
			this.DataPortalManager = dataPortalManager;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the int produced by the storage delete, or the initial 0 if the storage call is
		/// skipped and nothing else sets ResultValue.
		/// </summary>
		public async Task<int> DeleteAsync(DeleteCriteria<LogScopeItemField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));

			// The last NewContext argument is the initial ResultValue, here 0.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext<int, Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField>>("LogScopeItem", "Delete", null, criteria, 0);
			ITransactionScope transactionScope = null;
			Data.Model.IStorageManager storageManager = null;
			try
			{
				// DataPortalInvoke lets handlers act first, and the following DoTaskAsync awaits
				// tasks queued on the context so their work can set Result before it is checked.
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				// Any Result other than None means the operation was already handled, so no
				// transaction or storage is opened.
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					// The scope is opened before the storage manager, so the storage manager is
					// disposed first, then the scope is completed, then the scope is disposed.
					transactionScope = SystemContext.Current.GetTransactionScope(dataPortalContext);

					try
					{
						storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext);

						try
						{
							// Drains tasks queued since the last await; a task that sets Result
							// here skips the storage call but still lets the transaction complete.
							await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

							if (dataPortalContext.Result == DataPortalResult.None)
							{
								dataPortalContext.ResultValue = await storageManager.LogScopeItemManager.DeleteAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
							}

							// Awaited before Complete, so a failing task aborts the transaction
							// through the finally blocks.
							await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
						}
						finally
						{
							storageManager?.Dispose();
						}

						// Reached only if nothing above threw; an exception skips Complete, and
						// the Dispose in the finally ends the scope without completing it.
						transactionScope?.Complete();
					}
					finally
					{
						transactionScope?.Dispose();
					}

					// Set to Ok even when a task caused the storage call to be skipped.
					dataPortalContext.Result = DataPortalResult.Ok;
				}

				// The completion event fires on both the handled path and the storage path, but
				// not after an exception, which goes to DataPortalException instead.
				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				// By this point the finally blocks have already disposed any storage manager and
				// transaction scope.
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}

			// This last await sits outside the try, so an exception thrown by a task here reaches
			// the caller instead of the exception event.
			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}
		/// <summary>
		/// Has no transaction scope, so the storage work is not wrapped the way delete and save
		/// are.
		/// </summary>
		public async Task<Zendenia.LogManager.Data.ILogScopeItem> NewItemAsync(CreateCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext<Zendenia.LogManager.Data.ILogScopeItem, Zendenia.Data.CreateCriteria>("LogScopeItem", "NewItem", null, criteria, (Zendenia.LogManager.Data.ILogScopeItem)null);
			Data.Model.IStorageManager storageManager = null;
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == DataPortalResult.None)
				{
					storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext);

					try
					{
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

						if (dataPortalContext.Result == DataPortalResult.None)
						{
							// A null response replaces ResultValue with null, discarding any item
							// a handler placed there.
							var responseObject = await storageManager.LogScopeItemManager.NewResourceObjectAsync(dataPortalContext.OperationContext).ConfigureAwait(false);

							if (responseObject != null)
							{
								// An item already in ResultValue is reused and filled; otherwise a
								// new item in the Unchanged state is created. FullCopyCurrent is
								// then used to copy the response into it.
								if (dataPortalContext.ResultValue == null)
									dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItem(DataRowState.Unchanged);

								this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(dataPortalContext.ResultValue, responseObject, CopySettings.FullCopyCurrent(true, DataRowState.Unchanged));
							}
							else
								dataPortalContext.ResultValue = responseObject;
						}

						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
					}
					finally
					{
						storageManager?.Dispose();
					}
				}

				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}

			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}
		/// <summary>
		/// Unlike NewItemAsync, there is no null check on the storage response here, so the
		/// collection is always created or reused and Import is always called.
		/// </summary>
		public async Task<IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>> NewItemsAsync(CreateCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext<IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>, Zendenia.Data.CreateCriteria>("LogScopeItem", "NewItems", null, criteria, (IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>)null);
			Data.Model.IStorageManager storageManager = null;
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == DataPortalResult.None)
				{
					storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext);

					try
					{
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

						if (dataPortalContext.Result == DataPortalResult.None)
						{
							var responseObject = await storageManager.LogScopeItemManager.NewResourceObjectsAsync(dataPortalContext.OperationContext).ConfigureAwait(false);

							if (dataPortalContext.ResultValue == null)
								dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItemCollection();

							this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(dataPortalContext.ResultValue, responseObject, CopySettings.FullCopyCurrent(true, DataRowState.Unchanged));
						}

						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
					}
					finally
					{
						storageManager?.Dispose();
					}
				}

				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}

			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}
		/// <summary>
		/// Import merges every field and uses filters for Unchanged, Added and Updated rows,
		/// leaving out Deleted, which the save methods include.
		/// </summary>
		public async Task<Zendenia.LogManager.Data.ILogScopeItem> GetItemAsync(FetchCriteria<LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext<Zendenia.LogManager.Data.ILogScopeItem, Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation>>("LogScopeItem", "GetItem", null, criteria, (Zendenia.LogManager.Data.ILogScopeItem)null);
			Data.Model.IStorageManager storageManager = null;
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == DataPortalResult.None)
				{
					storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext);

					try
					{
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

						if (dataPortalContext.Result == DataPortalResult.None)
						{
							// A null response sets ResultValue to null; otherwise the response is
							// merged into an existing or newly created Unchanged item.
							var responseObject = await storageManager.LogScopeItemManager.GetResourceObjectAsync(dataPortalContext.OperationContext).ConfigureAwait(false);

							if (responseObject != null)
							{
								if (dataPortalContext.ResultValue == null)
									dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItem(DataRowState.Unchanged);

								this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(dataPortalContext.ResultValue, responseObject, new CopySettings(FieldCopyOptions.All, false, DataRowState.Unchanged, MergeOption.Merge, MergeOption.Merge, MergeOption.Merge, (DataRowFilters.Unchanged | DataRowFilters.Added | DataRowFilters.Updated)));
							}
							else
								dataPortalContext.ResultValue = responseObject;
						}

						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
					}
					finally
					{
						storageManager?.Dispose();
					}
				}

				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}

			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}
		/// <summary>
		/// Adds a hook before the generic fetch that can answer named queries and skip
		/// GetResourceObjectsAsync.
		/// </summary>
		public async Task<IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>> GetItemsAsync(FetchListCriteria<LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext<IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>, Zendenia.Data.FetchListCriteria<LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation>>("LogScopeItem", "GetItems", null, criteria, (IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>)null);
			Data.Model.IStorageManager storageManager = null;
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == DataPortalResult.None)
				{
					storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext);

					try
					{
						// Queues GetItems on the context's Tasks; the next DoTaskAsync awaits it,
						// and if it sets Result to Ok the generic fetch below is skipped.
						this.OnBeforeGetItems(dataPortalContext, storageManager);
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

						if (dataPortalContext.Result == DataPortalResult.None)
						{
							// Reached when no named query matched, for example when CriteriaId is
							// empty or unrecognized.
							var responseObject = await storageManager.LogScopeItemManager.GetResourceObjectsAsync(dataPortalContext.OperationContext).ConfigureAwait(false);

							if (dataPortalContext.ResultValue == null)
								dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItemCollection();

							this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(dataPortalContext.ResultValue, responseObject, new CopySettings(FieldCopyOptions.All, false, DataRowState.Unchanged, MergeOption.Merge, MergeOption.Merge, MergeOption.Merge, (DataRowFilters.Unchanged | DataRowFilters.Added | DataRowFilters.Updated)));
						}

						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
					}
					finally
					{
						storageManager?.Dispose();
					}
				}

				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}

			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}
		/// <summary>
		/// Only queues the task without awaiting it; the caller must await DoTaskAsync for it to
		/// run to completion.
		/// </summary>
		private void OnBeforeGetItems(DataPortalContext<IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>, FetchListCriteria<LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation>> dataPortalContext, Data.Model.IStorageManager manager)
		{
			dataPortalContext.Tasks.Add(this.GetItems(dataPortalContext, manager));
		}
		/// <summary>
		/// Leaves Result at None, doing nothing, when CriteriaId is null, whitespace or not
		/// "GetEventItems", which lets GetItemsAsync fall back to the generic fetch.
		/// </summary>
		private async Task GetItems(DataPortalContext<IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>, FetchListCriteria<LogScopeItemField, Zendenia.LogManager.Data.Relations.LogScopeItemRelation>> dataPortalContext, Data.Model.IStorageManager manager)
		{
			if (!string.IsNullOrWhiteSpace(dataPortalContext.OperationContext.CriteriaId))
			{
				switch (dataPortalContext.OperationContext.CriteriaId)
				{
					case "GetEventItems":
						{
							// LogScopeId is required because Nullable.Value throws
							// InvalidOperationException if the parameter yields null. EventTypeId
							// is passed as nullable, Category and Message default to null when
							// absent, and RowCount is passed through from the operation context.
							var responseObject = await manager.LogScopeItemManager.GetItemsAsync(dataPortalContext.OperationContext.Parameters.ValueToNullableInt64(nameof(LogScopeItemField.LogScopeId)).Value, dataPortalContext.OperationContext.Parameters.ValueToNullableEnum<Zendenia.Logging.EventType>(nameof(LogScopeItemField.EventTypeId)), dataPortalContext.OperationContext.Parameters.ValueToString(nameof(LogScopeItemCategoryField.Category), null), dataPortalContext.OperationContext.Parameters.ValueToString(nameof(LogScopeItemField.Message), null), dataPortalContext.OperationContext.RowCount).ConfigureAwait(false);

							// The result is merged with the same settings as the generic fetch, so
							// both paths produce Unchanged items.
							if (dataPortalContext.ResultValue == null)
								dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItemCollection();

							this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(dataPortalContext.ResultValue, responseObject, new CopySettings(FieldCopyOptions.All, false, DataRowState.Unchanged, MergeOption.Merge, MergeOption.Merge, MergeOption.Merge, (DataRowFilters.Unchanged | DataRowFilters.Added | DataRowFilters.Updated)));
							// Setting Ok here is what tells GetItemsAsync to skip its own storage
							// fetch.
							dataPortalContext.Result = DataPortalResult.Ok;
							return;
						}
				}
			}
		}
		/// <summary>
		/// The initial ResultValue is 0, which is returned if the storage count is skipped.
		/// </summary>
		public async Task<long> GetItemCountAsync(FetchCountCriteria<LogScopeItemField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext<Int64, Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemField>>("LogScopeItem", "GetCount", null, criteria, 0);
			Data.Model.IStorageManager storageManager = null;
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == DataPortalResult.None)
				{
					storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext);

					try
					{
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

						if (dataPortalContext.Result == DataPortalResult.None)
						{
							// Result is left at None after the count, and the completion event
							// still fires.
							dataPortalContext.ResultValue = await storageManager.LogScopeItemManager.GetResourceObjectCountAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
						}

						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
					}
					finally
					{
						storageManager?.Dispose();
					}
				}

				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}

			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}
		/// <summary>
		/// NewSaveItemContext seeds ResultValue from the save context, so unlike the fetch methods
		/// no item is created here and Import writes into that item.
		/// </summary>
		public async Task<Zendenia.LogManager.Data.ILogScopeItem> SaveItemAsync(SaveContext<Zendenia.LogManager.Data.ILogScopeItem> context)
		{
			if (context == null)
				throw new ArgumentNullException(nameof(context));

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewSaveItemContext<Zendenia.LogManager.Data.ILogScopeItem>("LogScopeItem", null, context);
			ITransactionScope transactionScope = null;
			Data.Model.IStorageManager storageManager = null;
			Zendenia.LogManager.Data.ILogScopeItem responseObject = null;
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == DataPortalResult.None)
				{
					transactionScope = SystemContext.Current.GetTransactionScope(dataPortalContext);

					try
					{
						storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext);

						try
						{
							await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

							// If a queued task set Result, storage is not called and
							// responseObject stays null.
							if (dataPortalContext.Result == DataPortalResult.None)
								responseObject = await storageManager.LogScopeItemManager.SaveAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
							else
								responseObject = null;

							await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
						}
						finally
						{
							storageManager?.Dispose();
						}

						transactionScope?.Complete();
					}
					finally
					{
						transactionScope?.Dispose();
					}

					// Import runs after the transaction is disposed. It merges Added, Updated and
					// Deleted rows and passes null where fetches pass Unchanged, then
					// AcceptChanges is applied to the same item.
					if (responseObject != null)
					{
						this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(dataPortalContext.ResultValue, responseObject, new CopySettings(FieldCopyOptions.All, false, null, MergeOption.Merge, MergeOption.Merge, MergeOption.Merge, (DataRowFilters.Added | DataRowFilters.Updated | DataRowFilters.Deleted)));
						this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.AcceptChanges(dataPortalContext.ResultValue);
					}
					else if (dataPortalContext.Result != DataPortalResult.Ok)
					{
						dataPortalContext.Result = DataPortalResult.Ok;
						dataPortalContext.ResultValue = null;
					}
				}

				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}

			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}
		/// <summary>
		/// Unlike SaveItemAsync, the storage save here runs without re-checking Result after the
		/// queued tasks.
		/// </summary>
		public async Task<IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>> SaveItemsAsync(SaveContext<IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>> context)
		{
			if (context == null)
				throw new ArgumentNullException(nameof(context));

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewSaveContext<IEnumerable<Zendenia.LogManager.Data.ILogScopeItem>>("LogScopeItem", "SaveItems", null, context);
			ITransactionScope transactionScope = null;
			Data.Model.IStorageManager storageManager = null;
			FetchListResponse<Zendenia.LogManager.Data.ILogScopeItem> responseObject = null;
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == DataPortalResult.None)
				{
					transactionScope = SystemContext.Current.GetTransactionScope(dataPortalContext);

					try
					{
						storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext);

						try
						{
							await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

							// The response is a FetchListResponse, and it is imported below even
							// if it is null.
							responseObject = await storageManager.LogScopeItemManager.SaveAsync(dataPortalContext.OperationContext).ConfigureAwait(false);

							await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
						}
						finally
						{
							storageManager?.Dispose();
						}
						transactionScope?.Complete();
					}
					finally
					{
						transactionScope?.Dispose();
					}

					// Only primary keys and the fields marked by ManualNonPrimaryKeys are copied
					// back, where SaveItemAsync copies All. AcceptChanges then runs on the whole
					// collection.
					this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.Import(dataPortalContext.ResultValue, responseObject, new CopySettings((FieldCopyOptions.ManualNonPrimaryKeys | FieldCopyOptions.PrimaryKeys), false, null, MergeOption.Merge, MergeOption.Merge, MergeOption.Merge, (DataRowFilters.Added | DataRowFilters.Updated | DataRowFilters.Deleted)));
					this.DataPortalManager.GenericEntityFacade.LogScopeItemManager.AcceptChanges(dataPortalContext.ResultValue);

					// Result is always Ok on this path, whatever the tasks set before the save.
					dataPortalContext.Result = DataPortalResult.Ok;
				}

				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}

			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}
		/// <summary>
		/// The storage method returns the criteria object that becomes the result.
		/// </summary>
		public async Task<CommandCriteria> ExecuteAsync(CommandCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException(nameof(criteria));

			// This NewContext overload takes no initial result value, unlike the other methods.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext<Zendenia.Data.CommandCriteria>("LogScopeItem", "Execute", null, criteria);
			Data.Model.IStorageManager storageManager = null;
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == DataPortalResult.None)
				{
					storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext);

					try
					{
						// No transaction and no DoTaskAsync run between getting the storage
						// manager and this call, so queued tasks cannot skip it once the first
						// Result check has passed.
						dataPortalContext.ResultValue = await storageManager.LogScopeItemManager.ExecuteAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
						// Result is set to Ok immediately after storage returns, before the
						// storage manager is disposed.
						dataPortalContext.Result = DataPortalResult.Ok;
					}
					finally
					{
						storageManager?.Dispose();
					}
				}

				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}

			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}

		#endregion
	}
}
