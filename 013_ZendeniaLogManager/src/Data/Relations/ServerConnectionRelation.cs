/*
 * Lists server connection relations by user configuration.
 */
namespace Zendenia.LogManager.Data.Relations
{
    public enum ServerConnectionRelation
    {
        UserConfiguration, 
        UserConfigurationServerConnections
    }
}
