/*
 * Supplies general view models with an EntityCache that is created on demand. View models meant to
 * share data must be handed the same instance through the setter, since each one otherwise builds
 * its own.
 */
using Zendenia.UI.ViewModels;
using Zendenia.AuthorizationManager.UI.Entities.Model;

namespace Zendenia.AuthorizationManager.UI.ViewModels.Core
{
	public abstract class ViewModelBase : Zendenia.UI.ViewModels.ViewModelBase
	{
		#region Fields (ViewModel)

        private Entities.Model.EntityCache _EntityCache;

		#endregion

		#region Properties (ViewModel)

        public Entities.Model.EntityCache EntityCache
        {
            // A null field is replaced on read, so this getter never returns null.
            get { if (_EntityCache == null) EntityCache = new Entities.Model.EntityCache(); return _EntityCache; }

            set { _EntityCache = value; RaisePropertyChanged("EntityCache"); }
        }
        
        #endregion

        #region Commands

        #endregion

        #region Methods (ViewModel)

        #endregion

		protected ViewModelBase()
		{
		}
	}
}
