/*
 * Main window view model base that exposes application status read from
 * SystemContext.Current.ApplicationManager, with fallback values while no manager exists. It also
 * adds flags that combine busy state with the Started status. Start subscribes to application and
 * view model messages. Application messages re-raise every derived property, and busy view model
 * messages feed SetIsBusy. Busy events from child controls change this view model's own busy state
 * instead of only being re-raised.
 */
using Zendenia.Serialization;
using System;

namespace Zendenia.UI.ViewModels
{
	public abstract class MainWindowViewModelBase : ControlViewModelBase
	{
		#region Constructors

		#endregion

		#region Public Properties

		public ApplicationStatus ApplicationStatus
		{
			get
			{
				// With no manager yet, status reads as Initializing, so both "Started" flags stay
				// false.
				if (SystemContext.Current.ApplicationManager == null)
					return ApplicationStatus.Initializing;
				else
					return SystemContext.Current.ApplicationManager.Status;
			}
		}

		public string ApplicationContext
		{
			get
			{
				if (SystemContext.Current.ApplicationManager == null)
					return null;
				else
					return SystemContext.Current.ApplicationManager.Context;
			}
		}

		public bool ApplicationSetupCompleted
		{
			get
			{
				if (SystemContext.Current.ApplicationManager == null)
					return false;
				else
					return SystemContext.Current.ApplicationManager.SetupCompleted;
			}
		}

		public bool IsBusyAndStarted
		{
			get
			{
				if (!this.IsBusy)
					return false;
				if (this.ApplicationStatus != UI.ApplicationStatus.Started)
					return false;
				return true;
			}
		}

		public bool IsNotBusy
		{
			get
			{
				if (this.IsBusy)
					return false;
				else
					return true;
			}
		}

		public bool IsNotBusyAndStarted
		{
			get
			{
				if (this.IsBusy)
					return false;
				if (this.ApplicationStatus != UI.ApplicationStatus.Started)
					return false;
				return true;
			}
		}

		#endregion

		#region Private Fields

		#endregion

		#region Protected Methods

		protected virtual void OnApplicationMessage()
		{
		}

		/// <summary>
		/// Does not call the base, so it repeats the base hook and event after raising the derived
		/// flags.
		/// </summary>
		protected override void OnIsBusyChanged(bool isBusy, string message, string scope)
		{
			this.RaisePropertyChanged(nameof(IsBusyAndStarted));
			this.RaisePropertyChanged(nameof(IsNotBusy));
			this.RaisePropertyChanged(nameof(IsNotBusyAndStarted));
			OnIsBusyChanged();
			OnIsBusyChanged(this, new Messaging.BusyChangedEventArgs(IsBusy, message, scope));
		}

		protected override void OnViewModelControlsIsBusyChanged(object sender, Messaging.BusyChangedEventArgs e)
		{
			// Child busy events pass through SetIsBusy, so the same scope rule applies: a child
			// clearing with another scope leaves the window busy.
			this.SetIsBusy(e.IsBusy, e.Message, e.Scope);
		}

		#endregion

		#region Public Methods

		public virtual void Start()
		{
			// No messages arrive until Start is called.
			this.Subscribe<Messaging.ApplicationMessage, Messaging.ViewModelMessage>(OnApplicationMessage, OnViewModelMessage);
		}

		#endregion

		#region Private Methods

		private void OnApplicationMessage(Messaging.ApplicationMessage item)
		{
			// Application status changes elsewhere without notifying this object, so every
			// application message re-raises all dependent properties.
			this.RaisePropertyChanged(nameof(ApplicationStatus));
			this.RaisePropertyChanged(nameof(ApplicationContext));
			this.RaisePropertyChanged(nameof(ApplicationSetupCompleted));
			this.RaisePropertyChanged(nameof(IsBusyAndStarted));
			this.RaisePropertyChanged(nameof(IsNotBusy));
			this.RaisePropertyChanged(nameof(IsNotBusyAndStarted));
			OnApplicationMessage();
		}

		private void OnViewModelMessage(Messaging.ViewModelMessage item)
		{
			if (Messaging.ViewModelMessage.IsBusyMessage(item))
			{
				// The message value gives the flag, and its context is deserialized into the
				// message and scope.
				var isBusy = item.Value.ToBoolean(false);
				var ctx = Messaging.BusyContext.Deserialize(item.Context);
				this.SetIsBusy(isBusy, ctx.Message, ctx.Scope);
			}
		}

		#endregion

	}
}
