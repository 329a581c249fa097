/*
 * Gives entity view models an EntityCache that is created on first read and announced to bindings
 * whenever it is assigned.
 */
namespace WebOptimizer.UI.ViewModels.Core
{
	public abstract class EntityViewModelBase<TEntity> : Zendenia.UI.ViewModels.EntityViewModelBase<TEntity>
	where TEntity : WebOptimizer.UI.Entities.Core.BusinessBase
	{
		#region Properties

		private WebOptimizer.UI.Entities.Caching.EntityCache _EntityCache;
		public WebOptimizer.UI.Entities.Caching.EntityCache EntityCache
		{
			get
			{
				// Assigns through the setter rather than the field, so the first read also raises
				// the change notice.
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
