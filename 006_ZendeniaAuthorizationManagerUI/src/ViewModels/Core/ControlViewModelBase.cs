/*
 * Gives control view models an EntityCache that is created on first read if none was assigned. The
 * getter stores the new cache through the setter, so that first read also raises PropertyChanged.
 */
using Zendenia.UI.ViewModels;

namespace Zendenia.AuthorizationManager.UI.ViewModels.Core
{
	public abstract class ControlViewModelBase : Zendenia.UI.ViewModels.ControlViewModelBase
	{
		#region Fields (ViewModel)

        private Entities.Model.EntityCache _EntityCache;

		#endregion

		#region Properties (ViewModel)

        public Entities.Model.EntityCache EntityCache
        {
            get { if (_EntityCache == null) EntityCache = new Entities.Model.EntityCache(); return _EntityCache; }

            set { _EntityCache = value; RaisePropertyChanged("EntityCache"); }
        }
        
        #endregion

		protected ControlViewModelBase()
		{
		}

	}
}
