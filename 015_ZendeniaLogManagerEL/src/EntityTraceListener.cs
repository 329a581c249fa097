/*
 * Stores Enterprise Library trace output as log scope items through SaveItemAsync, waiting for
 * each save to finish. TraceData turns a LogEntry into an item with a mapped severity and one
 * category row per entry category. It passes plain strings to Write and any other data to the base
 * listener. Write stores a message as an Information item with no title.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Zendenia.LogManager.EL
{
	[Microsoft.Practices.EnterpriseLibrary.Common.Configuration.ConfigurationElementType(typeof(Microsoft.Practices.EnterpriseLibrary.Logging.Configuration.CustomTraceListenerData))]
	public class EntityTraceListener : Microsoft.Practices.EnterpriseLibrary.Logging.TraceListeners.CustomTraceListener
	{
		/// <summary>
		/// Returns null when the attribute is absent, and both writers call .Value on it, so a
		/// listener configured without it throws on its first write.
		/// </summary>
		public int? LogScopeId { get { if (this.Attributes.ContainsKey("LogScopeId")) return Zendenia.Serialization.StringExtension.ToNullableInt32(this.Attributes["LogScopeId"]); else return null; } }

		/// <summary>
		/// LogScopeId is the only extra configuration attribute this listener declares.
		/// </summary>
		protected override string[] GetSupportedAttributes()
		{
			List<string> list = new List<string>();
			list.Add("LogScopeId");
			return list.ToArray();
		}

		public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
		{
			// With no filter, everything is logged; otherwise the filter sees the raw data object.
			if (this.Filter == null || this.Filter.ShouldTrace(eventCache, source, eventType, id, null, null, data, null))
			{
				// Log entry
				if (data is Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry)
				{
					var logEntry = data as Microsoft.Practices.EnterpriseLibrary.Logging.LogEntry;
					var eventTypeId = GetEventType(logEntry.Severity);
					// UserId joins the current principal's client id and subject id with a colon
					// and a space.
					var result = new Net.Services.V1.LogScopeItem(false, Zendenia.Data.DataRowState.Added)
					{
						CreatedTime = logEntry.TimeStamp,
						EventTypeId = eventTypeId,
						LogScopeItemCategories = new Net.Services.V1.LogScopeItemCategoryCollection(),
						LogScopeId = this.LogScopeId.Value,
						Message = logEntry.Message,
						Title = logEntry.Title,
						UserId = Zendenia.SystemContext.Current.PrincipalManager.FindCurrentPrincipalClientId() + ": " + Zendenia.SystemContext.Current.PrincipalManager.FindCurrentPrincipalSubjectId()
					};
					// Each category name becomes its own child row in the Added state.
					if (logEntry.Categories != null)
					{
						foreach (var item in logEntry.Categories)
						{
							var entity = new Net.Services.V1.LogScopeItemCategory(false, Zendenia.Data.DataRowState.Added) { Category = item };
							result.LogScopeItemCategories.Add(entity);
						}
					}
					// .Result blocks this thread until the save completes, and a failed save
					// surfaces here as an AggregateException.
					result = result.SaveItemAsync().Result;
				}
				else if (data is string)
				{
					// Fall back on Write
					this.Write(data);
				}
				else
				{
					// Fall back on default
					base.TraceData(eventCache, source, eventType, id, data);
				}
			}
		}

		public override void Write(string message)
		{
			var result = new Net.Services.V1.LogScopeItem(false, Zendenia.Data.DataRowState.Added)
			{
				CreatedTime = DateTime.UtcNow,
				EventTypeId = Zendenia.Logging.EventType.Information,
				LogScopeItemCategories = new Net.Services.V1.LogScopeItemCategoryCollection(),
				LogScopeId = this.LogScopeId.Value,
				Message = message,
				Title = "",
				UserId = Zendenia.SystemContext.Current.PrincipalManager.FindCurrentPrincipalClientId() + ": " + Zendenia.SystemContext.Current.PrincipalManager.FindCurrentPrincipalSubjectId()
			};
			result = result.SaveItemAsync().Result;
		}

		public override void WriteLine(string message)
		{
			this.Write(message);
		}

		/// <summary>
		/// Verbose and the activity types, such as Start or Stop, fall to Debug.
		/// </summary>
		private static Zendenia.Logging.EventType GetEventType(TraceEventType severity)
		{
			switch (severity)
			{
				case TraceEventType.Critical:
					return Zendenia.Logging.EventType.Critical;
				case TraceEventType.Error:
					return Zendenia.Logging.EventType.Error;
				case TraceEventType.Information:
					return Zendenia.Logging.EventType.Information;
				case TraceEventType.Warning:
					return Zendenia.Logging.EventType.Warning;
				default:
					return Zendenia.Logging.EventType.Debug;
			}

		}
	}
}
