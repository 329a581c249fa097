using System;
using System.Linq;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Collections.Specialized;
using MvvmCross.Core.ViewModels;
using Zendenia.Data;
using Zendenia.UI.Entities;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Messaging;
using Zendenia.Logging;

namespace Zendenia.UI.ViewModels
{
	/// <summary>
	/// This class represents a base view model for controls that contain a filter.
	/// </summary>
	public abstract class FilterControlViewModelBase<TList, TEntity, TParameter> : ControlViewModelBase where TList : BusinessBaseCollection<TEntity>, new() where TEntity : BusinessBase where TParameter : FilterParameter
	{
		#region Events

		/// <summary>
		/// This event occurs when a filter action has occurred.
		/// </summary>
		public event EventHandler<FilterControlAction> FilterAction;
		
		#endregion
		#region Public Members
		
		/// <summary>
		/// Gets or sets the items.
		/// </summary>
		public TList Items
		{
			get { return _Items; }
			private set
			{
				_Items = value;
				RaisePropertyChanged("Items");
				// A null list leaves the previous total row count on the page item, and
				// TotalRowCount is copied before ItemsLoaded is raised so listeners see the new
				// count.
				if (value != null)
					this.PageItem.TotalRowCount = value.TotalRowCount;
				this.OnFilterAction(FilterControlAction.ItemsLoaded);
			}
		}
		private TList _Items;
		
		/// <summary>
		/// Gets or sets the active item.
		/// </summary>
		public TEntity ActiveItem
		{
			get { return _ActiveItem; }
			set
			{
				_ActiveItem = value;
				RaisePropertyChanged("ActiveItem");
				RaisePropertyChanged("CanEdit");
				this.OnFilterAction(FilterControlAction.ActiveItemChanged);
				this.OnFilterAction(FilterControlAction.CanDeleteChanged);
				this.OnFilterAction(FilterControlAction.CanEditChanged);
			}
		}
		private TEntity _ActiveItem;
		
		/// <summary>
		/// Gets or sets the selected items.
		/// </summary>
		public TList SelectedItems
		{
			get
			{
				// The list is created through the setter, not the field, so the CollectionChanged
				// handler is attached to it from the start.
				if (_SelectedItems == null)
					this.SelectedItems = new TList();
				return _SelectedItems;
			}
			protected set
			{
				// The handler is detached from the old collection first, so a replaced list can no
				// longer raise SelectedItemsChanged on this view model.
				if (_SelectedItems != null)
					_SelectedItems.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.OnSelectedItemsChanged);
				_SelectedItems = value;
				if (_SelectedItems != null)
					_SelectedItems.CollectionChanged += this.OnSelectedItemsChanged;
				RaisePropertyChanged("SelectedItems");
				RaisePropertyChanged("CanDelete");
			}
		}
		private TList _SelectedItems;
		
		/// <summary>
		/// Gets or sets the row count options.
		/// </summary>
		public SelectableKeyValueCollection<string, int> RowCountOptions
		{
			get
			{
				if (_RowCountOptions == null)
					this.RowCountOptions = SelectableKeyValueManager.CreateFromValues<int>(false, 25, 50, 100, 200, 500, 1000);
				return _RowCountOptions;
			}
			protected set
			{
				_RowCountOptions = value;
				RaisePropertyChanged("RowCountOptions");
			}
		}
		private SelectableKeyValueCollection<string, int> _RowCountOptions;
		
		/// <summary>
		/// Gets or sets the page item.
		/// </summary>
		public PageItem PageItem
		{
			get
			{
				if (_PageItem == null)
					this.PageItem = new PageItem() { DescriptionFormat = Zendenia.Resources.ResourceKeyManager.Current.PageItemDescription };
				return _PageItem;
			}
			protected set
			{
				_PageItem = value;
				RaisePropertyChanged("PageItem");
			}
		}
		private PageItem _PageItem;
		
		/// <summary>
		/// Gets or sets the filter parameter.
		/// </summary>
		public TParameter FilterParameter
		{
			get { return _FilterParameter; }
			protected set
			{
				_FilterParameter = value;
				RaisePropertyChanged("FilterParameter");
			}
		}
		private TParameter _FilterParameter;
		
		/// <summary>
		/// Indicates that the selected items can be deleted.
		/// </summary>
		public virtual bool CanDelete
		{
			get
			{
				// A missing filter parameter counts as not allowed, because null is not equal to
				// true.
				if (this.FilterParameter?.AllowDelete != true)
					return false;
				return true;
			}
		}

		/// <summary>
		/// Indicates that the active item can be edited.
		/// </summary>
		public virtual bool CanEdit
		{
			get
			{
				// A missing filter parameter counts as not allowed, because null is not equal to
				// true.
				if (this.FilterParameter?.AllowEdit != true)
					return false;
				return true;
			}
		}
		
		/// <summary>
		/// Initializes and loads the filter.
		/// </summary>
		public ICommand LoadCommand
		{ 
			// A new command is built on every read; each execution starts its own load.
			get { return new MvxCommand(async () => await this.LoadItemsAsync()); }
		}
		
