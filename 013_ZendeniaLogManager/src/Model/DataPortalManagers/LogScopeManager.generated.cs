using System;
using System.Linq;

namespace Zendenia.LogManager.Model.DataPortalManagers
{
	/// <summary>
	/// This is a partial class for the log scope data portal service.
	/// </summary>
	public partial class LogScopeManager<TEntity, TList> : Zendenia.Business.BusinessManagerBase
		where TEntity : Zendenia.LogManager.Data.ILogScope
		where TList : System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>
	{
		#region Properties

		/// <summary>Gets a data portal manager.</summary>
		/// <value>An <see cref="Zendenia.LogManager.Model.IDataPortalManager"/> object.</value>
		private Zendenia.LogManager.Model.IDataPortalManager DataPortalManager { get; set; }

		/// <param name="refresh">true if the child data objects should be refreshed; otherwise false.</param>
		internal static System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope> GetItemsWithUnloadedRelation(System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope> items, Zendenia.LogManager.Data.Relations.LogScopeRelation relation, bool refresh, Zendenia.Data.ICriteria criteria)
		{
			if (items == null) return null;
			switch (relation)
			{
				case Zendenia.LogManager.Data.Relations.LogScopeRelation.LogScopeItems:
					{
						// With refresh set, every item is returned so its LogScopeItems are loaded
						// again. Otherwise only items whose LogScopeItems is still null are
						// returned. The sequence is lazy and is filtered each time it is
						// enumerated.
						return items.Where(x => refresh || x.LogScopeItems == null);
					}
				default:
					break;
			}
			// A null result means the relation has no loader here. It also follows from null
			// items.
			return null;
		}

		#endregion

		#region Construction

		/// <summary>Initializes an instance of the class.</summary>
		/// <param name="dataPortalManager">A data portal manager.</param>
		public LogScopeManager(IDataPortalManager dataPortalManager)
		{
			DataPortalManager = dataPortalManager;
		}

		#endregion

		#region Methods

		/// <summary>Deletes a set of items without load.</summary>
		/// <returns>The number of affected data items.</returns>
		public virtual async System.Threading.Tasks.Task<int> DeleteItemByPrimaryKeyAsync(int serverConnectionId, long applicationId)
		{
			var lvResult = default(int);
			var lvCriteria = Zendenia.Data.CriteriaManager.NewDeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeField>();
			lvCriteria.Filter = new Zendenia.Data.Filter<Zendenia.LogManager.Data.Fields.LogScopeField>();
			lvCriteria.Filter.AddFilterItem(Zendenia.LogManager.Data.Fields.LogScopeField.LogScopeId, Zendenia.Data.ComparisonOperator.Equal, applicationId);
			Zendenia.LogManager.ParameterManager.InitializeParameters(lvCriteria, serverConnectionId);
			lvResult = await DeleteAsync(lvCriteria, false).ConfigureAwait(false);
			return lvResult;
		}

		/// <summary>Deletes a set of items asynchronously.</summary>
		/// <param name="criteria">A criteria object.</param>
		/// <param name="runLocal">true if the data portal should run locally; otherwise false.</param>
		/// <returns>The number of affected data items.</returns>
		/// <remarks>Locally is the access to the data portal on the current tier and remote is through service invocation.</remarks>
		public virtual async System.Threading.Tasks.Task<int> DeleteAsync(Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeField> criteria, bool runLocal)
		{
			if (criteria == null) throw new ArgumentNullException(nameof(criteria));

			var lvOperationContext = Zendenia.Business.DataPortalManager.NewContext<int, Zendenia.Data.DeleteCriteria<Zendenia.LogManager.Data.Fields.LogScopeField>>("LogScope", "Delete", null, criteria, default(int));
			try
			{
				// The invoke event is raised before the first DoTaskAsync, so tasks that handlers
				// attach to the context are awaited before the None check below.
				DataPortalEventManager.DataPortalInvoke(lvOperationContext);
				await lvOperationContext.DoTaskAsync().ConfigureAwait(false);

				// Only a None result reaches the data portal. A handler of DataPortalInvoke
				// that sets the result beforehand, or supplies a value, skips both the local and
				// the remote call.
				if (lvOperationContext.Result == Zendenia.Business.DataPortalResult.None)
				{
					// The runLocal argument forces local access. Otherwise the system
					// configuration decides per context whether this tier handles the delete or a
					// service call does.
					if (runLocal || SystemContext.Current.ConfigurationContext.RunLocal(lvOperationContext))
						lvOperationContext.ResultValue = await DataPortalManager.LocalDataPortal.LogScopeManager.DeleteAsync(criteria).ConfigureAwait(false);
					else
						lvOperationContext.ResultValue = await DataPortalManager.RemoteDataPortal.LogScopeManager.DeleteAsync(criteria).ConfigureAwait(false);
					lvOperationContext.Result = Zendenia.Business.DataPortalResult.Ok;
				}

				// The completion event is raised only when everything above succeeded. A failure
				// goes to the catch block instead.
				DataPortalEventManager.DataPortalInvokeComplete(lvOperationContext);
				await lvOperationContext.DoTaskAsync().ConfigureAwait(false);
			}
			catch (System.Exception ex)
			{
				// The exception is stored on the context and handed to the event manager instead
				// of being rethrown. The caller then gets whatever ResultValue held when the
				// failure occurred, which is zero if no delete value had been set.
				lvOperationContext.Exception = ex;
				DataPortalEventManager.DataPortalException(lvOperationContext);
			}
			// This third DoTaskAsync runs on both the success path and the exception path, so work
			// queued by the exception handlers is awaited before returning. On the success path it
			// runs again after the one above.
			await lvOperationContext.DoTaskAsync().ConfigureAwait(false);
			return lvOperationContext.ResultValue;
		}

		#endregion

		#region Events

		private void OnBeforeSaveItem(Zendenia.Business.DataPortalContext<TEntity, Zendenia.Data.SaveContext<Zendenia.LogManager.Data.ILogScope>> dataPortalContext)
		{
			// Parameters for a single-item save are built from the item's own ServerConnectionId,
			// so the after-save handler can copy the same ID back onto the result.
			Zendenia.LogManager.ParameterManager.InitializeParameters(dataPortalContext.OperationContext, dataPortalContext.OperationContext.Item.ServerConnectionId);
		}

		private void OnBeforeSaveItems(Zendenia.Business.DataPortalContext<TList, Zendenia.Data.SaveContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>>> dataPortalContext)
		{
			// A batch uses the first item's connection for the whole save, so the items are
			// expected to share one server connection. An empty batch sets no parameters, and
			// later the after-save handler finds no connection and leaves the results unchanged.
			var lvFirstItem = dataPortalContext.OperationContext.Item.FirstOrDefault();
			if (lvFirstItem == null) return;
			Zendenia.LogManager.ParameterManager.InitializeParameters(dataPortalContext.OperationContext, lvFirstItem.ServerConnectionId);
		}

		private void OnAfterGetItem(Zendenia.Business.DataPortalContext<TEntity, Zendenia.Data.FetchCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation>> dataPortalContext)
		{
			var lvServerConnection = Zendenia.LogManager.ParameterManager.GetServerConnection(dataPortalContext.OperationContext.Parameters);
			// The ID is assigned only when a record came back and a connection parameter is
			// present. Otherwise the result keeps whatever ServerConnectionId it already had.
			if ((dataPortalContext.ResultValue != null) && (lvServerConnection != null))
			{
				var lvResult = dataPortalContext.ResultValue;
				lvResult.ServerConnectionId = lvServerConnection.ServerConnectionId;
			}
		}

		private void OnAfterGetItems(Zendenia.Business.DataPortalContext<TList, Zendenia.Data.FetchListCriteria<Zendenia.LogManager.Data.Fields.LogScopeField, Zendenia.LogManager.Data.Relations.LogScopeRelation>> dataPortalContext)
		{
			var lvServerConnection = Zendenia.LogManager.ParameterManager.GetServerConnection(dataPortalContext.OperationContext.Parameters);
			if ((dataPortalContext.ResultValue != null) && (lvServerConnection != null))
			{
				var lvResult = dataPortalContext.ResultValue;
				// Every item in the list gets the same connection ID, because one fetch goes to
				// one server connection.
				foreach(var lvItem in lvResult)
					lvItem.ServerConnectionId = lvServerConnection.ServerConnectionId;
			}
		}

		private void OnAfterSaveItem(Zendenia.Business.DataPortalContext<TEntity, Zendenia.Data.SaveContext<Zendenia.LogManager.Data.ILogScope>> dataPortalContext)
		{
			var lvSaveSettings = dataPortalContext.OperationContext.Settings;
			// On save, the connection comes from the settings parameters set up in
			// OnBeforeSaveItem(s), not from the fetch parameters.
			var lvServerConnection = Zendenia.LogManager.ParameterManager.GetServerConnection(lvSaveSettings?.Parameters);
			if ((dataPortalContext.ResultValue != null) && (lvServerConnection != null))
			{
				var lvResult = dataPortalContext.ResultValue;
				lvResult.ServerConnectionId = lvServerConnection.ServerConnectionId;
			}
		}

		private void OnAfterSaveItems(Zendenia.Business.DataPortalContext<TList, Zendenia.Data.SaveContext<System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope>>> dataPortalContext)
		{
			var lvSaveSettings = dataPortalContext.OperationContext.Settings;
			var lvServerConnection = Zendenia.LogManager.ParameterManager.GetServerConnection(lvSaveSettings?.Parameters);
			if ((dataPortalContext.ResultValue != null) && (lvServerConnection != null))
			{
				var lvResult = dataPortalContext.ResultValue;
				foreach(var lvItem in lvResult)
					lvItem.ServerConnectionId = lvServerConnection.ServerConnectionId;
			}
		}

		#endregion
	}
}
