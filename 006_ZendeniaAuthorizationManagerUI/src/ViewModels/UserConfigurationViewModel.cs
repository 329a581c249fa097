/*
 * View model that takes the current user configuration at start and saves it through
 * SystemContext.Current when the command runs. On success it replaces the bound configuration with
 * the object the save returns; on failure it shows the error in a dialog.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using Zendenia.UI.ViewModels;
using Zendenia.AuthorizationManager.UI.Entities;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	/// <summary>
	/// Edits the user configuration (security token service, start page, news at startup) and saves it.
	/// </summary>
	public class UserConfigurationViewModel : ViewModelBase
	{
		#region Properties

		private UserConfiguration _UserConfiguration;
		public UserConfiguration UserConfiguration
		{
			get { return _UserConfiguration; }
			set
			{
				_UserConfiguration = value;
				RaisePropertyChanged(() => UserConfiguration);
			}
		}

		#endregion
		#region Commands

		public ICommand SaveUserConfigurationCommand
		{
			// A new command object is created on every read of this property.
			get { return new MvxCommand(async () => { await SaveUserConfigurationAsync(); }); }
		}
		public async Task SaveUserConfigurationAsync()
		{
			Task vInformationTask = null;
			try
			{
				// Replaced only when the save succeeds. On an exception the edited object stays
				// bound.
				UserConfiguration = await SystemContext.Current.SaveUserConfigurationAsync(UserConfiguration, true);
			}
			catch (Exception ex)
			{
				// The dialog task is started inside the catch block and awaited after it, so the
				// method completes only once that dialog task does.
				vInformationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
			}
			if (vInformationTask != null)
				await vInformationTask;
		}

		#endregion
		#region Methods

		public override void Start()
		{
			// Takes the same reference the system context holds. Edits made in the view therefore
			// change that shared object even before it is saved.
			UserConfiguration = SystemContext.Current.UserConfiguration;
		}

		#endregion
	}
}
