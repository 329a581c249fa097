// Stand-in for Enterprise Library's LogEntry (not served): one log entry as the trace listeners receive it.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
	/// <summary>
	/// A log entry: title, message, severity, time and the categories that route it.
	/// </summary>
	public class LogEntry
	{
		public ICollection<string> Categories { get; } = new List<string>();
		public string Message { get; set; }
		public TraceEventType Severity { get; set; }
		public DateTime TimeStamp { get; set; } = DateTime.UtcNow;
		public string Title { get; set; }

		/// <summary>
		/// The text that a plain trace listener writes for the entry.
		/// </summary>
		public override string ToString()
		{
			return TimeStamp.ToString("o") + " " + Title + ": " + Message;
		}
	}
}
