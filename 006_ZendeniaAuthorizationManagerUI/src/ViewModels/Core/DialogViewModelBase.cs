/*
 * Adds a lazily created EntityCache to dialog view models. Another instance can be swapped in
 * through the setter, which raises PropertyChanged.
 */
using Zendenia.UI.ViewModels;

namespace Zendenia.AuthorizationManager.UI.ViewModels.Core
{
	public abstract class DialogViewModelBase : Zendenia.UI.ViewModels.DialogViewModelBase
	{
		#region Fields (ViewModel)

        private Entities.Model.EntityCache _EntityCache;

		#endregion

		#region Properties (ViewModel)

        public Entities.Model.EntityCache EntityCache
        {
            // Assigning through the property rather than the field means the first read tells
            // bindings about the new cache.
            get { if (_EntityCache == null) EntityCache = new Entities.Model.EntityCache(); return _EntityCache; }

            set { _EntityCache = value; RaisePropertyChanged("EntityCache"); }
        }
        
        #endregion

        #region Commands

        #endregion

        #region Methods (ViewModel)

        #endregion

		protected DialogViewModelBase()
		{
		}
	}
}
