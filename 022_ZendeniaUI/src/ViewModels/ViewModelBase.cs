/*
 * An abstract MvvmCross view model base that keeps one busy state with a message and scope,
 * republishes busy changes raised by its child controls, and owns message subscriptions and other
 * disposable resources until unload. The constructor subscribes to CultureMessage through
 * Subscribe, so that token sits in ViewModelResources like any other. Start wraps StartAsync in a
 * BusyManager, logs and shows any failure in an error dialog, then calls OnAfterStart and notifies
 * ViewManager. A ViewUnloaded view event runs UnloadViewModel, which drops the view, detaches and
 * clears the controls and disposes resources so the instance can be reused. The ShowViewModel
 * overloads all forward to MvvmCross with a presentation bundle built from the child region name
 * and history flag.
 */
using Zendenia.Data;
using Zendenia.Logging;
using Zendenia.Serialization;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Messaging;
using Zendenia.UI.Navigation;
using Zendenia.UI.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;

namespace Zendenia.UI.ViewModels
{
	/// <summary>
	/// Represents an observable mediator between the model and the view.
	/// The view model is reusable so be sure to implement the UnloadViewModel method.
	/// </summary>
	public abstract class ViewModelBase : MvxViewModel, IViewModel, IBindingContext, IBusyProvider
	{
		#region Fields

		/// <summary>
		/// Written only through SetIsBusy; the IsBusy setter and IBusyProvider.SetIsBusy both route
		/// there.
		/// </summary>
		private bool _IsBusy;
		private string _IsBusyMessage;
		/// <summary>
		/// Holds the scope captured when busy was turned on; SetIsBusy(false, ...) clears the busy
		/// state only when its scope argument matches this value.
		/// </summary>
		private string _IsBusyScope;
		/// <summary>
		/// Created on first access to Value; the constructor's CultureMessage subscription normally
		/// triggers that.
		/// </summary>
		private Lazy<ViewModelResourceCollection> _ViewModelResources = new Lazy<ViewModelResourceCollection>();
		/// <summary>
		/// Guards only the lazy creation of _ViewModelControls.
		/// </summary>
		private readonly object _Mutex = new object();
		/// <summary>
		/// Volatile so the unlocked first read in ViewModelControls sees the reference assigned
		/// inside the lock; UnloadViewModel resets it to null so the next access builds a new
		/// collection.
		/// </summary>
		private volatile ViewModelControlCollection _ViewModelControls;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets an interface to the view where this view model is used.
		/// </summary>
		public IView ViewModelView { get; set; }

