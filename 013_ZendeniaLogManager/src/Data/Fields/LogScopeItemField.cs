/*
 * Log scope item fields, the field type for item delete, fetch and count criteria.
 */
namespace Zendenia.LogManager.Data.Fields
{
	public enum LogScopeItemField
    {
        CreatedTime, 
        EventTypeId, 
        LogScopeId, 
        LogScopeItemId, 
        Message, 
        Title, 
        UserId, 
        ServerConnectionId
    }
}
