/*
 * A generic list view model that loads, saves and adds items for a business collection of TEntity
 * held in ActiveEntity. Load and save each run four stages (before, the operation, after,
 * completed) against one data portal context, and each stage has its own try/catch. Exceptions
 * from the stages are gathered into one list, which is logged and passed to the error dialog after
 * the busy tracker is disposed. Assigning ActiveEntity moves the change-event subscriptions from
 * the old collection to the new one. Those handlers recompute IsSavable and report a classified
 * change to OnActiveEntityChanged. View events trigger a save prompt on closing or unloading.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Zendenia;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.UI.Navigation;
using Zendenia.UI.ViewModels;
using Zendenia.Resources;
using Zendenia.UI.Entities;
using Zendenia.UI.Views;
using Zendenia.UI.Dialogs;
using Zendenia.Logging;

namespace Zendenia.UI.ViewModels
{
	/// <summary>
    /// Represents a common class for an EntityList-based ViewModel.
    /// </summary>
    /// <typeparam name="TList">The type of list to use.</typeparam>
    /// <typeparam name="TEntity">The type of the entity within the list.</typeparam>
	public abstract class EntityListViewModelBase<TList, TEntity> : ViewModelBase
		where TList : BusinessBaseCollection<TEntity>
		where TEntity : BusinessBase
	{
		#region Private property managers

		/// <summary>
		/// Created on first read of ViewModelSettings, so each instance gets its own default
		/// settings object, and no settings are built for view models that never read them.
		/// </summary>
		private Lazy<EntityListViewModelSettings> _ViewModelSettings = new Lazy<EntityListViewModelSettings>(delegate ()
		{
			return EntityListViewModelSettings.CreateDefaultSettings();
		});

		#endregion

		#region Private fields

		/// <summary>
		/// Only the ActiveEntity setter writes this field, which keeps the event subscriptions made
		/// in AddEventHooks matched to the current collection.
		/// </summary>
		private TList _ActiveEntity;
		/// <summary>
		/// Changes only through the IsSavable setter, so notifications fire only on a real change.
		/// </summary>
		private bool _IsSavable;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of the <see cref="EntityListViewModelBase{TList, TEntity}" /> class.
		/// </summary>
		protected EntityListViewModelBase()
		{
		}

		#endregion

		#region Public properties

		/// <summary>
		/// Gets the name of the resource used by the data portal operations.
		/// </summary>
		protected abstract string ViewModelResource { get; }
		/// <summary>
		/// Gets or sets the managed data.
		/// </summary>
		public TList ActiveEntity
		{
			get { return this._ActiveEntity; }
			protected set
			{
				// Runs while the field still holds the old collection, so the old one is unhooked
				// before the new one is hooked; assigning the same instance unhooks and rehooks
				// it, which leaves one subscription, not two.
				this.OnEntityChanged(this._ActiveEntity, value);
				this._ActiveEntity = value;

				// Always reported as NewBusinessObject, even when the new value is null or the
				// same instance.
				this.OnActiveEntityChanged(BusinessObjectChangeMode.NewBusinessObject);
				this.RaisePropertyChanged(nameof(ActiveEntity));

				// When ActiveEntity is set to null, IsSavable keeps whatever value it had before.
				if (this.ActiveEntity != null) { this.IsSavable = this.GetIsSavableResolved(this.ActiveEntity); }
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the object is savable.
		/// </summary>
		public bool IsSavable
		{
			get { return this._IsSavable; }
			set
			{
				// Equal values return early, so OnIsSavableChanged and the property notification
				// fire only on an actual change.
				if (this._IsSavable == value) { return; }
				this._IsSavable = value;

				//Raise event
				this.OnIsSavableChanged();

				this.RaisePropertyChanged(nameof(IsSavable));
			}
		}
		/// <summary>
		/// Gets the settings of the view model.
		/// </summary>
		protected EntityListViewModelSettings ViewModelSettings { get { return this._ViewModelSettings.Value; } }

		#endregion

		#region ViewModel commands

		/// <summary>
		/// Gets the LoadCommand.
		/// </summary>
		public ICommand LoadCommand
		{
			get
			{
				// Each read returns a new command object; the async lambda is not awaited by the
				// command, so invoking it returns before DoLoadAsync finishes.
				return new MvvmCross.Core.ViewModels.MvxCommand(async () => { await this.DoLoadAsync(); });
			}
		}
		/// <summary>
		/// Invokes the LoadCommand.
		/// </summary>
		/// <returns>A <see cref="Task" /> containing any errors.</returns>
		public async Task DoLoadAsync()
		{
			List<Exception> exceptions = null;
			BusyManager busyManager = null;

			//Track busy
			busyManager = new BusyManager(this, "Loading...", "EntityListViewModelBase.DoLoadAsync");
			try
			{
				exceptions = new List<Exception>();

				// The context starts with default(TList) as its item; the loaded collection
				// reaches ActiveEntity only through ResultValueItem.
				var dataPortalContext = DataPortalManager.NewContext<TList>(this.ViewModelResource, "GetItems", null, default(TList));

				//Before load
				try
				{
					// Hook pattern used by every stage: if the async override returns a task, only
					// that task is awaited; otherwise the sync hook runs and then the context's
					// DoTaskAsync is awaited. A subclass that overrides both gets only the async
					// one.
					if (this.OnBeforeLoadItemAsync(dataPortalContext) is Task onBeforeLoadItemTask) { await onBeforeLoadItemTask; }
					else
					{
						this.OnBeforeLoadItem(dataPortalContext);
						await dataPortalContext.DoTaskAsync();
					}
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);
				}

				//On load
				try
				{
					// The load runs only while Result is still None, so a before hook can skip it.
					// For example, it can set ResultValueItem and Result = Ok, and that value is
					// still applied in the after stage.
					if (dataPortalContext.Result == DataPortalResult.None)
					{
						// The base LoadItemAsync returns null, so a subclass must override it;
						// with the base version the await throws, the exception is collected and
						// the stage is marked Failed.
						var onLoadDataItemResult = await this.LoadItemAsync();
						dataPortalContext.ResultValueItem = onLoadDataItemResult;
						dataPortalContext.Result = DataPortalResult.Ok;
					}
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);
					dataPortalContext.Result = DataPortalResult.Failed;
				}

				//After load
				try
				{
					// The after stage runs whatever the outcome, and its hooks can read or change
					// Result before the check below.
					if (this.OnAfterLoadItemAsync(dataPortalContext) is Task onAfterLoadDataItemTask) { await onAfterLoadDataItemTask; }
					else
					{
						this.OnAfterLoadItem(dataPortalContext);
						await dataPortalContext.DoTaskAsync();
					}
					// Checked after the hooks, so an after hook that sets Result away from Ok
					// keeps the loaded value out of ActiveEntity.
					if (dataPortalContext.Result == DataPortalResult.Ok)
					{
						this.ActiveEntity = dataPortalContext.ResultValueItem;
					}
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);
				}

				//On load completed
				try
				{
					// The completed stage runs even when earlier stages added exceptions, since
					// each stage catches its own.
					if (this.OnLoadItemCompletedAsync(dataPortalContext) is Task onLoadCompletedTask) { await onLoadCompletedTask; }
					else
					{
						this.OnLoadItemCompleted(dataPortalContext);
						await dataPortalContext.DoTaskAsync();
					}
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);
				}
			}
			finally
			{
				// Disposed before logging and the dialog, so the busy state ends before the error
				// message appears.
				busyManager?.Dispose();
				busyManager = null;
			}

			//Log exceptions
			await this.LogAsync(exceptions);

			//Show error message
			await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ResourceKeyManager.Current.LoadErrorTitle, exceptions);
		}

		#endregion

		#region ViewModel operations

		/// <summary>
		/// Handles the BeforeLoad operation.
		/// </summary>
		/// <param name="dataPortalContext">A <see cref="DataPortalContext{TList, TList}" /> instance containing the event data.</param>
		protected virtual void OnBeforeLoadItem(DataPortalContext<TList, TList> dataPortalContext) { }
		/// <summary>
		/// Handles the BeforeLoad operation.
		/// </summary>
		/// <param name="dataPortalContext">A <see cref="DataPortalContext{TList, TList}" /> instance containing the event data.</param>
		protected virtual Task OnBeforeLoadItemAsync(DataPortalContext<TList, TList> dataPortalContext) { return null; }
		/// <summary>
		/// Handle the Load operation.
		/// </summary>
		/// <returns>A <see cref="TList" /> containing the load data.</returns>
		protected virtual Task<TList> LoadItemAsync() { return null; }
		/// <summary>
		/// Handles the AfterLoad operation.
		/// </summary>
		/// <param name="dataPortalContext">A <see cref="DataPortalContext{TList, TList}" /> instance containing the event data.</param>
		protected virtual void OnAfterLoadItem(DataPortalContext<TList, TList> dataPortalContext) { }
		/// <summary>
		/// Handles the AfterLoad operation.
		/// </summary>
		/// <param name="dataPortalContext">A <see cref="DataPortalContext{TList, TList}" /> instance containing the event data.</param>
		protected virtual Task OnAfterLoadItemAsync(DataPortalContext<TList, TList> dataPortalContext) { return null; }
		/// <summary>
		/// Handles the LoadCompleted operation.
		/// </summary>
		/// <param name="dataPortalContext">A <see cref="DataPortalContext{TList, TList}" /> instance containing the event data.</param>
		protected virtual void OnLoadItemCompleted(DataPortalContext<TList, TList> dataPortalContext) { }
		/// <summary>
		/// Handles the LoadCompleted operation.
		/// </summary>
		/// <param name="dataPortalContext">A <see cref="DataPortalContext{TList, TList}" /> instance containing the event data.</param>
		protected virtual Task OnLoadItemCompletedAsync(DataPortalContext<TList, TList> dataPortalContext) { return null; }

		#endregion

		#region ViewModel commands

		/// <summary>
		/// Gets the SaveCommand.
		/// </summary>
		public ICommand SaveCommand
		{
			get
			{
				// Like LoadCommand, each read returns a new command that starts DoSaveAsync
				// without the caller waiting for it.
				return new MvvmCross.Core.ViewModels.MvxCommand(async () => { await this.DoSaveAsync(); });
			}
		}
		/// <summary>
		/// Invokes the SaveCommand.
		/// </summary>
		/// <returns>A <see cref="Task" /> containing any errors.</returns>
		public async Task DoSaveAsync()
		{
			List<Exception> exceptions = null;
			BusyManager busyManager = null;

			//Track busy
			busyManager = new BusyManager(this, "Saving...", "EntityListViewModelBase.DoSaveAsync");
			try
			{
				exceptions = new List<Exception>();

				// Unlike the load context, this one is seeded with the current ActiveEntity, which
				// may be null.
				var dataPortalContext = DataPortalManager.NewSaveContext<TList>(this.ViewModelResource, "SaveItems", null, this.ActiveEntity);

				//Before save
				try
				{
					if (this.OnBeforeSaveItemAsync(dataPortalContext) is Task onBeforeSaveTask) { await onBeforeSaveTask; }
					else
					{
						this.OnBeforeSaveItem(dataPortalContext);
						await dataPortalContext.DoTaskAsync();
					}
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);
				}

				//On save
				try
				{
					// A before-save hook can set Result to skip SaveItemAsync, just as in the load
					// sequence.
					if (dataPortalContext.Result == DataPortalResult.None)
					{
						// The item saved is taken from the context's OperationContext, not read
						// again from ActiveEntity.
						var onSaveDataItemResult = await this.SaveItemAsync(dataPortalContext.OperationContext);
						dataPortalContext.ResultValueItem = onSaveDataItemResult;
						dataPortalContext.Result = DataPortalResult.Ok;
					}
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);
					dataPortalContext.Result = DataPortalResult.Failed;
				}

				//After save
				try
				{
					if (this.OnAfterSaveItemAsync(dataPortalContext) is Task onAfterSaveDataItemTask) { await onAfterSaveDataItemTask; }
					else
					{
						this.OnAfterSaveItem(dataPortalContext);
						await dataPortalContext.DoTaskAsync();
					}
					if (dataPortalContext.Result == DataPortalResult.Ok)
					{
						// Replacing ActiveEntity with the returned collection rehooks events and
						// recomputes IsSavable from it, so the saved collection becomes the one
						// being tracked.
						this.ActiveEntity = dataPortalContext.ResultValueItem;
					}
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);
				}

				//On save completed
				try
				{
					if (this.OnSaveItemCompletedAsync(dataPortalContext) is Task onSavedCompletedTask) { await onSavedCompletedTask; }
					else
					{
						this.OnSaveItemCompleted(dataPortalContext);
						await dataPortalContext.DoTaskAsync();
					}
				}
				catch (Exception ex)
				{
					exceptions.Add(ex);
				}
			}
			finally
			{
				busyManager?.Dispose();
				busyManager = null;
			}

			//Log exceptions
			await this.LogAsync(exceptions);

			//Show error message
			await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ResourceKeyManager.Current.SaveErrorTitle, exceptions);
		}

		#endregion

		#region ViewModel operations

		/// <summary>
		/// Handles the BeforeSave operation.
		/// </summary>
		/// <param name="dataPortalContext">A <see cref="DataPortalContext{TList, TList}" /> instance containing the event data.</param>
		protected virtual void OnBeforeSaveItem(DataPortalContext<TList, TList> dataPortalContext) { }
		/// <summary>
		/// Handles the BeforeSave operation.
		/// </summary>
		/// <param name="dataPortalContext">A <see cref="DataPortalContext{TList, TList}" /> instance containing the event data.</param>
		protected virtual Task OnBeforeSaveItemAsync(DataPortalContext<TList, TList> dataPortalContext) { return null; }
		/// <summary>
		/// Handles the Save operation.
		/// </summary>
		/// <param name="item">The item to save.</param>
		/// <returns>A <see cref="TList" /> containing the save data.</returns>
		protected virtual Task<TList> SaveItemAsync(TList item) { return null; }
		/// <summary>
		/// Handles the AfterSave operation.
		/// </summary>
		/// <param name="dataPortalContext">A <see cref="DataPortalContext{TList, TList}" /> instance containing the event data.</param>
		protected virtual void OnAfterSaveItem(DataPortalContext<TList, TList> dataPortalContext) { }
		/// <summary>
		/// Handles the AfterSave operation.
		/// </summary>
		/// <param name="dataPortalContext">A <see cref="DataPortalContext{TList, TList}" /> instance containing the event data.</param>
		protected virtual Task OnAfterSaveItemAsync(DataPortalContext<TList, TList> dataPortalContext) { return null; }
		/// <summary>
		/// Handles the SaveCompleted operation.
		/// </summary>
		/// <param name="dataPortalContext">A <see cref="DataPortalContext{TList, TList}" /> instance containing the event data.</param>
		protected virtual void OnSaveItemCompleted(DataPortalContext<TList, TList> dataPortalContext) { }
		/// <summary>
		/// Handles the SaveCompleted operation.
		/// </summary>
		/// <param name="dataPortalContext">A <see cref="DataPortalContext{TList, TList}" /> instance containing the event data.</param>
		protected virtual Task OnSaveItemCompletedAsync(DataPortalContext<TList, TList> dataPortalContext) { return null; }

		#endregion

		#region Event handling

		/// <summary>
		/// Handles the ActiveEntityChanged event.
		/// </summary>
		/// <param name="changeMode">The change mode.</param>
		/// <param name="childArgs">A <see cref="ChildChangedEventArgs" /> instance containing the event data.</param>
		/// <param name="propertyArgs">A <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
		protected virtual void OnActiveEntityChanged(BusinessObjectChangeMode changeMode, ChildChangedEventArgs childArgs = null, PropertyChangedEventArgs propertyArgs = null) { }

		#endregion

		#region Overridden methods

		/// <summary>
		/// Handles the IsBusyChanged event.
		/// </summary>
		protected override void OnIsBusyChanged()
		{
			// Re-raises the IsSavable notification on every busy change without changing its
			// value, so anything bound to it evaluates it again.
			this.RaisePropertyChanged(nameof(IsSavable));
		}
		/// <summary>
		/// Handles the IsSavableChanged event.
		/// </summary>
		protected virtual void OnIsSavableChanged() { }
		/// <summary>
		/// Handles the ViewEvent.
		/// </summary>
		/// <param name="args">A <see cref="ViewEventArgs" /> instance containing the event data.</param>
		/// <returns>A <see cref="Task" /> containing any errors.</returns>
		protected override async Task OnViewEventAsync(ViewEventArgs args)
		{
			//Validate
			if (args == null) { throw new ArgumentNullException(nameof(args)); }

			// Event types other than these three are ignored.
			switch (args.EventType)
			{
				case ViewEventType.ApplicationClosing:
					await this.SaveOnExitAsync(ResourceKeyManager.Current.ApplicationClosingTitle);
					break;
				case ViewEventType.ViewUnloading:
					// A refresh navigation reloads the same view, so no save prompt is shown for
					// it.
					if (SystemContext.Current.NavigationManager.CurrentNavigationAction != NavigationAction.Refresh)
					{
						await this.SaveOnExitAsync(ResourceKeyManager.Current.ViewUnloadingTitle);
					}
					break;
				case ViewEventType.ViewUnloaded:
					this.UnloadViewModel();
					break;
			}
		}

		#endregion

		#region AddItem command

		/// <summary>
		/// Gets the AddItemCommand.
		/// </summary>
		public ICommand AddItemCommand
		{
			get
			{
				return new MvvmCross.Core.ViewModels.MvxCommand(async () => { await this.DoAddItemAsync(); });
			}
		}
		/// <summary>
		/// Invokes the AddItemCommand.
		/// </summary>
		/// <returns>A <see cref="Task" /> containing any errors.</returns>
		public async Task DoAddItemAsync()
		{
			BusyManager busyManager = null;

			// Unlike load and save, one outer catch handles any failure. The inner finally
			// disposes the busy tracker first, so the error is logged and shown after busy ends.
			try
			{
				//Track busy
				busyManager = new BusyManager(this, "Adding...", "EntityListViewModelBase.DoAddItemAsync");
				try
				{
					// The base GetNewItemAsync returns null, in which case nothing is added; a
					// null result from the task is skipped as well.
					var newItemTask = this.GetNewItemAsync();
					if (newItemTask != null)
					{
						var dataPortalResult = await newItemTask;
						if (dataPortalResult != null)
						{
							// Requires ActiveEntity to be set; if it is null the exception reaches
							// the outer catch and is shown. When the collection raises
							// CollectionChanged, OnEntityChildChanged recomputes IsSavable.
							this.ActiveEntity.Add(dataPortalResult);
						}
					}
				}
				finally
				{
					busyManager?.Dispose();
					busyManager = null;
				}
			}
			catch (Exception ex)
			{
				await this.LogAsync(ex);
				await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ex);
			}
		}
		/// <summary>
		/// Creates a new entity item.
		/// </summary>
		/// <returns>A <see cref="TEntity" /> containing the values for a new item.</returns>
		protected virtual Task<TEntity> GetNewItemAsync() { return null; }
		/// <summary>
		/// Gets a value indicating whether to entity is savable.
		/// </summary>
		/// <param name="item">The entity item to test.</param>
		/// <returns>true if the entity is savable. Otherwise, false.</returns>
		protected virtual bool GetIsSavableResolved(TList item) { return item.DataRowStateIsDirty; }

		#endregion

		#region Private properties
		
		private LogManager LogManager
		{
			// Read from SystemContext on every access and may be null, which both LogAsync
			// overloads check.
			get { return Zendenia.SystemContext.Current.LogManager; }
		}

		#endregion

		#region Event handling

		/// <summary>
		/// Takes object so the hook methods can test each change-notification interface separately.
		/// </summary>
		private void OnEntityChanged(object oldValue, object newValue)
		{
			this.RemoveEventHooks(oldValue);
			this.AddEventHooks(newValue);
		}
		private void OnEntityChildChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Wraps collection notifications in ChildChangedEventArgs so collection changes and
			// ChildChanged events go through one handler.
			var eventArgs = new ChildChangedEventArgs(e);
			this.OnEntityChildChanged(sender, eventArgs);
		}
		private void OnEntityChildChanged(object sender, ChildChangedEventArgs e)
		{
			if (this.ActiveEntity != null)
			{
				this.IsSavable = this.GetIsSavableResolved(this.ActiveEntity);
				// A non-null CollectionChangedArgs marks a collection change; otherwise the args
				// are treated as a property change and PropertyChangedArgs is read.
				if (e.CollectionChangedArgs != null)
				{
					this.OnActiveEntityChanged(BusinessObjectChangeMode.ChildCollectionChanged, childArgs: e);
				}
				else
				{
					switch (e.PropertyChangedArgs.PropertyName)
					{
						// These row-state, rule and count names are reported as
						// ChildMetaPropertyChanged so overrides can tell bookkeeping updates from
						// edits to child data; any other name is ChildPropertyChanged.
						case "DataRowBusinessRules":
						case "DataRowStateIsDeleted":
						case "DataRowStateIsDirty":
						case "DataRowStateIsSelfDirty":
						case "DataRowStateIsNew":
						case "TotalRowCount":
							this.OnActiveEntityChanged(BusinessObjectChangeMode.ChildMetaPropertyChanged, childArgs: e);
							break;
						default:
							this.OnActiveEntityChanged(BusinessObjectChangeMode.ChildPropertyChanged, childArgs: e);
							break;
					}
				}
			}
		}
		private void OnEntityPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (this.ActiveEntity != null)
			{
				this.IsSavable = this.GetIsSavableResolved(this.ActiveEntity);

				switch (e.PropertyName)
				{
					// At the collection level, only these two names count as meta changes; all
					// other properties are reported as PropertyChanged.
					case "DataRowStateIsDirty":
					case "TotalRowCount":
						this.OnActiveEntityChanged(BusinessObjectChangeMode.MetaPropertyChanged, propertyArgs: e);
						break;
					default:
						this.OnActiveEntityChanged(BusinessObjectChangeMode.PropertyChanged, propertyArgs: e);
						break;
				}
			}
		}
		private void AddEventHooks(object item)
		{
			if (item == null) { return; }

			// One object may implement several of these interfaces, and each implemented one gets
			// its own subscription.
			if (item is INotifyPropertyChanged notifyPropertyChanged)
			{
				notifyPropertyChanged.PropertyChanged += this.OnEntityPropertyChanged;
			}
			if (item is INotifyCollectionChanged notifyCollectionChanged)
			{
				notifyCollectionChanged.CollectionChanged += this.OnEntityChildChanged;
			}
			if (item is INotifyChildChanged notifyChildChanged)
			{
				notifyChildChanged.ChildChanged += this.OnEntityChildChanged;
			}
		}
		/// <summary>
		/// Mirrors AddEventHooks interface by interface, using the same handler methods, so every
		/// subscription made there is removed here.
		/// </summary>
		private void RemoveEventHooks(object item)
		{
			if (item == null) { return; }

			if (item is INotifyPropertyChanged notifyPropertyChanged)
			{
				notifyPropertyChanged.PropertyChanged -= this.OnEntityPropertyChanged;
			}
			if (item is INotifyCollectionChanged notifyCollectionChanged)
			{
				notifyCollectionChanged.CollectionChanged -= this.OnEntityChildChanged;
			}
			if (item is INotifyChildChanged notifyChildChanged)
			{
				notifyChildChanged.ChildChanged -= this.OnEntityChildChanged;
			}
		}
		private async Task<bool> SaveOnExitAsync(string title)
		{
			// The prompt appears only when the settings enable SaveOnExit and there are unsaved
			// changes.
			if (this.ViewModelSettings.SaveOnExit)
			{
				if (this.IsSavable)
				{
					var yesNoButtonsResult = await SystemContext.Current.DialogManager.ShowYesNoMessageAsync(title, ResourceKeyManager.Current.SaveChangesMessage, MessageType.Question, true);
					if (yesNoButtonsResult.AnswerIsYes)
					{
						await this.DoSaveAsync();
					}
					// Reset to false whether the answer was yes or no, so a later closing or
					// unloading event does not ask again; the method returns true only when the
					// prompt was shown.
					this.IsSavable = false;
					return true;
				}
			}
			return false;
		}
		private async Task LogAsync(Exception exception)
		{
			// Logging is skipped when no LogManager is available, and the method then completes
			// without writing.
			if (this.LogManager != null) { await this.LogManager.WriteAsync(exception); }
		}
		private async Task LogAsync(IEnumerable<Exception> exceptions)
		{
			if (this.LogManager != null) { await this.LogManager.WriteAsync(exceptions); }
		}

		#endregion
	}
}