		/// <summary>
		/// Gets or sets the name of the region where the view model is bound.
		/// The region can be found in the current history item.
		/// This option is used together with various navigation methods,
		/// such as ShowViewModel with a child option. Refer to Zendenia.UI.IRegion.
		/// </summary>
		public string ViewModelRegionName { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether anything in the view model is busy.
		/// Refer to GetIsBusyProvider.
		/// </summary>
		public bool IsBusy
		{
			get { return _IsBusy; }
			// Passes null message and scope, so setting false clears only when
			// StringExtension.Equals accepts the stored scope against null.
			set { this.SetIsBusy(value, null, null); }
		}

		/// <summary>
		/// Gets or sets a message explaining the reason for setting IsBusy to true.
		/// This property can be used to show a progress bar and a message text.
		/// </summary>
		public string IsBusyMessage
		{
			get { return _IsBusyMessage; }
			set
			{
				// The equality guard keeps PropertyChanged silent when SetIsBusy assigns the same
				// value again, for example null after null.
				if (_IsBusyMessage == value)
					return;
				_IsBusyMessage = value;
				this.RaisePropertyChanged("IsBusyMessage");
			}
		}

		/// <summary>
		/// Gets or sets a string representing the context of setting IsBusy to true.
		/// </summary>
		public string IsBusyScope
		{
			get { return _IsBusyScope; }
			set
			{
				if (_IsBusyScope == value)
					return;
				_IsBusyScope = value;
				this.RaisePropertyChanged("IsBusyScope");
			}
		}

		/// <summary>
		/// Gets a collection of view model controls that will be unloaded when the view model is unlaoded.
		/// </summary>
		public ViewModelControlCollection ViewModelControls
		{
			get
			{
				// Double-checked locking: the common case returns without taking the lock, and the
				// second read inside the lock stops two threads from each creating a collection.
				var collection = _ViewModelControls;
				if (collection == null)
				{
					lock (_Mutex)
					{
						collection = _ViewModelControls;
						if (collection == null)
						{
							collection = new ViewModelControlCollection();
							// The handler is attached once per collection instance, inside the
							// lock, so busy changes of child controls are republished;
							// UnloadViewModel detaches it.
							collection.IsBusyChanged += OnViewModelControlsIsBusyChanged;
							_ViewModelControls = collection;
						}
					}

				}
				return _ViewModelControls;
			}
		}

		/// <summary>
		/// Gets a collection of resources that will be disposed when the view model is unloaded.
		/// </summary>
		protected ViewModelResourceCollection ViewModelResources
		{
			// Reading Value creates the collection if it does not exist yet.
			get { return _ViewModelResources.Value; }
		}

		#endregion

		#region Constructors

		protected ViewModelBase()
		{
			// Going through Subscribe stores the token in ViewModelResources, so UnloadViewModel
			// disposes it; any exception is swallowed so subscribing can never make construction
			// fail.
			try
			{
				this.Subscribe<CultureMessage>(item => OnCultureChangedInternal(item));
			}
			catch
			{ }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Started automatically by mvvmCross.
		/// </summary>
		public override async void Start()
		{
			try
			{
				#region Using

				// The BusyManager is disposed when the using block exits, including when
				// StartAsync throws, before the catch block runs.
				using (var busyHelper = new BusyManager(this, "Starting...", "ViewModelBase.Start"))
				{
					// The default StartAsync returns null, so a null task means there is nothing
					// to await.
					var task = this.StartAsync();
					if (task != null)
						await task;
				}

				#endregion
			}
			#region Handle Exception

			catch (Exception ex)
			{
				// Start is async void, so an exception left uncaught here would not reach any
				// caller; it is logged first, then shown as an error dialog.
				await LogAsync(ex);
				await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ex);
			}

			#endregion

			// Reached after StartAsync succeeds and also after a failure has been reported, so
			// ViewModelStarted is sent in both cases.
			OnAfterStart();
			await ViewManager.NotifyViewAsync(ViewEventType.ViewModelStarted, this);
		}

		/// <summary>
		/// The explicit interface member forwards to the protected virtual OnViewEventAsync so
		/// subclasses can override the handling.
		/// </summary>
		async Task IViewModel.OnViewEventAsync(ViewEventArgs args)
		{
			await OnViewEventAsync(args);
		}

		/// <summary>
		/// Gets a region item for the current view mode, if it has a region name.
		/// Refer to the ViewModelRegionName property.
		/// </summary>
		protected HistoryRegionItem ViewModelHistoryRegionItem
		{
			get 
			{
				// Returns null when there is no region name, no navigation manager or no current
				// history item, so callers must check for null.
				if (String.IsNullOrWhiteSpace(this.ViewModelRegionName))
					return null;
				if (SystemContext.Current.NavigationManager == null)
					return null;
				if (SystemContext.Current.NavigationManager.CurrentHistoryItem == null)
					return null;
				return SystemContext.Current.NavigationManager.CurrentHistoryItem.RegionItems.GetItem(this.ViewModelRegionName);
			}
		}

		protected void ChangePresentation(ViewModelActionType type)
		{
			// Uses a null context.
			this.ChangePresentation(type, null);
		}

		protected void ChangePresentation(ViewModelActionType type, string context)
		{
			// Packs the action type and optional context into a PresentationHint and passes it to
			// the hint overload of ChangePresentation.
			var hint = new PresentationHint() 
			{
				ActionType = type,
				Context = context
			};
			this.ChangePresentation(hint);
		}

		/// <summary>
		/// Creates a new view model instance and shows it in the current history item or navigates to a new history item.
		/// </summary>
		/// <param name="viewModelType">A view model type.</param>
		/// <param name="parameterValues">Initial parameters next to the view.</param>
		/// <param name="addToHistory">If adding to the history.</param>
		protected void ShowViewModel(Type viewModelType, object parameterValues, bool addToHistory)
		{
			// The overloads differ only in how parameters are passed; the ones without a region
			// name pass null as the child region to GetPresentationBundle.
			base.ShowViewModel(viewModelType, parameterValues, PresentationManager.GetPresentationBundle(null, addToHistory));
		}

		/// <summary>
		/// Creates a new view model instance and shows it in the current history item or navigates to a new history item.
		/// </summary>
		/// <param name="viewModelType">A view model type.</param>
		/// <param name="parameterBundle">Initial parameters next to the view.</param>
		/// <param name="addToHistory">If adding to the history.</param>
		protected void ShowViewModel(Type viewModelType, IMvxBundle parameterBundle, bool addToHistory)
		{
			base.ShowViewModel(viewModelType, parameterBundle, PresentationManager.GetPresentationBundle(null, addToHistory));
		}

		/// <summary>
		/// Creates a new view model instance and shows it in the current history item or navigates to a new history item.
		/// </summary>
		/// <param name="viewModelType">A view model type.</param>
		/// <param name="parameterValues">Initial parameters next to the view.</param>
		/// <param name="addToHistory">If adding to the history.</param>
		protected void ShowViewModel(Type viewModelType, IDictionary<string, string> parameterValues, bool addToHistory)
		{
			base.ShowViewModel(viewModelType, parameterValues, PresentationManager.GetPresentationBundle(null, addToHistory));
		}

		/// <summary>
		/// Creates a new view model instance and shows it in a child region of the current history item or navigates to a new history item.
		/// </summary>
		/// <param name="viewModelType">A view model type.</param>
		/// <param name="parameterValues">Initial parameters next to the view.</param>
		/// <param name="addToHistory">If adding to the history.</param>
		/// <param name="childRegionName">The name of the child region, or empty string for the default region, or null to use a new history item.</param>
		protected void ShowViewModel(Type viewModelType, object parameterValues, bool addToHistory, string childRegionName)
		{
			// The child region name and history flag travel in the presentation bundle that
			// PresentationManager builds, not in the view model parameters.
			base.ShowViewModel(viewModelType, parameterValues, PresentationManager.GetPresentationBundle(childRegionName, addToHistory));
		}

		/// <summary>
		/// Creates a new view model instance and shows it in a child region of the current history item or navigates to a new history item.
		/// </summary>
		/// <param name="viewModelType">A view model type.</param>
		/// <param name="parameterBundle">Initial parameters next to the view.</param>
		/// <param name="addToHistory">If adding to the history.</param>
		/// <param name="childRegionName">The name of the child region, or empty string for the default region, or null to use a new history item.</param>
		protected void ShowViewModel(Type viewModelType, IMvxBundle parameterBundle, bool addToHistory, string childRegionName)
		{
			base.ShowViewModel(viewModelType, parameterBundle, PresentationManager.GetPresentationBundle(childRegionName, addToHistory));
		}

		/// <summary>
		/// Creates a new view model instance and shows it in a child region of the current history item or navigates to a new history item.
		/// </summary>
		/// <param name="viewModelType">A view model type.</param>
		/// <param name="parameterValues">Initial parameters next to the view.</param>
		/// <param name="addToHistory">If adding to the history.</param>
		/// <param name="childRegionName">The name of the child region, or empty string for the default region, or null to use a new history item.</param>
		protected void ShowViewModel(Type viewModelType, IDictionary<string, string> parameterValues, bool addToHistory, string childRegionName)
		{
			base.ShowViewModel(viewModelType, parameterValues, PresentationManager.GetPresentationBundle(childRegionName, addToHistory));
		}

		/// <summary>
		/// Creates a new view model instance and shows it in the current history item or navigates to a new history item.
		/// </summary>
		/// <typeparam name="TViewModel">A view model type.</typeparam>
		/// <param name="parameterValues">Initial parameters next to the view.</param>
		/// <param name="addToHistory">If adding to the history.</param>
		protected void ShowViewModel<TViewModel>(object parameterValues, bool addToHistory) where TViewModel : IMvxViewModel
		{
			base.ShowViewModel<TViewModel>(parameterValues, PresentationManager.GetPresentationBundle(null, addToHistory));
		}

		/// <summary>
		/// Creates a new view model instance and shows it in the current history item or navigates to a new history item.
		/// </summary>
		/// <typeparam name="TViewModel">A view model type.</typeparam>
		/// <param name="parameterBundle">Initial parameters next to the view.</param>
		/// <param name="addToHistory">If adding to the history.</param>
		protected void ShowViewModel<TViewModel>(IMvxBundle parameterBundle, bool addToHistory) where TViewModel : IMvxViewModel
		{
			base.ShowViewModel<TViewModel>(parameterBundle, PresentationManager.GetPresentationBundle(null, addToHistory));
		}

		/// <summary>
		/// Creates a new view model instance and shows it in the current history item or navigates to a new history item.
		/// </summary>
		/// <typeparam name="TViewModel">A view model type.</typeparam>
		/// <param name="parameterValues">Initial parameters next to the view.</param>
		/// <param name="addToHistory">If adding to the history.</param>
		protected void ShowViewModel<TViewModel>(IDictionary<string, string> parameterValues, bool addToHistory) where TViewModel : IMvxViewModel
		{
			base.ShowViewModel<TViewModel>(parameterValues, PresentationManager.GetPresentationBundle(null, addToHistory));
		}

		/// <summary>
		/// Creates a new view model instance and shows it in a child region of the current history item or navigates to a new history item.
		/// </summary>
		/// <typeparam name="TViewModel">A view model type.</typeparam>
		/// <param name="parameterValues">Initial parameters next to the view.</param>
		/// <param name="addToHistory">If adding to the history.</param>
		/// <param name="childRegionName">The name of the child region, or empty string for the default region, or null to use a new history item.</param>
		protected void ShowViewModel<TViewModel>(object parameterValues, bool addToHistory, string childRegionName) where TViewModel : IMvxViewModel
		{
			base.ShowViewModel<TViewModel>(parameterValues, PresentationManager.GetPresentationBundle(childRegionName, addToHistory));
		}

		/// <summary>
		/// Creates a new view model instance and shows it in a child region of the current history item or navigates to a new history item.
		/// </summary>
		/// <typeparam name="TViewModel">A view model type.</typeparam>
		/// <param name="parameterBundle">Initial parameters next to the view.</param>
		/// <param name="addToHistory">If adding to the history.</param>
		/// <param name="childRegionName">The name of the child region, or empty string for the default region, or null to use a new history item.</param>
		protected void ShowViewModel<TViewModel>(IMvxBundle parameterBundle, bool addToHistory, string childRegionName) where TViewModel : IMvxViewModel
		{
			base.ShowViewModel<TViewModel>(parameterBundle, PresentationManager.GetPresentationBundle(childRegionName, addToHistory));
		}

		/// <summary>
		/// Creates a new view model instance and shows it in a child region of the current history item or navigates to a new history item.
		/// </summary>
		/// <typeparam name="TViewModel">A view model type.</typeparam>
		/// <param name="parameterValues">Initial parameters next to the view.</param>
		/// <param name="addToHistory">If adding to the history.</param>
		/// <param name="childRegionName">The name of the child region, or empty string for the default region, or null to use a new history item.</param>
		protected void ShowViewModel<TViewModel>(IDictionary<string, string> parameterValues, bool addToHistory, string childRegionName) where TViewModel : IMvxViewModel
		{
			base.ShowViewModel<TViewModel>(parameterValues, PresentationManager.GetPresentationBundle(childRegionName, addToHistory));
		}

		/// <summary>
		/// Only ViewUnloaded is handled; an override that skips the base call also skips
		/// UnloadViewModel.
		/// </summary>
		protected virtual Task OnViewEventAsync(ViewEventArgs args)
		{
			if (args == null)
				throw new ArgumentNullException("args");
			switch (args.EventType)
			{
				case ViewEventType.ViewUnloaded:
					// Unloading here releases subscriptions and controls so the instance can be
					// reused later.
					UnloadViewModel();
					break;
				default:
					break;
			}
			// Completes synchronously with an already finished task.
			return Task.FromResult(true);
		}

		protected virtual Task StartAsync()
		{
			// Null is allowed; Start checks for it before awaiting.
			return null;
		}

		/// <summary>
		/// Runs at the end of Start, after success or after a reported failure, and before
		/// ViewManager is notified.
		/// </summary>
		protected virtual void OnAfterStart()
		{ }

		private LogManager LogManager
		{
			// May be null; LogAsync checks it before writing.
			get { return Zendenia.SystemContext.Current.LogManager; }
		}

		/// <summary>
		/// Async void because it runs as a messenger delivery action; exceptions from
		/// OnCultureChanged are caught here, logged and shown instead of reaching the messenger.
		/// </summary>
		private async void OnCultureChangedInternal(CultureMessage item)
		{
			try
			{
				OnCultureChanged(item);
			}
			#region Handle Exception

			catch (Exception ex)
			{
				await LogAsync(ex);
				await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ex);
			}

			#endregion
		}

