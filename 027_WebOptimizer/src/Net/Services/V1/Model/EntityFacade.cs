/*
 * Binds the shared managers to the service's concrete Source, Task and collection types, using the
 * one process-wide ResourceManager.Current to create them. Each manager is made on first access
 * under a static lock shared by all instances.
 */
using WebOptimizer.Data.Model.EntityManagers;

namespace WebOptimizer.Net.Services.V1.Model
{
	public sealed class EntityFacade : WebOptimizer.Data.Model.EntityFacadeBase
	{
		#region Constructors

		public EntityFacade()
			: base(WebOptimizer.Net.Services.V1.Model.ResourceManager.Current)
		{
		}

		#endregion

		#region Properties

		public SourceManager<Source, SourceCollection> SourceManager { get { lock (_mutex) { if (_SourceManager == null) _SourceManager = new SourceManager<Source, SourceCollection>(this); } return _SourceManager; } }
		public TaskManager<Task, TaskCollection> TaskManager { get { lock (_mutex) { if (_TaskManager == null) _TaskManager = new TaskManager<Task, TaskCollection>(this); } return _TaskManager; } }

		#endregion

		#region Properties - Hidden

		SourceManager<Source, SourceCollection> _SourceManager;
		TaskManager<Task, TaskCollection> _TaskManager;

		#endregion

		#region Global Fields

		static readonly object _mutex = new object();

		#endregion
	}
}
