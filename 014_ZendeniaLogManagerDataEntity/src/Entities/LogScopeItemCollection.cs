/*
 * Typed ServiceDataRowCollection of LogScopeItem rows, created by ResourceManager.
 */
namespace Zendenia.LogManager.Data.Entity.Entities
{
	public class LogScopeItemCollection : Zendenia.Data.ServiceDataRowCollection<LogScopeItem>
	{
		public LogScopeItemCollection()
			: base()
		{
		}
	}
}
