// Stand-in for Enterprise Library's LogWriter (not served): routes entries to the trace sources of the config file.
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Microsoft.Practices.EnterpriseLibrary.Logging
{
	/// <summary>
	/// Writes each entry to the listeners of the trace source named after each of its categories
	/// (system.diagnostics/sources in the config file), when the source's switch lets its severity
	/// through. An entry without categories goes to the source "General". The switch
	/// "LoggingEnabled" (on unless the config file turns it off) turns all logging on or off.
	/// </summary>
	public class LogWriter
	{
		private const string DefaultCategory = "General";
		private readonly BooleanSwitch _LoggingEnabled = new BooleanSwitch("LoggingEnabled", "Turns logging on or off.", "true");
		private readonly ConcurrentDictionary<string, TraceSource> _Sources = new ConcurrentDictionary<string, TraceSource>();

		public bool IsLoggingEnabled()
		{
			return _LoggingEnabled.Enabled;
		}

		public bool ShouldLog(LogEntry log)
		{
			return IsLoggingEnabled() && GetSources(log.Categories, log.Severity).Any();
		}

		public void Write(object message, IEnumerable<string> categories, int priority, int eventId, TraceEventType severity, string title, IDictionary<string, object> properties)
		{
			if (!IsLoggingEnabled())
				return;

			var entry = new LogEntry() { Message = message?.ToString(), Severity = severity, Title = title };
			foreach (var category in categories)
				entry.Categories.Add(category);
			foreach (var source in GetSources(entry.Categories, severity))
			{
				source.TraceData(severity, eventId, entry);
				source.Flush();
			}
		}

		private IEnumerable<TraceSource> GetSources(ICollection<string> categories, TraceEventType severity)
		{
			return (categories.Count > 0 ? categories : new[] { DefaultCategory })
				.Distinct()
				.Select(o => _Sources.GetOrAdd(o, name => new TraceSource(name)))
				.Where(o => o.Switch.ShouldTrace(severity) && o.Listeners.Count > 0);
		}
	}
}
