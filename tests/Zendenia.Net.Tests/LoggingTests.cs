/*
 * Checks LogManager's routing of entries to LogBase sinks and, through
 * SystemContext.Current.LogManager, to the Enterprise Library trace listeners set up in
 * App.config. The local WriteAsync checks ShouldLog before writing, while exception writes go
 * straight through. Sink keeps entries per instance; Recorder is built by the configuration, so it
 * keeps its entries in a static list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Xunit;
using Zendenia.Logging;

namespace Zendenia.Net.Tests
{
	public class LoggingTests
	{
		/// <summary>
		/// Keeps what is written to it.
		/// </summary>
		private class Sink : LogBase
		{
			public List<string> Entries { get; } = new List<string>();
			public Sink() { }
			public Sink(IEnumerable<string> categories, IEnumerable<EventType> eventTypes) : base(categories, eventTypes) { }
			public override Task WriteAsync(string title, string message, IEnumerable<string> categories, EventType severity, IDictionary<string, string> properties)
			{
				// Entries read "categories severity title: message", the form the assertions
				// compare with.
				Entries.Add(string.Join(",", categories) + " " + severity + " " + title + ": " + message);
				return Task.CompletedTask;
			}
		}

		/// <summary>
		/// The trace listener of App.config's sources.
		/// </summary>
		public class Recorder : TraceListener
		{
			/// <summary>
			/// Static, because the configuration creates the listener, and the test can reach its
			/// entries only this way.
			/// </summary>
			public static List<string> Entries { get; } = new List<string>();
			public override void TraceData(TraceEventCache eventCache, string source, TraceEventType eventType, int id, object data)
			{
				// The data reaching this listener is expected to be a LogEntry.
				var entry = (LogEntry)data;
				Entries.Add(source + " " + eventType + " " + entry.Title + ": " + entry.Message);
			}
			public override void Write(string message) { }
			public override void WriteLine(string message) { }
		}

		/// <summary>
		/// Writes the way the callers do: only what ShouldLog lets through.
		/// </summary>
		private static async Task WriteAsync(LogManager manager, string category, EventType severity, string message)
		{
			if (manager.ShouldLog(new[] { category }, severity))
				await manager.WriteAsync("Title", message, category, severity);
		}

		[Fact]
		public async Task LogManagerWritesToTheSinksByCategoryAndSeverity()
		{
			var failures = new Sink();
			// Only the WebApi category at Debug passes this sink's filter.
			var webApi = new Sink(new[] { LogCategories.WebApi }, new[] { EventType.Debug });
			var manager = new LogManager(new LogCollection { failures, webApi });

			// Only this write passes ShouldLog; the sink without categories or types does not
			// widen it, so both Worker writes are dropped.
			await WriteAsync(manager, "WebApi", EventType.Debug, "context");
			await WriteAsync(manager, "Worker", EventType.Debug, "dropped");
			await WriteAsync(manager, "Worker", EventType.Information, "dropped");
			// An exception write skips ShouldLog and reaches both sinks as an Error titled by the
			// exception's message.
			await manager.WriteAsync(new InvalidOperationException("Broken"), "Worker");
			// Null categories never log, even at Critical.
			Assert.False(manager.ShouldLog(null, EventType.Critical));

			Assert.Equal(2, failures.Entries.Count);
			Assert.Equal("WebApi Debug Title: context", failures.Entries[0]);
			Assert.StartsWith("Worker Error Broken: System.InvalidOperationException", failures.Entries[1]);
			Assert.Equal(failures.Entries, webApi.Entries);
		}

		[Fact]
		public async Task TheFrameworkLogsThroughEnterpriseLibraryToTheConfiguredListenersWhenItIsDeployed()
		{
			var manager = SystemContext.Current.LogManager;

			await WriteAsync(manager, "WebApi", EventType.Debug, "context");
			await WriteAsync(manager, "Worker", EventType.Information, "dropped");
			await WriteAsync(manager, "DataLayer", EventType.Critical, "dropped");
			await WriteAsync(manager, "Worker", EventType.Warning, "slow");
			await manager.WriteAsync(new InvalidOperationException("Broken"), "Worker");

			// Debug arrives as Verbose; the Worker Information and DataLayer Critical writes are
			// dropped by the configuration, while the Warning passes.
			Assert.Equal(new[] { "WebApi Verbose Title: context", "Worker Warning Title: slow" }, Recorder.Entries.Take(2));
			// The exception write arrives third, as an Error.
			Assert.StartsWith("Worker Error Broken: System.InvalidOperationException", Recorder.Entries[2]);
		}
	}
}
