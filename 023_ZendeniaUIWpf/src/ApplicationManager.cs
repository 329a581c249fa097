using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using MvvmCross.Wpf.Platform;
using MvvmCross.Wpf.Views;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Zendenia;
using Zendenia.UI;
using Zendenia.UI.Configuration;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Wpf.Dialogs;
using Zendenia.UI.Wpf.Presenters;
using Zendenia.UI.Wpf.Views;

namespace Zendenia.UI.Wpf
{
	/// <summary>
	/// Manages the application environment, such as the Unhandled Exceptions, 
	/// the Dependency Injection and the View Model binding to the View.
	/// </summary>
	public abstract class ApplicationManager
	{
        #region Public Methods
        /// <summary>
        /// Called from the App.xaml.cs OnActivated method. Runs the setup if it has not been started.
        /// </summary>
        /// <param name="app">A System.Windows.Application object</param>
        public void OnActivated(Application app)
        {
            // Setup runs only while the status is still BeforeWindowSetup, so later activations of
            // the window never repeat it.
            if (Zendenia.UI.SystemContext.Current.ApplicationManager.Status == ApplicationStatus.BeforeWindowSetup)
                DoSetup(app);
        }
        #endregion
        #region Protected Methods
        /// <summary>
        /// Called during the setup. Register all types, such as views and view models.
        /// </summary>
        protected abstract void RegisterTypes();
        /// <summary>
        /// Called during the setup. Creates the application setup.
        /// </summary>
        /// <param name="uiThreadDispatcher">Synchronized UI thread</param>
        /// <param name="presenter">Common presenter</param>
        protected abstract MvxWpfSetup CreateSetup(Dispatcher uiThreadDispatcher, IMvxWpfViewPresenter presenter);
        /// <summary>
        /// Called during the setup. 
        /// Determines if the AppStart method should run or not. The default value is true.
        /// </summary>
        protected virtual bool RunAppStart
        {
            get { return true; }
        }
        /// <summary>
        /// Called when an unhandled exception occurs. 
        /// Get the file path for the file that holds the exception text.
        /// </summary>
        protected virtual string GetExceptionFilePath()
        {
            string path;

            // Personal resolves to the user's documents folder, so the log file lands as
            // "<Documents>\Exception.txt" and each unhandled exception overwrites the previous
            // one.
            path = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return Path.Combine(path, "Exception.txt");
        }
        /// <summary>
        /// Called during the setup. 
        /// Gets the maximum number of history items. Null or a value less than 1 means all history items are saved.
        /// </summary>
        protected virtual int? GetMaxHistoryItemCount()
        {
            // Ten history items are kept by default; override to return null or a value below 1 to
            // keep all of them.
            return 10;
        }
        /// <summary>
        /// Called during the setup when the setup has been initialized, 
        /// but before the application has been started
        /// </summary>
        protected virtual void OnInitialized()
        {
        }
        /// <summary>
        /// Called when the setup has been completed
        /// </summary>
        protected virtual void OnStarted()
        {
        }
        #endregion
        #region Private Methods
        private void AppDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject may not be an Exception, in which case the cast yields null and
            // HandleException returns without reporting.
            HandleException(e.ExceptionObject as Exception);
        }
        private void DoSetup(Application app)
        {
            try
            {
                // The handler is attached before RegisterTypes so that failures raised later on
                // other threads are still written to the log file.
                AppDomain.CurrentDomain.UnhandledException += AppDomainUnhandledException;
                // The regions and the WPF dialogs are set before RegisterTypes, so the application
                // can add the dialogs that this library does not hold, such as the message dialogs.
                Zendenia.UI.SystemContext.Current.ConfigurationContext = new ConfigurationContext(new ContentControlRegionManager());
                Zendenia.UI.SystemContext.Current.DialogManager = new DialogManager(new FileDialog(), new FolderDialog(), null, null, new SecurityDialogManager(), new ProgressDialogManager(), new WebDialogManager());
                RegisterTypes();
            }
            catch (Exception ex)
            {
                // Shutdown does not stop this method, so the next try block still runs after a
                // failure here and may report a second error.
                MessageBox.Show(GetErrorMessage(ex), "Exception - Preinitialize");
                Application.Current.Shutdown();
            }
            try
            {
                // The status leaves BeforeWindowSetup at this point, so a later OnActivated call
                // no longer starts setup again.
                Zendenia.UI.SystemContext.Current.ApplicationManager.Status = ApplicationStatus.BeforeInitialize;
                // MainWindow must be stored before the presenter is created, because
                // RegionPresenter reads it from SystemContext on demand.
                SystemContext.Current.MainWindow = app.MainWindow;
                Zendenia.UI.SystemContext.Current.NavigationManager.MaxHistoryItemCount = GetMaxHistoryItemCount();

                var presenter = new RegionPresenter();
                var setup = this.CreateSetup(app.Dispatcher, presenter);
                // A derived class may return null to skip MvvmCross initialization; events are
                // then left disabled, but OnInitialized still runs.
                if (setup != null)
                {
                    setup.Initialize();

                    EventManager.IsEnabled = true;
                }

                this.OnInitialized();
            }
            catch (Exception ex)
            {
                MessageBox.Show(GetErrorMessage(ex), "Exception - Initializing");
                Application.Current.Shutdown();
            }
            try
            {
                Zendenia.UI.SystemContext.Current.ApplicationManager.Status = ApplicationStatus.AfterInitialize;
                // Resolving IMvxAppStart needs the container filled by setup.Initialize, so
                // turning this on without a setup makes the resolve throw.
                if (this.RunAppStart)
                    Mvx.Resolve<IMvxAppStart>().Start();
                this.OnStarted();
                // SetupCompleted is only reached when app start and OnStarted both succeed.
                Zendenia.UI.SystemContext.Current.ApplicationManager.SetupCompleted = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(GetErrorMessage(ex), "Exception - Starting");
                Application.Current.Shutdown();
            }
        }
        #region GetErrorMessage
        private static string GetErrorMessage(Exception exception)
        {
            return GetErrorMessage(exception, Environment.NewLine, Environment.NewLine + Environment.NewLine);
        }
        private static string GetErrorMessage(Exception exception, string messageSeparator, string sectionSeparator)
        {
            var exceptionManager = new Zendenia.ExceptionHandling.SystemExceptionProvider();
            return exceptionManager.GetMessage(new[] { exception }, messageSeparator, sectionSeparator);
        }
        private void HandleException(Exception ex)
        {
            string path, message;

            if (ex == null)
                return;
            // The message is built before the file write so that it can still be shown if writing
            // the log fails.
            message = GetErrorMessage(ex);
            try
            {
                path = GetExceptionFilePath();
                File.WriteAllText(path, message);
            }
            catch
            {
                //This could fail due to permission settings
                path = null;
            }
            // Path is null when the write failed, so the log location is only mentioned when the
            // file really exists.
            if (!String.IsNullOrWhiteSpace(path))
                message = "A log file has been created at \"" + path + "\"." + Environment.NewLine + Environment.NewLine + message;
            MessageBox.Show(message, "Unhandled Exception");
        }
        #endregion
        #endregion
    }
}
