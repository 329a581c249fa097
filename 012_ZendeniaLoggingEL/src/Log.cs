using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Practices.EnterpriseLibrary.Logging;

namespace Zendenia.Logging.EL
{
	/// <summary>
	/// Implements ILog on top of the single Enterprise Library LogWriter built in the constructor,
	/// mapping EventType to TraceEventType for filtering and writing.
	/// </summary>
	public class Log : ILog
	{
		#region Properties

		/// <summary>
		/// Set once in the constructor; ShouldLog and WriteToLog both go through this instance.
		/// </summary>
		private LogWriter LogWriter { get; set; }

		#endregion

		#region Constructors

		public Log()
		{
			LogWriter logWriter = new LogWriterFactory().Create();
			// Registers this writer as the process-wide static Logger writer; false (throwIfSet)
			// lets a second Log replace a writer already set instead of throwing.
			Logger.SetLogWriter(logWriter, false);
			this.LogWriter = logWriter;
		}

		#endregion

		#region Methods

		public bool ShouldLog(IEnumerable<string> categories, EventType severity)
		{
			TraceEventType traceEventType = GetTraceEventType(severity);
			// A probe entry carrying only severity and categories lets the writer's filters decide
			// without writing anything; null categories leave the entry with none.
			LogEntry logEntry = new LogEntry()
			{
				Severity = traceEventType
			};
			if (categories != null)
			{
				foreach (string category in categories)
				{
					logEntry.Categories.Add(category);
				}
			}
			return LogWriter.ShouldLog(logEntry);
		}

		public Task WriteAsync(string title, string message, IEnumerable<string> categories, EventType severity, IDictionary<string, string> properties)
		{
			// The write happens synchronously, so the returned task is already complete, holding
			// false when logging is disabled and true otherwise.
			return Task.FromResult(WriteToLog(title, message, categories, severity, properties));
		}

		#endregion

		#region Private methods

		private static TraceEventType GetTraceEventType(EventType severity)
		{
			switch (severity)
			{
				case EventType.Critical: 
					return TraceEventType.Critical;
				case EventType.Error: 
					return TraceEventType.Error;
				case EventType.Warning:
					return TraceEventType.Warning;
				case EventType.Information:
					return TraceEventType.Information;
				case EventType.Debug:
					// Debug has no TraceEventType of the same name and maps to Verbose.
					return TraceEventType.Verbose;
				default: 
					// Any EventType beyond the five mapped values is rejected here, so ShouldLog
					// and WriteAsync both throw for it.
					throw new ArgumentException("severity");
			}
		}

		private bool WriteToLog(string title, string message, IEnumerable<string> categories, EventType severity, IDictionary<string, string> properties)
		{
			if (!LogWriter.IsLoggingEnabled())
				return false;

			// An empty list is passed to Write in place of null categories.
			if (categories == null)
				categories = new List<string>();

			TraceEventType traceEventType = GetTraceEventType(severity);
			Dictionary<string, object> extendedProperties;
			if (properties == null)
			{
				extendedProperties = null;
			}
			else
			{
				// Write takes object values, so the string pairs are copied one by one; keys from
				// an IDictionary are unique, so Add cannot meet a duplicate.
				extendedProperties = new Dictionary<string, object>();
				foreach(KeyValuePair<string, string> o in properties)
				{
					extendedProperties.Add(o.Key, o.Value);
				}
			}
			// Every entry is written with fixed priority 1 and event id 1.
			LogWriter.Write(message, categories, 1, 1, traceEventType, title, extendedProperties);
			return true;
		}

		#endregion

		#region Object overrides

		public override string ToString()
		{
			return "Log - EnterpriseLibrary";
		}

		#endregion
	}
}
