/*
 * Typed ServiceDataRowCollection of LogScopeItemCategory rows, created by ResourceManager.
 */
namespace Zendenia.LogManager.Data.Entity.Entities
{
	public class LogScopeItemCategoryCollection : Zendenia.Data.ServiceDataRowCollection<LogScopeItemCategory>
	{
		public LogScopeItemCategoryCollection()
			: base()
		{
		}
	}
}
