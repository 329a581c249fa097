// Example host of Zendenia.AuthorizationManager.UI (006): does what a desktop host does (presenter, regions, dialogs), without views, and drives the view models the way a user would.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.UI;
using Zendenia.AuthorizationManager.UI.Bootstrap;
using Zendenia.AuthorizationManager.UI.ViewModels;
using Zendenia.UI;
using Zendenia.UI.Configuration;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Navigation;
using Zendenia.UI.Presenters;
using Zendenia.UI.ViewModels;
using Zendenia.UI.Views;

namespace AuthorizationManager.UI.Example
{
	/// <summary>
	/// Starts the application on an empty work folder, reads the news, connects to a server on the
	/// local storage stand-in, adds a scope with a resource action, a resource item, claims, a user
	/// and an export, saves it, authorizes users against it and exports it.
	/// </summary>
	internal static class Program
	{
		#region Host

		/// <summary>
		/// Keeps the view shown in each region.
		/// </summary>
		private class Regions : IRegionManager
		{
			/// <summary>
			/// Region names are compared ignoring case. Each region holds one view, and showing
			/// another replaces it.
			/// </summary>
			public readonly Dictionary<string, object> Views = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			public object GetRegionContainer(object container, string regionName) { return container; }
			/// <summary>
			/// A region without a view gives null, not an empty array.
			/// </summary>
			public object[] GetViews(object container, string regionName) { lock (this.Views) return this.Views.TryGetValue(regionName, out var view) ? new[] { view } : null; }
			public bool RemoveView(object container, string regionName) { lock (this.Views) return this.Views.Remove(regionName); }
			public bool ShowView(object container, string regionName, object view) { lock (this.Views) this.Views[regionName] = view; return true; }
			public bool CanShowView(object container, string regionName) { return true; }
			/// <summary>
			/// Casts to View because every view comes from Presenter.CreateView. The lock guards
			/// the dictionary, since view models that start on their own may show views while Main
			/// is reading.
			/// </summary>
			public IViewModel this[string regionName] { get { lock (this.Views) return this.Views.TryGetValue(regionName, out var view) ? ((View)view).ViewModel : null; } }
		}

		private class View : ViewManager, IViewModelProvider
		{
			public IViewModel ViewModel { get; set; }
		}

		private class Presenter : RegionPresenterBase, IMvxViewPresenter
		{
			/// <summary>
			/// There is no window, so the presenter stands as the main window, and closing the
			/// application does nothing.
			/// </summary>
			public override object MainWindow { get { return this; } }
			public override void CloseApplication() { }
			public override object CreateView(MvxViewModelRequest request)
			{
				// The view model is created by reflection, so its type needs a public
				// parameterless constructor. Init gets the request's parameters before Start runs,
				// and the View wrapping the view model is what the region stores.
				var viewModel = (IMvxViewModel)Activator.CreateInstance(request.ViewModelType);
				var view = new View() { ViewModel = (IViewModel)viewModel };
				viewModel.CallBundleMethods("Init", new MvxBundle(request.ParameterValues));
				viewModel.Start();
				return view;
			}
		}

		/// <summary>
		/// Prints every message and answers it with its default option; answers the save dialog
		/// with the name the example sets.
		/// </summary>
		private class Dialogs : IFileDialog, IMessageDialog
		{
			public string SaveFileName;

			public Task OpenFilesAsync(OpenFileDialogContext context)
			{
				// Completes without choosing anything; the context is left unchanged.
				return Task.FromResult(true);
			}
			public Task SaveFileAsync(SaveFileDialogContext context)
			{
				Console.WriteLine("  save dialog -> " + this.SaveFileName);
				// Main must set SaveFileName before any export that opens the save dialog.
				context.FileName = this.SaveFileName;
				return Task.FromResult(true);
			}
			public Task ShowMessageAsync(MessageContext message)
			{
				if (message.MessageOptions.Count > 0)
					message.Answers.Add(message.MessageOptions.DefaultMessageOption ?? message.MessageOptions[0]);
				// The answer is printed only when there were at least two options to choose from.
				Console.WriteLine("  message: " + message.Title + ": " + message.Message + (message.Answers.Count > 0 && message.MessageOptions.Count > 1 ? " -> " + message.Answers[0] : ""));
				return Task.FromResult(true);
			}
		}

