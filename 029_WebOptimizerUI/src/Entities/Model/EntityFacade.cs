/*
 * Exposes one source manager and one task manager per facade, each created on first access and
 * handed this facade; the base class receives the shared ResourceManager singleton.
 */
using WebOptimizer.Data.Model.EntityManagers;

namespace WebOptimizer.UI.Entities.Model
{
    public sealed class EntityFacade : WebOptimizer.Data.Model.EntityFacadeBase
    {
		#region Fields
		/// <summary>
		/// Static, so one lock guards manager creation for every facade instance and for both
		/// properties.
		/// </summary>
		private static readonly object _mutex = new object();
		private SourceManager<Source, SourceCollection> _SourceManager = null;
		private TaskManager<Task, TaskCollection> _TaskManager = null;
		#endregion

        #region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="EntityFacade"/> class.
		/// </summary>
		public EntityFacade() : base(WebOptimizer.UI.Entities.Model.ResourceManager.Current)
		{
		}
        #endregion

		#region Properties
        public SourceManager<Source, SourceCollection> SourceManager
        {
            get
            {
				// The second null check inside the lock stops two threads that both saw null from
				// each creating a manager.
				if (_SourceManager == null)
				{
					lock (_mutex)
					{
						if (_SourceManager == null)
							_SourceManager = new SourceManager<Source, SourceCollection>(this);
					}
				}
				return _SourceManager;
            }
        }
        public TaskManager<Task, TaskCollection> TaskManager
        {
            get
            {
				if (_TaskManager == null)
				{
					lock (_mutex)
					{
						if (_TaskManager == null)
							_TaskManager = new TaskManager<Task, TaskCollection>(this);
					}
				}
				return _TaskManager;
            }
        }
		#endregion
    }
}