		/// <summary>
		/// Initializes and loads the filter.
		/// </summary>
		public async Task LoadItemsAsync()
		{
			try
			{
                // The busy state ends when the block exits, even if GetItemsAsync throws; on
                // failure Items keeps its old value and the error is logged and then shown.
                using (var busyProvider = new BusyManager(this))
					this.Items = await this.GetItemsAsync();
			}
			catch (Exception ex)
			{
				await this.LogAsync(ex);
				await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ex);
			}
		}

		/// <summary>
		/// Deletes the selected items from the data source.
		/// </summary>
		public ICommand DeleteCommand
		{
			get { return new MvxCommand(async () => await this.DeleteAsync()); }
		}
		
		/// <summary>
		/// Deletes the selected items from the data source.
		/// </summary>
		public async Task DeleteAsync()
		{
			if (this.CanDelete == false)
				return;
			try
			{
				var context = await SystemContext.Current.DialogManager.ShowYesNoMessageAsync("Ta bort " + this.SelectedItems.Count.ToString() + " företag", "Är du säker?", MessageType.Question);
				// A missing dialog result is treated the same as answering no, and nothing is
				// deleted.
				if (context == null)
					return;
				if (context.AnswerIsYes == false)
					return;
                // The busy scope closes before the reload, because LoadItemsAsync opens its own
                // busy scope.
                using (var busyProvider = new BusyManager(this))
				{
					await this.DeleteItemsAsync();
				}
				// The list is reloaded only after a successful delete; an exception skips the
				// reload and goes to the error handler.
				await this.LoadItemsAsync();
			}
			catch (Exception ex)
			{
				await this.LogAsync(ex);
				await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ex);
			}
		}

		/// <summary>
		/// Edits the selected item.
		/// </summary>
		public ICommand EditSelectedItemCommand
		{
			get { return new MvxCommand(this.EditSelectedItem); }
		}
		
		/// <summary>
		/// Edits the selected item.
		/// </summary>
		public void EditSelectedItem()
		{
			if (this.CanEdit == false)
				return;
			this.OnFilterAction(FilterControlAction.EditActiveItem);
		}

		/// <summary>
		/// Called when the page number has been changed.
		/// </summary>
		public ICommand PageChangedCommand
		{ 
			get { return new MvxCommand(async () => await this.PageChangedAsync()); }
		}
		
		/// <summary>
		/// Called when the page number has been changed.
		/// </summary>
		public async Task PageChangedAsync()
		{
			await this.LoadItemsAsync();
		}
		
		/// <summary>
		/// Resets the filter and loads the items.
		/// </summary>
		public ICommand ResetFilterCommand
		{
			get { return new MvxCommand(async () => await this.ResetFilterAsync()); }
		}
		
		/// <summary>
		/// Resets the filter and loads the items.
		/// </summary>
		public async Task ResetFilterAsync()
		{
			try
			{
                using (var busyProvider = new BusyManager(this))
				{
					this.FilterParameter.TextFilter = null;
					this.PageItem.CurrentPage = 1;
				}
			}
			catch (Exception ex)
			{
				await this.LogAsync(ex);
				await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ex);
			}
			// The reload runs even when the block above threw.
			await this.LoadItemsAsync();
		}
		
		/// <summary>
		/// Sets the filter parameter.
		/// </summary>
		public async Task InitializeAsync(TParameter item)
		{
			// The parameter must not be null, because PreloadList is read from it right away.
			this.FilterParameter = item;
			// When PreloadList is false, Items stays unloaded until a load command runs.
			if (this.FilterParameter.PreloadList)
				await this.LoadItemsAsync();
		}
		
		#endregion
		#region Protected Members

		/// <summary>
		/// Releases any resources used by the object
		/// </summary>
		protected override void UnloadViewModel()
		{
			// Setting null through the setter detaches the CollectionChanged handler from the
			// current list.
			if (this.SelectedItems != null)
				this.SelectedItems = null;
			base.UnloadViewModel();
		}

		/// <summary>
		/// Called when the IsBusy property has been changed.
		/// </summary>
		protected override void OnIsBusyChanged()
		{
			this.OnFilterAction(FilterControlAction.IsBusyChanged);
		}

		/// <summary>
		/// Removes deleted items from the collection.
		/// </summary>
		protected abstract Task<long> DeleteItemsAsync();

		/// <summary>
		/// Returns a collection of items.
		/// </summary>
		protected abstract Task<TList> GetItemsAsync();

		#endregion
		#region Private Properties

		private LogManager LogManager
		{
			get { return Zendenia.SystemContext.Current.LogManager; }
		}

		#endregion
		#region Private Members

		private async Task LogAsync(Exception exception)
		{
			// When no log manager is set, the exception is not logged but is still shown to the
			// user.
			if (this.LogManager != null)
				await this.LogManager.WriteAsync(exception, "Application");
		}

		private void OnSelectedItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			this.OnFilterAction(FilterControlAction.SelectedItemsChanged);
		}

		private void OnFilterAction(FilterControlAction action)
		{
			// The check avoids a NullReferenceException when nobody is subscribed.
			if (this.FilterAction != null)
				this.FilterAction.Invoke(this, action);
		}
		
		#endregion
	}
}
