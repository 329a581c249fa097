using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zendenia;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Fields;
using Zendenia.LogManager.Data.Relations;

namespace Zendenia.LogManager.Model.Remote.DataPortalManagers
{
	/// <summary>
	/// Manages log scope items.
	/// These methods are invoked by the data portal.
	/// </summary>
	public class LogScopeManager : Zendenia.LogManager.Model.DataPortalManagers.ILogScopeManager
	{
		#region Properties

		/// <summary>
		/// This is the remote client that every operation goes through. It is set once in the
		/// constructor.
		/// </summary>
		private Zendenia.LogManager.Net.Clients.V1.Model.HttpClient ClientProxy
		{
			get;
			set;
		}

		/// <summary>
		/// This supplies the factories for local objects and the entity facade used for Import and
		/// AcceptChanges.
		/// </summary>
		private IDataPortalManager DataPortalManager
		{
			get;
			set;
		}

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LogScopeManager" /> class.
		/// </summary>
		/// <param name="dataPortalManager">An instance of the data portal manager to use.</param>
		/// <param name="httpClient">An instance of the HTTP client to use.</param>
		public LogScopeManager(IDataPortalManager dataPortalManager, Zendenia.LogManager.Net.Clients.V1.Model.HttpClient httpClient)
		{
			// Neither argument is checked for null here. A null only surfaces later, when an
			// operation reaches the remote call or the import.
			this.DataPortalManager = dataPortalManager;
			this.ClientProxy = httpClient;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Deletes an existing log scope item or items.
		/// This method is invoked by a call to <see cref="Zendenia.LogManager.DataPortal&lt;LogScope&gt;.DeleteAsync(DeleteCriteria&lt;LogScopeField&gt;)" />.
		/// </summary>
		/// <param name="criteria">A <see cref="Zendenia.Data.DeleteCriteria" /> instance that contains the DELETE statement.</param>
		/// <returns>A task that represents the asynchronous operation.
		/// The value of the TResult parameter contains the number of affected records.</returns>
		public async Task<int> DeleteAsync(Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeField> criteria)
		{
			if (criteria == null)
			    throw new ArgumentNullException("criteria");

			// Every operation follows the same order. The "Invoke" hook runs, then the context's
			// pending task is awaited, then the remote call runs, then the "InvokeComplete" hook
			// runs and its task is awaited. A hook may set Result to something other than None,
			// and the remote call is then skipped, so whatever ResultValue the hook left is
			// returned. The last argument seeds ResultValue with zero.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "Delete", null, criteria, 0);
			try
			{
				// The await after each hook gives any work the hook queued on the context a chance
				// to finish before the next step reads Result or ResultValue.
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					// The service's count of affected records replaces the seeded zero. Result is
					// set to OK only after the remote call returns, so a throwing call leaves it
					// unchanged.
					dataPortalContext.ResultValue = await this.ClientProxy.LogScopeManager.DeleteAsync(dataPortalContext).ConfigureAwait(false);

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

			// This await also runs on the error path, so work queued by the exception hook
			// completes before the value is returned.
			await dataPortalContext.DoTaskAsync().ConfigureAwait(false);
			return dataPortalContext.ResultValue;
		}

		/// <summary>
		/// Creates a new log scope item.
		/// This method is invoked by a call to <see cref="Zendenia.LogManager.DataPortal&lt;LogScope&gt;.NewItemAsync()" />.
		/// </summary>
		/// <param name="criteria">A <see cref="Zendenia.Data.CreateCriteria" /> instance that contains information about the item to create.</param>
		/// <returns>A task that represents the asynchronous operation.
		/// The value of the TResult parameter contains a new &lt;LogScope&gt; instance.</returns>
		public async Task<Zendenia.LogManager.Data.ILogScope> NewItemAsync(Zendenia.Data.CreateCriteria criteria)
		{
			if (criteria == null)
			    throw new ArgumentNullException("criteria");

			// ResultValue starts as null, so a hook that sets no value and stops the call leads to
			// a null return.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "NewItem", null, criteria, default(Zendenia.LogManager.Data.ILogScope));
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					var item = await this.ClientProxy.LogScopeManager.NewItemAsync(dataPortalContext).ConfigureAwait(false);

					if (item != null)
					{
			// An instance that a hook already placed in ResultValue is filled in place rather than
			// replaced. A new one is created only when nothing was supplied.
			if (dataPortalContext.ResultValue == null)
			    dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScope(null);
							// Created items are imported with FullCopyCurrent, which copies the
							// service's item as it currently is into the local object.
							this.DataPortalManager.GenericEntityFacade.LogScopeManager.Import(dataPortalContext.ResultValue, item, Zendenia.Data.CopySettings.FullCopyCurrent());
					}
					else
						dataPortalContext.ResultValue = item;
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
		/// Creates a list of new log scope items.
		/// This method is invoked by a call to <see cref="Zendenia.LogManager.DataPortal&lt;LogScope&gt;.NewItemsAsync()" />.
		/// </summary>
		/// <param name="criteria">A <see cref="Zendenia.Data.CreateCriteria" /> instance that contains information about the item to create.</param>
		/// <returns>A task that represents the asynchronous operation.
		/// The value of the TResult parameter contains a list of new <see cref="Zendenia.LogManager.Data.ILogScope" /> instances.</returns>
		public async Task<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>> NewItemsAsync(Zendenia.Data.CreateCriteria criteria)
		{
			if (criteria == null)
			    throw new ArgumentNullException("criteria");

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "NewItems", null, criteria, default(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>));
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					var list = await this.ClientProxy.LogScopeManager.NewItemsAsync(dataPortalContext).ConfigureAwait(false);

			// Unlike NewItemAsync, there is no null check on the returned list, so the local
			// collection is always created or reused before Import runs.
			if (dataPortalContext.ResultValue == null)
			    dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeCollection();
					this.DataPortalManager.GenericEntityFacade.LogScopeManager.Import(dataPortalContext.ResultValue, list, Zendenia.Data.CopySettings.FullCopyCurrent());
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
		/// Retrieves an existing log scope item.
		/// This method is invoked by a call to <see cref="Zendenia.LogManager.DataPortal&lt;LogScope&gt;.GetItemAsync(FetchCriteria&lt;LogScopeField,LogScopeRelation&gt;)" />.
		/// </summary>
		/// <param name="criteria">A <see cref="Zendenia.Data.FetchCriteria" /> instance that contains information about the item to retrieve.</param>
		/// <returns>A task that represents the asynchronous operation.
		/// The value of the TResult parameter contains a <see cref="Zendenia.LogManager.Data.ILogScope" /> instance that contains the requested item.
		/// If the item was not found, the return value is null.</returns>
		public async Task<Zendenia.LogManager.Data.ILogScope> GetItemAsync(Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria)
		{
			if (criteria == null)
			    throw new ArgumentNullException("criteria");

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "GetItem", null, criteria, default(Zendenia.LogManager.Data.ILogScope));
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					var item = await this.ClientProxy.LogScopeManager.GetItemAsync(dataPortalContext).ConfigureAwait(false);

					// A null item means the item was not found, and it becomes the null return
					// value described above.
					if (item != null)
					{
			if (dataPortalContext.ResultValue == null)
			    dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScope(null);
							// Fetched data is imported with every field and the rows marked
							// Unchanged, so a freshly loaded item does not report pending changes.
							// MergeOption.Append and the Unchanged|Added|Modified filter decide which
							// incoming rows are taken, and deleted rows are excluded.
							this.DataPortalManager.GenericEntityFacade.LogScopeManager.Import(dataPortalContext.ResultValue, item, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.All, false, Zendenia.Data.DataRowState.Unchanged, Zendenia.Data.MergeOption.Append, Zendenia.Data.MergeOption.Append, Zendenia.Data.MergeOption.Append, Zendenia.Data.DataRowFilters.Unchanged | Zendenia.Data.DataRowFilters.Added | Zendenia.Data.DataRowFilters.Modified));
					}
					else
						dataPortalContext.ResultValue = item;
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
		/// Retrieves a list of existing log scope items.
		/// This method is invoked by a call to <see cref="Zendenia.LogManager.DataPortal&lt;LogScope&gt;.GetItemsAsync(FetchListCriteria&lt;LogScopeField,LogScopeRelation&gt;)" />.
		/// </summary>
		/// <param name="criteria">A <see cref="Zendenia.Data.FetchListCriteria" /> instance that contains information about the items to retrieve.</param>
		/// <returns>A task that represents the asynchronous operation.
		/// The value of the TResult parameter contains a list of <see cref="Zendenia.LogManager.Data.ILogScope" /> instances.
		/// If no items were found, the returned list is empty.</returns>
		public async Task<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>> GetItemsAsync(Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation> criteria)
		{
			if (criteria == null)
			    throw new ArgumentNullException("criteria");

			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "GetItems", null, criteria, default(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>));
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					var list = await this.ClientProxy.LogScopeManager.GetItemsAsync(dataPortalContext).ConfigureAwait(false);

			// A collection supplied by a hook is reused, so fetched items are added to it rather
			// than replacing it.
			if (dataPortalContext.ResultValue == null)
			    dataPortalContext.ResultValue = this.DataPortalManager.ResourceManager.CreateLogScopeCollection();
					// This uses the same copy settings as GetItemAsync, so loaded lists also
					// arrive as Unchanged rows.
					this.DataPortalManager.GenericEntityFacade.LogScopeManager.Import(dataPortalContext.ResultValue, list, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.All, false, Zendenia.Data.DataRowState.Unchanged, Zendenia.Data.MergeOption.Append, Zendenia.Data.MergeOption.Append, Zendenia.Data.MergeOption.Append, Zendenia.Data.DataRowFilters.Unchanged | Zendenia.Data.DataRowFilters.Added | Zendenia.Data.DataRowFilters.Modified));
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
		/// Gets the number of records that matches the specified select predicate.
		/// This method is invoked by a call to <see cref="Zendenia.LogManager.DataPortal&lt;LogScope&gt;.GetItemCountAsync()" />.
		/// </summary>
		/// <param name="criteria">A <see cref="Zendenia.Data.FetchCountCriteria" /> instance that contains information about items to retrieve.</param>
		/// <returns>A task that represents the asynchronous operation.
		/// The value of the TResult parameter contains the number of items (of the specified type) in the collection that match the specified select predicate.</returns>
		public async Task<long> GetItemCountAsync(Zendenia.Data.FetchCountCriteria<Zendenia.LogManager.Data.Fields.LogScopeField> criteria)
		{
			if (criteria == null)
			    throw new ArgumentNullException("criteria");

			// The result is seeded with zero as a long, matching the return type.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "GetCount", null, criteria, default(long));
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					// Only the count is stored here. This method does not set Result to OK, unlike
					// the other operations.
					dataPortalContext.ResultValue = await this.ClientProxy.LogScopeManager.GetItemCountAsync(dataPortalContext).ConfigureAwait(false);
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
		/// Updates a log scope list in the database.
		/// This method is invoked by a call to <see cref="Zendenia.LogManager.DataPortal&lt;LogScope&gt;.SaveItemAsync(SaveContext&lt;LogScope&gt;)" />.
		/// </summary>
		/// <param name="context">A <see cref="Zendenia.Data.SaveContext" /> instance that contains the list to update.</param>
		/// <returns>A task that represents the asynchronous operation.
		/// The value of the TResult parameter contains a <see cref="Zendenia.LogManager.Data.ILogScope" /> instance of the updated list or a null reference if no list was saved.</returns>
		public async Task<Zendenia.LogManager.Data.ILogScope> SaveItemAsync(Zendenia.Data.SaveContext<Zendenia.LogManager.Data.ILogScope> context)
		{
			if (context == null)
			    throw new ArgumentNullException("context");

			// The save context is built with NewSaveItemContext, so ResultValue is expected to
			// hold the local item being saved, and the service's reply is merged into it.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewSaveItemContext("LogScope", null, context);
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					var list = await this.ClientProxy.LogScopeManager.SaveItemAsync(dataPortalContext).ConfigureAwait(false);

					if (list != null)
					{
				// The service's copy is merged into the local item rather than added. Only Added,
				// Modified and Deleted rows are taken, so values the service assigned on save,
				// such as keys, flow back into the same object.
				this.DataPortalManager.GenericEntityFacade.LogScopeManager.Import(dataPortalContext.ResultValue, list, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.All, false, null, Zendenia.Data.MergeOption.Merge, Zendenia.Data.MergeOption.Merge, Zendenia.Data.MergeOption.Merge, Zendenia.Data.DataRowFilters.Added | Zendenia.Data.DataRowFilters.Modified | Zendenia.Data.DataRowFilters.Deleted));
				// AcceptChanges runs only after the merge, so the merged values become the new
				// baseline and the item stops reporting the changes that were just saved.
				// Reversing the two calls would leave the merged values marked as changes.
				this.DataPortalManager.GenericEntityFacade.LogScopeManager.AcceptChanges(dataPortalContext.ResultValue);
				}
				else
				    dataPortalContext.ResultValue = null;
					// OK is set whether or not the service returned an item.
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
		/// Updates a list of log scope items in the database.
		/// This method is invoked by a call to <see cref="Zendenia.LogManager.DataPortal&lt;LogScope&gt;.SaveItemsAsync(SaveContext&lt;IEnumerable&lt;LogScope&gt;&gt;)" />.
		/// </summary>
		/// <param name="context">A <see cref="Zendenia.Data.SaveContext" /> instance that contains the list to update.</param>
		/// <returns>A task that represents the asynchronous operation.
		/// The value of the TResult parameter contains a list of <see cref="Zendenia.LogManager.Data.ILogScope" /> instances of the updated list or a null reference if no list was saved.</returns>
		public async Task<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>> SaveItemsAsync(Zendenia.Data.SaveContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>> context)
		{
			if (context == null)
			    throw new ArgumentNullException("context");

			// NewSaveContext is used here instead of NewSaveItemContext, because the target is a
			// collection.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewSaveContext("LogScope", "SaveItems", null, context);
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					var list = await this.ClientProxy.LogScopeManager.SaveItemsAsync(dataPortalContext).ConfigureAwait(false);

					// Only fields and keys are copied back from the service's list. The merge
					// settings and row filters are the same as in SaveItemAsync. There is no null
					// check on the returned list before Import.
					this.DataPortalManager.GenericEntityFacade.LogScopeManager.Import(dataPortalContext.ResultValue, list, new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.NonPrimaryKeys | Zendenia.Business.FieldCopyOptions.PrimaryKeys, false, null, Zendenia.Data.MergeOption.Merge, Zendenia.Data.MergeOption.Merge, Zendenia.Data.MergeOption.Merge, Zendenia.Data.DataRowFilters.Added | Zendenia.Data.DataRowFilters.Modified | Zendenia.Data.DataRowFilters.Deleted));
				// As in SaveItemAsync, changes are accepted after the merge so that the saved
				// state becomes the new baseline.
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
		/// Executes a command in the database.
		/// This method is invoked by a call to <see cref="Zendenia.LogManager.DataPortal&lt;LogScope&gt;.ExecuteAsync(CommandCriteria)" />.
		/// </summary>
		/// <param name="criteria">A <see cref="Zendenia.Data.CommandCriteria" /> instance that contains the command to execute.</param>
		/// <returns>A task that represents the asynchronous operation.
		/// The value of the TResult parameter contains the specified <see cref="Zendenia.Data.CommandCriteria" />.</returns>
		public async Task<Zendenia.Data.CommandCriteria> ExecuteAsync(Zendenia.Data.CommandCriteria criteria)
		{
			if (criteria == null)
			    throw new ArgumentNullException("criteria");

			// There is no seed argument, so ResultValue starts as the context's default until the
			// service returns the command.
			var dataPortalContext = Zendenia.Business.DataPortalManager.NewContext("LogScope", "Execute", null, criteria);
			try
			{
				DataPortalEventManager.DataPortalInvoke(dataPortalContext);
				await dataPortalContext.DoTaskAsync().ConfigureAwait(false);

				if (dataPortalContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					// The service returns the executed command, which may carry output values, and
					// it replaces the criteria object that was passed in as the result.
					dataPortalContext.ResultValue = await this.ClientProxy.LogScopeManager.ExecuteAsync(dataPortalContext).ConfigureAwait(false);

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
		#endregion
	}
}
