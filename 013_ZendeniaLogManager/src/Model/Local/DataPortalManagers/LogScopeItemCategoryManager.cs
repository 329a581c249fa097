/*
 * Carries out each data-portal operation for LogScopeItemCategory entities (delete, create one or
 * many, fetch one or many, count, save one or many, execute a command) through the same staged
 * pipeline: build an operation context, raise DataPortalInvoke, call the storage manager's
 * LogScopeItemCategoryManager only while context.Result is still None, copy any storage result
 * into entity objects made through the injected IDataPortalManager, then raise
 * DataPortalInvokeComplete. The context is the state shared between stages: handlers and storage
 * read its OperationContext, and Result and ResultValue decide what runs next and what is
 * returned. DoTaskAsync is awaited between stages and Result is read again after it, so a value
 * set during that await can skip the storage call. Exceptions inside the pipeline are not rethrown
 * by these methods; they are stored on the context, reported through DataPortalException, and
 * ResultValue is still returned.
 */
using System;
using System.Threading.Tasks;

namespace Zendenia.LogManager.Model.Local.DataPortalManagers
{
	/// <summary>
	/// Implements ILogScopeItemCategoryManager over the local storage layer; each call gets its
	/// storage manager from SystemContext.Current and disposes it before returning, so no storage
	/// object is kept between calls.
	/// </summary>
	public class LogScopeItemCategoryManager : Zendenia.LogManager.Model.DataPortalManagers.ILogScopeItemCategoryManager
	{
		#region Delete

		/// <summary>
		/// Deletes the rows matched by criteria and returns the value the storage delete reports. A
		/// null criteria throws ArgumentNullException before the try block, so it reaches the
		/// caller and no events are raised.
		/// </summary>
		public async Task<System.Int32> DeleteAsync(Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");
			// Handlers see the entity name "LogScopeItemCategory" and the operation "Delete"; the
			// last argument, 0, is the ResultValue returned when storage never runs.
			var context = Zendenia.Business.DataPortalManager.NewContext<System.Int32, Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>>("LogScopeItemCategory", "Delete", null, criteria, 0);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				// A handler that sets Result during DataPortalInvoke or the await above takes over
				// the operation: the transaction, the storage call and the Ok assignment are all
				// skipped, and its ResultValue is returned.
				if (context.Result == Zendenia.Business.DataPortalResult.None)
				{
					// GetTransactionScope may return null, which the check before Complete allows
					// for; the storage manager is opened inside the scope so its work belongs to
					// it.
					using (var tansactionScope = SystemContext.Current.GetTransactionScope(context))
					{
						using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(context))
						{
							await context.DoTaskAsync().ConfigureAwait(false);
							if (context.Result == Zendenia.Business.DataPortalResult.None)
								context.ResultValue = await storageManager.LogScopeItemCategoryManager.DeleteAsync(context.OperationContext).ConfigureAwait(false);
							await context.DoTaskAsync().ConfigureAwait(false);
						}
						// Complete is reached only if the storage block finished without throwing;
						// an exception leaves the scope through Dispose without Complete and lands
						// in the catch below.
						if (tansactionScope != null)
							tansactionScope.Complete();
					}
					// Result becomes Ok here even if a handler changed it during the awaits inside
					// the storage block, because this assignment does not check it.
					context.Result = Zendenia.Business.DataPortalResult.Ok;
				}
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				// The exception is not rethrown: it is stored on the context for
				// DataPortalException handlers, and the method returns ResultValue as it stood
				// when the failure happened, e.g. 0 if storage threw before assigning.
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}
			// This last await sits outside the try, so it runs on both the success and failure
			// paths and anything it throws reaches the caller.
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		#endregion

		#region NewItem

