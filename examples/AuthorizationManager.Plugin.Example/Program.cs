// Example host of the AuthorizationManager plug-in (007): does what the host product Zendenia.IdentityManager does with it, without views.
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Zendenia.AuthorizationManager.UI.Bootstrap;
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.AuthorizationManager.UI.ViewModels;
using Zendenia.IdentityManager;
using Zendenia.IdentityManager.Data;
using Zendenia.IdentityManager.UI.Entities;
using Zendenia.IdentityManager.UI.Messaging;
using Zendenia.IdentityManager.UI.ViewModels;
using Zendenia.UI;
using Zendenia.UI.Dialogs;

namespace AuthorizationManager.Plugin.Example
{
	/// <summary>
	/// Loads the plug-in, initializes it on a database of the local storage stand-in, filters the
	/// host's users by scope, adds a user to a scope with a claim in the plug-in's user editor, saves
	/// it when the host saves the user, and deletes users.
	/// </summary>
	internal static class Program
	{
		/// <summary>
		/// Prints every message and answers it with its default option.
		/// </summary>
		private class Dialogs : IMessageDialog
		{
			public Task ShowMessageAsync(MessageContext message)
			{
				if (message.MessageOptions.Count > 0)
					message.Answers.Add(message.MessageOptions.DefaultMessageOption ?? message.MessageOptions[0]);
				Console.WriteLine("  message: " + message.Title + ": " + message.Message);
				return Task.FromResult(true);
			}
		}

		private static readonly string[] _HostUsers = { "alice", "bob", "carol" };
		private static string _FilterContext;
		private static int _Changes;

		private static void Main()
		{
			MainAsync().Wait();
		}

		private static async Task MainAsync()
		{
			// What the host registers for the plug-in's view models.
			var dialogs = new Dialogs();
			Zendenia.UI.SystemContext.Current = new Zendenia.UI.SystemContext() { DialogManager = new DialogManager(null, null, dialogs, dialogs, null, null, null) };
			new MessengerPluginBootstrap().Run();
			EventManager.IsEnabled = true;
			var messenger = Mvx.Resolve<IMvxMessenger>();
			var token = messenger.Subscribe<PluginMessage>(OnPluginMessage);

			// The host loads the plug-in by its type name and initializes it on the context the administrator entered.
			var plugin = (IPlugin)Activator.CreateInstance(Type.GetType("Zendenia.AuthorizationManager.UI.Plugin, Zendenia.AuthorizationManager.UI", true));
			Console.WriteLine("Plug-in " + plugin.Title + ", column " + plugin.DataColumnCaption1 + ", default context: " + plugin.DefaultContext);
			await plugin.InitializeAsync("data source=localhost;initial catalog=AuthorizationManager;integrated security=true");

			// Two scopes, as an administrator of the AuthorizationManager adds them; bob is in Support.
			var scopes = new AuthorizationScopeCollection { new AuthorizationScope { Name = "Sales", IsEnabled = true }, new AuthorizationScope { Name = "Support", IsEnabled = true } };
			scopes[1].AddUser("bob");
			scopes = await scopes.SaveItemsAsync();
			Console.WriteLine("Scopes in the database: " + string.Join(", ", scopes.Select(o => o.AuthorizationScopeId + " " + o.Name)));
			await PrintUsersAsync(plugin, "The host's users", null);

			// The filter panel: choosing a scope sends the filter context to the host.
			var filter = (FilterViewModel)Show(plugin.FilterViewModelType, null);
			WaitFor(() => filter.AuthorizationScopes != null && !filter.IsBusy);
			Console.WriteLine("Filter panel lists: " + string.Join(", ", filter.AuthorizationScopes.Select(o => o.Name)));
			filter.FilterContext.AuthorizationScopeId = scopes.Single(o => o.Name == "Support").AuthorizationScopeId;
			await PrintUsersAsync(plugin, "Filtered by Support", null);

			// The user editor of alice: she joins Sales with a role claim; the host saves her and sends Login.
			var editor = (UserViewModel)Show(plugin.EditViewModelType, "alice");
			WaitFor(() => editor.AuthorizationScopes != null && !editor.IsBusy);
			Console.WriteLine("User editor of " + editor.UserId + ": " + string.Join(", ", editor.AuthorizationScopes.Select(o => o.Name + (o.IsSelected ? " [x]" : " [ ]"))));
			var sales = editor.AuthorizationScopes.Single(o => o.Name == "Sales");
			sales.IsSelected = true;
			await editor.SelectAsync(sales);
			editor.ActiveUser.IsActive = true;
			editor.AddUserClaim();
			editor.ActiveUserClaims[0].Value = "clerk";
			Console.WriteLine("Selected " + editor.Title + "; user " + editor.ActiveUser.UserId + " with claims " + editor.ActiveUser.UserClaims + "; the editor told the host of " + _Changes + " changes");
			messenger.Publish(new UserMessage(null, UserMessageType.Login, "alice"));
			WaitFor(() => !editor.IsBusy);
			editor = (UserViewModel)Show(plugin.EditViewModelType, "alice");
			WaitFor(() => editor.AuthorizationScopes != null && !editor.IsBusy);
			Console.WriteLine("Saved on Login; the editor of " + editor.UserId + " again: " + string.Join(", ", editor.AuthorizationScopes.Select(o => o.Name + (o.IsSelected ? " [x]" : " [ ]"))) + "; claims " + editor.ActiveUser.UserClaims);

			filter.FilterContext.AuthorizationScopeId = sales.AuthorizationScopeId;
			await PrintUsersAsync(plugin, "Filtered by Sales", null);
			await PrintUsersAsync(plugin, "Filtered by Sales and the text \"a\"", "a");
			filter.ClearAuthorizationScope();
			await PrintUsersAsync(plugin, "Filter cleared", null);

			// The host deletes two users.
			var result = await plugin.DeleteUsersAsync(new[] { "alice", "bob" });
			Console.WriteLine("Deleted alice and bob: " + (result == null ? "done" : result.Type + " " + result.ErrorMessage));
			await PrintUsersAsync(plugin, "The host's users", null);
			token.Dispose();
		}

		/// <summary>
		/// Creates a plug-in view model the way the host shows it, with the user it edits.
		/// </summary>
		private static PluginViewModelBase Show(Type viewModelType, string userId)
		{
			var viewModel = (PluginViewModelBase)Activator.CreateInstance(viewModelType);
			viewModel.Init(new ContextParameter { UserId = userId });
			viewModel.Start();
			return viewModel;
		}

		private static void OnPluginMessage(PluginMessage message)
		{
			if (!(message.Sender is FilterViewModel))
			{
				_Changes++;
				return;
			}
			Console.WriteLine("  filter panel: " + message.PluginMessageType + " " + message.Content);
			_FilterContext = message.Content;
		}

		private static async Task PrintUsersAsync(IPlugin plugin, string step, string textFilter)
		{
			var result = await plugin.GetUsersAsync(_FilterContext, _HostUsers, textFilter, null, false);
			Console.WriteLine(step + ": " + result.Type);
			foreach (var user in result.Users)
				Console.WriteLine("  " + user.Id + ": " + user.Data1.Replace(Environment.NewLine, "; "));
		}

		/// <summary>
		/// View models start on their own; the host waits for what it looks at next.
		/// </summary>
		private static void WaitFor(Func<bool> condition)
		{
			for (var i = 0; i < 1500 && !condition(); i++)
				Thread.Sleep(20);
			if (!condition())
				throw new TimeoutException();
		}
	}
}