		#endregion

		/// <summary>
		/// Static so that Main, the helpers and the ConfigurationContext all share the same
		/// regions.
		/// </summary>
		private static readonly Regions _Regions = new Regions();

		private static void Main()
		{
			// The folder is deleted with its contents and recreated, so each run starts with no
			// configuration or exports from an earlier run.
			var folder = Path.Combine(Path.GetTempPath(), "AuthorizationManager.UI.Example");
			if (Directory.Exists(folder))
				Directory.Delete(folder, true);
			Directory.CreateDirectory(folder);
			Console.WriteLine("Work folder: " + folder);

			// What the host registers; the storage comes from the <unity> section of the exe's config.
			var dialogs = new Dialogs();
			// Local storage is rooted in the work folder, which is where UserConfiguration.json is
			// read from further down.
			Zendenia.SystemContext.Current.LocalStorageManager = new Zendenia.IO.StorageManager(new Zendenia.IO.FileSystemStorage(folder));
			// The region manager given to ConfigurationContext is _Regions, so views shown by the
			// application land in the dictionary that Main reads.
			Zendenia.UI.SystemContext.Current = new Zendenia.UI.SystemContext()
			{
				ApplicationManager = new ApplicationManager(),
				NavigationManager = new NavigationManager(),
				ConfigurationContext = new ConfigurationContext(_Regions),
				DialogManager = new DialogManager(dialogs, null, dialogs, dialogs, null, null, null)
			};
			new MessengerPluginBootstrap().Run();
			// Navigation requests reach Presenter through this dispatcher, and the presenter
			// creates the views and their view models.
			Mvx.RegisterSingleton<IMvxViewDispatcher>(new MvxViewDispatcher(new Presenter(), null));
			Mvx.RegisterSingleton<IMvxViewsContainer>(new MvxViewsContainer());
			EventManager.IsEnabled = true;
			new App();
			Mvx.Resolve<IMvxAppStart>().Start();
			Zendenia.UI.SystemContext.Current.ApplicationManager.SetupCompleted = true;

			// The start page must already be in CenterContent once Start returns; the cast throws
			// if another view model is there.
			var start = (StartViewModel)_Regions["CenterContent"];
			// Either the news becoming visible or the navigation pane appearing counts as the
			// start page having finished.
			WaitFor(() => start.NewsIsVisible || _Regions["LeftContent"] != null);
			// Prints only the first line of the news that contains an h1 tag. The null-conditional
			// operators print nothing when there is no news.
			Console.WriteLine("Started: version " + start.Version + ", news shown " + start.NewsIsVisible + ": " + start.NewsHtml?.Split('\n').FirstOrDefault(o => o.Contains("<h1>"))?.Trim());
			start.UnsubscribeToNewsAsync().Wait();
			// Prints the user configuration file from the work folder as it stands after the
			// unsubscribe.
			Console.WriteLine("Unsubscribed from the news; shown: " + Shown() + "; " + File.ReadAllText(Path.Combine(folder, "UserConfiguration.json")));

			// Connect to a server: the tool bar opens the server page, which redirects once connected.
			((ToolViewModel)_Regions["HeaderContent"]).ConnectToServer();
			// Read right away without WaitFor, so the server page must already be shown when
			// ConnectToServer returns.
			var server = (ServerViewModel)_Regions["CenterContent"];
			server.AddServerAsync().Wait();
			Console.WriteLine("Added a server connection: " + server.ActiveServerConnection.Name + " (" + server.ActiveServerConnection.ConnectionTypeId + "), status " + server.StatusMessage);
			// The name and data source of the active connection are changed and saved before
			// connecting.
			server.ActiveServerConnection.Name = "Local";
			server.ActiveServerConnection.DataSource = "Authorization";
			server.SaveUserConfigurationAsync().Wait();
			Console.WriteLine("Named it and gave it a database, saved: status " + server.StatusMessage);
			// Connecting puts the dashboard into CenterContent, which is read next.
			server.ConnectToServerAsync().Wait();
			var dashboard = (DashboardViewModel)_Regions["CenterContent"];
			// The overview is filled after the dashboard is shown, hence the wait.
			WaitFor(() => dashboard.OverView != null);
			Console.WriteLine("Connected; shown: " + Shown() + "; authorization scopes: " + dashboard.OverView.AuthorizationScopeCount);

			// The scope tree and a new scope.
			((NavigationViewModel)_Regions["LeftContent"]).ShowPage(PageType.Security);
			var scopes = (AuthorizationScopeViewModel)_Regions["CenterContent"];
			// The scope page loads its tree after it is shown; the tree is printed only once the
			// page is no longer busy.
			WaitFor(() => !scopes.IsBusy);
			PrintTree("Scope tree", scopes);
			// Single throws unless the tree has exactly one server item.
			scopes.ActiveTreeItem = scopes.TreeItems.Single(o => o.IsServer);
			// The server is made active and selected before the add, and the tree item is selected
			// again after it; ActiveAuthorizationScope is read next.
			scopes.SelectTreeItemAsync().Wait();
			scopes.AddTreeItemAsync().Wait();
			scopes.SelectTreeItemAsync().Wait();
			PrintTree("Added a scope on the server", scopes);

			// The active scope is edited directly, and these edits are what
			// SaveActiveTreeItemAsync stores.
			var scope = scopes.ActiveAuthorizationScope;
			scope.Name = "Sales";
			scope.RequireActiveUser = true;
			scope.DefaultResourceActionAccessLevel = AuthorizationScopeAccessLevel.Deny;
			// Each Add call is followed by edits to the matching active entry. Index 0 is the
			// first claim of the active resource action or resource item, which the add call just
			// before created.
			scopes.AddResourceAction();
			scopes.ActiveResourceAction.Resources = "Orders";
			scopes.ActiveResourceAction.Actions = "Read";
			scopes.ActiveResourceAction.AccessLevel = ResourceAccessLevel.Editable;
			scopes.AddClaim();
			scopes.ActiveResourceAction.AuthorizationScopeResourceActionClaims[0].ClaimType = "role";
			scopes.ActiveResourceAction.AuthorizationScopeResourceActionClaims[0].Value = "clerk";
			scopes.AddResourceItem();
			scopes.ActiveResourceItem.Resource = "Orders";
			scopes.ActiveResourceItem.ResourceItemId = "42";
			scopes.ActiveResourceItem.Actions = "Read";
			scopes.ActiveResourceItem.AccessLevel = ResourceAccessLevel.Editable;
			scopes.AddItemClaim();
			scopes.ActiveResourceItem.AuthorizationScopeResourceItemClaims[0].ClaimType = "role";
			scopes.ActiveResourceItem.AuthorizationScopeResourceItemClaims[0].Value = "manager";
			scopes.AddUser();
			// EditUser on the scope's first user makes it the ActiveUser that the next lines
			// change.
			scopes.EditUser(scope.AuthorizationScopeUsers[0]);
			scopes.ActiveUser.UserId = "alice";
			scopes.AddUserClaim();
			scopes.ActiveUserClaims[0].Value = "clerk";
			scopes.AddExport();
			// The export file is written to the empty work folder, which is why CreateMissingFile
			// is set.
			scope.AuthorizationScopeExports[0].FilePath = Path.Combine(folder, "Sales.json");
			scope.AuthorizationScopeExports[0].CreateMissingFile = true;
			scope.AuthorizationScopeExports[0].IncludeUserItems = true;
			scopes.SaveActiveTreeItemAsync().Wait();
			scopes.SelectTreeItemAsync().Wait();
			PrintTree("Edited the scope, saved and loaded it again", scopes);
			PrintScope(scopes.ActiveAuthorizationScope);

			// Authorize users against the scope.
			Authorize(scopes, "alice", "Orders", "Read", null);
			Authorize(scopes, "alice", "Orders", "Delete", null);
			Authorize(scopes, "bob", "Orders", "Read", null);
			Authorize(scopes, "alice", "Orders", "Read", "42");

			// Export to the files of the export entries, and as JSON through the save dialog.
			scopes.ExportToFilesAsync().Wait();
			// The file length is read right after the export, so the export must have created the
			// file by the time it returns.
			Console.WriteLine("Exported to the files of the exports: Sales.json, " + new FileInfo(Path.Combine(folder, "Sales.json")).Length + " bytes");
			// Set before the export because that export gets its file name from the save dialog.
			dialogs.SaveFileName = Path.Combine(folder, "Sales.txt");
			scopes.JsonContentIncludeResourceItems = true;
			scopes.ExportJsonContentAsync().Wait();
			Console.WriteLine("Exported as JSON with the resource items, without the users: " + new FileInfo(dialogs.SaveFileName).Length + " bytes");
			Console.WriteLine(File.ReadAllText(dialogs.SaveFileName));
		}

