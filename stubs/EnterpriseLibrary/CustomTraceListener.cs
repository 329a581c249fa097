// Stand-in for Enterprise Library's CustomTraceListener (not served): the base of a listener set up in the config file.
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners
{
	/// <summary>
	/// A trace listener with extra settings in Attributes (the names of GetSupportedAttributes).
	/// </summary>
	public abstract class CustomTraceListener : TraceListener
	{
	}
}
