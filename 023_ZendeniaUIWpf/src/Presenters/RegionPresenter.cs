using System.Windows;
using System.Windows.Controls;
using MvvmCross.Core.Views;
using MvvmCross.Wpf.Views;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Zendenia.UI;
using Zendenia.UI.Presenters;

namespace Zendenia.UI.Wpf.Presenters
{
	/// <summary>
	/// Navigates between forms using WPF-specific functionality.
	/// </summary>
    public class RegionPresenter : RegionPresenterBase, IMvxWpfViewPresenter
    {
        #region Public Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public RegionPresenter()
        {
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Gets the System.Windows.Window object
        /// </summary>
        public override object MainWindow
        {
            // This is read on each call, so it reflects the window stored during application
            // setup.
            get { return SystemContext.Current.MainWindow; }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Closes a view model
        /// </summary>
        /// <param name="toClose">View model object to close</param>
        public void Close(IMvxViewModel toClose)
        {
        }
        /// <summary>
        /// Closes the application
        /// </summary>
        public override void CloseApplication()
        {
            // Throws if called before setup has stored MainWindow.
            SystemContext.Current.MainWindow.Close();
        }
        /// <summary>
        /// Overridden method that loads the view and backs it with its view model.
        /// </summary>
        /// <param name="request">View model to show</param>
        public override object CreateView(MvxViewModelRequest request)
        {
            if (request == null)
                return null;
            // A null request gives null without consulting the loader.
            return Mvx.Resolve<IMvxSimpleWpfViewLoader>().CreateView(request);
        }
        #endregion
        #region IMvxWpfViewPresenter Members
        #region Show
        /// <summary>
        /// Loads the view, backs its view model and shows it in the specified target region.
        /// </summary>
        /// <param name="request">View model to show</param>
        void IMvxViewPresenter.Show(MvxViewModelRequest request)
        {
            base.Show(request);
        }
        #endregion
        #region ChangePresentation
        /// <summary>
        /// Changes the presentation using a specified presentation hint.
        /// </summary>
        /// <param name="hint">Presentation hint to use</param>
        void IMvxViewPresenter.ChangePresentation(MvxPresentationHint hint)
        {
            base.ChangePresentation(hint);
        }
        #endregion
        #endregion
    }
}
