/*
 * Provides one lazily created context for the log manager. It hands out the configuration context,
 * data portal, storage and data portal factories, and entity caches and facades, each built on
 * first access through a Lazy field. It also loads and saves the user configuration and a version
 * string as text files, using the shared Zendenia system context's local storage and serializer.
 * Values passing through the UserConfiguration and Version setters are normalized, so a missing
 * file, failed read or bad content yields defaults rather than an error.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.Business;
using Zendenia.Data;
using Zendenia.LogManager.Configuration;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Model;
using Zendenia.LogManager.Model;
using Zendenia.LogManager.Net.Services.V1;
using Zendenia.LogManager.Net.Services.V1.Model;
using Zendenia.Reflection;
using Zendenia.Services;

namespace Zendenia.LogManager
{
	public class SystemContext : ISystemContext
	{
		#region constructors and destructors

		/// <summary>
		/// Private so that the only instance is the one created through Current.
		/// </summary>
		private SystemContext()
		{
		}
		#endregion


		#region attributes

		public const string SystemName = "LogManager";

		public IConfigurationContext ConfigurationContext { get { return _ConfigurationContext.Value; } }
		public DataPortal DataPortal { get { return _DataPortal.Value; } }
		public Data.Model.IStorageManagerFactory StorageManagerFactory { get { return _StorageManagerFactory.Value; } }
		public IDataPortalFactory LocalDataPortalFactory { get { return _LocalDataPortalFactory.Value; } }
		public IDataPortalFactory RemoteDataPortalFactory { get { return _RemoteDataPortalFactory.Value; } }
		public EntityCache EntityCache { get { return _EntityCache.Value; } }
		public EntityFacade EntityFacade { get { return _EntityFacade.Value; } }
		public Net.Services.V1.ConfigModel.EntityCache ConfigEntityCache { get { return _ConfigEntityCache.Value; } }
		public Net.Services.V1.ConfigModel.EntityFacade ConfigEntityFacade { get { return _ConfigEntityFacade.Value; } }

		UserConfiguration _UserConfiguration;
		public UserConfiguration UserConfiguration
		{
			get { return _UserConfiguration; }
			// The field stays null until the first assignment; after that it is never null,
			// because a null value is replaced with a default configuration.
			set { _UserConfiguration = GetValidConfiguration(value); }
		}
		string _Version;
		public string Version
		{
			get { return _Version; }
			set { _Version = GetValidVersion(value); }
		}

		/// <summary>
		/// A missing file or any read exception leaves contents null, which ends in a default
		/// configuration, so loading never fails because of the file.
		/// </summary>
		public async Task<UserConfiguration> LoadUserConfigurationAsync()
		{
			string contents = null;

			try
			{
				if (await Zendenia.SystemContext.Current.LocalStorageManager.FileExistsAsync(ParameterManager.ConfigFilePath).ConfigureAwait(false))
				{
					contents = await Zendenia.SystemContext.Current.LocalStorageManager.ReadAllTextAsync(ParameterManager.ConfigFilePath).ConfigureAwait(false);
				}
			}
			catch (Exception)
			{
				contents = null;
			}

			return LoadUserConfiguration(contents);
		}
		/// <summary>
		/// Blank content or a deserialization exception both give a null item, which the next
		/// overload turns into defaults.
		/// </summary>
		public UserConfiguration LoadUserConfiguration(string content)
		{
			UserConfiguration item = null;

			try
			{
				if (!string.IsNullOrWhiteSpace(content))
					item = Zendenia.SystemContext.Current.Serializer.Deserialize<UserConfiguration>(content);
			}
			catch
			{
				item = null;
			}

			return LoadUserConfiguration(item);
		}
		public UserConfiguration LoadUserConfiguration(UserConfiguration configuration)
		{
			configuration = GetValidConfiguration(configuration);

			// Clears IsLoaded on every connection, so no loaded state read from the file carries
			// over into a new session.
			foreach (var item in configuration.ServerConnections)
			{
				item.IsLoaded = false;
			}

			UserConfiguration = configuration;
			return UserConfiguration;
		}
		public async Task<UserConfiguration> SaveUserConfigurationAsync(UserConfiguration configuration)
		{
			configuration = GetValidConfiguration(configuration);
			string contents;

			// Renumbers connections in list order, so three connections get ids 1, 2 and 3,
			// whatever ids they had before. Using UserConfigurationId.Value is sound here because
			// GetValidConfiguration sets it to 1 when it is missing.
			for (int i = 0, count = configuration.ServerConnections.Count; i < count; i++)
			{
				configuration.ServerConnections[i].ServerConnectionId = i + 1;
				configuration.ServerConnections[i].UserConfigurationId = configuration.UserConfigurationId.Value;
			}

			contents = Zendenia.SystemContext.Current.Serializer.Serialize(configuration);
			// Unlike the load methods, write exceptions propagate. UserConfiguration is replaced
			// only after the write succeeds.
			await Zendenia.SystemContext.Current.LocalStorageManager.WriteAllTextAsync(ParameterManager.ConfigFilePath, contents).ConfigureAwait(false);
			UserConfiguration = configuration;

			return UserConfiguration;
		}

		public async Task<string> LoadVersionAsync()
		{
			string contents = null;

			try
			{
				if (await Zendenia.SystemContext.Current.LocalStorageManager.FileExistsAsync(ParameterManager.VersionFilePath).ConfigureAwait(false))
				{
					contents = await Zendenia.SystemContext.Current.LocalStorageManager.ReadAllTextAsync(ParameterManager.VersionFilePath).ConfigureAwait(false);
				}
			}
			catch (Exception)
			{
				contents = null;
			}

			// A null or blank result here becomes "1.0" through the setter.
			Version = contents;
			return Version;
		}
		public async Task<string> SaveVersionAsync(string version)
		{
			version = GetValidVersion(version);

			await Zendenia.SystemContext.Current.LocalStorageManager.WriteAllTextAsync(ParameterManager.VersionFilePath, version).ConfigureAwait(false);
			Version = version;

			return Version;
		}

		public ITransactionScope GetTransactionScope(IDataPortalContext context)
		{
			ITransactionScope value = null;

			if (value != null)
				return value;

			// Returns null when no transaction scope factory is registered or the configuration
			// gives no transaction settings; callers must allow for that.
			if (Zendenia.SystemContext.Current.TransactionScopeFactory != null && this.ConfigurationContext.TransactionSettings != null)
				return Zendenia.SystemContext.Current.TransactionScopeFactory.GetTransactionScope(this.ConfigurationContext.TransactionSettings);

			return null;
		}

		#endregion
		#region helper methods

		/// <summary>
		/// Fills gaps in place on the given object rather than on a copy: id 1, name "Default", an
		/// empty connection collection, and LogScopes as the start page when a whole new object is
		/// created.
		/// </summary>
		private static UserConfiguration GetValidConfiguration(UserConfiguration item)
		{
			if (item == null)
			{
				item = new UserConfiguration()
				{
					StartPageId = PageType.LogScopes
				};
			}

			if (!item.UserConfigurationId.HasValue)
				item.UserConfigurationId = 1;
			if (string.IsNullOrWhiteSpace(item.Name))
				item.Name = "Default";
			if (item.ServerConnections == null)
				item.ServerConnections = new ServerConnectionCollection();

			return item;
		}
		private static string GetValidVersion(string version)
		{
			if (string.IsNullOrWhiteSpace(version))
				return "1.0";
			return version;
		}

		private static IConfigurationContext GetConfigurationContext()
		{
			return Zendenia.SystemContext.Current.CodeManager.CreateInstance<IConfigurationContext>((IEnumerable<string>)null, () => new ConfigurationContext());
		}
		private static Data.Model.IStorageManagerFactory GetStorageManagerFactory()
		{
			return new StorageManagerFactory();
		}
		/// <summary>
		/// Lookup order is a service registered under "local", then an unnamed registration, then a
		/// new local factory, so a result is always returned.
		/// </summary>
		private static IDataPortalFactory GetLocalDataPortalFactory()
		{
			IDataPortalFactory value;

			if (ServiceLocator.Current != null)
			{
				if (ServiceLocator.Current.TryResolve<IDataPortalFactory>(out value, "local"))
					return value;
				if (ServiceLocator.Current.TryResolve<IDataPortalFactory>(out value))
					return value;
			}

			return new Zendenia.LogManager.Model.Local.DataPortalFactory();
		}
		/// <summary>
		/// Lookup order is a service registered under "remote", then a type loaded by name through
		/// reflection, then an unnamed registration, then the local factory. The reflection step
		/// returns null if the loaded type does not implement IDataPortalFactory.
		/// </summary>
		private static IDataPortalFactory GetRemoteDataPortalFactory()
		{
			IDataPortalFactory value;

			if (ServiceLocator.Current != null)
			{
				if (ServiceLocator.Current.TryResolve<IDataPortalFactory>(out value, "remote"))
					return value;
			}

			var type = Type.GetType("Zendenia.LogManager.Model.Remote.DataPortalFactory,Zendenia.LogManager");
			if (type != null)
				return Activator.CreateInstance(type) as IDataPortalFactory;

			if (ServiceLocator.Current != null)
			{
				if (ServiceLocator.Current.TryResolve<IDataPortalFactory>(out value))
					return value;
			}

			return new Zendenia.LogManager.Model.Local.DataPortalFactory();
		}
		#endregion
		#region fields

		/// <summary>
		/// Lazy&lt;T&gt; built with only a factory uses thread-safe execution-and-publication mode,
		/// so concurrent first reads of Current create a single instance.
		/// </summary>
		private static readonly Lazy<SystemContext> _Current = new Lazy<SystemContext>(() => new SystemContext());

		private Lazy<IConfigurationContext> _ConfigurationContext = new Lazy<IConfigurationContext>(GetConfigurationContext);
		/// <summary>
		/// A Lazy&lt;T&gt; with no factory creates its value with the type's parameterless
		/// constructor on first access.
		/// </summary>
		private Lazy<DataPortal> _DataPortal = new Lazy<DataPortal>();
		private Lazy<Data.Model.IStorageManagerFactory> _StorageManagerFactory = new Lazy<Data.Model.IStorageManagerFactory>(GetStorageManagerFactory);
		private Lazy<IDataPortalFactory> _LocalDataPortalFactory = new Lazy<IDataPortalFactory>(GetLocalDataPortalFactory);
		private Lazy<IDataPortalFactory> _RemoteDataPortalFactory = new Lazy<IDataPortalFactory>(GetRemoteDataPortalFactory);
		private Lazy<EntityCache> _EntityCache = new Lazy<EntityCache>();
		private Lazy<EntityFacade> _EntityFacade = new Lazy<EntityFacade>();
		private Lazy<Net.Services.V1.ConfigModel.EntityCache> _ConfigEntityCache = new Lazy<Net.Services.V1.ConfigModel.EntityCache>();
		private Lazy<Net.Services.V1.ConfigModel.EntityFacade> _ConfigEntityFacade = new Lazy<Net.Services.V1.ConfigModel.EntityFacade>();

		#endregion
		#region properties

		/// <summary>
		/// Exposed as the interface, so callers outside this class reach the members through
		/// ISystemContext only.
		/// </summary>
		public static ISystemContext Current => _Current.Value;

		#endregion
	}
}
