using System;
using System.Reflection;
using Zendenia.Configuration;
using Zendenia.Data;
using Zendenia.ExceptionHandling;
using Zendenia.Globalization;
using Zendenia.IO;
using Zendenia.Logging;
using Zendenia.Net;
using Zendenia.Net.Mail;
using Zendenia.Reflection;
using Zendenia.Resources;
using Zendenia.Security;
using Zendenia.Serialization;
using Zendenia.SystemEnvironment;

namespace Zendenia
{
	/// <summary>
	/// Process-wide holder of the core managers. Each member is created with a working default on
	/// first use and can be replaced, also by null.
	/// </summary>
	public class SystemContext
	{
		/// <summary>
		/// Null until an application sets one with its IAccountProvider.
		/// </summary>
		public AccountManager AccountManager { get; set; }
		/// <summary>
		/// Over Zendenia.Security's AuthenticationProvider; without that assembly the manager
		/// gives no clients.
		/// </summary>
		public AuthenticationManager AuthenticationManager
		{
			get { return _AuthenticationManager.Value; }
			set { _AuthenticationManager = new Lazy<AuthenticationManager>(() => value); }
		}
		/// <summary>
		/// Keeps the token in token.json of the user storage.
		/// </summary>
		public AuthenticationStrategyManager AuthenticationStrategyManager
		{
			get { return _AuthenticationStrategyManager.Value; }
			set { _AuthenticationStrategyManager = new Lazy<AuthenticationStrategyManager>(() => value); }
		}
		/// <summary>
		/// Public authorization: every resource is open unless a host sets another provider.
		/// </summary>
		public AuthorizationManager AuthorizationManager
		{
			get { return _AuthorizationManager.Value; }
			set { _AuthorizationManager = new Lazy<AuthorizationManager>(() => value); }
		}
		/// <summary>
		/// Over Zendenia.Security's ClaimsPrincipalManager.
		/// </summary>
		public ClaimManager ClaimManager
		{
			get { return _ClaimManager.Value; }
			set { _ClaimManager = new Lazy<ClaimManager>(() => value); }
		}
		public CodeManager CodeManager
		{
			get { return _CodeManager.Value; }
			set { _CodeManager = new Lazy<CodeManager>(() => value); }
		}
		/// <summary>
		/// The application settings of the program's config file.
		/// </summary>
		public ConfigurationContext ConfigurationContext
		{
			get { return _ConfigurationContext.Value; }
			set { _ConfigurationContext = new Lazy<ConfigurationContext>(() => value); }
		}
		public CultureManager CultureManager
		{
			get { return _CultureManager.Value; }
			set { _CultureManager = new Lazy<CultureManager>(() => value); }
		}
		/// <summary>
		/// Defaults to SystemExceptionManager.
		/// </summary>
		public ExceptionManager ExceptionManager
		{
			get { return _ExceptionManager.Value; }
			set { _ExceptionManager = new Lazy<ExceptionManager>(() => value); }
		}
		/// <summary>
		/// The local file system with paths as given.
		/// </summary>
		public StorageManager FileSystemManager
		{
			get { return _FileSystemManager.Value; }
			set { _FileSystemManager = new Lazy<StorageManager>(() => value); }
		}
		public IHttpClientFactory HttpClientFactory
		{
			get { return _HttpClientFactory.Value; }
			set { _HttpClientFactory = new Lazy<IHttpClientFactory>(() => value); }
		}
		/// <summary>
		/// Over Zendenia.SystemEnvironment.Windows' Launcher; null without that assembly.
		/// </summary>
		public LauncherManager LauncherManager
		{
			get { return _LauncherManager.Value; }
			set { _LauncherManager = new Lazy<LauncherManager>(() => value); }
		}
		/// <summary>
		/// The local application data folder of this application.
		/// </summary>
		public StorageManager LocalStorageManager
		{
			get { return _LocalStorageManager.Value; }
			set { _LocalStorageManager = new Lazy<StorageManager>(() => value); }
		}
		public LogManager LogManager
		{
			get { return _LogManager.Value; }
			set { _LogManager = new Lazy<LogManager>(() => value); }
		}
		/// <summary>
		/// Over Zendenia.SystemEnvironment.Windows' Package; null without that assembly.
		/// </summary>
		public PackageManager PackageManager
		{
			get { return _PackageManager.Value; }
			set { _PackageManager = new Lazy<PackageManager>(() => value); }
		}
		/// <summary>
		/// Over Zendenia.Security's PrincipalProvider (the thread principal); without that
		/// assembly there is no current principal.
		/// </summary>
		public PrincipalManager PrincipalManager
		{
			get { return _PrincipalManager.Value; }
			set { _PrincipalManager = new Lazy<PrincipalManager>(() => value); }
		}
		/// <summary>
		/// Loads and saves the proxy in proxy.json of the user storage.
		/// </summary>
		public ProxyStrategyManager ProxyStrategyManager
		{
			get { return _ProxyStrategyManager.Value; }
			set { _ProxyStrategyManager = new Lazy<ProxyStrategyManager>(() => value); }
		}
		public ResourceManager ResourceManager
		{
			get { return _ResourceManager.Value; }
			set { _ResourceManager = new Lazy<ResourceManager>(() => value); }
		}
		public ISerializer Serializer
		{
			get { return _Serializer.Value; }
			set { _Serializer = new Lazy<ISerializer>(() => value); }
		}
		/// <summary>
		/// Builds SQL with the generic provider; a host sets one for its database.
		/// </summary>
		public SqlManager SqlManager
		{
			get { return _SqlManager.Value; }
			set { _SqlManager = new Lazy<SqlManager>(() => value); }
		}
		/// <summary>
		/// Over Zendenia.Net.Mail's SmtpClient; null without that assembly.
		/// </summary>
		public SmtpClientManager SmtpClientManager
		{
			get { return _SmtpClientManager.Value; }
			set { _SmtpClientManager = new Lazy<SmtpClientManager>(() => value); }
		}
		public ExceptionManager SystemExceptionManager
		{
			get { return _SystemExceptionManager.Value; }
			set { _SystemExceptionManager = new Lazy<ExceptionManager>(() => value); }
		}
		/// <summary>
		/// The application's base folder.
		/// </summary>
		public StorageManager SystemStorageManager
		{
			get { return _SystemStorageManager.Value; }
			set { _SystemStorageManager = new Lazy<StorageManager>(() => value); }
		}
		/// <summary>
		/// System.Transactions scopes of Zendenia.Data when that assembly is present; else null,
		/// and callers run without a transaction.
		/// </summary>
		public ITransactionScopeFactory TransactionScopeFactory
		{
			get { return _TransactionScopeFactory.Value; }
			set { _TransactionScopeFactory = new Lazy<ITransactionScopeFactory>(() => value); }
		}
		/// <summary>
		/// Types found by the view finders, and the assemblies loaded from folders.
		/// </summary>
		public TypeCache TypeCache
		{
			get { return _TypeCache.Value; }
			set { _TypeCache = new Lazy<TypeCache>(() => value); }
		}
		public ExceptionManager UserExceptionManager
		{
			get { return _UserExceptionManager.Value; }
			set { _UserExceptionManager = new Lazy<ExceptionManager>(() => value); }
		}
		/// <summary>
		/// Reads users through the user provider of the default authorization provider.
		/// </summary>
		public UserManager UserManager
		{
			get { return _UserManager.Value; }
			set { _UserManager = new Lazy<UserManager>(() => value); }
		}
		/// <summary>
		/// Keeps the last log-on answers in userresponse.json of the user storage.
		/// </summary>
		public UserResponseStrategyManager UserResponseStrategyManager
		{
			get { return _UserResponseStrategyManager.Value; }
			set { _UserResponseStrategyManager = new Lazy<UserResponseStrategyManager>(() => value); }
		}
		/// <summary>
		/// The roaming application data folder of this application.
		/// </summary>
		public StorageManager UserStorageManager
		{
			get { return _UserStorageManager.Value; }
			set { _UserStorageManager = new Lazy<StorageManager>(() => value); }
		}

