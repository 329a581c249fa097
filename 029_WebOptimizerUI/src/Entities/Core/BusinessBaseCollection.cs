/*
 * Abstract collection base restricted to this project's BusinessBase entities; adds no behaviour
 * of its own.
 */
namespace WebOptimizer.UI.Entities.Core
{
    public abstract class BusinessBaseCollection<TEntity> : Zendenia.UI.Entities.BusinessBaseCollection<TEntity> where TEntity : BusinessBase
    {
		#region Constructors
        protected BusinessBaseCollection() : base()
        {
        }
		#endregion
    }
}
