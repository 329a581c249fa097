/*
 * Base list view model that gives each instance its own entity cache, created on first read unless
 * one was assigned.
 */
using WebOptimizer.UI.Entities.Caching;

namespace WebOptimizer.UI.ViewModels.Core
{
    public abstract class EntityListViewModelBase<TList, TEntity> : Zendenia.UI.ViewModels.EntityListViewModelBase<TList, TEntity>
        where TList : WebOptimizer.UI.Entities.Core.BusinessBaseCollection<TEntity>
        where TEntity : WebOptimizer.UI.Entities.Core.BusinessBase
    {
        #region Fields
        private EntityCache _EntityCache = null;
        #endregion

        #region Properties
        public EntityCache EntityCache
        {
            get
            {
                // This cache is a new instance, separate from SystemContext.Current.EntityCache;
                // assign that one to share it.
                if (_EntityCache == null)
                    this.EntityCache = new EntityCache();
                return _EntityCache;
            }
            set
            {
                _EntityCache = value;
                this.RaisePropertyChanged("EntityCache");
            }
        }
        #endregion
    }
}
