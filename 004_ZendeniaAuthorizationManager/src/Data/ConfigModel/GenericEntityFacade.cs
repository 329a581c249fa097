using System.Collections.Generic;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Data.ConfigModel
{
	/// <summary>
	/// Provides the entity managers typed by the entity interfaces, through which the managers of
	/// a facade handle related entities.
	/// </summary>
	public sealed class GenericEntityFacade : EntityFacadeBase
	{
		#region Public Properties

		/// <summary>
		/// Gets the UserConfiguration manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.UserConfigurationManager<IUserConfiguration, IEnumerable<IUserConfiguration>> UserConfigurationManager
		{
			get
			{
				if (_UserConfigurationManager == null) lock (_mutex) { if (_UserConfigurationManager == null) _UserConfigurationManager = new EntityManagers.UserConfigurationManager<IUserConfiguration, IEnumerable<IUserConfiguration>>(this); }
				return _UserConfigurationManager;
			}
		}
		/// <summary>
		/// Gets the ServerConnection manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.ServerConnectionManager<IServerConnection, IEnumerable<IServerConnection>> ServerConnectionManager
		{
			get
			{
				if (_ServerConnectionManager == null) lock (_mutex) { if (_ServerConnectionManager == null) _ServerConnectionManager = new EntityManagers.ServerConnectionManager<IServerConnection, IEnumerable<IServerConnection>>(this); }
				return _ServerConnectionManager;
			}
		}
		/// <summary>
		/// Gets the ResourceOption manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.ResourceOptionManager<IResourceOption, IEnumerable<IResourceOption>> ResourceOptionManager
		{
			get
			{
				if (_ResourceOptionManager == null) lock (_mutex) { if (_ResourceOptionManager == null) _ResourceOptionManager = new EntityManagers.ResourceOptionManager<IResourceOption, IEnumerable<IResourceOption>>(this); }
				return _ResourceOptionManager;
			}
		}
		/// <summary>
		/// Gets the ActionOption manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.ActionOptionManager<IActionOption, IEnumerable<IActionOption>> ActionOptionManager
		{
			get
			{
				if (_ActionOptionManager == null) lock (_mutex) { if (_ActionOptionManager == null) _ActionOptionManager = new EntityManagers.ActionOptionManager<IActionOption, IEnumerable<IActionOption>>(this); }
				return _ActionOptionManager;
			}
		}
		/// <summary>
		/// Gets the AuthorizationContext manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.AuthorizationContextManager<IAuthorizationContext, IEnumerable<IAuthorizationContext>> AuthorizationContextManager
		{
			get
			{
				if (_AuthorizationContextManager == null) lock (_mutex) { if (_AuthorizationContextManager == null) _AuthorizationContextManager = new EntityManagers.AuthorizationContextManager<IAuthorizationContext, IEnumerable<IAuthorizationContext>>(this); }
				return _AuthorizationContextManager;
			}
		}
		/// <summary>
		/// Gets the Claim manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.ClaimManager<IClaim, IEnumerable<IClaim>> ClaimManager
		{
			get
			{
				if (_ClaimManager == null) lock (_mutex) { if (_ClaimManager == null) _ClaimManager = new EntityManagers.ClaimManager<IClaim, IEnumerable<IClaim>>(this); }
				return _ClaimManager;
			}
		}
		/// <summary>
		/// Gets the FilterContext manager over the entity interfaces; created on first read.
		/// </summary>
		public EntityManagers.FilterContextManager<IFilterContext, IEnumerable<IFilterContext>> FilterContextManager
		{
			get
			{
				if (_FilterContextManager == null) lock (_mutex) { if (_FilterContextManager == null) _FilterContextManager = new EntityManagers.FilterContextManager<IFilterContext, IEnumerable<IFilterContext>>(this); }
				return _FilterContextManager;
			}
		}

		#endregion
		#region Private Members

		private static readonly object _mutex = new object();
		private EntityManagers.UserConfigurationManager<IUserConfiguration, IEnumerable<IUserConfiguration>> _UserConfigurationManager;
		private EntityManagers.ServerConnectionManager<IServerConnection, IEnumerable<IServerConnection>> _ServerConnectionManager;
		private EntityManagers.ResourceOptionManager<IResourceOption, IEnumerable<IResourceOption>> _ResourceOptionManager;
		private EntityManagers.ActionOptionManager<IActionOption, IEnumerable<IActionOption>> _ActionOptionManager;
		private EntityManagers.AuthorizationContextManager<IAuthorizationContext, IEnumerable<IAuthorizationContext>> _AuthorizationContextManager;
		private EntityManagers.ClaimManager<IClaim, IEnumerable<IClaim>> _ClaimManager;
		private EntityManagers.FilterContextManager<IFilterContext, IEnumerable<IFilterContext>> _FilterContextManager;

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GenericEntityFacade"/> class.
		/// </summary>
		/// <param name="resourceFactory">The factory that creates the entities and lists.</param>
		public GenericEntityFacade(IResourceFactory resourceFactory) : base(resourceFactory)
		{
		}

		#endregion
	}
}