		/// <summary>
		/// All four context fields are set on every call, including a null ResourceItemId, so
		/// nothing carries over from the previous call.
		/// </summary>
		private static void Authorize(AuthorizationScopeViewModel scopes, string userName, string resource, string action, string resourceItemId)
		{
			scopes.AuthorizationContext.UserName = userName;
			scopes.AuthorizationContext.Resource = resource;
			scopes.AuthorizationContext.Action = action;
			scopes.AuthorizationContext.ResourceItemId = resourceItemId;
			Console.WriteLine("Authorize " + userName + " for " + resource + "/" + action + (resourceItemId == null ? "" : " of item " + resourceItemId) + ":");
			scopes.AuthorizeUserAsync().Wait();
		}

		private static string Shown()
		{
			// Each region is listed with its view model's type name, or with nothing when the
			// region is empty.
			return string.Join(", ", new[] { "HeaderContent", "LeftContent", "CenterContent" }.Select(o => o + " = " + _Regions[o]?.GetType().Name));
		}

		private static void PrintTree(string step, AuthorizationScopeViewModel scopes)
		{
			Console.WriteLine(step + ": " + scopes.Title);
			foreach (var item in scopes.TreeItems)
				Console.WriteLine("  " + (item == scopes.ActiveTreeItem ? "* " : "  ") + item.FullName + " (" + item.ItemTooltip + ")");
		}

