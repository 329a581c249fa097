/*
 * Drives the startup screen. StartAsync loads the user configuration and stored version in
 * parallel, then logs on and loads server managers, moving ProgressValue and WorkCaption through
 * each stage. It then decides whether news or the main content comes next and passes that choice
 * to OnAfterStart through _LoadContent. If news is shown, the news panel stays up until CloseNews
 * or UnsubscribeToNewsAsync calls ShowContent. ShowContent fills the header, left and center
 * regions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Zendenia.UI.ViewModels;
using Zendenia.UI.Messaging;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class StartViewModel : ViewModelBase
	{
		#region Fields (ViewModel)

        private bool _StartIsVisible;
        private bool _NewsIsVisible;
        private Entities.UserConfiguration _UserConfiguration;
        private string _Version;
        private string _WorkCaption;
        private double _ProgressValue;
        private string _NewsHtml;

		#endregion

		#region Properties (ViewModel)

        public bool StartIsVisible
        {
            // While _PageType has a value it alone decides both visibility flags, and the backing
            // fields are ignored. It starts as News, so before StartAsync runs this reads false
            // and NewsIsVisible reads true.
            get { if (_PageType.HasValue) return (_PageType.Value == PageType.Start); else return _StartIsVisible; }

            set { _StartIsVisible = value; RaisePropertyChanged("StartIsVisible"); }
        }

        public bool NewsIsVisible
        {
            get { if (_PageType.HasValue) return (_PageType.Value == PageType.News); else return _NewsIsVisible; }

            set { _NewsIsVisible = value; RaisePropertyChanged("NewsIsVisible"); }
        }
        
        public Entities.UserConfiguration UserConfiguration
        {
            get { return _UserConfiguration; }

            set { _UserConfiguration = value; RaisePropertyChanged("UserConfiguration"); }
        }
        
        public string Version
        {
            get { return _Version; }

            set { _Version = value; RaisePropertyChanged("Version"); }
        }
        
        public string WorkCaption
        {
            get { return _WorkCaption; }

            set { _WorkCaption = value; RaisePropertyChanged("WorkCaption"); }
        }
        
        public double ProgressValue
        {
            get { return _ProgressValue; }

            set { _ProgressValue = value; RaisePropertyChanged("ProgressValue"); }
        }
        
        public string NewsHtml
        {
            get { return _NewsHtml; }

            set { _NewsHtml = value; RaisePropertyChanged("NewsHtml"); }
        }
        
        #endregion

        #region Commands

        public ICommand CloseNewsCommand
        {
            // Each read of the property builds a new command object wrapping CloseNews.
            get { return new MvvmCross.Core.ViewModels.MvxCommand(() => CloseNews()); }
        }

        public void CloseNews()
        {
            ShowContent();
        }

        public ICommand UnsubscribeToNewsCommand
        {
            get { return new MvvmCross.Core.ViewModels.MvxCommand(async () => await UnsubscribeToNewsAsync()); }
        }

        /// <summary>
        /// Turns off news at startup, stores the configuration and keeps the saved copy the call
        /// returns, then leaves the news panel for the main content.
        /// </summary>
        public async Task UnsubscribeToNewsAsync()
        {
            this.UserConfiguration.ShowNewsAtStartup = false;
            this.UserConfiguration = await SystemContext.Current.SaveUserConfigurationAsync(this.UserConfiguration, false);
            ShowContent();
        }

        #endregion

        #region Methods (ViewModel)

        /// <summary>
        /// Sets the application to Running and places tools and navigation before the center page.
        /// When ServerManagers is not valid, the documentation page is shown whatever the stored
        /// start page is.
        /// </summary>
        protected void ShowContent()
        {
            Zendenia.UI.SystemContext.Current.ApplicationManager.Status = Zendenia.UI.ApplicationStatus.Running;
            //Show tools
            ShowViewModel<ToolViewModel>((object)null, false, "HeaderContent");
            //Show navigation
            ShowViewModel<NavigationViewModel>((object)null, false, "LeftContent");
            //Redirect to page
            if (!SystemContext.Current.ServerManagers.IsValid)
            {
                //Show default start page
                ShowViewModel<DocumentationViewModel>((object)null, false, "CenterContent");
            }
            else
            {
                // Maps the stored start page to a view: Documentation, Security, System and
                // TransferObject each have their own page. Any other value falls through to the
                // dashboard.
                switch (this.UserConfiguration.StartPageId)
                {
                    case Zendenia.AuthorizationManager.Data.PageType.Documentation:
                        ShowViewModel<DocumentationViewModel>((object)null, false, "CenterContent");
                        break;
                    case Zendenia.AuthorizationManager.Data.PageType.Security:
                        ShowViewModel<AuthorizationScopeViewModel>((object)null, false, "CenterContent");
                        break;
                    case Zendenia.AuthorizationManager.Data.PageType.System:
                        ShowViewModel<ServerViewModel>((object)null, false, "CenterContent");
                        break;
                    case Zendenia.AuthorizationManager.Data.PageType.TransferObject:
                        ShowViewModel<AuthorizationScopeResourceItemViewModel>((object)null, false, "CenterContent");
                        break;
                    default:
                        ShowViewModel<DashboardViewModel>((object)null, false, "CenterContent");
                        break;
                }
            }
        }

        protected override async Task StartAsync()
        {
            List<Task> tasks = new List<Task>();

            // Clearing _PageType hands visibility over to the backing fields, so the start panel
            // set just below shows and the news panel hides.
            this._PageType = null;
            this.NewsIsVisible = false;
            this.StartIsVisible = true;
            this.ProgressValue = 0;
            this.WorkCaption = "Loading user configuration";

            //Get user configuration
            tasks.Add(SystemContext.Current.LoadUserConfigurationAsync());

            //Get version
            tasks.Add(Zendenia.AuthorizationManager.SystemContext.Current.LoadVersionAsync());

            // User configuration and version load concurrently, and both must finish before their
            // results are read from the contexts below.
            await Task.WhenAll(tasks);
            this.UserConfiguration = SystemContext.Current.UserConfiguration;
            this.Version = Zendenia.AuthorizationManager.SystemContext.Current.Version;
            this.ProgressValue = 30;
            this.WorkCaption = "Logging on";

            //Get server manager collection
            await SystemContext.Current.LoadServerInfoAsync(true, false);
            // Read again after logging on, so this view model holds whatever configuration the
            // context holds after that call.
            this.UserConfiguration = SystemContext.Current.UserConfiguration;
            this.ProgressValue = 60;
            this.WorkCaption = "Loading configuration from servers";

            await SystemContext.Current.LoadServerManagersAsync();
            this.ProgressValue = 90;
            this.WorkCaption = "Checking version";

            // A stored version that differs from the current build forces news on, even if the
            // user had unsubscribed, and then records the current version. On the next start the
            // two match, so the user's own choice stands.
            if (this.Version != Configuration.SettingsManager.CurrentVersion)
            {
                if (!this.UserConfiguration.ShowNewsAtStartup)
                {
                    this.UserConfiguration.ShowNewsAtStartup = true;
                    this.UserConfiguration = await SystemContext.Current.SaveUserConfigurationAsync(this.UserConfiguration, false);
                }
                this.Version = await Zendenia.AuthorizationManager.SystemContext.Current.SaveVersionAsync(Configuration.SettingsManager.CurrentVersion);
            }

            this.ProgressValue = 100;

            // With news on, content loading is deferred to CloseNews or UnsubscribeToNewsAsync.
            // The news HTML is read from storage before the panels switch.
            if (this.UserConfiguration.ShowNewsAtStartup)
            {
                this._LoadContent = false;
                this.NewsHtml = await Zendenia.SystemContext.Current.SystemStorageManager.ReadAllTextAsync(@"Data\News.htm");
                this.NewsIsVisible = true;
                this.StartIsVisible = false;
            }
            else
                this._LoadContent = true;
        }

        /// <summary>
        /// Depends on StartAsync having set _LoadContent first. The field defaults to false, so
        /// without that step nothing beyond the start screen is shown from here.
        /// </summary>
        protected override void OnAfterStart()
        {
            if (this._LoadContent)
                ShowContent();
        }
        
        #endregion

        #region Fields, Properties (Private)

        private bool _LoadContent;

        #endregion

        private enum PageType
        {
            Start,
            News
        }

        private PageType? _PageType = PageType.News;

    }
}