		public static SystemContext Current
		{
			get
			{
				// Double-checked locking; the field is volatile so the second thread sees a fully
				// built context.
				if (_Current == null)
				{
					lock (_Mutex)
					{
						if (_Current == null)
							_Current = new SystemContext();
					}
				}
				return _Current;
			}
			set
			{
				lock (_Mutex)
				{
					_Current = value;
				}
			}
		}
		private static volatile SystemContext _Current;
		private static readonly object _Mutex = new Object();

		public SystemContext()
		{
			_ExceptionManager = new Lazy<ExceptionManager>(() => this.SystemExceptionManager);
			_TransactionScopeFactory = new Lazy<ITransactionScopeFactory>(() => this.CodeManager.CreateInstance("Zendenia.Data.TransactionScopeFactory, Zendenia.Data") as ITransactionScopeFactory);
			_UserManager = new Lazy<UserManager>(() => new UserManager(this.AuthorizationManager?.AuthorizationProvider as IUserProvider));
		}

		/// <summary>
		/// A storage manager rooted at the application's own folder below the given one, named
		/// after the entry assembly.
		/// </summary>
		private static StorageManager GetApplicationStorageManager(FolderType folder)
		{
			var storage = new FileSystemStorage();
			var name = (Assembly.GetEntryAssembly() ?? typeof(SystemContext).Assembly).GetName().Name;
			storage.RootPath = storage.Combine(storage.GetFolderPath(folder), name);
			return new StorageManager(storage);
		}

		/// <summary>
		/// A manager over the default implementation that another Zendenia assembly provides,
		/// created by its type name; null when that assembly is not present.
		/// </summary>
		private static TManager CreateManager<T, TManager>(string typeName, Func<T, TManager> managerCreator) where T : class where TManager : class
		{
			var item = ClassManager.CreateInstance<T>(new[] { typeName });
			return item != null ? managerCreator(item) : null;
		}

