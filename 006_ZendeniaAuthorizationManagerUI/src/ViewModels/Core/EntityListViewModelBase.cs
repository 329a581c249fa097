using System.Threading.Tasks;
using Zendenia.AuthorizationManager.UI.Entities.Core;
using Zendenia.UI.ViewModels;

namespace Zendenia.AuthorizationManager.UI.ViewModels.Core
{
    /// <summary>
    /// List base that adds an entity cache and creates new items from the view model's resource.
    /// </summary>
    public abstract class EntityListViewModelBase<TList, TEntity> : Zendenia.UI.ViewModels.EntityListViewModelBase<TList, TEntity>
        where TList : BusinessBaseCollection<TEntity>
        where TEntity : BusinessBase
    {
		#region Fields (ViewModel)

        private Entities.Model.EntityCache _EntityCache;

		#endregion

		#region Properties (ViewModel)

        public Entities.Model.EntityCache EntityCache
        {
            // Created lazily through the setter so bindings are notified; setting null yields a
            // new cache on the next read.
            get { if (_EntityCache == null) EntityCache = new Entities.Model.EntityCache(); return _EntityCache; }

            set { _EntityCache = value; RaisePropertyChanged("EntityCache"); }
        }
        
        #endregion

        #region Commands

        #endregion

        #region Methods (ViewModel)

        protected override Task<TEntity> GetNewItemAsync()
        {
            // A new row of the resource: the model factory knows the scope entities, the
            // config-model factory the settings entities. The as cast gives null when the item is
            // not a TEntity, and the result is returned as already completed.
            return Task.FromResult<TEntity>((Entities.Model.ResourceFactory.Current.CreateItem(this.ViewModelResource, Zendenia.Data.DataRowState.Added) ?? Entities.ConfigModel.ResourceFactory.Current.CreateItem(this.ViewModelResource, Zendenia.Data.DataRowState.Added)) as TEntity);
        }

        #endregion

		protected EntityListViewModelBase()
		{
		}

	}
}
