/*
 * Lets one user be assigned to authorization scopes, and lets the resource actions and claims of
 * each scope, plus the user's own claims and context, be edited. StartAsync reads the user id,
 * subscribes to user messages, fills the claim and option lists, loads all scopes and attaches
 * this user's scope-user rows to a copy of them. Selecting or showing a scope loads its resource
 * actions and then their claims before it becomes ActiveAuthorizationScope. That assignment moves
 * the event handlers to the new scope and sets ActiveUser, whose claims and context are
 * deserialized into editable properties. Edits to user claims are serialized straight back onto
 * ActiveUser, and any change to the active scope sends a Changed plugin message. Login messages
 * stamp and save the scopes for the new user id, and logout messages reload the scopes for a
 * different user.
 */
using System;
using System.Collections.Generic;
using Zendenia.Business;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.UI.Entities;
using Zendenia.Collections;
using Zendenia.Data;
using Zendenia.Security;
using Zendenia.Serialization;
using Zendenia.UI;
using Zendenia.AuthorizationManager.UI.ViewModels;
using Zendenia.IdentityManager.Data;
using Zendenia.IdentityManager.UI.Entities;
using Zendenia.IdentityManager.UI.Messaging;
using Zendenia.IdentityManager.UI.ViewModels;
using Zendenia.UI.Dialogs;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using System.Threading.Tasks;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	/// <summary>
	/// ContextParameter, ViewModelResources, OnPluginMessage and the StartAsync override all come
	/// from PluginViewModelBase.
	/// </summary>
	public class UserViewModel : PluginViewModelBase
	{
		#region Declarations

			private string _UserId;
			private AuthorizationScopeCollection _AuthorizationScopes;
			/// <summary>
			/// Event handlers are attached to this scope, so replace it only through the property,
			/// which moves them.
			/// </summary>
			private AuthorizationScope _ActiveAuthorizationScope;
			private AuthorizationScopeUser _ActiveUser;
			/// <summary>
			/// Editable form of ActiveUser.UserClaims; every change is written back to the user as
			/// serialized text.
			/// </summary>
			private Entities.ClaimCollection _ActiveUserClaims;
			/// <summary>
			/// Holds the display text, indented when the value could be parsed, while ActiveUser
			/// keeps the raw value.
			/// </summary>
			private string _ActiveUserContext;
			private AuthorizationScopeResourceAction _ActiveResourceAction;
			private Zendenia.Security.ClaimCollection _ValidUserClaims;
			private Zendenia.Data.KeyValueCollection<string, MissingUserPolicy> _MissingUserPolicies;
			private Zendenia.Data.KeyValueCollection<string, ResourceItemActionPolicy> _ResourceItemActionPolicies;
			private Zendenia.Data.KeyValueCollection<string, AuthorizationScopeAccessLevel> _AuthorizationScopeAccessLevels;
			private ActionOptionCollection _ResourceActionOptions;
			private Zendenia.Data.KeyValueCollection<string, ResourceAccessLevel> _ResourceAccessLevels;
			private Zendenia.Data.KeyValueCollection<string, ComparisonOperator> _ComparisonOperators;
			private Zendenia.Security.ClaimCollection _ValidClaims;
			/// <summary>
			/// Starts true so the resource action list shows first; EditClaims sets it to false to
			/// show one action's claims instead.
			/// </summary>
			private bool _ResourceActionListIsVisible = true;

		#endregion

		#region Properties

			public string UserId
			{
				get { return _UserId; }
				set 
				{ 
					// Returning early avoids a PropertyChanged event when the same id is assigned
					// again.
					if (_UserId == value) return; 
					_UserId = value; 
					RaisePropertyChanged(nameof(UserId));
				}
			}

			public AuthorizationScopeCollection AuthorizationScopes
			{
				get { return _AuthorizationScopes; }
				private set 
				{ 
					_AuthorizationScopes = value; 
					RaisePropertyChanged(nameof(AuthorizationScopes));
				}
			}

			public AuthorizationScope ActiveAuthorizationScope
			{
				get { return _ActiveAuthorizationScope; }
				set 
				{ 
					// Unhook from the old scope first, otherwise its edits would keep sending
					// Changed messages after it stops being active.
					if (_ActiveAuthorizationScope != null) _ActiveAuthorizationScope.ChildChanged -= OnActiveAuthorizationScopeChildChanged;
					if (_ActiveAuthorizationScope != null) _ActiveAuthorizationScope.PropertyChanged -= OnActiveAuthorizationScopePropertyChanged;
					_ActiveAuthorizationScope = value;
					if (_ActiveAuthorizationScope != null) _ActiveAuthorizationScope.ChildChanged += OnActiveAuthorizationScopeChildChanged;
					if (_ActiveAuthorizationScope != null) _ActiveAuthorizationScope.PropertyChanged += OnActiveAuthorizationScopePropertyChanged;
					// Title and ActiveAuthorizationScopeUser are computed from the scope, so they
					// are notified with it.
					RaisePropertyChanged(nameof(ActiveAuthorizationScope));
					RaisePropertyChanged(nameof(ActiveAuthorizationScopeUser));
					RaisePropertyChanged(nameof(Title));
					// The user follows the new scope, and a null result clears the claims and
					// context editors.
					ActiveUser = ActiveAuthorizationScopeUser;
				}
			}

			public AuthorizationScopeUser ActiveAuthorizationScopeUser
			{
				get 
				{ 
					if (ActiveAuthorizationScope == null) return null;
					if (ActiveAuthorizationScope.AuthorizationScopeUsers == null) return null;
					// Only a scope with exactly one user row yields a user: 0 or 2 rows both give
					// null.
					if (ActiveAuthorizationScope.AuthorizationScopeUsers.Count != 1) return null;
					return ActiveAuthorizationScope.AuthorizationScopeUsers[0];
				}
			}

			public AuthorizationScopeUser ActiveUser
			{
				get { return _ActiveUser; }
				set 
				{ 
					// There is no equality check, so assigning the same user again re-reads its
					// claims and context.
					_ActiveUser = value; 
					RaisePropertyChanged(nameof(ActiveUser));
					RaisePropertyChanged(nameof(CanEditUser));
	                InitializeActiveUser();
				}
			}

			public Entities.ClaimCollection ActiveUserClaims
			{
				get { return _ActiveUserClaims; }
				private set 
				{ 
					// Same unhook-then-hook pattern as the scope: only the current collection's
					// child edits serialize into ActiveUser.
					if (_ActiveUserClaims != null) _ActiveUserClaims.ChildChanged -= OnActiveUserClaimsChildChanged;
					_ActiveUserClaims = value;
					if (_ActiveUserClaims != null) _ActiveUserClaims.ChildChanged += OnActiveUserClaimsChildChanged;
					RaisePropertyChanged(nameof(ActiveUserClaims));
				}
			}

			public string ActiveUserContext
			{
				get 
				{
					return _ActiveUserContext;
				}
				set 
				{ 
					// A value that deserializes to an object is shown re-serialized and indented.
					// A null result or a failed parse shows the raw text unchanged.
					string text;
    				try
				    {
	                    var o = Zendenia.Serialization.SerializerManager.Current.Deserialize(value);
        				if (o != null) text = Zendenia.Serialization.SerializerManager.Current.SerializeObject(o, Serialization.Formatting.Indented);
                        else text = value;
				    }
				    catch
				    {
                        text = value;
				    }
					// The comparison uses the formatted text, so input that differs only in layout
					// from the current text changes nothing and is not written to ActiveUser.
					if (_ActiveUserContext == text) return; 
					_ActiveUserContext = text; 
					RaisePropertyChanged(nameof(ActiveUserContext));
					// The user receives the raw value, not the indented display text.
					if (ActiveUser != null) ActiveUser.UserContext = value;
				}
			}

			public AuthorizationScopeResourceAction ActiveResourceAction
			{
				get { return _ActiveResourceAction; }
				set 
				{ 
					_ActiveResourceAction = value; 
					RaisePropertyChanged(nameof(ActiveResourceAction));
				}
			}

			public Zendenia.Security.ClaimCollection ValidUserClaims
			{
				get 
				{ 
					// Created lazily through the setter, so the first read raises PropertyChanged.
					// StartAsync fills it through ClaimManager.
					if (_ValidUserClaims == null) ValidUserClaims = new Zendenia.Security.ClaimCollection();
					return _ValidUserClaims; 
				}
				set 
				{ 
					_ValidUserClaims = value; 
					RaisePropertyChanged(nameof(ValidUserClaims));
				}
			}

			public string Title
			{
				get
				{
					if (ActiveAuthorizationScope == null) return string.Empty;
					return ActiveAuthorizationScope.Name;
				}
			}

			public bool CanEditUser
			{
                get
                {
                    // Editing is allowed whenever a scope-user row is active, and only then.
                    if (ActiveUser == null) return false;
                    return true;
                }
			}

			public Zendenia.Data.KeyValueCollection<string, MissingUserPolicy> MissingUserPolicies
			{
				get 
				{ 
					// Built from the enum values on first read and cached afterwards; the same
					// pattern is used by the other option lists below.
					if (_MissingUserPolicies == null) MissingUserPolicies = Zendenia.Data.KeyValueManager.FromEnum<MissingUserPolicy>();
					return _MissingUserPolicies; 
				}
				set 
				{ 
					_MissingUserPolicies = value; 
					RaisePropertyChanged(nameof(MissingUserPolicies));
				}
			}

			public Zendenia.Data.KeyValueCollection<string, ResourceItemActionPolicy> ResourceItemActionPolicies
			{
				get 
				{ 
					if (_ResourceItemActionPolicies == null) ResourceItemActionPolicies = Zendenia.Data.KeyValueManager.FromEnum<ResourceItemActionPolicy>();
					return _ResourceItemActionPolicies; 
				}
				set 
				{ 
					_ResourceItemActionPolicies = value; 
					RaisePropertyChanged(nameof(ResourceItemActionPolicies));
				}
			}

			public Zendenia.Data.KeyValueCollection<string, AuthorizationScopeAccessLevel> AuthorizationScopeAccessLevels
			{
				get 
				{ 
					if (_AuthorizationScopeAccessLevels == null) AuthorizationScopeAccessLevels = Zendenia.Data.KeyValueManager.FromEnum<AuthorizationScopeAccessLevel>();
					return _AuthorizationScopeAccessLevels; 
				}
				set 
				{ 
					_AuthorizationScopeAccessLevels = value; 
					RaisePropertyChanged(nameof(AuthorizationScopeAccessLevels));
				}
			}

			public ActionOptionCollection ResourceActionOptions
			{
				get { return _ResourceActionOptions; }
				set 
				{ 
					_ResourceActionOptions = value; 
					RaisePropertyChanged(nameof(ResourceActionOptions));
				}
			}

			public Zendenia.Data.KeyValueCollection<string, ResourceAccessLevel> ResourceAccessLevels
			{
				get 
				{ 
					if (_ResourceAccessLevels == null) ResourceAccessLevels = Zendenia.Data.KeyValueManager.FromEnum<ResourceAccessLevel>();
					return _ResourceAccessLevels; 
				}
				set 
				{ 
					_ResourceAccessLevels = value; 
					RaisePropertyChanged(nameof(ResourceAccessLevels));
				}
			}

			public Zendenia.Data.KeyValueCollection<string, ComparisonOperator> ComparisonOperators
			{
				get 
				{ 
					if (_ComparisonOperators == null) ComparisonOperators = Zendenia.Data.KeyValueManager.FromEnum<ComparisonOperator>();
					return _ComparisonOperators; 
				}
				set 
				{ 
					_ComparisonOperators = value; 
					RaisePropertyChanged(nameof(ComparisonOperators));
				}
			}

			public Zendenia.Security.ClaimCollection ValidClaims
			{
				get 
				{ 
					if (_ValidClaims == null) ValidClaims = new Zendenia.Security.ClaimCollection();
					return _ValidClaims; 
				}
				set 
				{ 
					_ValidClaims = value; 
					RaisePropertyChanged(nameof(ValidClaims));
				}
			}

			public bool ResourceActionListIsVisible
			{
				get { return _ResourceActionListIsVisible; }
				set 
				{ 
					_ResourceActionListIsVisible = value; 
					RaisePropertyChanged(nameof(ResourceActionListIsVisible));
				}
			}
		
		#endregion

		#region Commands

			public System.Windows.Input.ICommand AddResourceActionCommand
			{
				// Each read returns a new command object.
				get { return new MvxCommand(() => AddResourceAction()); }
			}

			/// <summary>
			/// A new action defaults to Query, enabled and valid for items. It gets an empty claims
			/// collection so AddClaim can add to it right away, then becomes the active action.
			/// </summary>
			public void AddResourceAction()
			{
				if (ActiveAuthorizationScope == null) return;
				var item = new AuthorizationScopeResourceAction
				{
					AccessLevel = ResourceAccessLevel.Query,
					IsEnabled = true,
					ValidForResourceActionItems = true
				};
				item.LoadAuthorizationScopeResourceActionClaims(new AuthorizationScopeResourceActionClaimCollection());
				// An unsaved scope has no id yet, so the action's id is left unset in that case.
				if (ActiveAuthorizationScope.AuthorizationScopeId.HasValue) item.AuthorizationScopeId = ActiveAuthorizationScope.AuthorizationScopeId.Value;
				// Adding to the active scope's list is a child change, so it sends a Changed
				// plugin message.
				ActiveAuthorizationScope.AuthorizationScopeResourceActions.Add(item);
				ActiveResourceAction = item;
			}

			public System.Windows.Input.ICommand DeleteResourceActionCommand
			{
				get { return new MvvmCross.Core.ViewModels.MvxCommand<AuthorizationScopeResourceAction>((item) => DeleteResourceAction(item)); }
			}

			public void DeleteResourceAction(AuthorizationScopeResourceAction item)
			{
				if (ActiveAuthorizationScope == null) return;
				if (item == null) return;
				ActiveAuthorizationScope.AuthorizationScopeResourceActions.Remove(item);
			}

			public System.Windows.Input.ICommand ShowResourceActionListCommand
			{
				get { return new MvvmCross.Core.ViewModels.MvxCommand(() => ShowResourceActionList()); }
			}

			public void ShowResourceActionList()
			{
				ResourceActionListIsVisible = true;
			}

			public System.Windows.Input.ICommand AddClaimCommand
			{
				get { return new MvvmCross.Core.ViewModels.MvxCommand(() => AddClaim()); }
			}

			public void AddClaim()
			{
				// Claims go to the active action, which EditClaims or AddResourceAction sets.
				if (ActiveResourceAction == null) return;
				var item = new AuthorizationScopeResourceActionClaim
				{
					IsEnabled = true
				};
				// The id is copied only when the action has already been saved.
				if (ActiveResourceAction.AuthorizationScopeResourceActionId.HasValue) item.AuthorizationScopeResourceActionId = ActiveResourceAction.AuthorizationScopeResourceActionId.Value;
				ActiveResourceAction.AuthorizationScopeResourceActionClaims.Add(item);
			}

			public System.Windows.Input.ICommand DeleteClaimCommand
			{
				get { return new MvvmCross.Core.ViewModels.MvxCommand<AuthorizationScopeResourceActionClaim>((item) => DeleteClaim(item)); }
			}

			public void DeleteClaim(AuthorizationScopeResourceActionClaim item)
			{
				if (ActiveResourceAction == null) return;
				if (item == null) return;
				ActiveResourceAction.AuthorizationScopeResourceActionClaims.Remove(item);
			}

			public System.Windows.Input.ICommand EditClaimsCommand
			{
				get { return new MvvmCross.Core.ViewModels.MvxCommand<AuthorizationScopeResourceAction>((item) => EditClaims(item)); }
			}

			/// <summary>
			/// Switches the view from the action list to this action's claims;
			/// ShowResourceActionList switches back.
			/// </summary>
			public void EditClaims(AuthorizationScopeResourceAction item)
			{
				if (ActiveAuthorizationScope == null) return;
				if (item == null) return;
                ActiveResourceAction = item;
                ResourceActionListIsVisible = false;
			}

			public System.Windows.Input.ICommand AddUserClaimCommand
			{
				get { return new MvvmCross.Core.ViewModels.MvxCommand(() => AddUserClaim()); }
			}

			public void AddUserClaim()
			{
				if (ActiveUserClaims == null) return;
				// New user claims start with the "role" claim type.
				var item = new Entities.Claim
				{
                    ClaimType = "role"
				};
				ActiveUserClaims.Add(item);
                OnUserClaimsChanged();
			}

			public System.Windows.Input.ICommand DeleteUserClaimCommand
			{
				get { return new MvvmCross.Core.ViewModels.MvxCommand<Entities.Claim>((item) => DeleteUserClaim(item)); }
			}

			public void DeleteUserClaim(Entities.Claim item)
			{
				if (ActiveUserClaims == null) return;
				if (item == null) return;
				ActiveUserClaims.Remove(item);
				OnUserClaimsChanged();
			}

			/// <summary>
			/// Serializes the whole collection onto ActiveUser after each add, delete or child
			/// edit. InitializeActiveUser sets the claims and the user together, so ActiveUser is
			/// set whenever the claims are.
			/// </summary>
			public void OnUserClaimsChanged()
			{
				if (ActiveUserClaims == null) return;
                ActiveUser.UserClaims = ActiveUserClaims.Serialize();
			}

			public System.Windows.Input.ICommand SelectCommand
			{
				get { return new MvvmCross.Core.ViewModels.MvxCommand<AuthorizationScope>(async (o) => await SelectAsync(o)); }
			}

			/// <summary>
			/// The view sets item.IsSelected before this runs. Selected: add a user row if there is
			/// none, load data, activate. Unselected: drop the user rows, clearing the active scope
			/// first if it shows this user.
			/// </summary>
			public async System.Threading.Tasks.Task SelectAsync(AuthorizationScope item)
			{
				BusyManager busyManager = null;
				try 
				{ 
					if (item == null) return;
                    // Created after the null check and disposed in finally, so the busy state ends
                    // on success, error or early return.
                    busyManager = new BusyManager(this);
                    if (item.IsSelected)
                    {
                        if (!item.HasUser)
                        {
						    // Select this item
						    item.AddUser(UserId);
                        }
                        // Actions must be loaded before their claims, since the claims are loaded
                        // through the action collection.
                        var task1 = item.LoadAuthorizationScopeResourceActionsAsync();
						await task1;

                        var task2 = item.AuthorizationScopeResourceActions.LoadAuthorizationScopeResourceActionClaimsAsync();
						await task2;

						// Set last so the view only sees the scope once its data is loaded.
						ActiveAuthorizationScope = item;
                    }
                    else
                    {
						// Unselect this item
                        if (item.HasUser)
                        {
                            if (ActiveUser != null)
                            {
                                // Compares with row 0, matching how ActiveAuthorizationScopeUser
                                // picks the scope's user.
                                if (ActiveUser.UserId == item.AuthorizationScopeUsers[0].UserId) ActiveAuthorizationScope = null;
                            }
                            item.AuthorizationScopeUsers.Clear();
                        }
                    }
				}
				catch (Exception ex) 
				{ 
                    // Errors are shown in a dialog instead of escaping the command.
                    await Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
				}
				finally
				{ 
					if (busyManager != null) busyManager.Dispose();
				}
			}

			public System.Windows.Input.ICommand ShowCommand
			{
				get { return new MvvmCross.Core.ViewModels.MvxCommand<AuthorizationScope>(async (o) => await ShowAsync(o)); }
			}

			/// <summary>
			/// Loads and activates a scope like SelectAsync but never adds or removes its user row.
			/// A scope without a user is therefore shown with ActiveUser null and CanEditUser
			/// false.
			/// </summary>
			public async System.Threading.Tasks.Task ShowAsync(AuthorizationScope item)
			{
				BusyManager busyManager = null;
				try 
				{ 
					if (item == null) return;
                    busyManager = new BusyManager(this);
					var task1 = item.LoadAuthorizationScopeResourceActionsAsync();
					await task1;
					var task2 = item.AuthorizationScopeResourceActions.LoadAuthorizationScopeResourceActionClaimsAsync();
					await task2;
					ActiveAuthorizationScope = item;
				}
				catch (Exception ex) 
				{ 
                    await Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
				}
				finally
				{ 
					if (busyManager != null) busyManager.Dispose();
				}
			}

		#endregion

		#region Overridden Methods

			protected async override System.Threading.Tasks.Task StartAsync()
			{
				// Set through the field, so no PropertyChanged is raised during start.
				_ResourceActionListIsVisible = true;
				if (ContextParameter != null)
				{
					UserId = ContextParameter.UserId;
				}

                var messenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
                // The subscription token is kept in ViewModelResources so the subscription lives
                // as long as the view model's resources.
                ViewModelResources.Add(messenger.Subscribe<UserMessage>(OnUserMessageAsync));

                Data.ClaimManager.Initialize(ValidClaims);
                Data.ClaimManager.InitializeUserClaims(ValidUserClaims);
				ResourceActionOptions = ActionOptionCollection.NewResourceActionOptions();
                // Scopes keeps the loaded list untouched; InitializeUsersAsync works on a copy, so
                // each reload for another user starts from the same data.
                Scopes = await SystemContext.Current.DataPortal.AuthorizationScopeManager.GetItemsAsync();
                await InitializeUsersAsync();

                // Only the first selected scope is activated; later selected ones stay inactive
                // until chosen.
                foreach (var item in AuthorizationScopes)
                {
                    if (item.IsSelected)
                    {
                        await SelectAsync(item);
                        break;
                    }
                }
			}

		#endregion

		#region Methods

			private AuthorizationScopeCollection Scopes { get; set; }

			private void InitializeActiveUser()
			{
				if (ActiveUser != null)
				{
					// A fresh collection is deserialized each time, so edits never share an
					// instance with an earlier user.
					ActiveUserClaims = Entities.ClaimCollection.Deserialize(ActiveUser.UserClaims, new Entities.ClaimCollection());
					ActiveUserContext = ActiveUser.UserContext;
				}
				else
				{
					ActiveUserClaims = null;
					ActiveUserContext = null;
				}
			}

			private async System.Threading.Tasks.Task InitializeUsersAsync()
			{
				// Full copy, including row state, of the loaded scopes.
				var scopesAll = Scopes.Copy(CopySettings.FullCopyAll(DataRowContextOption.State, null));
				AuthorizationScopeUserCollection itemsUser = null;
				// With a blank user id nothing is fetched and itemsUser stays null.
				if (!string.IsNullOrWhiteSpace(UserId))
				{
					itemsUser = await SystemContext.Current.DataPortal.AuthorizationScopeUserManager.GetItemsByUserIdAsync(UserId);
				}
				scopesAll.LoadAuthorizationScopeUsers(itemsUser, true, true);
				// The whole collection is replaced, so bound views rebuild from the copy.
				AuthorizationScopes = scopesAll;
			}

			private void OnActiveAuthorizationScopeChildChanged(object sender, ChildChangedEventArgs e)
			{
				// Any nested edit of the active scope marks the plugin as changed.
				OnPluginMessage(PluginMessageType.Changed);
			}

			private void OnActiveAuthorizationScopePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
			{
				OnPluginMessage(PluginMessageType.Changed);
			}

			private void OnActiveUserClaimsChildChanged(object sender, ChildChangedEventArgs e)
			{
				OnUserClaimsChanged();
			}

			/// <summary>
			/// Login saves the current scope assignments under the new user id. Logout with a
			/// different id reloads the scopes for that id.
			/// </summary>
			private async void OnUserMessageAsync(UserMessage item)
			{
                Task messageTask = null;
				BusyManager busyManager = null;
				switch (item.UserMessageType)
				{
					case UserMessageType.Login:
						// Messages that arrive before StartAsync has loaded the scopes are
						// ignored.
						if (AuthorizationScopes == null) break;
						busyManager = new BusyManager(this);
						try 
						{ 
							try
							{
								UserId = item.UserId;
								AuthorizationScopes.SetUserId(UserId);
								// The saved collection replaces the current one, so later edits
								// apply to the saved rows.
								var items = await AuthorizationScopes.SaveItemsAsync();
	                            AuthorizationScopes = items;
							}
							catch (Exception ex) 
							{ 
			                    // Only stored here; the dialog is awaited after the catch block.
			                    messageTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
							}
			                if (messageTask != null) await messageTask;
						}
						finally
						{ 
							if (busyManager != null) busyManager.Dispose();
						}
						break;

					case UserMessageType.Logout:
						// Ids are compared ignoring case, e.g. "Ann" and "ann" count as the same
						// user, so no reload happens.
						if (Zendenia.Serialization.StringExtension.Equals(UserId, item.UserId, false, StringComparison.OrdinalIgnoreCase)) break;
						UserId = item.UserId;
						await InitializeUsersAsync();
						break;
				}
			}

		#endregion
	}
}
