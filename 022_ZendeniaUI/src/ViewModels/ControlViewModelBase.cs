/*
 * View model base that tracks a busy flag with a message and a scope, raising property
 * notifications and IsBusyChanged. SetIsBusy is the only path that changes the flag. Turning it on
 * while already busy is ignored, and turning it off needs the stored scope to match. Child
 * controls live in a lazily created collection whose busy events are re-raised here.
 * UnloadViewModel detaches and empties that collection.
 */
using Zendenia.Data;
using Zendenia.UI.Messaging;
using System;

namespace Zendenia.UI.ViewModels
{
	public abstract class ControlViewModelBase : NavigatingObjectBase, IBindingContext, IBusyProvider
	{
		#region Events

		public event EventHandler<BusyChangedEventArgs> IsBusyChanged;

		#endregion

		#region Constructors

		#endregion

		#region Public Properties

		public bool IsBusy
		{
			get { return _IsBusy; }
			set { SetIsBusy(value, null, null); }
		}

		public string IsBusyMessage
		{
			get { return _IsBusyMessage; }
			set
			{
				if (_IsBusyMessage == value)
					return;
				_IsBusyMessage = value;
				RaisePropertyChanged(nameof(IsBusyMessage));
			}
		}

		public string IsBusyScope
		{
			get { return _IsBusyScope; }
			set
			{
				if (_IsBusyScope == value)
					return;
				_IsBusyScope = value;
				RaisePropertyChanged(nameof(IsBusyScope));
			}
		}

		public ViewModelControlCollection ViewModelControls
		{
			get
			{
				// Double-checked locking on a volatile field. The handler is attached before the
				// collection is published, so no reader gets an unwired collection.
				if (_ViewModelControls == null)
				{
					lock (_Mutex)
					{
						if (_ViewModelControls == null)
						{
							var items = new ViewModelControlCollection();
							items.IsBusyChanged += OnViewModelControlsIsBusyChanged;
							_ViewModelControls = items;
						}
					}
				}
				return _ViewModelControls;
			}
		}

		#endregion

		#region Private Fields

		private readonly object _Mutex = new object();

		private bool _IsBusy;
		private string _IsBusyMessage;
		private string _IsBusyScope;

		private volatile ViewModelControlCollection _ViewModelControls;

		#endregion

		#region Protected Methods

		protected virtual void OnIsBusyChanged()
		{
		}

		protected virtual void OnIsBusyChanged(bool isBusy, string message, string scope)
		{
			OnIsBusyChanged();
			// Uses the IsBusy property, which already holds the new value because SetIsBusy
			// updates _IsBusy first.
			OnIsBusyChanged(this, new BusyChangedEventArgs(IsBusy, message, scope));
		}

		protected void OnIsBusyChanged(object sender, BusyChangedEventArgs args)
		{
			if (IsBusyChanged != null)
				IsBusyChanged(this, args);
		}

		protected virtual void OnViewModelEvent(ViewModelMessage message)
		{
			EventManager.Publish(message);
		}

		/// <summary>
		/// The base class only re-raises child busy events with this as sender and leaves its own
		/// IsBusy unchanged.
		/// </summary>
		protected virtual void OnViewModelControlsIsBusyChanged(object sender, BusyChangedEventArgs e)
		{
			OnIsBusyChanged(sender, e);
		}

		protected override void UnloadViewModel()
		{
			// Setting the field to null lets the next ViewModelControls access build a new
			// collection.
			if (_ViewModelControls != null)
			{
				_ViewModelControls.IsBusyChanged -= OnViewModelControlsIsBusyChanged;
				_ViewModelControls.Clear();
				_ViewModelControls = null;
			}
			base.UnloadViewModel();
		}

		protected void SetIsBusy(bool isBusy, string message, string scope)
		{
			if (isBusy)
			{
				// Busy while already busy is ignored, so the first caller's message and scope stay
				// in place.
				if (!_IsBusy)
				{
					_IsBusy = true;
					RaisePropertyChanged(nameof(IsBusy));
					IsBusyMessage = message;
					IsBusyScope = scope;
					OnIsBusyChanged(isBusy, message, scope);
				}
			}
			else if (_IsBusy && Zendenia.Serialization.StringExtension.Equals(IsBusyScope, scope, true, StringComparison.OrdinalIgnoreCase))
			{
				_IsBusy = false;
				RaisePropertyChanged(nameof(IsBusy));
				IsBusyMessage = null;
				IsBusyScope = null;
				OnIsBusyChanged(isBusy, message, scope);
			}
		}

		void IBusyProvider.SetIsBusy(bool isBusy, string message, string scope)
		{
			this.SetIsBusy(isBusy, message, scope);
		}

		#endregion

	}
}
