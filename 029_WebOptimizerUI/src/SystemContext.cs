/*
 * Process-wide holder of one entity cache and one entity facade, each created on first access
 * through Lazy, so nothing is built until something asks for it.
 */
using System;
using WebOptimizer.UI.Entities.Caching;
using WebOptimizer.UI.Entities.Model;

namespace WebOptimizer.UI
{
    public class SystemContext : ISystemContext
    {
		#region Fields
		private Lazy<EntityCache> _EntityCache;
		private Lazy<EntityFacade> _EntityFacade;
		private static readonly Lazy<SystemContext> _Current = new Lazy<SystemContext>(() => new SystemContext());
		#endregion

		#region Constructors
		/// <summary>
		/// Private, so the only instance is the one Current creates.
		/// </summary>
		private SystemContext()
		{
			_EntityCache = new Lazy<EntityCache>(() => new EntityCache());
			// Lazy without a factory calls EntityFacade's parameterless constructor.
			_EntityFacade = new Lazy<EntityFacade>();
		}
		#endregion

		#region Properties
        /// <summary>
        /// Gets the current EntityCache instance.
        /// </summary>
        public EntityCache EntityCache
        {
            get { return this._EntityCache.Value; }
        }
        /// <summary>
        /// Gets the current IEntityFacade instance.
        /// </summary>
        public EntityFacade EntityFacade
        {
            get { return this._EntityFacade.Value; }
        }
        /// <summary>
        /// Typed as ISystemContext, the interface the entities go through.
        /// </summary>
        public static ISystemContext Current
        {
            get { return _Current.Value; }
        }
		#endregion
    }
}
