/*
 * Runs the application's view models end to end without windows: a region manager records the one
 * view each named region shows, a presenter builds and starts view models itself, and a dialog
 * double logs every message and picks an answer. StartApplication resets the process-wide
 * contexts, registers the view dispatcher and starts the app, and AddServerAsync and AddScopeAsync
 * build on it to reach a saved connection or scope. Each test then reads the regions to find the
 * page now shown and checks saved configuration and dialog text. xUnit makes a new instance per
 * test, so each test gets its own work folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Xunit;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.UI.Bootstrap;
using Zendenia.AuthorizationManager.UI.ViewModels;
using Zendenia.UI;
using Zendenia.UI.Configuration;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Navigation;
using Zendenia.UI.Presenters;
using Zendenia.UI.ViewModels;
using Zendenia.UI.Views;

namespace Zendenia.AuthorizationManager.UI.Tests
{
	/// <summary>
	/// Starts the application in a headless host (presenter, regions and dialogs as the WPF host
	/// hands them in) on a new work folder and the local storage stand-in, and drives its pages.
	/// </summary>
	[Collection("Host")]
	public class UserInterfaceTests
	{
		#region Host

		/// <summary>
		/// Keys regions by name, ignoring case. Each region holds at most one view: ShowView
		/// replaces it and GetViews returns null for an empty region. All access to the dictionary
		/// is under its lock.
		/// </summary>
		private class Regions : IRegionManager
		{
			private readonly Dictionary<string, object> _Views = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			public object GetRegionContainer(object container, string regionName) { return container; }
			public object[] GetViews(object container, string regionName) { lock (_Views) return _Views.TryGetValue(regionName, out var view) ? new[] { view } : null; }
			public bool RemoveView(object container, string regionName) { lock (_Views) return _Views.Remove(regionName); }
			public bool ShowView(object container, string regionName, object view) { lock (_Views) _Views[regionName] = view; return true; }
			public bool CanShowView(object container, string regionName) { return true; }
			/// <summary>
			/// Tests read pages through this indexer. It gives the view model of the region's view,
			/// or null when nothing is shown there; the cast holds because Presenter only makes
			/// View objects.
			/// </summary>
			public IViewModel this[string regionName] { get { lock (_Views) return _Views.TryGetValue(regionName, out var view) ? ((View)view).ViewModel : null; } }
		}

		private class View : ViewManager, IViewModelProvider
		{
			public IViewModel ViewModel { get; set; }
		}

		/// <summary>
		/// Creates view models by their type instead of looking up real views. MainWindow is the
		/// presenter itself, and CloseApplication does nothing.
		/// </summary>
		private class Presenter : RegionPresenterBase, IMvxViewPresenter
		{
			public override object MainWindow { get { return this; } }
			public override void CloseApplication() { }
			public override object CreateView(MvxViewModelRequest request)
			{
				var viewModel = (IMvxViewModel)Activator.CreateInstance(request.ViewModelType);
				// Init receives the request's parameter values before Start runs, so Start can
				// already use them.
				viewModel.CallBundleMethods("Init", new MvxBundle(request.ParameterValues));
				viewModel.Start();
				return new View() { ViewModel = (IViewModel)viewModel };
			}
		}

		/// <summary>
		/// Keeps the messages and answers each with the option Answer names, else its default one, after Delay
		/// milliseconds as a shown dialog does.
		/// </summary>
		private class Dialogs : IMessageDialog
		{
			public readonly List<string> Messages = new List<string>();
			public string Answer;
			public int Delay;
			public Task ShowMessageAsync(MessageContext message)
			{
				lock (this.Messages)
					this.Messages.Add(message.Title + ": " + message.Message);
				// Only messages that offer options get an answer. The answer is the option Answer
				// names; if it names none, the default option; if there is no default, the first.
				// For example, with Answer "No" on Yes/No the answer is No.
				if (message.MessageOptions.Count > 0)
					message.Answers.Add(message.MessageOptions.Find(this.Answer) ?? message.MessageOptions.DefaultMessageOption ?? message.MessageOptions[0]);
				// A Delay of 0 completes at once. A positive Delay makes the answer arrive only
				// after the caller has gone on for a moment.
				return Task.Delay(this.Delay);
			}
		}

		/// <summary>
		/// Replaced on every StartApplication, so a restart inside one test reads fresh regions.
		/// </summary>
		private Regions _Regions;
		private readonly Dialogs _Dialogs = new Dialogs();
		/// <summary>
		/// Unique per test instance, so saved configuration never carries over between tests.
		/// </summary>
		private readonly string _Folder = Path.Combine(Path.GetTempPath(), "AuthorizationManager.UI.Tests", Guid.NewGuid().ToString("N"));

		private StartViewModel StartApplication()
		{
			Directory.CreateDirectory(_Folder);
			_Regions = new Regions();
			// Storage points at the test folder, so saved user configuration lands there and a
			// later start in the same test reads it back.
			Zendenia.SystemContext.Current.LocalStorageManager = new Zendenia.IO.StorageManager(new Zendenia.IO.FileSystemStorage(_Folder));
			Zendenia.UI.SystemContext.Current = new Zendenia.UI.SystemContext()
			{
				ApplicationManager = new ApplicationManager(),
				NavigationManager = new NavigationManager(),
				ConfigurationContext = new ConfigurationContext(_Regions),
				DialogManager = new DialogManager(null, null, _Dialogs, _Dialogs, null, null, null)
			};
			// Clears the application context left by any earlier start in this process.
			SystemContext.Current = null;
			new MessengerPluginBootstrap().Run();
			// Registered before the App is created and started, so every navigation during startup
			// goes through Presenter and ends up in _Regions.
			Mvx.RegisterSingleton<IMvxViewDispatcher>(new MvxViewDispatcher(new Presenter(), null));
			Mvx.RegisterSingleton<IMvxViewsContainer>(new MvxViewsContainer());
			EventManager.IsEnabled = true;
			new App();
			Mvx.Resolve<IMvxAppStart>().Start();
			Zendenia.UI.SystemContext.Current.ApplicationManager.SetupCompleted = true;
			// The first page shows in CenterContent. The wait ends when news is visible (not yet
			// read) or the navigation region is filled (startup went past the news). WaitFor gives
			// it up to about 30 seconds.
			var start = (StartViewModel)_Regions["CenterContent"];
			WaitFor(() => start.NewsIsVisible || _Regions["LeftContent"] != null);
			return start;
		}

		/// <summary>
		/// Starts the application, leaves the news and adds a local connection to the database.
		/// </summary>
		private async Task<ServerViewModel> AddServerAsync(string dataSource)
		{
			var start = StartApplication();
			// News appears only on a start where it has not yet been read. Unsubscribing leaves it
			// and shows the start pages.
			if (start.NewsIsVisible)
				await start.UnsubscribeToNewsAsync();
			((ToolViewModel)_Regions["HeaderContent"]).ConnectToServer();
			// The tool bar's ConnectToServer has just put the server page into CenterContent.
			var server = (ServerViewModel)_Regions["CenterContent"];
			await server.AddServerAsync();
			server.ActiveServerConnection.Name = "Local";
			server.ActiveServerConnection.DataSource = dataSource;
			// Saving stores the connection and connects to it; the connection test expects
			// "Connected" at this point.
			await server.SaveUserConfigurationAsync();
			return server;
		}

		/// <summary>
		/// Adds a scope on a new server: a resource action for the role clerk, the user alice in that
		/// role, and saves it.
		/// </summary>
		private async Task<AuthorizationScopeViewModel> AddScopeAsync(string dataSource)
		{
			await AddServerAsync(dataSource);
			var scopes = ShowScopes();
			// On a new server the tree holds a single item, the connection named "Local", so the
			// scope is added under it.
			scopes.ActiveTreeItem = scopes.TreeItems.Single();
			await scopes.SelectTreeItemAsync();
			await scopes.AddTreeItemAsync();
			// Selecting again opens the added scope, which the lines below edit through
			// ActiveAuthorizationScope.
			await scopes.SelectTreeItemAsync();
			scopes.ActiveAuthorizationScope.Name = "Sales";
			scopes.ActiveAuthorizationScope.RequireActiveUser = true;
			// With Deny as the default, a request that matches no resource action is refused. For
			// example, "alice Orders Delete" fails in the authorization test.
			scopes.ActiveAuthorizationScope.DefaultResourceActionAccessLevel = AuthorizationScopeAccessLevel.Deny;
			// Adds two resource actions, Orders and Invoices, each allowing Read to claim type
			// role with value clerk. Index 0 is the claim that AddClaim has just added.
			foreach (var resources in new[] { "Orders", "Invoices" })
			{
				scopes.AddResourceAction();
				scopes.ActiveResourceAction.Resources = resources;
				scopes.ActiveResourceAction.Actions = "Read";
				scopes.ActiveResourceAction.AccessLevel = ResourceAccessLevel.Editable;
				scopes.AddClaim();
				scopes.ActiveResourceAction.AuthorizationScopeResourceActionClaims[0].ClaimType = "role";
				scopes.ActiveResourceAction.AuthorizationScopeResourceActionClaims[0].Value = "clerk";
			}
			// Adds user alice with one claim of value clerk. The authorization test shows that
			// this matches the actions' role claim.
			scopes.AddUser();
			scopes.EditUser(scopes.ActiveAuthorizationScope.AuthorizationScopeUsers[0]);
			scopes.ActiveUser.UserId = "alice";
			scopes.AddUserClaim();
			scopes.ActiveUserClaims[0].Value = "clerk";
			await scopes.SaveActiveTreeItemAsync();
			return scopes;
		}

		private AuthorizationScopeViewModel ShowScopes()
		{
			((NavigationViewModel)_Regions["LeftContent"]).ShowPage(PageType.Security);
			// Waits until the page has finished loading, so tests read loaded tree items.
			var scopes = (AuthorizationScopeViewModel)_Regions["CenterContent"];
			WaitFor(() => !scopes.IsBusy);
			return scopes;
		}

		private static void WaitFor(Func<bool> condition)
		{
			// Polls every 20 ms for at most 1500 rounds, about 30 seconds. The assert turns a
			// timeout into a failed test instead of a silent pass.
			for (var i = 0; i < 1500 && !condition(); i++)
				Thread.Sleep(20);
			Assert.True(condition());
		}

		#endregion

		[Fact]
		public async Task TheStartShowsTheNewsOfANewVersionElseTheStartPageOfTheConnectedServers()
		{
			// First start on an empty folder: the news shows and the navigation region stays
			// empty.
			var start = StartApplication();
			Assert.Contains("<h1>What's new", start.NewsHtml);
			Assert.Null(_Regions["LeftContent"]);

			await start.UnsubscribeToNewsAsync();
			Assert.IsType<DocumentationViewModel>(_Regions["CenterContent"]);
			Assert.IsType<ToolViewModel>(_Regions["HeaderContent"]);
			Assert.IsType<NavigationViewModel>(_Regions["LeftContent"]);

			// AddServerAsync starts the application once more and saves a connection. The start
			// below then reads that folder: the news is skipped and the scopes page opens.
			await AddServerAsync("Start");
			start = StartApplication();
			Assert.False(start.NewsIsVisible);
			Assert.Equal("2.0", start.Version);
			Assert.IsType<AuthorizationScopeViewModel>(_Regions["CenterContent"]);
		}

		[Fact]
		public async Task AServerConnectionIsAddedSavedConnectedAndDeleted()
		{
			await StartApplication().UnsubscribeToNewsAsync();
			((ToolViewModel)_Regions["HeaderContent"]).ConnectToServer();
			var server = (ServerViewModel)_Regions["CenterContent"];
			await server.AddServerAsync();
			// Saving an empty connection leaves it "Invalid" and creates no server manager.
			Assert.Equal("Invalid", server.StatusMessage);
			Assert.Empty(SystemContext.Current.ServerManagers);

			server.ActiveServerConnection.Name = "Local";
			server.ActiveServerConnection.DataSource = "Servers";
			await server.SaveUserConfigurationAsync();
			Assert.Equal("Connected", server.StatusMessage);
			// The saved configuration holds exactly the one connection, as "Name/DataSource".
			Assert.Equal(new[] { "Local/Servers" }, (await AuthorizationManager.SystemContext.Current.LoadUserConfigurationAsync()).ServerConnections.Select(o => o.Name + "/" + o.DataSource));

			// The tool bar asked to be redirected once connected.
			await server.ConnectToServerAsync();
			Assert.Contains("Connection: Connection to server was successful.", _Dialogs.Messages);
			Assert.IsType<DashboardViewModel>(_Regions["CenterContent"]);

			// The delete asks for confirmation, and the dialog's default answer goes ahead. It
			// then removes the connection from saved configuration and from the server managers.
			await server.DeleteServerAsync();
			Assert.Contains("Remove Server Connection: Are you sure?", _Dialogs.Messages);
			Assert.Empty((await AuthorizationManager.SystemContext.Current.LoadUserConfigurationAsync()).ServerConnections);
			Assert.Empty(SystemContext.Current.ServerManagers);
			Assert.Equal("Missing", server.StatusMessage);
		}

		[Fact]
		public async Task AmongSeveralConnectionsEachKeepsItsIdThroughSaveConnectAndDelete()
		{
			var server = await AddServerAsync("First");
			foreach (var name in new[] { "Second", "Third" })
			{
				await server.AddServerAsync();
				server.ActiveServerConnection.Name = name;
				server.ActiveServerConnection.DataSource = name;
				await server.SaveUserConfigurationAsync();
			}
			// Ids are given in order of adding, so the third connection gets id 3.
			Assert.Equal("3 Third", server.ActiveServerConnection.ServerConnectionId + " " + server.ActiveServerConnection.Name);

			await server.ConnectToServerAsync();
			Assert.Contains("Connection: Connection to server was successful.", _Dialogs.Messages);
			server.ActiveServerConnection = server.UserConfiguration.ServerConnections.Single(o => o.Name == "Second");
			await server.DeleteServerAsync();
			// Deleting id 2 leaves ids 1 and 3 as they were; the remaining ids are not renumbered.
			Assert.Equal(new[] { "1 Local", "3 Third" }, (await AuthorizationManager.SystemContext.Current.LoadUserConfigurationAsync()).ServerConnections.Select(o => o.ServerConnectionId + " " + o.Name));
		}

		[Fact]
		public async Task AScopeIsEditedSavedLoadedAgainAndDeleted()
		{
			var scopes = await AddScopeAsync("Scopes");
			// Removes Invoices and saves, so only the Orders action is left when the scope is read
			// back.
			scopes.DeleteResourceAction(scopes.ActiveAuthorizationScope.AuthorizationScopeResourceActions.Single(o => o.Resources == "Invoices"));
			await scopes.SaveActiveTreeItemAsync();

			// Showing the page again reloads the tree, with the scope under its server as
			// "Local/Sales".
			scopes = ShowScopes();
			Assert.Equal(new[] { "Local", "Local/Sales" }, scopes.TreeItems.Select(o => o.FullName));
			scopes.ActiveTreeItem = scopes.TreeItems.Single(o => o.IsAuthorizationScope);
			await scopes.SelectTreeItemAsync();
			var scope = scopes.ActiveAuthorizationScope;
			Assert.Equal("Sales", scope.Name);
			Assert.True(scope.RequireActiveUser);
			Assert.Equal("Orders Read role clerk", string.Join("; ", scope.AuthorizationScopeResourceActions.Select(o => o.Resources + " " + o.Actions + " " + string.Join(",", o.AuthorizationScopeResourceActionClaims.Select(c => c.ClaimType + " " + c.Value)))));
			Assert.Equal("alice", scope.AuthorizationScopeUsers.Single().UserId);
			Assert.Contains("\"Value\":\"clerk\"", scope.AuthorizationScopeUsers.Single().UserClaims);
			Assert.Contains("\"Name\":\"Sales\"", scopes.JsonContent);

			// A No answer refuses removing the item straight from the tree, so the tree is
			// unchanged. Delay makes that answer arrive a moment after the remove call.
			_Dialogs.Answer = "No";
			_Dialogs.Delay = 1;
			scopes.TreeItems.Remove(scopes.TreeItems.Single(o => o.IsAuthorizationScope));
			Assert.Equal(new[] { "Local", "Local/Sales" }, scopes.TreeItems.Select(o => o.FullName));
			_Dialogs.Answer = "Yes";
			await scopes.DeleteActiveTreeItemAsync();
			// Two confirmations: one from the refused tree removal and one from the delete
			// answered Yes.
			Assert.Equal(2, _Dialogs.Messages.Count(o => o == "Remove item: Sales: Are you sure?"));
			Assert.Equal(new[] { "Local" }, scopes.TreeItems.Select(o => o.FullName));
			Assert.Null(scopes.ActiveAuthorizationScope);
		}

		[Fact]
		public async Task AuthorizeUserTellsWhetherTheScopeGrantsTheRequest()
		{
			var scopes = await AddScopeAsync("Authorize");
			var requests = new[] { "alice Orders Read", "bob Orders Read", "alice Orders Delete" };
			foreach (var request in requests.Select(o => o.Split(' ')))
			{
				scopes.AuthorizationContext.UserName = request[0];
				scopes.AuthorizationContext.Resource = request[1];
				scopes.AuthorizationContext.Action = request[2];
				await scopes.AuthorizeUserAsync();
			}

			// alice has clerk and Orders Read is allowed, so it succeeds. bob is no user of the
			// scope, so it fails. Delete matches no action and falls to the Deny default, so it
			// fails too.
			Assert.Equal(new[] { "Authorization - Success", "Authorization - Failed", "Authorization - Failed" }, _Dialogs.Messages.Where(o => o.StartsWith("Authorization")).Select(o => o.Split(':')[0]));
			Assert.Null(AuthorizationManager.SystemContext.Current.DataPortalStrategyFacade.MasterServerConnection);
		}
	}
}
