namespace Zendenia.Web.IO
{
	/// <summary>
	/// Process-wide holder of the file system service's managers. Each member starts with a working
	/// default and can be replaced by the host.
	/// </summary>
	public class SystemContext
	{
		#region Static properties

		static volatile SystemContext _Current;

		public static SystemContext Current
		{
			get
			{
				if (SystemContext._Current == null)
				{
					lock (_Mutex)
					{
						if (SystemContext._Current == null)
							SystemContext._Current = new SystemContext();
					}
				}
				return SystemContext._Current;
			}
			set
			{
				// Assigning null makes the next read create a fresh default instance.
				lock (_Mutex)
				{
					SystemContext._Current = value;
				}
			}
		}

		#endregion
		#region Properties

		/// <summary>Gets or sets the manager that logs and answers for the controllers.</summary>
		public ControllerManager ControllerManager { get; set; }
		/// <summary>Gets or sets the manager of the file operations.</summary>
		public FileManager FileManager { get; set; }
		/// <summary>Gets or sets the stores and the way their storages are created.</summary>
		public FileSystemContext FileSystemContext { get; set; }
		/// <summary>Gets or sets the manager of the folder operations.</summary>
		public FolderManager FolderManager { get; set; }

		#endregion
		#region Constructors

		public SystemContext()
		{
			this.ControllerManager = new ControllerManager();
			this.FileManager = new FileManager();
			this.FileSystemContext = new FileSystemContext();
			this.FolderManager = new FolderManager();
		}

		#endregion
		#region Private

		static readonly object _Mutex = new object();

		#endregion
	}
}
