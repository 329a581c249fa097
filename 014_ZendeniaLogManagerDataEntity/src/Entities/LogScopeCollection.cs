namespace Zendenia.LogManager.Data.Entity.Entities
{
	public class LogScopeCollection : Zendenia.Data.DataRowCollection<LogScope>
	{
		public LogScopeCollection()
			: base()
		{
		}
	}
}