		/// <summary>
		/// OnCultureChanged is called within the OnCultureChangedInternal async method, so try catch here.
		/// </summary>
		protected virtual void OnCultureChanged(CultureMessage item)
		{ }

		/// <summary>
		/// Sets the IsBusy property and raises IsBusyChanged.
		/// </summary>
		/// <param name="isBusy">A value indicating whether anything in the view model is busy.</param>
		/// <param name="message">Explains the reason for IsBusy is true.</param>
		/// <param name="scope">A string representing the context.</param>
		protected void SetIsBusy(bool isBusy, string message, string scope)
		{
			// Turning busy on only works from the idle state; a second call while busy is ignored,
			// keeping the first message and scope.
			if (isBusy)
			{
				// Example: SetIsBusy(true, "Loading", "A") then SetIsBusy(true, "Saving", "B")
				// keeps "Loading" and "A"; SetIsBusy(false, null, "B") leaves it busy, while
				// SetIsBusy(false, null, "a") clears it because scopes are compared with
				// OrdinalIgnoreCase.
				if (!_IsBusy)
				{
					_IsBusy = true;
					// IsBusy is announced before the message and scope are updated, so a handler
					// reacting to IsBusy still sees the old message and scope.
					this.RaisePropertyChanged("IsBusy");
					this.IsBusyMessage = message;
					this.IsBusyScope = scope;
					OnIsBusyChanged(isBusy, message, scope);
				}
			}
			else if (_IsBusy && StringExtension.Equals(this.IsBusyScope, scope, true, StringComparison.OrdinalIgnoreCase))
			{
				_IsBusy = false;
				this.RaisePropertyChanged("IsBusy");
				// Message and scope are cleared after IsBusy flips, then subscribers are notified.
				this.IsBusyMessage = null;
				this.IsBusyScope = null;
				OnIsBusyChanged(isBusy, message, scope);
			}
		}

