/*
 * Drives an editor for authorization scopes that are shown as a tree of server connections and
 * their scopes. Selecting a node through SelectTreeItemAsync sets either ActiveServer or
 * ActiveAuthorizationScope; each of those setters clears the other and raises notifications for
 * the derived visibility and capability flags. Commands add and remove resource actions, resource
 * items, their claims, exports and users directly in the active scope's child collections, and
 * these edits reach storage only when the scope is saved. StartAsync must run first because it
 * creates the tree, the authorization context and the option lists. ReloadAsync then refreshes the
 * tree and rebuilds the JSON preview and the active-user state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel;
using MvvmCross.Core.ViewModels;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.Security;
using Zendenia.UI;
using Zendenia.AuthorizationManager.UI.ViewModels.Core;
using Zendenia.AuthorizationManager.UI.Entities;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class AuthorizationScopeViewModel : EntityViewModelBase<AuthorizationScope>
	{
		#region Fields

		/// <summary>
		/// Starts true so that only the scope panel can show before StartAsync runs. StartAsync
		/// sets it to false, and from then on InformationIsVisible, ServerIsVisible and
		/// AuthorizationScopeIsVisible follow the active selection.
		/// </summary>
		bool _AuthorizationScopeIsVisible = true;
		bool _ResourceActionListIsVisible = true;
		bool _ResourceItemListIsVisible = true;
		/// <summary>
		/// Starts false here, but StartAsync overwrites it and the two list flags above with true,
		/// without raising notifications.
		/// </summary>
		bool _UserListIsVisible = false;

		TreeItemCollection _TreeItems;
		ServerConnection _ActiveServer;
		AuthorizationScope _ActiveAuthorizationScope;
		TreeItem _ActiveTreeItem;
		AuthorizationScopeResourceAction _ActiveResourceAction;
		AuthorizationScopeResourceItem _ActiveResourceItem;
		AuthorizationScopeUser _ActiveUser;
		/// <summary>
		/// An editable copy of the active user's claims, deserialized from the user's UserClaims
		/// text. Edits are written back through OnUserClaimsChanged.
		/// </summary>
		Entities.ClaimCollection _ActiveUserClaims;
		/// <summary>
		/// Holds the indented form of the active user's context when that text parses; otherwise it
		/// holds the raw text.
		/// </summary>
		string _ActiveUserContext;
		KeyValueCollection<string, AuthorizationManager.Data.AuthorizationScopeAccessLevel> _AuthorizationScopeAccessLevels;
		KeyValueCollection<string, AuthorizationManager.Data.ResourceAccessLevel> _ResourceAccessLevels;
		Zendenia.Security.ClaimCollection _ValidClaims;
		Zendenia.Security.ClaimCollection _ValidUserClaims;
		string _JsonContent;
		bool _JsonContentIncludeResourceItems;
		bool _JsonContentIncludeUserItems;
		bool _JsonContentIsFormatted;
		AuthorizationContext _AuthorizationContext;
		KeyValueCollection<string, ComparisonOperator> _ComparisonOperators;
		ActionOptionCollection _ResourceActionOptions;
		ActionOptionCollection _ResourceItemActionOptions;
		KeyValueCollection<string, AuthorizationManager.Data.ResourceItemActionPolicy> _ResourceItemActionPolicies;
		KeyValueCollection<string, AuthorizationManager.Data.MissingUserPolicy> _MissingUserPolicies;
		#endregion
		#region Properties

		protected override string ViewModelResource
		{
			get { return "AuthorizationScope"; }
		}
		/// <summary>
		/// ConfigureAwait(false) lets the save continue on any thread, so nothing after this await
		/// may assume it is on the UI thread.
		/// </summary>
		protected override async Task<AuthorizationScope> SaveItemAsync(AuthorizationScope item)
		{
			return await item.SaveItemAsync().ConfigureAwait(false);
		}
		#endregion
		#region Public properties

		public string Title
		{
			get
			{
				// Falls back to a fixed heading when no node is selected; otherwise it shows the
				// node's full name.
				if (this.ActiveTreeItem == null)
					return "Authorization Scopes";
				return this.ActiveTreeItem.FullName;
			}
		}
		public TreeItemCollection TreeItems 
		{
			get { return _TreeItems; }
			set 
			{
				// Detaches from the old collection before the swap, so a replaced tree can no
				// longer route removals into DeleteTreeItemAsync.
				if (_TreeItems != null)
					_TreeItems.CollectionChanging -= OnTreeItemsCollectionChanging;
				_TreeItems = value;
				if (_TreeItems != null)
					_TreeItems.CollectionChanging += OnTreeItemsCollectionChanging;
				RaisePropertyChanged(() => this.TreeItems);
				RaisePropertyChanged(() => this.Title);
			}
		}
		public ServerConnection ActiveServer
		{
			get { return _ActiveServer; }
			set
			{
				// Selecting a server clears the scope field directly, without going through the
				// ActiveAuthorizationScope setter. Setting null leaves the scope untouched.
				_ActiveServer = value;
				if (_ActiveServer != null)
					_ActiveAuthorizationScope = null;
				this.InitializeTreeItem();
			}
		}
		public AuthorizationScope ActiveAuthorizationScope
		{
			get { return _ActiveAuthorizationScope; }
			set
			{
				// Unsubscribes from the previous scope so that its edits no longer refresh CanSave
				// once it is replaced.
				if (_ActiveAuthorizationScope != null)
					_ActiveAuthorizationScope.PropertyChanged -= this.OnActiveAuthorizationScopePropertyChanged;
				_ActiveAuthorizationScope = value;
				if (_ActiveAuthorizationScope != null)
				{
					_ActiveAuthorizationScope.PropertyChanged += this.OnActiveAuthorizationScopePropertyChanged;
					// A scope and a server are never active together. Choosing a scope drops the
					// server, which hides ServerIsVisible and CanAddTreeItem.
					_ActiveServer = null;
				}
				this.InitializeTreeItem();
			}
		}
		public TreeItem ActiveTreeItem
		{
			get { return _ActiveTreeItem; }
			set
			{
				_ActiveTreeItem = value;
				RaisePropertyChanged(() => this.ActiveTreeItem);
				RaisePropertyChanged(() => this.Title);
			}
		}
		public AuthorizationScopeResourceAction ActiveResourceAction
		{
			get { return _ActiveResourceAction; }
			set
			{
				_ActiveResourceAction = value;
				RaisePropertyChanged(() => this.ActiveResourceAction);
			}
		}
		public AuthorizationScopeResourceItem ActiveResourceItem
		{
			get { return _ActiveResourceItem; }
			set
			{
				_ActiveResourceItem = value;
				RaisePropertyChanged(() => this.ActiveResourceItem);
			}
		}
		public AuthorizationScopeUser ActiveUser
		{
			get { return _ActiveUser; }
			set
			{
				_ActiveUser = value;
				RaisePropertyChanged(() => this.ActiveUser);
				// Changing the user immediately rebuilds ActiveUserClaims and ActiveUserContext
				// from that user's stored text. Setting null instead switches the view back to the
				// user list.
				this.InitializeActiveUser();
			}
		}
		public Entities.ClaimCollection ActiveUserClaims
		{
			get { return _ActiveUserClaims; }
			private set
			{
				if (_ActiveUserClaims != null)
					_ActiveUserClaims.ChildChanged -= this.OnActiveUserClaimsChildChanged;
				_ActiveUserClaims = value;
				if (_ActiveUserClaims != null)
					_ActiveUserClaims.ChildChanged += this.OnActiveUserClaimsChildChanged;
				RaisePropertyChanged(() => this.ActiveUserClaims);
			}
		}
		public string ActiveUserContext
		{
			get { return _ActiveUserContext; }
			set
			{
				// Reformats the incoming text for display: anything that deserializes is
				// re-serialized indented. Null results and parse failures keep the text exactly as
				// given.
				string contentFormatted;
				try
				{
					var content = Serialization.SerializerManager.Current.Deserialize(value);
					if (content != null)
						contentFormatted = Serialization.SerializerManager.Current.SerializeObject(content, Serialization.Formatting.Indented);
					else
						contentFormatted = value;
				}
				catch (Exception)
				{
					contentFormatted = value;
				}

				// The comparison uses the formatted text. A compact value whose indented form is
				// already shown is therefore ignored, and the user is not written to again.
				if (_ActiveUserContext == contentFormatted)
					return;

				_ActiveUserContext = contentFormatted;
				RaisePropertyChanged(() => this.ActiveUserContext);
				// The user receives the raw value rather than the indented one; for example,
				// {"a":1} is shown on several lines but stored as typed. ActiveUser must not be
				// null when the text changes.
				this.ActiveUser.UserContext = value;
			}
		}
		public bool InformationIsVisible
		{
			get
			{
				// While the startup flag is still true, every panel except the scope panel is
				// hidden.
				if (_AuthorizationScopeIsVisible)
					return false;
				// After startup this panel is visible only when neither a server nor a scope is
				// selected.
				if (this.ServerIsVisible || this.AuthorizationScopeIsVisible)
					return false;
				return true;
			}
		}
		public bool ServerIsVisible
		{
			get
			{
				if (_AuthorizationScopeIsVisible)
					return false;
				if (this.ActiveServer != null)
					return true;
				return false;
			}
		}
		public bool AuthorizationScopeIsVisible
		{
			get
			{
				// Before StartAsync this forces the scope panel on even when no scope is loaded.
				if (_AuthorizationScopeIsVisible)
					return true;
				if (this.ActiveAuthorizationScope != null)
					return true;
				return false;
			}
		}
		public bool ResourceActionListIsVisible
		{
			get { return _ResourceActionListIsVisible; }
			set
			{
				_ResourceActionListIsVisible = value;
				RaisePropertyChanged(() => this.ResourceActionListIsVisible);
			}
		}
		public bool ResourceItemListIsVisible
		{
			get { return _ResourceItemListIsVisible; }
			set
			{
				_ResourceItemListIsVisible = value;
				RaisePropertyChanged(() => this.ResourceItemListIsVisible);
			}
		}
		public bool UserListIsVisible
		{
			get { return _UserListIsVisible; }
			set
			{
				_UserListIsVisible = value;
				RaisePropertyChanged(() => this.UserListIsVisible);
			}
		}
		public bool CanSave
		{
			get
			{
				// CanSave defers to the scope's own savable state.
				// OnActiveAuthorizationScopePropertyChanged re-raises it whenever the scope
				// changes.
				if (this.ActiveAuthorizationScope != null)
					return this.ActiveAuthorizationScope.DataRowIsSavable;
				return false;
			}
		}
		public bool CanDelete
		{
			get
			{
				if (this.ActiveAuthorizationScope != null)
				{
					// Only a scope that has already been stored has an id, so an unsaved scope
					// cannot be deleted.
					if (this.ActiveAuthorizationScope.AuthorizationScopeId.HasValue)
						return true;
				}
				return false;
			}
		}
		public bool CanAddTreeItem
		{
			get
			{
				if (this.ActiveServer != null)
					return true;
				return false;
			}
		}
		public string AddTreeItemCaption
		{
			get
			{
				if (this.ActiveServer != null)
					return "Add Auth Scope";
				return null;
			}
		}
		public KeyValueCollection<string, AuthorizationManager.Data.AuthorizationScopeAccessLevel> AuthorizationScopeAccessLevels
		{
			get
			{
				// Built lazily on first read through the setter, so the first get also raises a
				// property-changed notification. The other enum-backed lists below follow the same
				// pattern.
				if (_AuthorizationScopeAccessLevels == null)
					this.AuthorizationScopeAccessLevels = KeyValueManager.FromEnum<AuthorizationManager.Data.AuthorizationScopeAccessLevel>();
				return _AuthorizationScopeAccessLevels;
			}
			set
			{
				_AuthorizationScopeAccessLevels = value;
				RaisePropertyChanged(() => this.AuthorizationScopeAccessLevels);
			}
		}
		public KeyValueCollection<string, AuthorizationManager.Data.ResourceAccessLevel> ResourceAccessLevels
		{
			get
			{
				if (_ResourceAccessLevels == null)
					this.ResourceAccessLevels = KeyValueManager.FromEnum<AuthorizationManager.Data.ResourceAccessLevel>();
				return _ResourceAccessLevels;
			}
			set
			{
				_ResourceAccessLevels = value;
				RaisePropertyChanged(() => this.ResourceAccessLevels);
			}
		}
		public Zendenia.Security.ClaimCollection ValidClaims
		{
			get
			{
				// Created empty on first read. StartAsync hands this instance to
				// ClaimManager.Initialize to be filled, so replacing it afterwards discards those
				// entries.
				if (_ValidClaims == null)
					this.ValidClaims = new Zendenia.Security.ClaimCollection();
				return _ValidClaims;
			}
			set
			{
				_ValidClaims = value;
				RaisePropertyChanged(() => this.ValidClaims);
			}
		}
		public Zendenia.Security.ClaimCollection ValidUserClaims
		{
			get
			{
				if (_ValidUserClaims == null)
					this.ValidUserClaims = new Zendenia.Security.ClaimCollection();
				return _ValidUserClaims;
			}
			set
			{
				_ValidUserClaims = value;
				RaisePropertyChanged(() => this.ValidUserClaims);
			}
		}
		public string JsonContent 
		{ 
			get { return _JsonContent; } 
			set 
			{
				_JsonContent = value;
				RaisePropertyChanged(() => this.JsonContent);
			} 
		}
		public bool JsonContentIncludeResourceItems 
		{
			get { return _JsonContentIncludeResourceItems; }
			set 
			{
				_JsonContentIncludeResourceItems = value;
				RaisePropertyChanged(() => this.JsonContentIncludeResourceItems);
				// Each of the three JSON flags regenerates the preview as soon as it changes. The
				// preview stays unchanged while no scope is active.
				this.InitializeJsonContent();
			} 
		}
		public bool JsonContentIncludeUserItems
		{
			get { return _JsonContentIncludeUserItems; }
			set 
			{
				_JsonContentIncludeUserItems = value;
				RaisePropertyChanged(() => this.JsonContentIncludeUserItems);
				this.InitializeJsonContent();
			} 
		}
		public bool JsonContentIsFormatted
		{
			get { return _JsonContentIsFormatted; }
			set
			{
				_JsonContentIsFormatted = value;
				RaisePropertyChanged(() => this.JsonContentIsFormatted);
				this.InitializeJsonContent();
			}
		}
		public AuthorizationContext AuthorizationContext 
		{
			get { return _AuthorizationContext; }
			set 
			{
				_AuthorizationContext = value;
				RaisePropertyChanged(() => this.AuthorizationContext);
			} 
		}
		public KeyValueCollection<string, ComparisonOperator> ComparisonOperators 
		{
			get
			{
				if (_ComparisonOperators == null)
					this.ComparisonOperators = KeyValueManager.FromEnum<ComparisonOperator>();
				return _ComparisonOperators;
			}
			set
			{
				_ComparisonOperators = value;
				RaisePropertyChanged(() => this.ComparisonOperators);
			}
		}
		public ActionOptionCollection ResourceActionOptions
		{
			get { return _ResourceActionOptions; }
			set
			{
				_ResourceActionOptions = value;
				RaisePropertyChanged(() => this.ResourceActionOptions);
			}
		}
		public ActionOptionCollection ResourceItemActionOptions
		{
			get { return _ResourceItemActionOptions; }
			set
			{
				_ResourceItemActionOptions = value;
				RaisePropertyChanged(() => this.ResourceItemActionOptions);
			}
		}
		public KeyValueCollection<string, AuthorizationManager.Data.ResourceItemActionPolicy> ResourceItemActionPolicies
		{
			get
			{
				if (_ResourceItemActionPolicies == null)
					this.ResourceItemActionPolicies = KeyValueManager.FromEnum<AuthorizationManager.Data.ResourceItemActionPolicy>();
				return _ResourceItemActionPolicies;
			}
			set
			{
				_ResourceItemActionPolicies = value;
				RaisePropertyChanged(() => this.ResourceItemActionPolicies);
			}
		}
		public KeyValueCollection<string, AuthorizationManager.Data.MissingUserPolicy> MissingUserPolicies 
		{
			get
			{
				if (_MissingUserPolicies == null)
					this.MissingUserPolicies = KeyValueManager.FromEnum<AuthorizationManager.Data.MissingUserPolicy>();
				return _MissingUserPolicies;
			}
			set
			{
				_MissingUserPolicies = value;
				RaisePropertyChanged(() => this.MissingUserPolicies);
			}
		}
		#endregion

		#region Command properties

        public System.Windows.Input.ICommand ExportSettingsCommand
        {
            get
            {
                // Each read of a command property builds a new MvxCommand around the async method.
                // The task is awaited inside the lambda, so its exceptions surface there.
                return new MvxCommand(async () =>
				{
					await this.ExportSettingsAsync();
				});
            }
        }
		public async Task ExportSettingsAsync()
		{
			if (this.ActiveAuthorizationScope != null)
			{
				// Copies the whole scope, including its children, into the versioned service type,
				// and that object is what gets exported. A scope named Orders is written to
				// AuthScope_Orders.txt.
				var serializer = new Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScope();
				serializer.Import(this.ActiveAuthorizationScope, Zendenia.Data.CopySettings.FullCopyAll());
				await ViewModelManager.ExportSettingsAsync("AuthScope_" + this.ActiveAuthorizationScope.Name + ".txt", serializer);
			}
		}
        public System.Windows.Input.ICommand ImportSettingsCommand
        {
            get
            {
                return new MvxCommand(async () =>
				{
					await this.ImportSettingsAsync();
				});
            }
        }
		public async Task ImportSettingsAsync()
		{
			Task notificationTask = null;
			// An imported scope is always attached to the selected server, so nothing happens
			// unless a server node is active.
			if (this.ActiveServer == null)
				return;
			try
			{
				string content = await ViewModelManager.ImportSettingsAsync();
				if (!string.IsNullOrWhiteSpace(content))
				{
					// The text is read as the versioned service type and copied into a fresh
					// entity. The server id found in the file is then overwritten with the active
					// server's id.
					var serializer = Zendenia.Serialization.SerializerManager.Current.Deserialize<Zendenia.AuthorizationManager.Net.Services.V1.AuthorizationScope>(content);
					var item = new Zendenia.AuthorizationManager.UI.Entities.AuthorizationScope();
					var copySettings = new Zendenia.Data.CopySettings(Zendenia.Business.FieldCopyOptions.All, false);
					item.Import(serializer, copySettings);

					item.ServerConnectionId = this.ActiveServer.ServerConnectionId;
					// The save result replaces item so that the generated scope id is available
					// for the tree lookup below.
					item = await item.SaveItemAsync();
					await this.ReloadAsync();

					// After the reload, the new node is found by its server id and scope id
					// together; if no node matches, the current selection is kept.
					var node = this.TreeItems.Where(o => o.ServerConnectionId == item.ServerConnectionId && o.AuthorizationScopeId == item.AuthorizationScopeId).FirstOrDefault();
					if (node != null)
						this.ActiveTreeItem = node;
				}
			}
			catch (Exception ex)
			{
				// The error dialog task is only stored inside the catch and is awaited once the
				// try/catch has finished.
				notificationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Import Error", ex);
			}
			if (notificationTask != null)
				await notificationTask;
		}
        public System.Windows.Input.ICommand AddResourceActionCommand
        {
            get
            {
                return new MvxCommand(this.AddResourceAction);
            }
        }
        public void AddResourceAction()
		{
			if (this.ActiveAuthorizationScope == null)
				return;

			var item = new AuthorizationScopeResourceAction();
			item.AccessLevel = Zendenia.AuthorizationManager.Data.ResourceAccessLevel.Default;
			item.IsEnabled = true;
			item.ValidForResourceActionItems = true;
			// An empty claim collection is loaded up front so that AddClaim can append to it right
			// away.
			item.LoadAuthorizationScopeResourceActionClaims(new AuthorizationScopeResourceActionClaimCollection());

			// The parent id is copied only when the scope has already been stored; for an unsaved
			// scope it stays at its default.
			if (this.ActiveAuthorizationScope.AuthorizationScopeId.HasValue)
				item.AuthorizationScopeId = this.ActiveAuthorizationScope.AuthorizationScopeId.Value;

			this.ActiveAuthorizationScope.AuthorizationScopeResourceActions.Add(item);
			// Selecting the new action makes it the target of AddClaim and DeleteClaim.
			this.ActiveResourceAction = item;
		}
        public System.Windows.Input.ICommand DeleteResourceActionCommand
        {
            get
            {
                return new MvxCommand<AuthorizationScopeResourceAction>(this.DeleteResourceAction);
            }
        }
        public void DeleteResourceAction(AuthorizationScopeResourceAction item)
		{
			if (this.ActiveAuthorizationScope == null)
				return;
			if (item == null)
				return;

			// Removal only edits the in-memory collection. Nothing is deleted from storage until
			// the scope is saved.
			this.ActiveAuthorizationScope.AuthorizationScopeResourceActions.Remove(item);
		}
        public System.Windows.Input.ICommand ShowResourceActionListCommand
        {
            get
            {
                return new MvxCommand(this.ShowResourceActionList);
            }
        }
        public void ShowResourceActionList()
		{
			this.ResourceActionListIsVisible = true;
		}
        public System.Windows.Input.ICommand AddResourceItemCommand
        {
            get
            {
                return new MvxCommand(this.AddResourceItem);
            }
        }
        public void AddResourceItem()
		{
			if (this.ActiveAuthorizationScope == null)
				return;

			var item = new AuthorizationScopeResourceItem();
			item.AccessLevel = Zendenia.AuthorizationManager.Data.ResourceAccessLevel.Default;
			item.IsEnabled = true;
			item.LoadAuthorizationScopeResourceItemClaims(new AuthorizationScopeResourceItemClaimCollection());

			if (this.ActiveAuthorizationScope.AuthorizationScopeId.HasValue)
				item.AuthorizationScopeId = this.ActiveAuthorizationScope.AuthorizationScopeId.Value;

			this.ActiveAuthorizationScope.AuthorizationScopeResourceItems.Add(item);
			this.ActiveResourceItem = item;
		}
        public System.Windows.Input.ICommand DeleteResourceItemCommand
        {
            get
            {
                return new MvxCommand<AuthorizationScopeResourceItem>(this.DeleteResourceItem);
            }
        }
        public void DeleteResourceItem(AuthorizationScopeResourceItem item)
		{
			if (this.ActiveAuthorizationScope == null)
				return;
			if (item == null)
				return;

			this.ActiveAuthorizationScope.AuthorizationScopeResourceItems.Remove(item);
		}
        public System.Windows.Input.ICommand ShowResourceItemListCommand
        {
            get
            {
                return new MvxCommand(this.ShowResourceItemList);
            }
        }
        public void ShowResourceItemList()
		{
			this.ResourceItemListIsVisible = true;
		}
        public System.Windows.Input.ICommand AddClaimCommand
        {
            get
            {
                return new MvxCommand(this.AddClaim);
            }
        }
        public void AddClaim()
		{
			if (this.ActiveResourceAction == null)
				return;

			// Claims go to whichever action EditClaims or AddResourceAction last made active; with
			// no active action the call is ignored.
			var item = new AuthorizationScopeResourceActionClaim();
			item.IsEnabled = true;

			if (this.ActiveResourceAction.AuthorizationScopeResourceActionId.HasValue)
				item.AuthorizationScopeResourceActionId = this.ActiveResourceAction.AuthorizationScopeResourceActionId.Value;

			this.ActiveResourceAction.AuthorizationScopeResourceActionClaims.Add(item);
		}
        public System.Windows.Input.ICommand DeleteClaimCommand
        {
            get
            {
                return new MvxCommand<AuthorizationScopeResourceActionClaim>(this.DeleteClaim);
            }
        }
        public void DeleteClaim(AuthorizationScopeResourceActionClaim item)
		{
			if (this.ActiveResourceAction == null)
				return;
			if (item == null)
				return;

			this.ActiveResourceAction.AuthorizationScopeResourceActionClaims.Remove(item);
		}
        public System.Windows.Input.ICommand EditClaimsCommand
        {
            get
            {
                return new MvxCommand<AuthorizationScopeResourceAction>(this.EditClaims);
            }
        }
        public void EditClaims(AuthorizationScopeResourceAction item)
		{
			if (this.ActiveAuthorizationScope == null)
				return;
			if (item == null)
				return;

			this.ActiveResourceAction = item;
			// Hiding the list switches the view from the action list to the selected action's
			// claim editor. ShowResourceActionList switches it back.
			this.ResourceActionListIsVisible = false;
		}
        public System.Windows.Input.ICommand AddItemClaimCommand
        {
            get
            {
                return new MvxCommand(this.AddItemClaim);
            }
        }
        public void AddItemClaim()
		{
			if (this.ActiveResourceItem == null)
				return;

			// Mirrors AddClaim, but targets the resource item that EditItemClaims or
			// AddResourceItem made active.
			var item = new AuthorizationScopeResourceItemClaim();
			item.IsEnabled = true;

			if (this.ActiveResourceItem.AuthorizationScopeResourceItemId.HasValue)
				item.AuthorizationScopeResourceItemId = this.ActiveResourceItem.AuthorizationScopeResourceItemId.Value;

			this.ActiveResourceItem.AuthorizationScopeResourceItemClaims.Add(item);
		}
        public System.Windows.Input.ICommand DeleteItemClaimCommand
        {
            get
            {
                return new MvxCommand<AuthorizationScopeResourceItemClaim>(this.DeleteItemClaim);
            }
        }
        public void DeleteItemClaim(AuthorizationScopeResourceItemClaim item)
		{
			if (this.ActiveResourceItem == null)
				return;
			if (item == null)
				return;

			this.ActiveResourceItem.AuthorizationScopeResourceItemClaims.Remove(item);
		}
        public System.Windows.Input.ICommand EditItemClaimsCommand
        {
            get
            {
                return new MvxCommand<AuthorizationScopeResourceItem>(this.EditItemClaims);
            }
        }
        public void EditItemClaims(AuthorizationScopeResourceItem item)
		{
			if (this.ActiveAuthorizationScope == null)
				return;
			if (item == null)
				return;

			this.ActiveResourceItem = item;
			// Hiding the item list opens the claim editor for the chosen item.
			// ShowResourceItemList returns to the list.
			this.ResourceItemListIsVisible = false;
		}
        public System.Windows.Input.ICommand AddExportCommand
        {
            get
            {
                return new MvxCommand(this.AddExport);
            }
        }
        public void AddExport()
		{
			if (this.ActiveAuthorizationScope == null)
				return;

			var item = new AuthorizationScopeExport();
			item.IsEnabled = true;
			item.IncludeResourceItems = true;
			// New exports are enabled and include resource items, but they will not create a file
			// that does not exist yet (see ExportToFilesAsync).
			item.CreateMissingFile = false;

			if (this.ActiveAuthorizationScope.AuthorizationScopeId.HasValue)
				item.AuthorizationScopeId = this.ActiveAuthorizationScope.AuthorizationScopeId.Value;

			this.ActiveAuthorizationScope.AuthorizationScopeExports.Add(item);
		}
        public System.Windows.Input.ICommand DeleteExportCommand
        {
            get
            {
                return new MvxCommand<AuthorizationScopeExport>(this.DeleteExport);
            }
        }
        public void DeleteExport(AuthorizationScopeExport item)
		{
			if (this.ActiveAuthorizationScope == null)
				return;
			if (item == null)
				return;

			this.ActiveAuthorizationScope.AuthorizationScopeExports.Remove(item);
		}
        public System.Windows.Input.ICommand ExportToFilesCommand
        {
            get
            {
                return new MvxCommand(async () =>
				{
					await this.ExportToFilesAsync();
				});
            }
        }
		public async Task ExportToFilesAsync()
		{
			if (this.ActiveAuthorizationScope != null)
			{
				Task notificationTask = null;
				Zendenia.Data.BusyManager busyManager = null;
				try
				{
					// The busy marker is created inside the try and disposed in finally, so it is
					// released even when an export throws.
					busyManager = new Zendenia.Data.BusyManager(this);

					// Runs every enabled export in order. The first exception stops the loop, so
					// later exports are skipped and only that error is shown.
					foreach (var exportItem in this.ActiveAuthorizationScope.AuthorizationScopeExports)
					{
						if (exportItem.IsEnabled)
						{
							// An export with a node name writes into that node of its target file
							// without any file-existence check.
							if (!string.IsNullOrWhiteSpace(exportItem.XmlNode))
							{
								await Zendenia.AuthorizationManager.Workflow.ExportWorkItemProvider.ExecuteAsync(exportItem.FilePath, exportItem.XmlNode, this.ActiveAuthorizationScope, exportItem.IncludeResourceItems, exportItem.IncludeUserItems);
							}
							else
							{
								// An export without a node name writes the whole file only if the
								// file already exists or CreateMissingFile allows creating it.
								// Otherwise it is skipped silently.
								if (exportItem.CreateMissingFile || await Zendenia.SystemContext.Current.SystemStorageManager.FileExistsAsync(exportItem.FilePath))
									await Zendenia.AuthorizationManager.Workflow.ExportWorkItemProvider.ExecuteAsync(exportItem.FilePath, this.ActiveAuthorizationScope, exportItem.IncludeResourceItems, exportItem.IncludeUserItems);
							}
						}
					}
				}
				catch (Exception ex)
				{
					notificationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
				}
				finally
				{
					if (busyManager != null)
						busyManager.Dispose();
				}
				if (notificationTask != null)
					await notificationTask;
			}
		}
        public System.Windows.Input.ICommand ExportJsonContentCommand
        {
            get
            {
                return new MvxCommand(async () =>
				{
					await this.ExportJsonContentAsync();
				});
            }
        }
		public async Task ExportJsonContentAsync()
		{
			if (this.ActiveAuthorizationScope != null)
			{
				Task notificationTask = null;
				try
				{
					// A cancelled save dialog yields an empty name, which leads to no export.
					string fileName = await Zendenia.UI.SystemContext.Current.DialogManager.SaveFileAsync("Text files (*.txt)|*.txt|All Files (*.*)|*.*", "*.txt");
					if (!string.IsNullOrWhiteSpace(fileName))
					{
						// The file receives the same output that the JSON preview shows, because
						// both use the three JSON content flags.
						await Zendenia.AuthorizationManager.Workflow.ExportWorkItemProvider.ExecuteAsync(fileName, this.ActiveAuthorizationScope, this.JsonContentIncludeResourceItems, this.JsonContentIncludeUserItems, this.JsonContentIsFormatted);
					}
				}
				catch (Exception ex)
				{
					notificationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
				}
				if (notificationTask != null)
					await notificationTask;
			}
		}
		public void InitializeJsonContent()
		{
			// Without an active scope the preview is left as it was, so stale text can remain
			// after the scope is cleared.
			if (this.ActiveAuthorizationScope == null)
				return;
			this.JsonContent = Zendenia.AuthorizationManager.Workflow.ExportWorkItemProvider.GetJsonContent(this.ActiveAuthorizationScope, this.JsonContentIncludeResourceItems, this.JsonContentIncludeUserItems, this.JsonContentIsFormatted);
		}
        public System.Windows.Input.ICommand AuthorizeUserCommand
        {
            get
            {
                return new MvxCommand(async () =>
				{
					await this.AuthorizeUserAsync();
				});
            }
        }
		public async Task AuthorizeUserAsync()
		{
			if (this.ActiveAuthorizationScope != null)
			{
				Task notificationTask = null;
				Zendenia.Data.BusyManager busyManager = null;
				try
				{
					bool result = false;
					Zendenia.Security.CustomIdentity identity;

					busyManager = new Zendenia.Data.BusyManager(this);

					// A non-blank user name produces an authenticated identity with that name; a
					// blank name produces an unauthenticated, anonymous identity.
					if (!string.IsNullOrWhiteSpace(this.AuthorizationContext.UserName))
						identity = new Zendenia.Security.CustomIdentity() { Name = this.AuthorizationContext.UserName, IsAuthenticated = true };
					else
						identity = new Zendenia.Security.CustomIdentity() { IsAuthenticated = false };
					Zendenia.Security.CustomPrincipal principal = new Zendenia.Security.CustomPrincipal(identity);
					// At most one claim is attached, taken from the test context's claim type and
					// value, and only when the type is not blank.
					if (!string.IsNullOrWhiteSpace(this.AuthorizationContext.ClaimType))
					{
						var claim = new Zendenia.Security.Claim() { ClaimType = this.AuthorizationContext.ClaimType, Value = this.AuthorizationContext.ClaimValue };
						Zendenia.SystemContext.Current.ClaimManager.AddClaim(principal.Identity, claim);
					}

					var authorizationProvider = new Zendenia.AuthorizationManager.Security.AuthorizationProvider();
					// The provider is loaded from the active scope object as it is currently held
					// in this view model.
					authorizationProvider.LoadFromAuthorizationScope(this.ActiveAuthorizationScope, false, false);
					var securityManager = new Zendenia.Security.AuthorizationManager(authorizationProvider);

					// ServerConnectionId must have a value; otherwise .Value throws, and the error
					// dialog reports it.
					var serverConnection = ParameterManager.GetServerConnection(this.ActiveAuthorizationScope.ServerConnectionId.Value);
					// The check runs against the scope's own server by setting the shared master
					// connection. That connection is reset right after the check and again in
					// finally, so a failure does not leave it set.
					AuthorizationManager.SystemContext.Current.DataPortalStrategyFacade.MasterServerConnection = AuthorizationManager.SystemContext.Current.GetServerConnection(serverConnection);
					// A blank resource item id selects the overload that checks only resource,
					// action and sub-action. Otherwise the item id is checked as well.
					if (string.IsNullOrWhiteSpace(this.AuthorizationContext.ResourceItemId))
						result = await securityManager.IsAuthorizedAsync(principal, this.AuthorizationContext.Resource, this.AuthorizationContext.Action, this.AuthorizationContext.SubAction);
					else
						result = await securityManager.IsAuthorizedAsync(principal, this.AuthorizationContext.Resource, this.AuthorizationContext.Action, this.AuthorizationContext.SubAction, this.AuthorizationContext.ResourceItemId);
					AuthorizationManager.SystemContext.Current.DataPortalStrategyFacade.MasterServerConnection = null;
					if (result)
						await Zendenia.UI.SystemContext.Current.DialogManager.ShowMessageAsync("Authorization - Success", "User was authorized!", Zendenia.UI.Dialogs.MessageType.Information);
					else
						await Zendenia.UI.SystemContext.Current.DialogManager.ShowMessageAsync("Authorization - Failed", "User was not authorized!", Zendenia.UI.Dialogs.MessageType.Information);
				}
				catch (Exception ex)
				{
					notificationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
				}
				finally
				{
					AuthorizationManager.SystemContext.Current.DataPortalStrategyFacade.MasterServerConnection = null;
					if (busyManager != null)
						busyManager.Dispose();
				}
				if (notificationTask != null)
					await notificationTask;
			}
		}
        public System.Windows.Input.ICommand AddTreeItemCommand
        {
            get
            {
                // Add, delete, save and select tree commands all go through async methods that
                // show errors themselves. The lambdas therefore only await.
                return new MvxCommand(async () =>
				{
					await this.AddTreeItemAsync();
				});
            }
        }
		public async Task AddTreeItemAsync()
		{
			Task notificationTask = null;
			TreeItem node = null;
			Zendenia.Data.BusyManager busyManager = null;
			try
			{
				busyManager = new Zendenia.Data.BusyManager(this);

				// New scopes can only be created under a selected server. The busy marker is still
				// created and released when no server is selected.
				if (this.ActiveServer != null)
				{
					var item = new AuthorizationScope();
					item.ServerConnectionId = this.ActiveServer.ServerConnectionId;
					item.Name = "** New Authorization Scope **";
					item.IsEnabled = true;
					item.DefaultResourceActionAccessLevel = AuthorizationManager.Data.AuthorizationScopeAccessLevel.Admin;
					item.DefaultResourceItemAccessLevel = AuthorizationManager.Data.AuthorizationScopeAccessLevel.Admin;
					item.ResourceItemPolicyId = AuthorizationManager.Data.ResourceItemActionPolicy.Deny;
					// The new scope is saved immediately, so it has an id and appears in the
					// reloaded tree before anyone edits it.
					item = await item.SaveItemAsync();
					await this.ReloadAsync();
					node = this.TreeItems.Where(o => o.ServerConnectionId == item.ServerConnectionId && o.AuthorizationScopeId == item.AuthorizationScopeId).FirstOrDefault();
				}
			}
			catch (Exception ex)
			{
				notificationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
			}
			finally
			{
				if (busyManager != null)
					busyManager.Dispose();
			}
			// The new node is selected only after the busy marker has been released; if the save
			// fails, node stays null and the selection is kept.
			if (node != null)
				this.ActiveTreeItem = node;
			if (notificationTask != null)
				await notificationTask;
		}
        public System.Windows.Input.ICommand DeleteActiveTreeItemCommand
        {
            get
            {
                return new MvxCommand(async () =>
				{
					await this.DeleteActiveTreeItemAsync();
				});
            }
        }
		public async Task DeleteActiveTreeItemAsync()
		{
			await this.DeleteTreeItemAsync(this.ActiveTreeItem);
		}
        public System.Windows.Input.ICommand SaveActiveTreeItemCommand
        {
            get
            {
                return new MvxCommand(async () =>
				{
					await this.SaveActiveTreeItemAsync();
				});
            }
        }
		public async Task SaveActiveTreeItemAsync()
		{
			Task notificationTask = null;
			Zendenia.Data.BusyManager busyManager = null;
			try
			{
				busyManager = new Zendenia.Data.BusyManager(this);

				if (this.ActiveAuthorizationScope != null)
					this.ActiveAuthorizationScope = await this.ActiveAuthorizationScope.SaveItemAsync();
				// The tree is reloaded even when no scope is active.
				await this.ReloadAsync();
			}
			catch (Exception ex)
			{
				notificationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
			}
			finally
			{
				if (busyManager != null)
					busyManager.Dispose();
			}
			if (notificationTask != null)
				await notificationTask;
		}
        public System.Windows.Input.ICommand SelectTreeItemCommand
        {
            get
            {
                return new MvxCommand(async () =>
				{
					await this.SelectTreeItemAsync();
				});
            }
        }
		public async Task SelectTreeItemAsync()
		{
			Task notificationTask = null;
			Zendenia.Data.BusyManager busyManager = null;
			try
			{
				busyManager = new Zendenia.Data.BusyManager(this);

				// A null node clears only the scope. A previously selected server stays active.
				if (this.ActiveTreeItem == null)
				{
					this.ActiveAuthorizationScope = null;
				}
				else if (this.ActiveTreeItem.IsServer)
				{
					// Server nodes set only the server; they load no scope data.
					this.ActiveServer = ServerConnection.GetServerConnection(this.ActiveTreeItem.ServerConnectionId);
				}
				else if (this.ActiveTreeItem.IsAuthorizationScope)
				{
					// Scope nodes are fetched fresh from the data portal with their children
					// included, replacing any unsaved edits to the previously active scope.
					var item = await SystemContext.Current.DataPortal.AuthorizationScopeManager.GetItemAllIncludedAsync(this.ActiveTreeItem.ServerConnectionId, this.ActiveTreeItem.AuthorizationScopeId.Value, 100, 100);
					this.ActiveAuthorizationScope = item;
					// Opening a scope always starts on the resource action list, even if a claim
					// editor was showing for the previous scope.
					this.ShowResourceActionList();
				}
				// The JSON preview is rebuilt for every selection; for server and empty nodes it
				// keeps its earlier text.
				this.InitializeJsonContent();
			}
			catch (Exception ex)
			{
				notificationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
			}
			finally
			{
				if (busyManager != null)
					busyManager.Dispose();
			}
			if (notificationTask != null)
				await notificationTask;
		}
        public System.Windows.Input.ICommand AddUserCommand
        {
            get
            {
                return new MvxCommand(this.AddUser);
            }
        }
		public void AddUser()
		{
			if (this.ActiveAuthorizationScope == null)
				return;

			var item = new AuthorizationScopeUser();
			// New users start active. Unlike the other Add methods, no parent id is copied onto
			// the user here.
			item.IsActive = true;
			this.ActiveAuthorizationScope.AuthorizationScopeUsers.Add(item);
		}
        public System.Windows.Input.ICommand DeleteUserCommand
        {
            get
            {
                return new MvxCommand<AuthorizationScopeUser>(this.DeleteUser);
            }
        }
		public void DeleteUser(AuthorizationScopeUser item)
		{
			if (this.ActiveAuthorizationScope == null)
				return;
			if (item == null)
				return;
			this.ActiveAuthorizationScope.AuthorizationScopeUsers.Remove(item);
		}
        public System.Windows.Input.ICommand EditUserCommand
        {
            get
            {
                return new MvxCommand<AuthorizationScopeUser>(this.EditUser);
            }
        }
		public void EditUser(AuthorizationScopeUser item)
		{
			if (this.ActiveAuthorizationScope == null)
				return;
			if (item == null)
				return;

			this.ActiveUser = item;
			// Setting ActiveUser loads its claims and context, and hiding the list then shows that
			// user's editor.
			this.UserListIsVisible = false;
		}
        public System.Windows.Input.ICommand ShowUserListCommand
        {
            get
            {
                return new MvxCommand(this.ShowUserList);
            }
        }
		public void ShowUserList()
		{
			this.UserListIsVisible = true;
		}
		public void InitializeActiveUser()
		{
			if (this.ActiveUser != null)
			{
				// Parses the stored claims text, with an empty collection passed as the second
				// argument. The setter moves the ChildChanged subscription to the new collection.
				this.ActiveUserClaims = Entities.ClaimCollection.Deserialize(_ActiveUser.UserClaims, new Entities.ClaimCollection());
				// Passing the stored context through the setter reformats it for display. When the
				// text has not changed, nothing is written back to the user.
				this.ActiveUserContext = _ActiveUser.UserContext;
			}
			else
				this.UserListIsVisible = true;
		}
        public System.Windows.Input.ICommand AddUserClaimCommand
        {
            get
            {
                return new MvxCommand(this.AddUserClaim);
            }
        }
        public void AddUserClaim()
		{
			if (this.ActiveUserClaims == null)
				return;
			// New user claims default to the role type. Adding or removing items reserializes the
			// claims right away, because only field edits raise ChildChanged.
			var item = new Entities.Claim() { ClaimType = "role" };
			this.ActiveUserClaims.Add(item);
			this.OnUserClaimsChanged();
		}
        public System.Windows.Input.ICommand DeleteUserClaimCommand
        {
            get
            {
                return new MvxCommand<Entities.Claim>(this.DeleteUserClaim);
            }
        }
		public void DeleteUserClaim(Entities.Claim item)
		{
			if (this.ActiveUserClaims == null)
				return;
			if (item == null)
				return;
			this.ActiveUserClaims.Remove(item);
			this.OnUserClaimsChanged();
		}
		public void OnUserClaimsChanged()
		{
			if (this.ActiveUserClaims == null)
				return;
			// The whole collection is serialized back into the user's UserClaims text on every
			// change. ActiveUser must be set whenever ActiveUserClaims is.
			this.ActiveUser.UserClaims = this.ActiveUserClaims.Serialize();
		}
		#endregion

		#region Methods

		public async Task ReloadAsync()
		{
			Task notificationTask = null;
			try
			{
				// Before StartAsync has created the tree there is nothing to reload, and the call
				// does nothing.
				if (this.TreeItems == null)
					return;
				await this.TreeItems.ReloadAsync();
				this.InitializeJsonContent();
				// Rebuilds the user editor state after each reload, so the claims collection is
				// replaced by one freshly parsed from the user's stored text.
				this.InitializeActiveUser();
			}
			catch (Exception ex)
			{
				notificationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
			}
			if (notificationTask != null)
				await notificationTask;
		}
		protected async override Task StartAsync()
		{
			// These assignments go to the backing fields directly, so no notifications are raised
			// for them here.
			_AuthorizationScopeIsVisible = false;
			_ResourceActionListIsVisible = true;
			_ResourceItemListIsVisible = true;
			_UserListIsVisible = true;
			// The authorization context and the tree must exist before any command runs, because
			// AuthorizeUserAsync and ReloadAsync dereference them.
			this.AuthorizationContext = new AuthorizationContext();
			this.TreeItems = TreeItemCollection.GetTreeItemCollection();
			this.ResourceActionOptions = ActionOptionCollection.NewResourceActionOptions();
			this.ResourceItemActionOptions = ActionOptionCollection.NewResourceItemActionOptions();

			// Reading ValidClaims and ValidUserClaims creates the empty collections that
			// ClaimManager then fills with the claim choices.
			Zendenia.AuthorizationManager.Data.ClaimManager.Initialize(this.ValidClaims);
			Zendenia.AuthorizationManager.Data.ClaimManager.InitializeUserClaims(this.ValidUserClaims);

			await this.ReloadAsync();
		}
		private async Task DeleteTreeItemAsync(TreeItem item)
		{
			if (item == null)
				return;
			// Server nodes are never deleted, and no confirmation is asked for them.
			if (item.IsServer)
				return;
			Task notificationTask = null;
			Zendenia.Data.BusyManager busyManager = null;
			try
			{
				busyManager = new Zendenia.Data.BusyManager(this);

				// Deletion runs only after a yes answer to the confirmation dialog. Any other
				// answer leaves the tree untouched.
				var answer = await Zendenia.UI.SystemContext.Current.DialogManager.ShowYesNoMessageAsync("Remove item: " + item.Name, "Are you sure?", Zendenia.UI.Dialogs.MessageType.Question, false);
				if (answer.AnswerIsYes)
				{
					if (item.IsAuthorizationScope)
					{
						// The scope is deleted in storage by server id and scope id before the
						// in-memory state is updated.
						var count = await AuthorizationManager.SystemContext.Current.DataPortal.AuthorizationScopeManager.DeleteItemByPrimaryKeyAsync(item.ServerConnectionId, item.AuthorizationScopeId.Value);
						// When the active scope is the one deleted, it is cleared through the
						// setter so that the scope panel and the flags update.
						if (this.ActiveAuthorizationScope != null && this.ActiveAuthorizationScope.AuthorizationScopeId == item.AuthorizationScopeId)
							this.ActiveAuthorizationScope = null;
						await this.ReloadAsync();
					}
				}
			}
			catch (Exception ex)
			{
				notificationTask = Zendenia.UI.SystemContext.Current.DialogManager.ShowErrorMessageAsync("Error", ex);
			}
			finally
			{
				if (busyManager != null)
					busyManager.Dispose();
			}
			if (notificationTask != null)
				await notificationTask;
		}
		private void InitializeTreeItem()
		{
			//Force properies to be reloaded
			RaisePropertyChanged(() => this.ActiveServer);
			RaisePropertyChanged(() => this.ActiveAuthorizationScope);
			RaisePropertyChanged(() => this.InformationIsVisible);
			RaisePropertyChanged(() => this.ServerIsVisible);
			RaisePropertyChanged(() => this.AuthorizationScopeIsVisible);
			RaisePropertyChanged(() => this.CanSave);
			RaisePropertyChanged(() => this.CanDelete);
			RaisePropertyChanged(() => this.CanAddTreeItem);
			RaisePropertyChanged("CanEditResourceActions");
			RaisePropertyChanged(() => this.AddTreeItemCaption);
		}
		private void OnActiveUserClaimsChildChanged(object sender, ChildChangedEventArgs e)
		{
			// Edits to fields of an existing claim are reserialized into the user the same way as
			// additions and removals.
			this.OnUserClaimsChanged();
		}
		private void OnActiveAuthorizationScopePropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any property change on the scope may change whether it can be saved, so CanSave is
			// re-raised on every change.
			RaisePropertyChanged(() => this.CanSave);
			RaisePropertyChanged("CanEditResourceActions");
		}
		private async void OnTreeItemsCollectionChanging(object sender, CollectionChangedEventArgs e)
		{
			if (e.Action == CollectionChangedAction.RemoveItem)
			{
				// Cancel is set before the first await, so the collection sees it synchronously
				// and keeps the node. The delete path then asks for confirmation, removes the
				// scope from storage and reloads the tree.
				e.Cancel = true;
				await this.DeleteTreeItemAsync(e.Item as TreeItem);
			}
		}
		#endregion
	}
}
