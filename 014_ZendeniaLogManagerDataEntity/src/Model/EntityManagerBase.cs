/*
 * Abstract base giving derived managers a protected, settable LogManagerEntities context.
 */
namespace Zendenia.LogManager.Data.Entity.Model
{
    public abstract class EntityManagerBase
    {
		#region Public Properties

		protected LogManagerEntities ObjectContext { get; set; }
		#endregion
	}
}
