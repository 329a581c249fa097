/*
 * Gives single-entity view models, whose TEntity must derive from BusinessBase, an EntityCache
 * property. Reading it while unset builds a new cache, and every assignment notifies bindings.
 */
using Zendenia.AuthorizationManager.UI.Entities.Core;
using Zendenia.UI.ViewModels;

namespace Zendenia.AuthorizationManager.UI.ViewModels.Core
{
	public abstract class EntityViewModelBase<TEntity> : Zendenia.UI.ViewModels.EntityViewModelBase<TEntity> where TEntity : BusinessBase
	{
		#region Fields (ViewModel)

        private Entities.Model.EntityCache _EntityCache;

		#endregion

		#region Properties (ViewModel)

        public Entities.Model.EntityCache EntityCache
        {
            // Only a null field triggers creation, so setting the property to null makes the next
            // read build a fresh cache.
            get { if (_EntityCache == null) EntityCache = new Entities.Model.EntityCache(); return _EntityCache; }

            set { _EntityCache = value; RaisePropertyChanged("EntityCache"); }
        }
        
        #endregion

        #region Commands

        #endregion

        #region Methods (ViewModel)

        #endregion

		protected EntityViewModelBase()
		{
		}
	}
}
