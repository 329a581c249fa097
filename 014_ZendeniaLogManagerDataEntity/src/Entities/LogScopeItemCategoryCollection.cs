namespace Zendenia.LogManager.Data.Entity.Entities
{
	public class LogScopeItemCategoryCollection : Zendenia.Data.DataRowCollection<LogScopeItemCategory>
	{
		public LogScopeItemCategoryCollection()
			: base()
		{
		}
	}
}
