// Stand-in for MvvmCross, written from its callers in this repository: the view dispatcher.
using System;
using System.Threading;
using MvvmCross.Core.ViewModels;

namespace MvvmCross.Core.Views
{
	/// <summary>
	/// Passes requests and hints to the presenter, through the UI thread's synchronization context
	/// when one is given, else on the calling thread.
	/// </summary>
	public class MvxViewDispatcher : IMvxViewDispatcher
	{
		private readonly IMvxViewPresenter _Presenter;
		private readonly SynchronizationContext _UiContext;

		public MvxViewDispatcher(IMvxViewPresenter presenter, SynchronizationContext uiContext)
		{
			this._Presenter = presenter;
			this._UiContext = uiContext;
		}

		public bool ChangePresentation(MvxPresentationHint hint)
		{
			return this.Invoke(() => this._Presenter.ChangePresentation(hint));
		}

		public bool ShowViewModel(MvxViewModelRequest request)
		{
			return this.Invoke(() => this._Presenter.Show(request));
		}

		private bool Invoke(Action action)
		{
			if (this._UiContext == null)
				action();
			else
				this._UiContext.Send(state => action(), null);
			return true;
		}
	}
}
