namespace Zendenia.AuthorizationManager.UI.Entities.Core
{
	/// <summary>Represents a business base collection.</summary>
	public abstract class BusinessBaseCollection<TEntity> : Zendenia.UI.Entities.BusinessBaseCollection<TEntity> where TEntity : BusinessBase
	{
		#region Constructors
		
		/// <summary>Creates a new instance of this class.</summary>
		protected BusinessBaseCollection()
		{
		}
		
		#endregion
	}
}
