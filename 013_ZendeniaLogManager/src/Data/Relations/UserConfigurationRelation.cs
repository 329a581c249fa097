/*
 * Lists user configuration relations through its server connections.
 */
namespace Zendenia.LogManager.Data.Relations
{
    public enum UserConfigurationRelation
    {
        ServerConnections, 
        ServerConnectionsUserConfiguration
    }
}
