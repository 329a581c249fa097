/*
 * Typed ServiceDataRowCollection of LogScope rows, created by ResourceManager.
 */
namespace Zendenia.LogManager.Data.Entity.Entities
{
	public class LogScopeCollection : Zendenia.Data.ServiceDataRowCollection<LogScope>
	{
		public LogScopeCollection()
			: base()
		{
		}
	}
}
