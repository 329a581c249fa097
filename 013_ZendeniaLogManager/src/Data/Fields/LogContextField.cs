/*
 * Enumerates log context fields: category, content, event type, identifier.
 */
namespace Zendenia.LogManager.Data.Fields
{
	public enum LogContextField
    {
        Category, 
        Content, 
        EventTypeId, 
        LogContextId
    }
}
