/*
 * Log scope fields; the field type parameter of its managers' criteria.
 */
namespace Zendenia.LogManager.Data.Fields
{
	public enum LogScopeField
    {
        LogScopeId, 
        Name, 
        ServerConnectionId
    }
}
