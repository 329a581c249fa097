namespace Zendenia.LogManager.Data.Entity.Entities
{
	public class LogScopeItemCollection : Zendenia.Data.DataRowCollection<LogScopeItem>
	{
		public LogScopeItemCollection()
			: base()
		{
		}
	}
}