		/// <summary>
		/// Asks storage for a new, unsaved item and wraps it in an entity object. Unlike Delete, it
		/// opens no transaction scope and leaves Result as it is rather than setting Ok.
		/// </summary>
		public async Task<Zendenia.LogManager.Data.ILogScopeItemCategory> NewItemAsync(Zendenia.Data.CreateCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");
			var context = Zendenia.Business.DataPortalManager.NewContext<Zendenia.LogManager.Data.ILogScopeItemCategory, Zendenia.Data.CreateCriteria>("LogScopeItemCategory", "NewItem", null, criteria, null);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == Zendenia.Business.DataPortalResult.None)
				{
					using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(context))
					{
						await context.DoTaskAsync().ConfigureAwait(false);
						if (context.Result == Zendenia.Business.DataPortalResult.None)
						{
							var resultValue = await storageManager.LogScopeItemCategoryManager.NewResourceObjectAsync(context.OperationContext).ConfigureAwait(false);
							// When storage returns null, ResultValue is overwritten with null even
							// if a handler had placed a value there.
							if (resultValue != null)
							{
								// A ResultValue already placed by a handler is reused as the
								// import target; otherwise a fresh entity is created in the
								// Unchanged state for the import to fill.
								if (context.ResultValue == null)
									context.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItemCategory(Zendenia.Data.DataRowState.Unchanged);
								// FullCopyCurrent(true, DataRowState.Added) copies the storage
								// values with the row state Added rather than the Unchanged the
								// entity was created with.
								this.DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(context.ResultValue, resultValue, Zendenia.Data.CopySettings.FullCopyCurrent(true, Zendenia.Data.DataRowState.Added));
							}
							else
								context.ResultValue = resultValue;
						}
						await context.DoTaskAsync().ConfigureAwait(false);
					}
				}
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		#endregion

		#region NewItems

		/// <summary>
		/// Same flow as NewItemAsync for a list of new items, but the storage result is not
		/// null-checked: a collection is created whenever none is set and Import runs on whatever
		/// storage returned, so unless something throws this path yields a collection rather than
		/// null.
		/// </summary>
		public async Task<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory>> NewItemsAsync(Zendenia.Data.CreateCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");
			var context = Zendenia.Business.DataPortalManager.NewContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory>, Zendenia.Data.CreateCriteria>("LogScopeItemCategory", "NewItems", null, criteria, null);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == Zendenia.Business.DataPortalResult.None)
				{
					using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(context))
					{
						await context.DoTaskAsync().ConfigureAwait(false);
						if (context.Result == Zendenia.Business.DataPortalResult.None)
						{
							var resultValue = await storageManager.LogScopeItemCategoryManager.NewResourceObjectsAsync(context.OperationContext).ConfigureAwait(false);
							if (context.ResultValue == null)
								context.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItemCategoryCollection();
							// Uses the same Added-state copy settings as NewItemAsync.
							this.DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(context.ResultValue, resultValue, Zendenia.Data.CopySettings.FullCopyCurrent(true, Zendenia.Data.DataRowState.Added));
						}
						await context.DoTaskAsync().ConfigureAwait(false);
					}
				}
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		#endregion

		#region GetItem

		/// <summary>
		/// Fetches one item matching criteria and returns it as an entity object, or null when
		/// storage returns null, which overwrites any ResultValue a handler set.
		/// </summary>
		public async Task<Zendenia.LogManager.Data.ILogScopeItemCategory> GetItemAsync(Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");
			var context = Zendenia.Business.DataPortalManager.NewContext<Zendenia.LogManager.Data.ILogScopeItemCategory, Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation>>("LogScopeItemCategory", "GetItem", null, criteria, null);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == Zendenia.Business.DataPortalResult.None)
				{
					using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(context))
					{
						await context.DoTaskAsync().ConfigureAwait(false);
						if (context.Result == Zendenia.Business.DataPortalResult.None)
						{
							var resultValue = await storageManager.LogScopeItemCategoryManager.GetResourceObjectAsync(context.OperationContext).ConfigureAwait(false);
							if (resultValue != null)
							{
								if (context.ResultValue == null)
									context.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItemCategory(Zendenia.Data.DataRowState.Unchanged);
								// The copy uses Unchanged as the row state and Merge for all three
								// merge options, and the row filter names Unchanged, Modified and
								// Added but not Deleted.
								this.DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(context.ResultValue, resultValue, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.All, false, Zendenia.Data.DataRowState.Unchanged, Zendenia.Data.MergeOption.Merge, Zendenia.Data.MergeOption.Merge, Zendenia.Data.MergeOption.Merge, Zendenia.Data.DataRowFilters.Unchanged | Zendenia.Data.DataRowFilters.Modified | Zendenia.Data.DataRowFilters.Added));
							}
							else
								context.ResultValue = resultValue;
						}
						await context.DoTaskAsync().ConfigureAwait(false);
					}
				}
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		#endregion

		#region GetItems

		/// <summary>
		/// List counterpart of GetItemAsync: a collection is created if no handler supplied one,
		/// and the storage result is imported into it with the same Unchanged and Merge settings,
		/// without a null check.
		/// </summary>
		public async Task<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory>> GetItemsAsync(Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");
			var context = Zendenia.Business.DataPortalManager.NewContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory>, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField, Zendenia.LogManager.Data.Relations.LogScopeItemCategoryRelation>>("LogScopeItemCategory", "GetItems", null, criteria, null);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == Zendenia.Business.DataPortalResult.None)
				{
					using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(context))
					{
						await context.DoTaskAsync().ConfigureAwait(false);
						if (context.Result == Zendenia.Business.DataPortalResult.None)
						{
							var resultValue = await storageManager.LogScopeItemCategoryManager.GetResourceObjectsAsync(context.OperationContext).ConfigureAwait(false);
							if (context.ResultValue == null)
								context.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeItemCategoryCollection();
							this.DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(context.ResultValue, resultValue, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.All, false, Zendenia.Data.DataRowState.Unchanged, Zendenia.Data.MergeOption.Merge, Zendenia.Data.MergeOption.Merge, Zendenia.Data.MergeOption.Merge, Zendenia.Data.DataRowFilters.Unchanged | Zendenia.Data.DataRowFilters.Modified | Zendenia.Data.DataRowFilters.Added));
						}
						await context.DoTaskAsync().ConfigureAwait(false);
					}
				}
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		#endregion

		#region GetItemCount

		/// <summary>
		/// Returns the number of rows matching criteria, 0 when storage does not run; handlers see
		/// the operation name "GetCount", not "GetItemCount", and nothing is imported, so
		/// DataPortalManager is not used.
		/// </summary>
		public async Task<System.Int64> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField> criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");
			var context = Zendenia.Business.DataPortalManager.NewContext<System.Int64, Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeItemCategoryField>>("LogScopeItemCategory", "GetCount", null, criteria, 0L);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == Zendenia.Business.DataPortalResult.None)
				{
					using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(context))
					{
						await context.DoTaskAsync().ConfigureAwait(false);
						if (context.Result == Zendenia.Business.DataPortalResult.None)
							context.ResultValue = await storageManager.LogScopeItemCategoryManager.GetResourceObjectCountAsync(context.OperationContext).ConfigureAwait(false);
						await context.DoTaskAsync().ConfigureAwait(false);
					}
				}
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		#endregion

		#region SaveItem

		/// <summary>
		/// Saves one entity inside a transaction scope and copies the storage result back into it.
		/// Import targets operationContext.ResultValue, which this method does not assign before
		/// importing, so the target is whatever NewSaveItemContext or a handler placed there.
		/// </summary>
		public async Task<Zendenia.LogManager.Data.ILogScopeItemCategory> SaveItemAsync(Zendenia.Data.SaveContext<Zendenia.LogManager.Data.ILogScopeItemCategory> context)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			var operationContext = Zendenia.Business.DataPortalManager.NewSaveItemContext<Zendenia.LogManager.Data.ILogScopeItemCategory>("LogScopeItemCategory", null, context);
			try
			{
				DataPortalEventManager.DataPortalInvoke(operationContext);
				await operationContext.DoTaskAsync().ConfigureAwait(false);
				if (operationContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					// Stays null if a handler set Result during the await inside the storage
					// block, which sends control to the null branch below.
					Zendenia.LogManager.Data.ILogScopeItemCategory resultValue = null;
					using (var tansactionScope = SystemContext.Current.GetTransactionScope(operationContext))
					{
						using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(operationContext))
						{
							await operationContext.DoTaskAsync().ConfigureAwait(false);
							if (operationContext.Result == Zendenia.Business.DataPortalResult.None)
							{
								resultValue = await storageManager.LogScopeItemCategoryManager.SaveAsync(operationContext.OperationContext).ConfigureAwait(false);
							}
							await operationContext.DoTaskAsync().ConfigureAwait(false);
						}
						if (tansactionScope != null)
							tansactionScope.Complete();
					}
					// A non-null storage result has all fields copied back with Merge and no
					// forced row state over Modified, Added and Deleted rows, then AcceptChanges
					// is called on the entity after the transaction scope has been disposed;
					// Result is not set to Ok in this branch.
					if (resultValue != null)
					{
						this.DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(operationContext.ResultValue, resultValue, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.All, false, null, Zendenia.Data.MergeOption.Merge, Zendenia.Data.MergeOption.Merge, Zendenia.Data.MergeOption.Merge, Zendenia.Data.DataRowFilters.Modified | Zendenia.Data.DataRowFilters.Added | Zendenia.Data.DataRowFilters.Deleted));
						this.DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.AcceptChanges(operationContext.ResultValue);
					}
					else
					{
						// With no storage result, a Result other than Ok becomes Ok with a null
						// ResultValue, so the caller gets null; if a handler already set Ok, its
						// ResultValue is kept.
						if (operationContext.Result != Zendenia.Business.DataPortalResult.Ok)
						{
							operationContext.Result = Zendenia.Business.DataPortalResult.Ok;
							operationContext.ResultValue = null;
						}
					}
				}
				DataPortalEventManager.DataPortalInvokeComplete(operationContext);
				await operationContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				operationContext.Exception = ex;
				DataPortalEventManager.DataPortalException(operationContext);
			}
			await operationContext.DoTaskAsync().ConfigureAwait(false);
			return operationContext.ResultValue;
		}

		#endregion

		#region SaveItems

		/// <summary>
		/// Saves a whole collection in one transaction scope and merges the storage response back
		/// into the collection held by the operation context.
		/// </summary>
		public async Task<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory>> SaveItemsAsync(Zendenia.Data.SaveContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory>> context)
		{
			if (context == null)
				throw new ArgumentNullException("context");
			var operationContext = Zendenia.Business.DataPortalManager.NewSaveContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory>>("LogScopeItemCategory", "SaveItems", null, context);
			try
			{
				DataPortalEventManager.DataPortalInvoke(operationContext);
				await operationContext.DoTaskAsync().ConfigureAwait(false);
				if (operationContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					Zendenia.Data.FetchListResponse<Zendenia.LogManager.Data.ILogScopeItemCategory> resultValue;
					using (var tansactionScope = SystemContext.Current.GetTransactionScope(operationContext))
					{
						using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(operationContext))
						{
							await operationContext.DoTaskAsync().ConfigureAwait(false);
							// Result is not checked again after the await above, so the save is
							// reached whenever the first check passed and nothing threw.
							resultValue = await storageManager.LogScopeItemCategoryManager.SaveAsync(operationContext.OperationContext).ConfigureAwait(false);
							await operationContext.DoTaskAsync().ConfigureAwait(false);
						}
						if (tansactionScope != null)
							tansactionScope.Complete();
					}
					// Only primary-key and non-primary-key fields are copied here, where
					// SaveItemAsync copies All; the response is imported without a null check, and
					// Result is set to Ok after AcceptChanges whatever the response contained.
					this.DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.Import(operationContext.ResultValue, resultValue, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.PrimaryKeys | Zendenia.Business.FieldCopyOptions.NonPrimaryKeys, false, null, Zendenia.Data.MergeOption.Merge, Zendenia.Data.MergeOption.Merge, Zendenia.Data.MergeOption.Merge, Zendenia.Data.DataRowFilters.Modified | Zendenia.Data.DataRowFilters.Added | Zendenia.Data.DataRowFilters.Deleted));
					this.DataPortalManager.GenericEntityFacade.LogScopeItemCategoryManager.AcceptChanges(operationContext.ResultValue);
					operationContext.Result = Zendenia.Business.DataPortalResult.Ok;
				}
				DataPortalEventManager.DataPortalInvokeComplete(operationContext);
				await operationContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				operationContext.Exception = ex;
				DataPortalEventManager.DataPortalException(operationContext);
			}
			await operationContext.DoTaskAsync().ConfigureAwait(false);
			return operationContext.ResultValue;
		}

		#endregion

		#region Execute

		/// <summary>
		/// Runs a storage command and returns the CommandCriteria that storage gives back, provided
		/// Result is still None after the first await.
		/// </summary>
		public async Task<Zendenia.Data.CommandCriteria> ExecuteAsync(Zendenia.Data.CommandCriteria criteria)
		{
			if (criteria == null)
				throw new ArgumentNullException("criteria");
			var context = Zendenia.Business.DataPortalManager.NewContext<Zendenia.Data.CommandCriteria>("LogScopeItemCategory", "Execute", null, criteria);
			try
			{
				DataPortalEventManager.DataPortalInvoke(context);
				await context.DoTaskAsync().ConfigureAwait(false);
				if (context.Result == Zendenia.Business.DataPortalResult.None)
				{
					using (var storageManager = SystemContext.Current.StorageManagerFactory.GetStorageManager(context))
					{
						// No await or Result check comes between opening the storage manager and
						// this call, and Result is set to Ok right after it, unlike the fetch
						// operations, which leave Result untouched.
						context.ResultValue = await storageManager.LogScopeItemCategoryManager.ExecuteAsync(context.OperationContext).ConfigureAwait(false);
						context.Result = Zendenia.Business.DataPortalResult.Ok;
					}
				}
				DataPortalEventManager.DataPortalInvokeComplete(context);
				await context.DoTaskAsync().ConfigureAwait(false);
			}
			catch (Exception ex)
			{
				context.Exception = ex;
				DataPortalEventManager.DataPortalException(context);
			}
			await context.DoTaskAsync().ConfigureAwait(false);
			return context.ResultValue;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Supplies ResourceManager, used to create entities and collections, and
		/// GenericEntityFacade, used for Import and AcceptChanges; only the create, fetch and save
		/// operations use it.
		/// </summary>
		private IDataPortalManager DataPortalManager { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// The manager is stored as given, with no null check; Delete, GetItemCountAsync and
		/// ExecuteAsync never touch it.
		/// </summary>
		public LogScopeItemCategoryManager(IDataPortalManager dataPortalManager)
		{
			this.DataPortalManager = dataPortalManager;
		}

		#endregion
	}
}
