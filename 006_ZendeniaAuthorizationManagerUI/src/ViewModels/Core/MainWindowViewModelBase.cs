/*
 * Adds to main-window view models an EntityCache that each instance creates for itself on first
 * access, unless one is assigned beforehand.
 */
using Zendenia.UI.ViewModels;
using Zendenia.AuthorizationManager.UI.Entities.Model;

namespace Zendenia.AuthorizationManager.UI.ViewModels.Core
{
	public abstract class MainWindowViewModelBase : Zendenia.UI.ViewModels.MainWindowViewModelBase
	{
		#region Fields (ViewModel)

        private Entities.Model.EntityCache _EntityCache;

		#endregion

		#region Properties (ViewModel)

        public Entities.Model.EntityCache EntityCache
        {
            // The getter goes through the setter, so the first read both stores the new cache and
            // raises PropertyChanged.
            get { if (_EntityCache == null) EntityCache = new Entities.Model.EntityCache(); return _EntityCache; }

            set { _EntityCache = value; RaisePropertyChanged("EntityCache"); }
        }
        
        #endregion

        #region Commands

        #endregion

        #region Methods (ViewModel)

        #endregion

		protected MainWindowViewModelBase()
		{
		}
	}
}
