/*
 * Runs each LogScope data operation (delete, create, fetch, count, save, command) as a data portal
 * pipeline around a storage manager. Every method builds a context from
 * Zendenia.Business.DataPortalManager, raises DataPortalInvoke, and awaits the context's pending
 * task after each stage. It touches storage only while context.Result is still None, so anything
 * that sets Result first skips the storage call. Delete and the save methods wrap storage in a
 * transaction scope. Fetched or saved resource objects are imported into LogScope objects through
 * the injected IDataPortalManager. Exceptions are stored on the context and raised as
 * DataPortalException, and the method returns context.ResultValue.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
namespace Zendenia.LogManager.Model.Local.DataPortalManagers
{
	/// <summary>
	/// Provides LogScope data storage management methods.
	/// </summary>
	public class LogScopeManager : Zendenia.LogManager.Model.DataPortalManagers.ILogScopeManager
	{
		#region DataPortalOperations
		/// <summary>
		/// Deletes one or more objects from the data storage.
		/// </summary>
		/// <param name="criteria">
		/// Determines the objects to delete.
		/// </param>
		/// <returns>
		/// The number of deleted objects.
		/// </returns>
		public async Task<int> DeleteAsync(Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeField> criteria)
		{
			// The null check runs before any context exists, so this exception reaches the caller
			// directly instead of going through the catch block and the DataPortalException event.
			if (criteria == null)
				throw new System.ArgumentNullException(nameof(criteria));
			// The last argument seeds ResultValue with 0, which is what the method returns if the
			// storage delete never runs.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "Delete", null, criteria, default(int));
			try
			{
				// Listeners see the operation before any storage access; the awaited task and the
				// Result check below let that stage decide whether the storage delete happens.
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
				// None means nothing has claimed the operation yet, so the default storage path
				// proceeds.
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					// Retrieve transaction scope
					using (var transaction = SystemContext.Current.GetTransactionScope(dataPortalContext))
					{
						// Retrieve storage manager
						using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext))
						{
							// This second await and check sit after the transaction and storage
							// manager are acquired, so work queued at that point can still skip
							// the storage call.
							await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
							if (dataPortalContext.Result == DataPortalResult.None)
							{
								// The storage layer reads its criteria from OperationContext, not
								// from the criteria parameter, and its return value becomes the
								// method result.
								dataPortalContext.ResultValue = await storageManager.LogScopeManager.DeleteAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
							}
							await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
						}
						// Complete is reached only when nothing threw inside the block, so an
						// exception leaves the scope disposed without completion; a null scope is
						// skipped because using accepts null.
						if (transaction != null)
							transaction.Complete();
					}
					// Result becomes Ok even when the inner check skipped the delete; ResultValue
					// then keeps whatever it held, 0 by default.
					dataPortalContext.Result = DataPortalResult.Ok;
				}
				// The completion event fires on both the storage path and the skipped path, but
				// not when an exception was thrown.
				DataPortalEventManager.DataPortalInvokeComplete(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				// The exception is recorded on the context and handed to the event, not rethrown
				// here, so callers depend on what handles DataPortalException.
				dataPortalContext.Exception = ex;
				DataPortalEventManager.DataPortalException(dataPortalContext);
			}
			// This final await sits outside the try block, so any exception from it propagates to
			// the caller.
			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			// With no storage call and no listener assignment, this returns the seeded default, 0
			// here.
			return dataPortalContext.ResultValue;
		}

		/// <summary>
		/// Creates a new object.
		/// </summary>
		/// <param name="criteria">
		/// Defines the object to create.
		/// </param>
		/// <returns>
		/// Data for the new object.
		/// </returns>
		public async Task<Zendenia.LogManager.Data.ILogScope> NewItemAsync(Zendenia.Data.CreateCriteria criteria)
		{
			if (criteria == null)
				throw new System.ArgumentNullException(nameof(criteria));
			// ResultValue starts null, so the storage path below creates a fresh LogScope unless
			// something placed an instance there first.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "NewItem", null, criteria, (Zendenia.LogManager.Data.ILogScope)null);
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					// Retrieve storage manager
					using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext))
					{
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
						if (dataPortalContext.Result == DataPortalResult.None)
						{
							// The storage layer produces the raw resource object for the new item.
							var resourceObject = await storageManager.LogScopeManager.NewResourceObjectAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
							if (resourceObject != null)
							{
								// An instance already on the context is kept and filled by the
								// import, so listener-supplied objects receive the storage values
								// rather than being replaced.
								if (dataPortalContext.ResultValue == null)
									dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScope(DataRowState.Added);
								// FullCopyCurrent copies the whole resource object into the
								// LogScope object created in the Added row state.
								this.DataPortalManager.GenericEntityFacade.LogScopeManager.Import(dataPortalContext.ResultValue, resourceObject, CopySettings.FullCopyCurrent());
							}
							else
								dataPortalContext.ResultValue = resourceObject;
						}

						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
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
		/// Creates new objects.
		/// </summary>
		/// <param name="criteria">
		/// Defines the objects to create.
		/// </param>
		/// <returns>
		/// Data for the new objects.
		/// </returns>
		public async Task<IEnumerable<Zendenia.LogManager.Data.ILogScope>> NewItemsAsync(Zendenia.Data.CreateCriteria criteria)
		{
			if (criteria == null)
				throw new System.ArgumentNullException(nameof(criteria));
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "NewItems", null, criteria, default(IEnumerable<Zendenia.LogManager.Data.ILogScope>));
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					// Retrieve storage manager
					using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext))
					{
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
						if (dataPortalContext.Result == DataPortalResult.None)
						{
							// Unlike the single-item path, there is no null check here; the import
							// always runs into a collection, which is created when ResultValue is
							// null.
							var resourceObjects = await storageManager.LogScopeManager.NewResourceObjectsAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
							if (dataPortalContext.ResultValue == null)
								dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeCollection();
							// The whole returned set is imported into the result collection with
							// FullCopyCurrent settings.
							this.DataPortalManager.GenericEntityFacade.LogScopeManager.Import(dataPortalContext.ResultValue, resourceObjects, CopySettings.FullCopyCurrent());
						}
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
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
		/// Fetches an object.
		/// </summary>
		/// <param name="criteria">
		/// Defines the object to fetch.
		/// </param>
		/// <returns>
		/// Data for the requested object.
		/// </returns>
		public async Task<Zendenia.LogManager.Data.ILogScope> GetItemAsync(Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria)
		{
			if (criteria == null)
				throw new System.ArgumentNullException(nameof(criteria));
			// The criteria's field and relation types go to storage through OperationContext,
			// which decides what the fetched object holds.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "GetItem", null, criteria, (Zendenia.LogManager.Data.ILogScope)null);
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					// Retrieve storage manager
					using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext))
					{
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
						if (dataPortalContext.Result == DataPortalResult.None)
						{
							// A null object from storage means nothing matched; the else branch
							// then returns null.
							var resourceObject = await storageManager.LogScopeManager.GetResourceObjectAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
							if (resourceObject != null)
							{
								if (dataPortalContext.ResultValue == null)
									dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScope(DataRowState.Added);
								// The fetched item is copied with FieldCopyOptions.All, while
								// NewItemAsync uses FullCopyCurrent.
								this.DataPortalManager.GenericEntityFacade.LogScopeManager.Import(dataPortalContext.ResultValue, resourceObject, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.All, false));
							}
							else
								dataPortalContext.ResultValue = resourceObject;
						}

						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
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
		/// Fetches objects.
		/// </summary>
		/// <param name="criteria">
		/// Defines the objects to fetch.
		/// </param>
		/// <returns>
		/// Data for the requested objects.
		/// </returns>
		public async Task<IEnumerable<Zendenia.LogManager.Data.ILogScope>> GetItemsAsync(Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria)
		{
			if (criteria == null)
				throw new System.ArgumentNullException(nameof(criteria));
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "GetItems", null, criteria, default(IEnumerable<Zendenia.LogManager.Data.ILogScope>));
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					// Retrieve storage manager
					using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext))
					{
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
						if (dataPortalContext.Result == DataPortalResult.None)
						{
							// The storage response is imported into a collection, creating one
							// when ResultValue is null, so an empty response yields an empty
							// collection rather than null.
							var response = await storageManager.LogScopeManager.GetResourceObjectsAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
							if (dataPortalContext.ResultValue == null)
								dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeCollection();
							this.DataPortalManager.GenericEntityFacade.LogScopeManager.Import(dataPortalContext.ResultValue, response, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.All, false));
						}
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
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
		/// Fetches an object count.
		/// </summary>
		/// <param name="criteria">
		/// Defines the object count to fetch.
		/// </param>
		/// <returns>
		/// The number of requested objects.
		/// </returns>
		public async Task<long> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeField> criteria)
		{
			if (criteria == null)
				throw new System.ArgumentNullException(nameof(criteria));
			// The operation name passed is "GetCount", not the method name, and ResultValue is
			// seeded with 0L.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "GetCount", null, criteria, default(long));
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					// Retrieve storage manager
					using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext))
					{
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
						if (dataPortalContext.Result == DataPortalResult.None)
						{
							// The count comes straight from storage with no import step, so
							// IDataPortalManager is not used here.
							dataPortalContext.ResultValue = await storageManager.LogScopeManager.GetResourceObjectCountAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
						}
						await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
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
		/// Updates an existing object.
		/// </summary>
		/// <param name="context">
		/// Defines the object to update.
		/// </param>
		/// <returns>
		/// Data for the created object.
		/// </returns>
		public async Task<Zendenia.LogManager.Data.ILogScope> SaveItemAsync(Zendenia.Data.SaveContext<Zendenia.LogManager.Data.ILogScope> context)
		{
			if (context == null)
				throw new System.ArgumentNullException(nameof(context));
			// NewSaveItemContext builds the context from the SaveContext; the import below merges
			// into the ResultValue it provides.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewSaveItemContext("LogScope", null, context);
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					// Declared outside the transaction block so the import can run after the scope
					// is completed and disposed.
					Zendenia.LogManager.Data.ILogScope response = null;
					// Retrieve transaction scope
					using (var transaction = SystemContext.Current.GetTransactionScope(dataPortalContext))
					{
						// Retrieve storage manager
						using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext))
						{
							await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
							if (dataPortalContext.Result == DataPortalResult.None)
							{
								// Storage returns its version of the saved item, or null when it
								// returns nothing.
								response = await storageManager.LogScopeManager.SaveAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
							}
							await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
						}
						if (transaction != null)
							transaction.Complete();
					}
					if (response != null)
					{
						// The merge settings apply to rows in the Added, Modified and Deleted
						// states, copying all fields from the storage response into the existing
						// result.
						this.DataPortalManager.GenericEntityFacade.LogScopeManager.Import(dataPortalContext.ResultValue, response, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.All, false, null,
							Zendenia.Data.MergeOption.Merge,
							Zendenia.Data.MergeOption.Merge,
							Zendenia.Data.MergeOption.Merge,
							Zendenia.Data.DataRowFilters.Added | Zendenia.Data.DataRowFilters.Modified | Zendenia.Data.DataRowFilters.Deleted));
						// Accepting changes after the merge clears the pending row states on the
						// result, which marks it as persisted.
						this.DataPortalManager.GenericEntityFacade.LogScopeManager.AcceptChanges(dataPortalContext.ResultValue);
					}
					else if (dataPortalContext.Result != DataPortalResult.Ok)
					{
						// Force result!
						dataPortalContext.Result = DataPortalResult.Ok;
						// A null response without an Ok result is reported as success with a null
						// value, so callers see null and no exception.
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
		/// Updates one or more existing objects.
		/// </summary>
		/// <param name="context">
		/// Defines the objects to update.
		/// </param>
		/// <returns>
		/// Data for the updated objects.
		/// </returns>
		public async Task<IEnumerable<Zendenia.LogManager.Data.ILogScope>> SaveItemsAsync(Zendenia.Data.SaveContext<IEnumerable<Zendenia.LogManager.Data.ILogScope>> context)
		{
			if (context == null)
				throw new System.ArgumentNullException(nameof(context));
			// The operation name "SaveItems" is passed explicitly, whereas the single-item save
			// uses NewSaveItemContext without one.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewSaveContext("LogScope", "SaveItems", null, context);
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					Zendenia.Data.FetchListResponse<Zendenia.LogManager.Data.ILogScope> response;
					// Retrieve transaction scope
					using (var transaction = SystemContext.Current.GetTransactionScope(dataPortalContext))
					{
						// Retrieve storage manager
						using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext))
						{
							// Here SaveAsync follows the await without a second Result check, so
							// once the first check passes, the batch save always reaches storage.
							await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
							response = await storageManager.LogScopeManager.SaveAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
							await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
						}
						if (transaction != null)
							transaction.Complete();
					}
					// Only primary keys and automatic non-primary-key fields are copied back,
					// unlike the full-field merge in SaveItemAsync; other values stay as the
					// caller sent them.
					this.DataPortalManager.GenericEntityFacade.LogScopeManager.Import(dataPortalContext.ResultValue, response, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.PrimaryKeys | Zendenia.Business.FieldCopyOptions.AutomaticNonPrimaryKeys, false, null,
						Zendenia.Data.MergeOption.Merge,
						Zendenia.Data.MergeOption.Merge,
						Zendenia.Data.MergeOption.Merge,
						Zendenia.Data.DataRowFilters.Added | Zendenia.Data.DataRowFilters.Modified | Zendenia.Data.DataRowFilters.Deleted));
					// Changes are accepted on the whole result set after the merge, and Result is
					// then set to Ok unconditionally.
					this.DataPortalManager.GenericEntityFacade.LogScopeManager.AcceptChanges(dataPortalContext.ResultValue);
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
		/// Executes the specific command.
		/// </summary>
		/// <param name="criteria">
		/// Defines the command to execute.
		/// </param>
		/// <returns>
		/// Data for the executed command.  Null if no data is returned.
		/// </returns>
		public async Task<Zendenia.Data.CommandCriteria> ExecuteAsync(Zendenia.Data.CommandCriteria criteria)
		{
			if (criteria == null)
				throw new System.ArgumentNullException(nameof(criteria));
			// No result seed is passed; the storage ExecuteAsync supplies ResultValue, which the
			// summary says may be null.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "Execute", null, criteria);
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
				if (dataPortalContext.Result == DataPortalResult.None)
				{
					// Retrieve storage manager
					using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(dataPortalContext))
					{
						// The command runs with no second await or Result check after the storage
						// manager is acquired, and Result is set to Ok right after.
						dataPortalContext.ResultValue = await storageManager.LogScopeManager.ExecuteAsync(dataPortalContext.OperationContext).ConfigureAwait(false);
						dataPortalContext.Result = DataPortalResult.Ok;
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
		#region Properties
		/// <summary>
		/// Because this property shares its name with the Zendenia.Business.DataPortalManager type,
		/// code in this class must fully qualify that type, as the NewContext calls do; the simple
		/// name resolves to this property.
		/// </summary>
		private IDataPortalManager DataPortalManager { get; set; }
		#endregion
		#region Methods
		/// <summary>
		/// Initializes a new instance.
		/// </summary>
		/// <param name="dataPortalManager">Defines the data portal manager that creates the instance.</param>
		/// <returns>The new instance.</returns>
		public LogScopeManager(IDataPortalManager dataPortalManager)
		{
			// The constructor does not check for null; only the create, fetch and save methods use
			// this value, through ResourceManager and GenericEntityFacade.
			this.DataPortalManager = dataPortalManager;
		}
		#endregion
	}
}
