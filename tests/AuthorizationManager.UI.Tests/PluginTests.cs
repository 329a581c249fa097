/*
 * Drives the plug-in through IPlugin as a host would, against a fresh database per test.
 * StartAsync puts a UI system context with message-recording dialogs in place and starts the
 * messenger. It subscribes so that _FilterContext keeps the content last sent by the filter panel,
 * then initializes the plug-in on a new catalog and saves two scopes with their users.
 * GetUsersAsync passes that filter context to the plug-in and renders the result as its type,
 * followed by each user id with the scope lines of Data1. Dispose clears the data portal's server
 * connections after each test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Xunit;
using Zendenia.AuthorizationManager.UI.Bootstrap;
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels;
using Zendenia.IdentityManager;
using Zendenia.IdentityManager.Data;
using Zendenia.IdentityManager.UI.Entities;
using Zendenia.IdentityManager.UI.Messaging;
using Zendenia.UI;
using Zendenia.UI.Dialogs;

namespace Zendenia.AuthorizationManager.UI.Tests
{
	/// <summary>
	/// Drives the plug-in as its host product does, on a new database of the local storage stand-in:
	/// scopes Sales (alice, active, and bob) and Support (bob).
	/// </summary>
	[Collection("Host")]
	public class PluginTests : IDisposable
	{
		#region Host

		private class Dialogs : IMessageDialog
		{
			public readonly List<string> Messages = new List<string>();
			public Task ShowMessageAsync(MessageContext message)
			{
				// Messages are recorded under a lock; this dialog never adds an answer.
				lock (this.Messages)
					this.Messages.Add(message.Title + ": " + message.Message);
				return Task.FromResult(true);
			}
		}

		private readonly Dialogs _Dialogs = new Dialogs();
		private readonly IPlugin _Plugin = new Plugin();
		/// <summary>
		/// Stays null until the filter panel publishes a message, and is then passed to every
		/// GetUsersAsync call.
		/// </summary>
		private string _FilterContext;

		private async Task<AuthorizationScopeCollection> StartAsync()
		{
			Zendenia.UI.SystemContext.Current = new Zendenia.UI.SystemContext() { DialogManager = new DialogManager(null, null, _Dialogs, _Dialogs, null, null, null) };
			new MessengerPluginBootstrap().Run();
			EventManager.IsEnabled = true;
			// Messages from any other sender keep the current value.
			Mvx.Resolve<IMvxMessenger>().Subscribe<PluginMessage>(o => _FilterContext = o.Sender is FilterViewModel ? o.Content : _FilterContext);
			// A new catalog name on every run, so each test starts on an empty database.
			await _Plugin.InitializeAsync("initial catalog=Plugin" + Guid.NewGuid().ToString("N"));
			var scopes = new AuthorizationScopeCollection { new AuthorizationScope { Name = "Sales" }, new AuthorizationScope { Name = "Support" } };
			scopes[0].AddUser("alice");
			// Only alice in Sales is active; every other membership is listed as (Inactive) below.
			scopes[0].AuthorizationScopeUsers[0].IsActive = true;
			scopes[0].AddUser("bob");
			scopes[1].AddUser("bob");
			// Returns the saved scopes with their ids, which tests use to choose a scope in the
			// filter.
			return await scopes.SaveItemsAsync();
		}

		private static T Show<T>(string userId) where T : Zendenia.IdentityManager.UI.ViewModels.PluginViewModelBase, new()
		{
			var viewModel = new T();
			viewModel.Init(new ContextParameter { UserId = userId });
			viewModel.Start();
			// Start loads asynchronously, so wait until the view model is idle before a test reads
			// it.
			WaitFor(() => !viewModel.IsBusy);
			return viewModel;
		}

		private static void WaitFor(Func<bool> condition)
		{
			// Polls up to 1500 times at 20 ms, about 30 seconds; the final assert makes a timeout
			// fail the test.
			for (var i = 0; i < 1500 && !condition(); i++)
				Thread.Sleep(20);
			Assert.True(condition());
		}

		private async Task<string> GetUsersAsync(string textFilter, params string[] userIds)
		{
			var result = await _Plugin.GetUsersAsync(_FilterContext, userIds, textFilter, null, false);
			// Data1 holds one line per scope; the lines are joined with commas, for example Sales
			// (Inactive), Support (Inactive).
			return result.Type + ": " + string.Join("; ", result.Users.Select(o => o.Id + " " + o.Data1.Replace(Environment.NewLine, ", ")));
		}

		public void Dispose()
		{
			AuthorizationManager.SystemContext.Current.DataPortalStrategyFacade.ServerConnections.Clear();
		}

		#endregion

		[Fact]
		public async Task GetUsersAsyncFindsTheHostsUsersOrThoseOfTheFilterPanelsScopeWithAllTheirScopes()
		{
			var scopes = await StartAsync();
			// With no scope chosen in the filter, only host users who belong to a scope come back;
			// carol is in none and is left out.
			Assert.Equal("FilteredUsers: alice Sales", await GetUsersAsync(null, "alice", "carol"));

			var filter = Show<FilterViewModel>(null);
			Assert.Equal(new[] { "Sales", "Support" }, filter.AuthorizationScopes.Select(o => o.Name));
			// Choosing Support in the filter panel changes the filter context: the host's ids are
			// then ignored, and the scope's users come back with all of their scopes.
			filter.FilterContext.AuthorizationScopeId = scopes[1].AuthorizationScopeId;
			Assert.True(filter.CanClearAuthorizationScope);
			Assert.Equal("AllUsers: bob Sales (Inactive), Support (Inactive)", await GetUsersAsync(null, "alice"));
			// Passing a text filter changes the result type to UserFilter.
			Assert.Equal("UserFilter: bob Sales (Inactive), Support (Inactive)", await GetUsersAsync("b", "bob"));

			filter.ClearAuthorizationScope();
			// With the scope cleared, the host's ids apply again; carol belongs to no scope, so
			// the list is empty.
			Assert.Equal("FilteredUsers: ", await GetUsersAsync(null, "carol"));
		}

		[Fact]
		public async Task TheUserEditorAddsAndRemovesScopeMembershipWithClaimsAndSavesOnLogin()
		{
			await StartAsync();
			var editor = Show<UserViewModel>("carol");
			// carol belongs to no scope yet.
			Assert.Equal(new[] { false, false }, editor.AuthorizationScopes.Select(o => o.IsSelected));
			var support = editor.AuthorizationScopes.Single(o => o.Name == "Support");
			support.IsSelected = true;
			// Selecting Support gives carol a membership; the claim added next gets the type role
			// and the value clerk.
			await editor.SelectAsync(support);
			editor.AddUserClaim();
			editor.ActiveUserClaims[0].Value = "clerk";
			// The editor saves when the host publishes the login message for this user; the wait
			// lets that save finish.
			Mvx.Resolve<IMvxMessenger>().Publish(new UserMessage(this, UserMessageType.Login, "carol"));
			WaitFor(() => !editor.IsBusy);

			editor = Show<UserViewModel>("carol");
			// A new editor reloads from the database, so this shows the save took place.
			Assert.Equal(new[] { false, true }, editor.AuthorizationScopes.Select(o => o.IsSelected));
			Assert.Equal("Support", editor.Title);
			Assert.Equal("role clerk", string.Join(", ", editor.ActiveUserClaims.Select(o => o.ClaimType + " " + o.Value)));
			Assert.Equal("FilteredUsers: carol Support (Inactive)", await GetUsersAsync(null, "carol"));

			editor = Show<UserViewModel>("bob");
			var sales = editor.AuthorizationScopes.Single(o => o.Name == "Sales");
			// Unselecting Sales removes bob from it on the next login save, leaving him in Support
			// only.
			sales.IsSelected = false;
			await editor.SelectAsync(sales);
			Mvx.Resolve<IMvxMessenger>().Publish(new UserMessage(this, UserMessageType.Login, "bob"));
			WaitFor(() => !editor.IsBusy);
			Assert.Equal("FilteredUsers: alice Sales; bob Support (Inactive)", await GetUsersAsync(null, "alice", "bob"));
			// No dialog was shown during either save.
			Assert.Empty(_Dialogs.Messages);
		}

		[Fact]
		public async Task DeleteUsersAsyncRemovesTheUsersFromEveryScope()
		{
			await StartAsync();
			// Returns null both for a list that includes carol, who is in no scope, and for null.
			Assert.Null(await _Plugin.DeleteUsersAsync(new[] { "bob", "carol" }));
			Assert.Null(await _Plugin.DeleteUsersAsync(null));
			// bob is gone from both scopes, while alice stays in Sales.
			Assert.Equal("FilteredUsers: alice Sales", await GetUsersAsync(null, "alice", "bob"));
		}
	}
}
