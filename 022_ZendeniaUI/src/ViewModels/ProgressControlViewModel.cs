/*
 * Drives a progress dialog around a MonitoredTaskItem. Initialize builds the item from a
 * ProgressDialogContext and copies its close flags, and ExecuteAsync runs the item and writes its
 * status and exception back to that context. The one action button cancels a running task that can
 * be canceled and otherwise raises CloseSelected. ActionCaption is re-raised on every property
 * change of the item, so the button text follows the task status. Unloading disposes the item and
 * unhooks it.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Entities;
using TaskStatus = Zendenia.Tasks.TaskStatus;

namespace Zendenia.UI.ViewModels
{
	public sealed class ProgressControlViewModel : ControlViewModelBase
	{
		#region Events

		public event EventHandler CloseSelected;

		#endregion

		#region Constructors and Destructors

		public ProgressControlViewModel()
		{
		}

		#endregion

		#region Variables

		private MonitoredTaskItem _MonitoredTaskItem = null;
		private bool _CloseWhenFinished = true;
		private bool _CloseWhenFaulted = true;

		#endregion

		#region Properties

		public MonitoredTaskItem MonitoredTaskItem
		{
			get { return this._MonitoredTaskItem; }
			set
			{
				// Unhooks the previous item before replacing it, so a discarded item can no longer
				// raise ActionCaption changes here.
				if (this._MonitoredTaskItem != null)
					this._MonitoredTaskItem.PropertyChanged -= this.OnMonitoredTaskItemPropertyChanged;
				this._MonitoredTaskItem = value;
				if (this._MonitoredTaskItem != null)
					this._MonitoredTaskItem.PropertyChanged += this.OnMonitoredTaskItemPropertyChanged;
				this.RaisePropertyChanged("MonitoredTaskItem");
				// ActionCaption depends on the item's Status and CanCancel, so it must be
				// re-raised for the new item as well.
				this.RaisePropertyChanged("ActionCaption");
			}
		}

		public string ActionCaption
		{
			get
			{
				if (this.MonitoredTaskItem == null)
					return "Close";
				// Cancel shows only for a Running task that can be canceled; a Running item with
				// CanCancel false still shows Close, as does any other status.
				switch (this.MonitoredTaskItem.Status)
				{
					case TaskStatus.Running:
						if (this.MonitoredTaskItem.CanCancel)
							return "Cancel";
						return "Close";

					default:
						return "Close";
				}
			}
		}

		public bool CloseWhenFinished
		{
			get { return this._CloseWhenFinished; }
			set
			{
				this._CloseWhenFinished = value;
				this.RaisePropertyChanged("CloseWhenFinished");
			}
		}

		public bool CloseWhenFaulted
		{
			get { return this._CloseWhenFaulted; }
			set
			{
				this._CloseWhenFaulted = value;
				this.RaisePropertyChanged("CloseWhenFaulted");
			}
		}

		public ICommand ActionCommand
		{
			get
			{
				// Each read of the property builds a new command instance.
				return new MvxCommand(async () => { await this.ActionAsync(); });
			}
		}

		#endregion

		#region Methods

		public Task ActionAsync()
		{
			// Follows the same cases as ActionCaption. Canceling does not raise CloseSelected
			// itself.
			switch (this.MonitoredTaskItem.Status)
			{
				case TaskStatus.Running:
					if (this.MonitoredTaskItem.CanCancel)
						this.MonitoredTaskItem.Cancel();
					else
						this.OnCloseSelected();
					break;

				default:
					this.OnCloseSelected();
					break;
			}
			// All work here is synchronous, so an already completed task is returned.
			return Task.FromResult(true);
		}

		public void Initialize(ProgressDialogContext context)
		{
			var item = new MonitoredTaskItem();
			item.Initialize(context);
			this.MonitoredTaskItem = item;
			// With a null context the item is still created, and both close flags keep their
			// current values, which are true by default.
			if (context != null)
			{
				this.CloseWhenFaulted = context.CloseWhenFaulted;
				this.CloseWhenFinished = context.CloseWhenFinished;
			}
		}

		/// <summary>
		/// Runs the tasks of the initialized item, writes the outcome back to the context and closes
		/// when CloseWhenFinished or CloseWhenFaulted asks for it.
		/// </summary>
		public async Task ExecuteAsync(ProgressDialogContext context)
		{
			await this.MonitoredTaskItem.ExecuteAsync(context.ExecuteTasksAsOne);
			context.Status = this.MonitoredTaskItem.Status;
			context.Exception = this.MonitoredTaskItem.Exception;
			// Only RanToCompletion and Faulted are checked against their flags; any other final
			// status never closes the dialog here.
			if ((context.Status == TaskStatus.RanToCompletion && this.CloseWhenFinished) || (context.Status == TaskStatus.Faulted && this.CloseWhenFaulted))
				this.OnCloseSelected();
		}

		protected override void UnloadViewModel()
		{
			if (this.MonitoredTaskItem != null)
			{
				// Dispose runs before the setter clears the field, and the setter also removes the
				// PropertyChanged handler.
				this.MonitoredTaskItem.Dispose();
				this.MonitoredTaskItem = null;
			}
			base.UnloadViewModel();
		}

		private void OnCloseSelected()
		{
			this.OnCloseSelected(new EventArgs());
		}

		private void OnCloseSelected(EventArgs args)
		{
			if (this.CloseSelected != null)
				this.CloseSelected(this, args);
		}

		private void OnMonitoredTaskItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.RaisePropertyChanged("ActionCaption");
		}

		#endregion
	}
}