		private static void PrintScope(Zendenia.AuthorizationManager.UI.Entities.AuthorizationScope scope)
		{
			Console.WriteLine("  scope " + scope.AuthorizationScopeId + " " + scope.Name + ", requires an active user " + scope.RequireActiveUser + ", default action level " + scope.DefaultResourceActionAccessLevel);
			foreach (var item in scope.AuthorizationScopeResourceActions)
				Console.WriteLine("    action " + item.Resources + "/" + item.Actions + " " + item.AccessLevel + " when " + string.Join(", ", item.AuthorizationScopeResourceActionClaims.Select(o => o.ClaimType + " " + o.ComparisonOperator + " " + o.Value)));
			foreach (var item in scope.AuthorizationScopeResourceItems)
				Console.WriteLine("    item " + item.Resource + " " + item.ResourceItemId + "/" + item.Actions + " " + item.AccessLevel + " when " + string.Join(", ", item.AuthorizationScopeResourceItemClaims.Select(o => o.ClaimType + " " + o.ComparisonOperator + " " + o.Value)));
			foreach (var item in scope.AuthorizationScopeUsers)
				Console.WriteLine("    user " + item.UserId + (item.IsActive ? " (active)" : "") + " claims " + item.UserClaims);
			foreach (var item in scope.AuthorizationScopeExports)
				Console.WriteLine("    export to " + Path.GetFileName(item.FilePath) + (item.CreateMissingFile ? " (created when missing)" : ""));
		}

		/// <summary>
		/// View models start on their own; the host waits for what it looks at next.
		/// </summary>
		private static void WaitFor(Func<bool> condition)
		{
			// Polls every 20 ms, up to 1500 times, which is about 30 seconds. The condition is
			// checked once more after the loop, so one that turns true during the last sleep still
			// passes; otherwise a TimeoutException is thrown.
			for (var i = 0; i < 1500 && !condition(); i++)
				Thread.Sleep(20);
			if (!condition())
				throw new TimeoutException();
		}
	}
}
