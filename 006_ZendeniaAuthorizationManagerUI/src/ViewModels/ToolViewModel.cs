/*
 * Backs the toolbar: each command opens a page in the center region or asks the presenter to move
 * back or forward. The two navigation flags are read live from the navigation manager. Start
 * subscribes to navigation and server-manager messages so bindings refresh when that outside state
 * changes.
 */
using System.Windows.Input;
using Zendenia.UI.ViewModels;
using Zendenia.UI.Messaging;
using Zendenia.AuthorizationManager.UI.Messaging;
using Zendenia.AuthorizationManager.UI.Entities;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class ToolViewModel : ViewModelBase
	{
		#region Properties (ViewModel)

        /// <summary>
        /// Has no backing field or change notification of its own; bindings see a new value only
        /// when OnNavigation raises PropertyChanged.
        /// </summary>
        public bool CanGoBack
        {
            get { return Zendenia.UI.SystemContext.Current.NavigationManager.CanGoBack; }
        }

        public bool CanGoForward
        {
            get { return Zendenia.UI.SystemContext.Current.NavigationManager.CanGoForward; }
        }
        
        #endregion

        #region Commands

        public ICommand ConnectToServerCommand
        {
            get { return new MvvmCross.Core.ViewModels.MvxCommand(() => ConnectToServer()); }
        }

        public void ConnectToServer()
        {
            // Opens the server page with RedirectOnConnected set and ConnectAutomatically cleared,
            // unlike the other pages here, which are opened with no parameter.
            ServerParameter parameter = new ServerParameter()
            {
                RedirectOnConnected = true,
                ConnectAutomatically = false
            };
            ShowViewModel<ServerViewModel>(parameter, false, "CenterContent");
        }

        public ICommand GoBackCommand
        {
            get { return new MvvmCross.Core.ViewModels.MvxCommand(() => GoBack()); }
        }

        public void GoBack()
        {
            // Back and forward use ChangePresentation instead of ShowViewModel, passing only the
            // action type.
            ChangePresentation(ViewModelActionType.GoBack);
        }

        public ICommand GoForwardCommand
        {
            get { return new MvvmCross.Core.ViewModels.MvxCommand(() => GoForward()); }
        }

        public void GoForward()
        {
            ChangePresentation(ViewModelActionType.GoForward);
        }
        
        public ICommand ShowUserConfigurationCommand
        {
            get { return new MvvmCross.Core.ViewModels.MvxCommand(() => ShowUserConfiguration()); }
        }

        public void ShowUserConfiguration()
        {
            ShowViewModel<UserConfigurationViewModel>((object)null, false, "CenterContent");
        }

        public ICommand ShowDocumentationCommand
        {
            get { return new MvvmCross.Core.ViewModels.MvxCommand(() => ShowDocumentation()); }
        }

        public void ShowDocumentation()
        {
            ShowViewModel<DocumentationViewModel>((object)null, false, "CenterContent");
        }

        public ICommand ShowHelpCommand
        {
            get { return new MvvmCross.Core.ViewModels.MvxCommand(() => ShowHelp()); }
        }

        public void ShowHelp()
        {
            ShowViewModel<HelpViewModel>((object)null, false, "CenterContent");
        }

        #endregion

        #region Methods (Message)

        /// <summary>
        /// Re-raises the two flags that read the navigation manager, since navigation can change
        /// them without notifying this view model.
        /// </summary>
        private void OnNavigation(NavigationMessage item)
        {
            RaisePropertyChanged("CanGoBack");
            RaisePropertyChanged("CanGoForward");
        }

        private void OnServerManagerMessage(ServerManagerMessage item)
        {
            // A server-manager message refreshes every binding at once instead of naming
            // properties.
            RaiseAllPropertiesChanged();
        }

        public override void Start()
        {
            // Subscriptions are made here in Start, so the handlers react only to messages sent
            // after the view model has started.
            Subscribe<NavigationMessage, ServerManagerMessage>(OnNavigation, OnServerManagerMessage);
        }

        #endregion

    }
}
