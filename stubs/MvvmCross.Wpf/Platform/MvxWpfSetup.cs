// Stand-in for MvvmCross, written from its callers in this repository: the WPF setup.
using System.Windows.Threading;
using MvvmCross.Core.Platform;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Wpf.Views;

namespace MvvmCross.Wpf.Platform
{
	/// <summary>
	/// WPF setup: the view dispatcher hands requests to the presenter on the UI thread, and views
	/// are created by the simple view loader.
	/// </summary>
	public abstract class MvxWpfSetup : MvxSetup
	{
		private readonly Dispatcher _UiThreadDispatcher;
		private readonly IMvxWpfViewPresenter _Presenter;

		protected MvxWpfSetup(Dispatcher uiThreadDispatcher, IMvxWpfViewPresenter presenter)
		{
			this._UiThreadDispatcher = uiThreadDispatcher;
			this._Presenter = presenter;
		}

		public override void Initialize()
		{
			Mvx.RegisterType<IMvxSimpleWpfViewLoader, MvxSimpleWpfViewLoader>();
			base.Initialize();
		}

		protected override IMvxViewDispatcher CreateViewDispatcher()
		{
			return new MvxViewDispatcher(this._Presenter, new DispatcherSynchronizationContext(this._UiThreadDispatcher));
		}
	}
}
