// Stand-in for Enterprise Library's LogWriterFactory (not served).
namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
	/// <summary>
	/// Creates the log writer; its routing comes from the config file.
	/// </summary>
	public class LogWriterFactory
	{
		public LogWriter Create()
		{
			return new LogWriter();
		}
	}
}