		/// <summary>
		/// Called from SetIsBusy after the IsBusy value is changed, to raise IsBusyChanged.
		/// </summary>
		/// <param name="isBusy">A value indicating whether anything in the view model is busy.</param>
		/// <param name="message">Explains the reason for IsBusy is true.</param>
		/// <param name="scope">A string representing the context.</param>
		protected virtual void OnIsBusyChanged(bool isBusy, string message, string scope)
		{
			OnIsBusyChanged();
			// The published message reads the already updated IsBusy but uses the caller's message
			// and scope, so a turn-off message carries the scope that matched.
			OnViewModelEvent(ViewModelMessage.CreateIsBusyMessage(this, this.IsBusy, message, scope));
		}

		protected virtual void OnIsBusyChanged()
		{ }

		protected virtual void OnViewModelEvent(ViewModelMessage message)
		{
			// Busy messages from this view model and from its controls all go out through
			// EventManager.
			EventManager.Publish(message);
		}

		protected void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
		{
			EventManager.Publish(message);
		}

		protected void Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
		{
			// The subscription token is stored in ViewModelResources, so UnloadViewModel disposes
			// it when the view model unloads.
			_ViewModelResources.Value.Add(EventManager.Subscribe<TMessage>(deliveryAction));
		}

		protected void Subscribe<TMessage1, TMessage2>(Action<TMessage1> deliveryAction1,
			Action<TMessage2> deliveryAction2)
			where TMessage1 : MvxMessage
			where TMessage2 : MvxMessage
		{
			// Every token returned for the several message types is added, so each one is disposed
			// on unload.
			_ViewModelResources.Value.AddRange(EventManager.Subscribe(deliveryAction1, deliveryAction2));
		}

