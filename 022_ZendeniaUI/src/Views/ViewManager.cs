/*
 * Tracks the message subscriptions a view takes out and releases them when the view is unloaded or
 * disposed, and routes view lifecycle events to views and their view models. The Subscribe
 * overloads pass delivery actions to EventManager and keep what it returns in a shared collection,
 * which UnloadView disposes and empties. The static NotifyView methods build one ViewEventArgs and
 * pass it first to the view, if it implements IView, and then to its view model.
 */
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Zendenia.UI.ViewModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.UI.Views
{
	public class ViewManager : IDisposable, IView
	{
		#region Private Members

		private bool disposed;
		/// <summary>
		/// Created on first access through ViewResources, which happens on the first subscribe or
		/// unload.
		/// </summary>
		private Lazy<ViewModelResourceCollection> _ViewResources = new Lazy<ViewModelResourceCollection>();

		#endregion
		#region Constructors

		public ViewManager()
		{
		}

		#endregion
		#region Properties

		protected ViewModelResourceCollection ViewResources { get { return _ViewResources.Value; } }

		#endregion
		#region Methods

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposed flag turns repeat calls into no-ops. When disposing is false, only the flag
		/// is set and subscriptions stay in place.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
					this.UnloadView();
				}

				this.disposed = true;
			}
		}

		/// <summary>
		/// Only ViewUnloaded has an effect here. Other event types are ignored, and the returned
		/// task is always already completed.
		/// </summary>
		public Task OnViewEventAsync(ViewEventArgs args)
		{
			if (args == null)
				throw new ArgumentNullException(nameof(args));

			switch(args.EventType)
			{
				case ViewEventType.ViewUnloaded:
					this.UnloadView();
					break;
			}

			return Task.FromResult<bool>(true);
		}

		public void Publish<TMessage>(TMessage message) where TMessage : MvxMessage
		{
			EventManager.Publish<TMessage>(message);
		}

		public void Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : MvxMessage
		{
			// Keeping the result lets UnloadView dispose it later. Without it the subscription
			// would outlive the view.
			this.ViewResources.Add(EventManager.Subscribe<TMessage>(deliveryAction));
		}

		public void Subscribe<TMessage1, TMessage2>(Action<TMessage1> deliveryAction1, Action<TMessage2> deliveryAction2)
			where TMessage1 : MvxMessage
			where TMessage2 : MvxMessage
		{
			this.ViewResources.AddRange(EventManager.Subscribe<TMessage1, TMessage2>(deliveryAction1, deliveryAction2));
		}

		public void Subscribe<TMessage1, TMessage2, TMessage3>(Action<TMessage1> deliveryAction1, Action<TMessage2> deliveryAction2, Action<TMessage3> deliveryAction3)
			where TMessage1 : MvxMessage
			where TMessage2 : MvxMessage
			where TMessage3 : MvxMessage
		{
			this.ViewResources.AddRange(EventManager.Subscribe<TMessage1, TMessage2, TMessage3>(deliveryAction1, deliveryAction2, deliveryAction3));
		}

		public void Subscribe<TMessage1, TMessage2, TMessage3, TMessage4>(Action<TMessage1> deliveryAction1, Action<TMessage2> deliveryAction2, Action<TMessage3> deliveryAction3, Action<TMessage4> deliveryAction4)
			where TMessage1 : MvxMessage
			where TMessage2 : MvxMessage
			where TMessage3 : MvxMessage
			where TMessage4 : MvxMessage
		{
			this.ViewResources.AddRange(EventManager.Subscribe<TMessage1, TMessage2, TMessage3, TMessage4>(deliveryAction1, deliveryAction2, deliveryAction3, deliveryAction4));
		}

		public void UnloadView()
		{
			// Walks backwards so the newest subscription is disposed first. Null entries are
			// skipped, and the Clear afterwards makes a second unload do nothing.
			for (int i = (this.ViewResources.Count - 1); i >= 0; i--)
			{
				this.ViewResources[i]?.Dispose();
			}

			this.ViewResources.Clear();
		}

		#endregion
		#region Static Methods

		public static IViewModel GetViewModel(object view)
		{
			if (view == null)
				return null;

			// Returns null when the view is null, is not an IViewModelProvider, or has no
			// ViewModel.
			if (view is IViewModelProvider viewProvider && viewProvider.ViewModel != null)
				return viewProvider.ViewModel;

			return null;
		}

		public static async Task<ViewEventArgs> NotifyViewAsync(ViewEventType eventType, IViewModel viewModel)
		{
			ViewEventArgs args;

			args = new ViewEventArgs(eventType);
			// With no view model, or a view model without a view, the new args come back without
			// anyone being notified.
			if (viewModel?.ViewModelView == null)
				return args;

			await viewModel.ViewModelView.OnViewEventAsync(args);
			return args;
		}

		public static async Task<ViewEventArgs> NotifyViewAsync(ViewEventType eventType, object view, string regionName)
		{
			ViewEventArgs args;

			args = new ViewEventArgs(eventType);
			await ViewManager.NotifyViewAsync(args, view, regionName);

			return args;
		}

		public static async Task NotifyViewAsync(ViewEventArgs args, object view, string regionName)
		{
			// The view sees the args before its view model, so the view model can read anything
			// the view set, such as Cancel.
			if (view is IView viewBase)
				await viewBase.OnViewEventAsync(args);

			IViewModel viewModel = ViewManager.GetViewModel(view);
			if (viewModel != null)
				await viewModel.OnViewEventAsync(args);
		}

		public static async Task<ViewEventArgs> NotifyViewsAsync(ViewEventType eventType, IEnumerable<object> views)
		{
			ViewEventArgs args;

			args = new ViewEventArgs(eventType);
			if (views != null)
			{
				foreach(object view in views)
				{
					// All views share one args object. A null view is passed over, because neither
					// check matches it. With three views where the second sets Cancel, the third
					// is never notified.
					await ViewManager.NotifyViewAsync(args, view, null);
					if(args.Cancel)
						return args;
				}
			}

			return args;
		}

		#endregion
	}
}
