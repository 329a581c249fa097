/*
 * Provides one source manager and one task manager that work with the data interface types, each
 * created on first access and given this facade so each can reach the other through it. The lock
 * object is static, so creation is serialized across all facade instances, while each instance
 * keeps its own managers.
 */
using System.Collections.Generic;
using WebOptimizer.Data.Model.EntityManagers;

namespace WebOptimizer.Data.Model
{
	public sealed class GenericEntityFacade : EntityFacadeBase
	{
		#region Constructors

		public GenericEntityFacade(IResourceManager resourceManager) : base(resourceManager)
		{
		}

		#endregion

		#region Properties

		public SourceManager<ISource, IEnumerable<ISource>> SourceManager { get { lock (_mutex) { if (_SourceManager == null) _SourceManager = new SourceManager<ISource, IEnumerable<ISource>>(this); } return _SourceManager; } }
		public TaskManager<ITask, IEnumerable<ITask>> TaskManager { get { lock (_mutex) { if (_TaskManager == null) _TaskManager = new TaskManager<ITask, IEnumerable<ITask>>(this); } return _TaskManager; } }

		#endregion

		#region Properties - Hidden

		SourceManager<ISource, IEnumerable<ISource>> _SourceManager;
		TaskManager<ITask, IEnumerable<ITask>> _TaskManager;

		#endregion

		#region Global Fields

		static readonly object _mutex = new object();

		#endregion
	}
}