		private Lazy<AuthenticationManager> _AuthenticationManager = new Lazy<AuthenticationManager>(() => new AuthenticationManager(ClassManager.CreateInstance<IAuthenticationProvider>(new[] { "Zendenia.Security.AuthenticationProvider, Zendenia.Security" })));
		private Lazy<AuthenticationStrategyManager> _AuthenticationStrategyManager = new Lazy<AuthenticationStrategyManager>(() => new AuthenticationStrategyManager(new AuthenticationStrategyBase()));
		private Lazy<AuthorizationManager> _AuthorizationManager = new Lazy<AuthorizationManager>(() => new AuthorizationManager(new PublicAuthorizationProvider()));
		private Lazy<ClaimManager> _ClaimManager = new Lazy<ClaimManager>(() => new ClaimManager(ClassManager.CreateInstance<IClaimsPrincipalManager>(new[] { "Zendenia.Security.ClaimsPrincipalManager, Zendenia.Security" })));
		private Lazy<CodeManager> _CodeManager = new Lazy<CodeManager>(() => new CodeManager(null));
		private Lazy<ConfigurationContext> _ConfigurationContext = new Lazy<ConfigurationContext>(() => new ConfigurationContext());
		private Lazy<CultureManager> _CultureManager = new Lazy<CultureManager>(() => new CultureManager(null));
		private Lazy<ExceptionManager> _ExceptionManager;
		private Lazy<StorageManager> _FileSystemManager = new Lazy<StorageManager>(() => new StorageManager(new FileSystemStorage()));
		private Lazy<IHttpClientFactory> _HttpClientFactory = new Lazy<IHttpClientFactory>(() => new HttpClientFactory());
		private Lazy<LauncherManager> _LauncherManager = new Lazy<LauncherManager>(() => CreateManager<ILauncher, LauncherManager>("Zendenia.SystemEnvironment.Windows.Launcher, Zendenia.SystemEnvironment.Windows", o => new LauncherManager(o)));
		private Lazy<StorageManager> _LocalStorageManager = new Lazy<StorageManager>(() => GetApplicationStorageManager(FolderType.LocalApplicationData));
		private Lazy<LogManager> _LogManager = new Lazy<LogManager>(() => new LogManager(ClassManager.CreateInstance<ILog>(new[] { "Zendenia.Logging.EL.Log, Zendenia.Logging.EL" }, () => new LogCollection())));
		private Lazy<PackageManager> _PackageManager = new Lazy<PackageManager>(() => CreateManager<IPackage, PackageManager>("Zendenia.SystemEnvironment.Windows.Package, Zendenia.SystemEnvironment.Windows", o => new PackageManager(o)));
		private Lazy<PrincipalManager> _PrincipalManager = new Lazy<PrincipalManager>(() => new PrincipalManager(ClassManager.CreateInstance<IPrincipalProvider>(new[] { "Zendenia.Security.PrincipalProvider, Zendenia.Security" })));
		private Lazy<ProxyStrategyManager> _ProxyStrategyManager = new Lazy<ProxyStrategyManager>(() => new ProxyStrategyManager(new ProxyStrategy()));
		private Lazy<ResourceManager> _ResourceManager = new Lazy<ResourceManager>(() => new ResourceManager(new ResourceProvider()));
		private Lazy<ISerializer> _Serializer = new Lazy<ISerializer>(() => SerializerManager.Current.Serializer);
		private Lazy<SqlManager> _SqlManager = new Lazy<SqlManager>(() => new SqlManager(new SqlProvider()));
		private Lazy<SmtpClientManager> _SmtpClientManager = new Lazy<SmtpClientManager>(() => CreateManager<ISmtpClient, SmtpClientManager>("Zendenia.Net.Mail.SmtpClient, Zendenia.Net.Mail", o => new SmtpClientManager(o)));
		private Lazy<ExceptionManager> _SystemExceptionManager = new Lazy<ExceptionManager>(() => new ExceptionManager(new SystemExceptionProvider()));
		private Lazy<StorageManager> _SystemStorageManager = new Lazy<StorageManager>(() => new StorageManager(new FileSystemStorage(AppDomain.CurrentDomain.BaseDirectory)));
		private Lazy<ITransactionScopeFactory> _TransactionScopeFactory;
		private Lazy<TypeCache> _TypeCache = new Lazy<TypeCache>(() => new TypeCache());
		private Lazy<ExceptionManager> _UserExceptionManager = new Lazy<ExceptionManager>(() => new ExceptionManager(new UserExceptionProvider()));
		private Lazy<UserManager> _UserManager;
		private Lazy<UserResponseStrategyManager> _UserResponseStrategyManager = new Lazy<UserResponseStrategyManager>(() => new UserResponseStrategyManager(new UserResponseStrategy()));
		private Lazy<StorageManager> _UserStorageManager = new Lazy<StorageManager>(() => GetApplicationStorageManager(FolderType.RoamingApplicationData));
	}
}
