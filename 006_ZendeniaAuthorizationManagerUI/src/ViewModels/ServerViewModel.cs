/*
 * View model for a server-connection screen. It holds the user configuration's list of server
 * connections, tracks one selected connection and the server manager looked up for it, and exposes
 * add, save, delete, connect and refresh commands. Changing the selection re-subscribes to the
 * connection's property changes and re-raises the derived visibility, status and enablement flags.
 * Save, connect and refresh each replace UserConfiguration with the instance held by SystemContext
 * and then reselect a connection, either by its id or as the only entry when exactly one exists.
 * Errors are caught and shown through the dialog manager.
 */
using System;
using MvvmCross.Core.ViewModels;
using System.Linq;
using System.Windows.Input;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Collections.Generic;
using Zendenia.Business;
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.Data;
using Zendenia.UI;
using Zendenia.UI.Dialogs;
using Zendenia.UI.ViewModels;
using Zendenia.AuthorizationManager.Data;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class ServerViewModel : ViewModelBase
	{
		#region Fields

		private ServerManager _ActiveServerManager;
		private ServerConnection _ActiveServerConnection;
		private KeyValueCollection<string, ConnectionType> _ConnectionTypes;
		private UserConfiguration _UserConfiguration;
		/// <summary>
		/// Starts as a default instance so that Start and ConnectToServerAsync can read its flags
		/// even when Init is never called.
		/// </summary>
		private Messaging.ServerParameter _Parameter = new Messaging.ServerParameter();

		#endregion

		#region Properties

		public ServerManager ActiveServerManager
		{
			get { return _ActiveServerManager; }
			set
			{
				// StatusMessage and the Can* flags are raised here as well because the view binds
				// to them as values derived from the selection.
				_ActiveServerManager = value;
				RaisePropertyChanged(() => ActiveServerManager);
				RaisePropertyChanged(() => StatusMessage);
				RaisePropertyChanged(() => CanSave);
				RaisePropertyChanged(() => CanDelete);
				RaisePropertyChanged(() => CanConnectToServer);
			}
		}
		public ServerConnection ActiveServerConnection
		{
			get { return _ActiveServerConnection; }
			set
			{
				// Unsubscribing the old connection first means that edits to a connection that is
				// no longer selected do not re-raise this view model's flags.
				if (_ActiveServerConnection != null)
					_ActiveServerConnection.PropertyChanged -= OnActiveServerConnectionPropertyChanged;
				_ActiveServerConnection = value;
				if (_ActiveServerConnection != null)
				{
					_ActiveServerConnection.PropertyChanged += OnActiveServerConnectionPropertyChanged;
					// The manager is looked up by connection id on every selection change and may
					// come back null, in which case StatusMessage falls back to its own checks.
					ActiveServerManager = ServerConnection.GetServerManager(_ActiveServerConnection.ServerConnectionId);
				}
				else
				{
					ActiveServerManager = null;
				}

				RaisePropertyChanged(() => ActiveServerConnection);
				RaisePropertyChanged("CanDeleteServer");
				RaisePropertyChanged(() => ServerIsVisible);
				RaisePropertyChanged(() => ShowRemoteConnection);
				RaisePropertyChanged(() => InformationIsVisible);
				RaisePropertyChanged(() => StatusMessage);
			}
		}
		public KeyValueCollection<string, ConnectionType> ConnectionTypes
		{
			get
			{
				// Lazy creation goes through the setter, so the first read also raises a change
				// notification for ConnectionTypes.
				if (_ConnectionTypes == null)
					ConnectionTypes = KeyValueManager.FromEnum<ConnectionType>();
				return _ConnectionTypes;
			}
			set
			{
				_ConnectionTypes = value;
				RaisePropertyChanged(() => ConnectionTypes);
			}
		}
		public bool ServerIsVisible
		{
			get
			{
				if (ActiveServerConnection != null)
					return true;
				return false;
			}
		}
		public bool ShowRemoteConnection
		{
			get
			{
				if (ActiveServerConnection == null)
					return false;
				if (ActiveServerConnection.ConnectionTypeId == ConnectionType.Remote)
					return true;
				return false;
			}
		}
		public bool InformationIsVisible
		{
			get
			{
				// Always the inverse of ServerIsVisible: the information panel shows only while no
				// connection is selected.
				if (ServerIsVisible)
					return false;
				return true;
			}
		}
		public UserConfiguration UserConfiguration
		{
			get { return _UserConfiguration; }
			set
			{
				_UserConfiguration = value;
				RaisePropertyChanged(() => UserConfiguration);
			}
		}
		public string StatusMessage
		{
			get
			{
				// Checks run in order: the manager's own status wins, then "Invalid" for a
				// selected connection that fails validation, and "Missing" otherwise, which covers
				// both no selection and a valid connection that has no manager yet.
				if (ActiveServerManager != null)
					return ActiveServerManager.StatusMessage;
				if (ActiveServerConnection != null)
				{
					if (!SystemContextConfig.Current.EntityFacade.ServerConnectionManager.IsValid(ActiveServerConnection))
						return "Invalid";
				}
				return "Missing";
			}
		}
		
		public bool CanSave
		{
			get
			{
				if (ActiveServerConnection != null)
					return ActiveServerConnection.DataRowIsSavable;
				return false;
			}
		}
		public bool CanDelete
		{
			get
			{
				if (ActiveServerConnection != null)
					return true;
				return false;
			}
		}
		public bool CanConnectToServer
		{
			get
			{
				if (ActiveServerConnection != null)
					return true;
				return false;
			}
		}

		#endregion

		#region Commands

		public ICommand AddServerCommand
		{
			// Each read builds a fresh MvxCommand, and the async lambda is not awaited by whoever
			// executes the command.
			get { return new MvxCommand(async () => { await AddServerAsync(); }); }
		}
		public async Task AddServerAsync()
		{
			var vItem = new ServerConnection();
			// A new connection starts as Local. It is selected and then saved right away, and the
			// save rebinds the selection to the reloaded copy through its id.
			SystemContextConfig.Current.EntityFacade.ServerConnectionManager.InitializeNewValues(vItem, Data.ConnectionType.Local);
			UserConfiguration.ServerConnections.Add(vItem);

			ActiveServerConnection = vItem;
			await SaveUserConfigurationAsync();
		}

		public ICommand SaveUserConfigurationCommand
		{
			get { return new MvxCommand(async () => { await SaveUserConfigurationAsync(); }); }
		}
		public async Task SaveUserConfigurationAsync()
		{
			Task vInformationTask = null;

			using (var vBusyManager = new BusyManager(this))
			{
				try
				{
					int? id = null;
					if (ActiveServerConnection != null)
						ActiveServerConnection.IsLoaded = false;
					await SystemContext.Current.SaveUserConfigurationAsync(UserConfiguration, true);

					//Reload
					if (ActiveServerConnection != null)
						id = ActiveServerConnection.ServerConnectionId;
					// After the save the configuration object is replaced, so
					// ActiveServerConnection would still point into the old list. The id lookup
					// below rebinds it. For example, with three connections and id 7 selected, the
					// entry with id 7 in the new list is chosen; if none matches, FirstOrDefault
					// yields null and the selection clears.
					UserConfiguration = SystemContext.Current.UserConfiguration;
					//Reset selected value
					if (UserConfiguration.ServerConnections.Count == 1)
					{
						ActiveServerConnection = UserConfiguration.ServerConnections.First();
					}
					else
					{
						// With no prior selection and a count other than one, the selection is
						// left as it was.
						if (id.HasValue)
							ActiveServerConnection = UserConfiguration.ServerConnections.Where((o) => o.ServerConnectionId == id).FirstOrDefault();
					}
					
				}
				catch (Exception ex)
				{
					// The error dialog task is stored here and awaited after the try/catch, still
					// inside the busy scope.
					vInformationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
				}
				if (vInformationTask != null)
					await vInformationTask;
			}
		}

		public ICommand DeleteServerCommand
		{
			get { return new MvxCommand(async () => { await DeleteServerAsync(); }); }
		}
		public async Task DeleteServerAsync()
		{
			Task vInformationTask = null;

			if (ActiveServerConnection != null)
			{
				using (var vBusyManager = new BusyManager(this))
				{
					try
					{
						// After a Yes answer, the removal is followed by
						// SaveUserConfigurationAsync, which opens its own BusyManager inside this
						// one. Because the removed id is no longer in the list, the selection ends
						// up null unless exactly one connection remains.
						var vAnswer = await Zendenia.UI.SystemContext.Current.DialogManager.ShowYesNoMessageAsync("Remove Server Connection", "Are you sure?", MessageType.Question);
						if (vAnswer.AnswerIsYes)
						{
							UserConfiguration.ServerConnections.Remove(ActiveServerConnection);
							await SaveUserConfigurationAsync();
						}
					}
					catch (Exception ex)
					{
						vInformationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
					}
					if (vInformationTask != null)
						await vInformationTask;
				}
			}
		}

		public ICommand ConnectToServerCommand
		{
			get { return new MvxCommand(async () => { await ConnectToServerAsync(); }); }
		}
		public async Task ConnectToServerAsync()
		{
			Task vInformationTask = null;

			if (ActiveServerConnection == null)
				return;
			try
			{
				using (var vBusyManager = new BusyManager(this))
				{
					int? id = null;
					using (var vBusinessEventManager = new BusinessSettingsManager(ActiveServerConnection, BusinessEvents.None))
					{
						ActiveServerConnection.IsLoaded = false;
					}
					// Once the server manager has loaded, the selection is rebound to the reloaded
					// configuration in the same way as after a save.
					await SystemContext.Current.LoadServerManagerAsync(ActiveServerConnection);
					//Reload
					id = ActiveServerConnection.ServerConnectionId;
					UserConfiguration = SystemContext.Current.UserConfiguration;
					//Reset selected value
					if (UserConfiguration.ServerConnections.Count == 1)
					{
						ActiveServerConnection = UserConfiguration.ServerConnections.First();
					}
					else
					{
						if (id.HasValue)
							ActiveServerConnection = UserConfiguration.ServerConnections.Where((o) => o.ServerConnectionId == id).FirstOrDefault();
					}
				}

				// ActiveServerManager is refreshed by the ActiveServerConnection setter during
				// rebinding. If the rebind found nothing, the method returns without showing any
				// dialog.
				if (ActiveServerManager == null)
					return;
				if (ActiveServerManager.IsValid)
				{
					await Zendenia.UI.SystemContext.Current.DialogManager.ShowMessageAsync("Connection", "Connection to server was successful.", MessageType.Information);
					// The dashboard is opened in the "CenterContent" region only when the
					// navigation parameter asks for it.
					if (_Parameter.RedirectOnConnected)
						ShowViewModel<DashboardViewModel>((object)null, false, "CenterContent");
				}
				else
				{
					// When the manager is not valid, the exception it recorded during
					// initialization is shown.
					await Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ActiveServerManager.InitializeException);
				}
			}
			catch (Exception ex)
			{
				vInformationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
			}
			if (vInformationTask != null)
				await vInformationTask;
		}

		public ICommand RefreshServerCommand
		{
			get { return new MvxCommand(async () => { await RefreshServerAsync(); }); }
		}
		public async Task RefreshServerAsync()
		{
			Task vInformationTask = null;

			using (var vBusyManager = new BusyManager(this))
			{
				try
				{
					int? id = null;
					if (ActiveServerConnection != null)
						id = ActiveServerConnection.ServerConnectionId;
					// The id is captured before the reload because the reload replaces every
					// connection object.
					UserConfiguration = await SystemContext.Current.LoadUserConfigurationAsync();
					//Reset selected value
					if (UserConfiguration.ServerConnections.Count == 1)
					{
						ActiveServerConnection = UserConfiguration.ServerConnections.First();
					}
					else
					{
						if (id.HasValue)
							ActiveServerConnection = UserConfiguration.ServerConnections.Where((o) => o.ServerConnectionId == id).FirstOrDefault();
					}
				}
				catch (Exception ex)
				{
					vInformationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
				}
				if (vInformationTask != null)
					await vInformationTask;
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Receives the navigation parameter before Start.
		/// </summary>
		public void Init(Messaging.ServerParameter parameter)
		{
			// If Init is never called, _Parameter keeps its default-constructed value.
			_Parameter = parameter;
		}

		public override void Start()
		{
			UserConfiguration = SystemContext.Current.UserConfiguration;
			// A connection is selected automatically only when exactly one exists. With several
			// connections, an auto-connect does nothing, because ConnectToServerAsync returns
			// early when no connection is selected.
			if (UserConfiguration.ServerConnections.Count == 1)
				ActiveServerConnection = UserConfiguration.ServerConnections[0];
			if (_Parameter.ConnectAutomatically)
				ConnectToServerCommand.Execute(null);
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// ShowRemoteConnection and CanSave depend on fields of the selected connection,
		/// ConnectionTypeId and DataRowIsSavable, which can change while the selection stays the
		/// same.
		/// </summary>
		private void OnActiveServerConnectionPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			RaisePropertyChanged(() => ShowRemoteConnection);
			RaisePropertyChanged(() => CanSave);
		}

		#endregion
	}
}
