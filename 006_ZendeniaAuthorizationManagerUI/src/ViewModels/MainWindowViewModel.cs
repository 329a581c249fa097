/*
 * Drives the main window: Start shows a "LOADING" busy message, sets the title to the application
 * title, re-applies that title on every server manager message, and finally creates and starts the
 * tool view model.
 */
using Zendenia.AuthorizationManager.UI.ViewModels.Core;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public sealed class MainWindowViewModel : MainWindowViewModelBase
	{
		#region Properties

		private string _Title;
		public string Title
		{
			get { return _Title; }
			set
			{
				// Returning early skips the change notification when the title is unchanged.
				if (_Title == value) return;
				_Title = value;
				RaisePropertyChanged(() => Title);
			}
		}

		private ToolViewModel _ToolViewModel;
		public ToolViewModel ToolViewModel
		{
			get { return _ToolViewModel; }
			private set
			{
				_ToolViewModel = value;
				RaisePropertyChanged(() => ToolViewModel);
			}
		}

		private string _ApplicationTitle;

		#endregion

		#region Methods

		public void Start(string title)
		{
			base.Start();

			_ApplicationTitle = title;
			IsBusyMessage = "LOADING";
			Subscribe<Messaging.ServerManagerMessage>(OnServerManagerMessage);
			// Must follow the _ApplicationTitle assignment, or Title would be set to null.
			InitializeServer();

			var toolViewModel = new ToolViewModel();
			toolViewModel.Start();
			// Assigned only after Start has run, so the notification publishes an already started
			// tool view model.
			ToolViewModel = toolViewModel;
		}

		#endregion

		#region Helpers

		private void InitializeServer()
		{
			Title = _ApplicationTitle;
		}

		#endregion

		#region Event Handlers

		private void OnServerManagerMessage(Messaging.ServerManagerMessage item)
		{
			InitializeServer();
		}

		#endregion
	}
}
