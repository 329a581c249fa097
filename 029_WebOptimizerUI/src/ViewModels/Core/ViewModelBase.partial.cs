/*
 * Gives plain view models an EntityCache that is built on first read. Any assignment, including
 * null, raises a change notice, and after a null the next read builds a new cache.
 */
namespace WebOptimizer.UI.ViewModels.Core
{
	public abstract class ViewModelBase : Zendenia.UI.ViewModels.ViewModelBase
	{
		#region Properties

		private WebOptimizer.UI.Entities.Caching.EntityCache _EntityCache;
		public WebOptimizer.UI.Entities.Caching.EntityCache EntityCache
		{
			get
			{
				if (this._EntityCache == null)
					this.EntityCache = new WebOptimizer.UI.Entities.Caching.EntityCache();
				return this._EntityCache;
			}
			set
			{
				this._EntityCache = value;
				this.RaisePropertyChanged(nameof(EntityCache));
			}
		}

		#endregion
	}
}