		protected void Subscribe<TMessage1, TMessage2, TMessage3>(Action<TMessage1> deliveryAction1,
			Action<TMessage2> deliveryAction2, Action<TMessage3> deliveryAction3)
			where TMessage1 : MvxMessage
			where TMessage2 : MvxMessage
			where TMessage3 : MvxMessage
		{
			_ViewModelResources.Value.AddRange(EventManager.Subscribe(deliveryAction1, deliveryAction2, deliveryAction3));
		}

		protected void Subscribe<TMessage1, TMessage2, TMessage3, TMessage4>(Action<TMessage1> deliveryAction1,
			Action<TMessage2> deliveryAction2, Action<TMessage3> deliveryAction3, Action<TMessage4> deliveryAction4)
			where TMessage1 : MvxMessage
			where TMessage2 : MvxMessage
			where TMessage3 : MvxMessage
			where TMessage4 : MvxMessage
		{
			_ViewModelResources.Value.AddRange(EventManager.Subscribe(deliveryAction1, deliveryAction2, deliveryAction3, deliveryAction4));
		}

		/// <summary>
		/// Unloads the view model.
		/// </summary>
		/// <remarks>
		/// Unsubscribes messages.
		/// </remarks>
		protected virtual void UnloadViewModel()
		{
			// Drops the reference to the view so the unloaded instance no longer holds it.
			this.ViewModelView = null;

			var viewModelControls = _ViewModelControls;
			if (viewModelControls != null)
			{
				// The handler is detached before Clear, so busy changes raised while the controls
				// are cleared are not republished.
				viewModelControls.IsBusyChanged -= OnViewModelControlsIsBusyChanged;
				viewModelControls.Clear();
				// Setting null makes the next ViewModelControls access build a new collection and
				// attach the handler again.
				_ViewModelControls = null;
			}

			// Disposes in reverse order, newest resource first, and skips null entries.
			for (int i = _ViewModelResources.Value.Count - 1; i >= 0; i--)
			{
				var resource = _ViewModelResources.Value[i];
				if (resource != null)
					resource.Dispose();
			}
			// Clearing keeps a reused instance from disposing the same resources twice; the
			// constructor's CultureMessage subscription is among those disposed and is not
			// registered again here.
			_ViewModelResources.Value.Clear();
		}

		/// <summary>
		/// The message is built with the sender rather than this view model, and this view model's
		/// own IsBusy is left unchanged.
		/// </summary>
		protected virtual void OnViewModelControlsIsBusyChanged(object sender, BusyChangedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");
			OnViewModelEvent(ViewModelMessage.CreateIsBusyMessage(sender, e.IsBusy, e.Message, e.Scope));
		}

		private async Task LogAsync(Exception exception)
		{
			// When no LogManager is available the exception is not written anywhere and only the
			// error dialog follows.
			if (this.LogManager != null)
				await this.LogManager.WriteAsync(exception, "Application");
		}

		/// <summary>
		/// Explicit interface member so outside code holding an IBusyProvider reaches the protected
		/// SetIsBusy with the same on and off rules.
		/// </summary>
		void IBusyProvider.SetIsBusy(bool isBusy, string message, string scope)
		{
			this.SetIsBusy(isBusy, message, scope);
		}

		#endregion
	}
}
