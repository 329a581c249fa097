/*
 * Lazily creates one manager per entity type and hands it out, each built with this facade as its
 * IEntityFacadeManager, so the managers reach each other and the resource manager through it. Each
 * getter uses double-checked locking: an unlocked null check, then a second check inside the lock.
 * The lock object is static, so first creation in any facade instance waits for first creation in
 * any other.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Zendenia.LogManager.Data.ConfigModel
{
	/// <summary>
	/// Represents a facade providing methods threated to be callable by clients.
	/// </summary>
	public sealed class GenericEntityFacade : EntityFacadeBase
	{
		#region Public Properties

		/// <summary>
		/// Gets an instance of the <see cref="EntityManagers.ServerConnectionManager<IServerConnection, IEnumerable<IServerConnection>>"/> type the provides methods that simplifies the manipulation of instances of the <see cref="IServerConnection"/> and <see cref="IEnumerable&lt;IServerConnection&gt;"/>  interfaces.
		/// </summary>
		public EntityManagers.ServerConnectionManager<IServerConnection, IEnumerable<IServerConnection>> ServerConnectionManager
		{ 
			get 
			{ 
				// The unlocked check lets later calls return the cached manager without taking the
				// lock.
				if (_ServerConnectionManager == null)
				{
					lock (_mutex)
					{
						// The second check covers a thread that waited on the lock while another
						// thread created the manager, so the first instance created is the one
						// kept.
						if (_ServerConnectionManager == null)
							_ServerConnectionManager = new EntityManagers.ServerConnectionManager<IServerConnection, IEnumerable<IServerConnection>>(this);
					}
				}
				return _ServerConnectionManager; 
			} 
		}
		/// <summary>
		/// Gets an instance of the <see cref="EntityManagers.UserConfigurationManager<IUserConfiguration, IEnumerable<IUserConfiguration>>"/> type the provides methods that simplifies the manipulation of instances of the <see cref="IUserConfiguration"/> and <see cref="IEnumerable&lt;IUserConfiguration&gt;"/>  interfaces.
		/// </summary>
		public EntityManagers.UserConfigurationManager<IUserConfiguration, IEnumerable<IUserConfiguration>> UserConfigurationManager
		{ 
			get 
			{ 
				if (_UserConfigurationManager == null)
				{
					lock (_mutex)
					{
						if (_UserConfigurationManager == null)
							_UserConfigurationManager = new EntityManagers.UserConfigurationManager<IUserConfiguration, IEnumerable<IUserConfiguration>>(this);
					}
				}
				return _UserConfigurationManager; 
			} 
		}
		/// <summary>
		/// Gets an instance of the <see cref="EntityManagers.LogContextManager<ILogContext, IEnumerable<ILogContext>>"/> type the provides methods that simplifies the manipulation of instances of the <see cref="ILogContext"/> and <see cref="IEnumerable&lt;ILogContext&gt;"/>  interfaces.
		/// </summary>
		public EntityManagers.LogContextManager<ILogContext, IEnumerable<ILogContext>> LogContextManager
		{ 
			get 
			{ 
				if (_LogContextManager == null)
				{
					lock (_mutex)
					{
						if (_LogContextManager == null)
							_LogContextManager = new EntityManagers.LogContextManager<ILogContext, IEnumerable<ILogContext>>(this);
					}
				}
				return _LogContextManager; 
			} 
		}

		#endregion
		#region Private Members

		/// <summary>
		/// Static, so a single lock is shared by every facade instance and by all three getters; it
		/// is only taken while a manager has not yet been created.
		/// </summary>
		private static readonly object _mutex = new object();

		/// <summary>
		/// Each field stays null until its getter is first read and then holds the one manager that
		/// this facade hands out.
		/// </summary>
		private EntityManagers.ServerConnectionManager<IServerConnection, IEnumerable<IServerConnection>> _ServerConnectionManager;
		private EntityManagers.UserConfigurationManager<IUserConfiguration, IEnumerable<IUserConfiguration>> _UserConfigurationManager;
		private EntityManagers.LogContextManager<ILogContext, IEnumerable<ILogContext>> _LogContextManager;

		#endregion
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Zendenia.LogManager.Data.ConfigModel.GenericEntityFacade"/> type.
		/// </summary>
		/// <param name="resourceManager">The <see cref="IResourceManager"/> instance that provides resource references used by the <see cref="Zendenia.LogManager.Data.ConfigModel.GenericEntityFacade"/> instance.</param>
		public GenericEntityFacade(IResourceManager resourceManager) : base (resourceManager)
		{
		}

		#endregion
	}
}
