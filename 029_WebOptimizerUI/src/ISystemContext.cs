namespace WebOptimizer.UI
{
	/// <summary>
	/// Encapsulates a system, services used by the view models and other structures.
	/// </summary>
	public interface ISystemContext
	{
		/// <summary>
		/// Shared entity cache that view models read entity instances from.
		/// </summary>
		WebOptimizer.UI.Entities.Caching.EntityCache EntityCache { get; }
		/// <summary>
		/// Data access facade used to load and save entities.
		/// </summary>
		WebOptimizer.UI.Entities.Model.EntityFacade EntityFacade { get; }
	}
}
