// Stand-in for Enterprise Library's CustomTraceListenerData (not served): a marker named by ConfigurationElementType.
namespace Microsoft.Practices.EnterpriseLibrary.Logging.Configuration
{
	/// <summary>
	/// Marks a listener as a custom trace listener; the config file's listener element sets it up.
	/// </summary>
	public class CustomTraceListenerData
	{
	}
}
