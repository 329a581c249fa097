// Stand-in for Enterprise Library's static Logger (not served): holds the process-wide log writer.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
	/// <summary>
	/// The process-wide log writer.
	/// </summary>
	public static class Logger
	{
		private static LogWriter _Writer;

		/// <summary>
		/// Sets the writer; with throwIfSet a writer already set is not replaced and an exception is thrown.
		/// </summary>
		public static void SetLogWriter(LogWriter logWriter, bool throwIfSet)
		{
			if (throwIfSet && _Writer != null)
				throw new InvalidOperationException("The log writer is already set.");
			_Writer = logWriter;
		}
	}
}
