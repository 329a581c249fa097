/*
 * Backs the filter panel. On start it loads all authorization scopes and it holds a FilterContext
 * whose scope id the user edits. Whenever that context raises PropertyChanged, it re-evaluates
 * CanClearAuthorizationScope. It also sends the serialized context through OnPluginMessage, in the
 * string form Plugin.GetUsersAsync deserializes.
 */
using System;
using System.Threading.Tasks;

namespace Zendenia.AuthorizationManager.UI.ViewModels
{
	public class FilterViewModel : Zendenia.IdentityManager.UI.ViewModels.PluginViewModelBase
	{
		#region Fields

		private Zendenia.AuthorizationManager.UI.Entities.AuthorizationScopeCollection _AuthorizationScopes;
		private Zendenia.AuthorizationManager.UI.Entities.FilterContext _FilterContext;

		#endregion

		#region Properties

		public Zendenia.AuthorizationManager.UI.Entities.AuthorizationScopeCollection AuthorizationScopes 
		{
			get
			{
				return _AuthorizationScopes;
			}
			private set
			{
				_AuthorizationScopes = value;
				RaisePropertyChanged(() => AuthorizationScopes);
			}
		}

		public Zendenia.AuthorizationManager.UI.Entities.FilterContext FilterContext 
		{
			get
			{
				// The context is created on first read through the setter, so the change handler
				// is attached to it.
				if (_FilterContext == null)
					this.FilterContext = new Zendenia.AuthorizationManager.UI.Entities.FilterContext();
				return _FilterContext;
			}
			private set
			{
				// Detaching from the old context keeps its later changes from sending messages.
				if (_FilterContext != null)
					_FilterContext.PropertyChanged -= OnFilterContextPropertyChanged;
				_FilterContext = value;
				if (_FilterContext != null)
					_FilterContext.PropertyChanged += OnFilterContextPropertyChanged;
				RaisePropertyChanged(() => FilterContext);
				RaisePropertyChanged(() => CanClearAuthorizationScope);
			}
		}

		public bool CanClearAuthorizationScope
		{
			get
			{
				if (this.FilterContext.AuthorizationScopeId == null)
					return false;
				return true;
			}
		}

		#endregion

		#region Commands

		public System.Windows.Input.ICommand ClearAuthorizationScopeCommand
		{
			get
			{
				return new MvvmCross.Core.ViewModels.MvxCommand(ClearAuthorizationScope);
			}
		}

		#endregion

		#region Methods

		public void ClearAuthorizationScope()
		{
			// If FilterContext raises PropertyChanged for this, the handler sends the cleared
			// filter and disables the clear command.
			this.FilterContext.AuthorizationScopeId = null;
		}

		protected override async Task StartAsync()
		{
			this.AuthorizationScopes = await SystemContext.Current.DataPortal.AuthorizationScopeManager.GetItemsAsync();
		}

		private void OnFilterContextPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			RaisePropertyChanged(() => CanClearAuthorizationScope);
			// Every property change of the context is sent, not only scope id changes.
			this.OnPluginMessage(this.FilterContext.Serialize());
		}

		#endregion
	}
}
