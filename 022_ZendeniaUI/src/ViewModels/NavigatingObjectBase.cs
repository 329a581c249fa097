/*
 * Provides a base for navigating objects that keeps its disposable resources, mainly messenger
 * subscriptions, in one lazily created collection and releases them on dispose. The constructor
 * subscribes to culture messages. Their handler calls the overridable OnCultureChanged, and if
 * that throws it logs the exception and shows an error dialog. Every ShowViewModel overload builds
 * a presentation bundle from PresentationManager, using the child region name (or null) and the
 * history flag, and then forwards to the base navigation call. UnloadViewModel, run by
 * Dispose(true), disposes everything that Subscribe collected and empties the collection.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.Logging;
using Zendenia.UI.Messaging;

namespace Zendenia.UI.ViewModels
{
	public abstract class NavigatingObjectBase : MvvmCross.Core.ViewModels.MvxNavigatingObject, IDisposable
	{
		#region Properties

		/// <summary>
		/// Backed by a Lazy field, so the collection is created on first access. Anything added
		/// here is disposed by UnloadViewModel.
		/// </summary>
		protected ViewModelResourceCollection ViewModelResources
		{
			get { return this._ViewModelResources.Value; }
		}

		#endregion

		#region Constructors

		protected NavigatingObjectBase()
		{
			// Any exception from subscribing is swallowed, so construction still succeeds, but the
			// object then never receives culture change messages.
			try
			{
				this.Subscribe<CultureMessage>(OnCultureChangedInternal);
			}
			catch
			{
			}
		}

		#endregion

		#region Methods

		protected void ChangePresentation(ViewModelActionType type)
		{
			this.ChangePresentation(type, null);
		}
		/// <summary>
		/// Wraps the action type and optional context into a PresentationHint for the base
		/// ChangePresentation. The one-argument overload sends a null context.
		/// </summary>
		protected void ChangePresentation(ViewModelActionType type, string context)
		{
			var parameters = new PresentationHint() { ActionType = type, Context = context };
			this.ChangePresentation(parameters);
		}
		/// <summary>
		/// Override to react to a culture change. Exceptions thrown here are caught by
		/// OnCultureChangedInternal, logged and shown in an error dialog instead of propagating to
		/// the publisher.
		/// </summary>
		protected virtual void OnCultureChanged(CultureMessage item)
		{
		}
		/// <summary>
		/// Overloads without childRegionName pass null as the region. The overloads differ only in
		/// how parameters are supplied: as an object, a bundle or a string dictionary.
		/// </summary>
		protected void ShowViewModel(Type viewModelType, object parameterValues, bool addToHistory)
		{
			this.ShowViewModel(viewModelType, parameterValues, PresentationManager.GetPresentationBundle(null, addToHistory));
		}
		protected void ShowViewModel(Type viewModelType, MvvmCross.Core.ViewModels.IMvxBundle parameterBundle, bool addToHistory)
		{
			this.ShowViewModel(viewModelType, parameterBundle, PresentationManager.GetPresentationBundle(null, addToHistory));
		}
		protected void ShowViewModel(Type viewModelType, IDictionary<string, string> parameterValues, bool addToHistory)
		{
			this.ShowViewModel(viewModelType, parameterValues, PresentationManager.GetPresentationBundle(null, addToHistory));
		}
		protected void ShowViewModel(Type viewModelType, object parameterValues, bool addToHistory, string childRegionName)
		{
			this.ShowViewModel(viewModelType, parameterValues, PresentationManager.GetPresentationBundle(childRegionName, addToHistory));
		}
		protected void ShowViewModel(Type viewModelType, MvvmCross.Core.ViewModels.IMvxBundle parameterBundle, bool addToHistory, string childRegionName)
		{
			this.ShowViewModel(viewModelType, parameterBundle, PresentationManager.GetPresentationBundle(childRegionName, addToHistory));
		}
		protected void ShowViewModel(Type viewModelType, IDictionary<string, string> parameterValues, bool addToHistory, string childRegionName)
		{
			this.ShowViewModel(viewModelType, parameterValues, PresentationManager.GetPresentationBundle(childRegionName, addToHistory));
		}
		protected void ShowViewModel<TViewModel>(object parameterValues, bool addToHistory) where TViewModel : MvvmCross.Core.ViewModels.IMvxViewModel
		{
			this.ShowViewModel<TViewModel>(parameterValues, PresentationManager.GetPresentationBundle(null, addToHistory));
		}
		protected void ShowViewModel<TViewModel>(MvvmCross.Core.ViewModels.IMvxBundle parameterBundle, bool addToHistory) where TViewModel : MvvmCross.Core.ViewModels.IMvxViewModel
		{
			this.ShowViewModel<TViewModel>(parameterBundle, PresentationManager.GetPresentationBundle(null, addToHistory));
		}
		protected void ShowViewModel<TViewModel>(IDictionary<string, string> parameterValues, bool addToHistory) where TViewModel : MvvmCross.Core.ViewModels.IMvxViewModel
		{
			this.ShowViewModel<TViewModel>(parameterValues, PresentationManager.GetPresentationBundle(null, addToHistory));
		}
		protected void ShowViewModel<TViewModel>(object parameterValues, bool addToHistory, string childRegionName) where TViewModel : MvvmCross.Core.ViewModels.IMvxViewModel
		{
			this.ShowViewModel<TViewModel>(parameterValues, PresentationManager.GetPresentationBundle(childRegionName, addToHistory));
		}
		protected void ShowViewModel<TViewModel>(MvvmCross.Core.ViewModels.IMvxBundle parameterBundle, bool addToHistory, string childRegionName) where TViewModel : MvvmCross.Core.ViewModels.IMvxViewModel
		{
			this.ShowViewModel<TViewModel>(parameterBundle, PresentationManager.GetPresentationBundle(childRegionName, addToHistory));
		}
		protected void ShowViewModel<TViewModel>(IDictionary<string, string> parameterValues, bool addToHistory, string childRegionName) where TViewModel : MvvmCross.Core.ViewModels.IMvxViewModel
		{
			this.ShowViewModel<TViewModel>(parameterValues, PresentationManager.GetPresentationBundle(childRegionName, addToHistory));
		}
		/// <summary>
		/// Disposes from the last entry to the first, so resources are released in reverse order of
		/// adding, and null entries are skipped. Clearing afterwards means a second call finds
		/// nothing to dispose. An override that skips the base call leaves the subscriptions
		/// undisposed.
		/// </summary>
		protected virtual void UnloadViewModel()
		{
			for (int index = this.ViewModelResources.Count - 1; index >= 0; index--)
			{
				var item = this.ViewModelResources[index];
				if (item != null)
					item.Dispose();
			}
			this.ViewModelResources.Clear();
		}

		#endregion

		#region IDisposable

		private bool disposed = false;
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// The disposed flag turns repeated Dispose calls into no-ops. With disposing false nothing
		/// is unloaded; only the flag is set.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
					UnloadViewModel();

				disposed = true;
			}
		}

		#endregion

		#region EventManager

		protected void Publish<TMessage>(TMessage message) where TMessage : MvvmCross.Plugins.Messenger.MvxMessage
		{
			EventManager.Publish<TMessage>(message);
		}
		/// <summary>
		/// The token returned by EventManager is kept in ViewModelResources, so UnloadViewModel can
		/// dispose it later.
		/// </summary>
		protected void Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvvmCross.Plugins.Messenger.MvxMessage
		{
			this.ViewModelResources.Add(EventManager.Subscribe<TMessage>(deliveryAction));
		}
		/// <summary>
		/// Adds every token EventManager returns for the paired subscription in a single AddRange.
		/// The three- and four-type overloads below do the same.
		/// </summary>
		protected void Subscribe<TMessage1, TMessage2>(Action<TMessage1> deliveryAction1, Action<TMessage2> deliveryAction2) where TMessage1 : MvvmCross.Plugins.Messenger.MvxMessage where TMessage2 : MvvmCross.Plugins.Messenger.MvxMessage
		{
			this.ViewModelResources.AddRange(EventManager.Subscribe<TMessage1, TMessage2>(deliveryAction1, deliveryAction2));
		}
		protected void Subscribe<TMessage1, TMessage2, TMessage3>(Action<TMessage1> deliveryAction1, Action<TMessage2> deliveryAction2, Action<TMessage3> deliveryAction3) where TMessage1 : MvvmCross.Plugins.Messenger.MvxMessage where TMessage2 : MvvmCross.Plugins.Messenger.MvxMessage where TMessage3 : MvvmCross.Plugins.Messenger.MvxMessage
		{
			this.ViewModelResources.AddRange(EventManager.Subscribe<TMessage1, TMessage2, TMessage3>(deliveryAction1, deliveryAction2, deliveryAction3));
		}
		protected void Subscribe<TMessage1, TMessage2, TMessage3, TMessage4>(Action<TMessage1> deliveryAction1, Action<TMessage2> deliveryAction2, Action<TMessage3> deliveryAction3, Action<TMessage4> deliveryAction4) where TMessage1 : MvvmCross.Plugins.Messenger.MvxMessage where TMessage2 : MvvmCross.Plugins.Messenger.MvxMessage where TMessage3 : MvvmCross.Plugins.Messenger.MvxMessage where TMessage4 : MvvmCross.Plugins.Messenger.MvxMessage
		{
			this.ViewModelResources.AddRange(EventManager.Subscribe<TMessage1, TMessage2, TMessage3, TMessage4>(deliveryAction1, deliveryAction2, deliveryAction3, deliveryAction4));
		}

		#endregion

		#region Privates

		private Lazy<ViewModelResourceCollection> _ViewModelResources = new Lazy<ViewModelResourceCollection>(() => { return new ViewModelResourceCollection(); });
		private LogManager LogManager
		{
			get { return Zendenia.SystemContext.Current.LogManager; }
		}
		/// <summary>
		/// When SystemContext has no LogManager, the exception is not logged at all.
		/// </summary>
		private async Task LogAsync(Exception exception)
		{
			if (this.LogManager != null)
				await this.LogManager.WriteAsync(exception, "Application");
		}
		/// <summary>
		/// The exception is captured inside the catch and handled afterwards. It is written to the
		/// log under "Application" and then shown by the dialog manager. Exceptions from logging or
		/// from the dialog are not caught in this async void handler.
		/// </summary>
		private async void OnCultureChangedInternal(CultureMessage item)
		{
			Exception error = null;

			try
			{
				this.OnCultureChanged(item);
			}
			catch (Exception ex)
			{
				error = ex;
			}

			if (error != null)
			{
				await this.LogAsync(error);
				await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(error);
			}
		}

		#endregion
	}
}
