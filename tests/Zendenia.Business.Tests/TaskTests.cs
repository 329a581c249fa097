/*
 * Runs the two task collections and checks their ordering, progress reports and cancellation.
 * TaskCollection runs plain tasks and raises ExecuteCompleted with an index. It can also store a
 * task's result into a named property of a target object. MonitoredTaskCollection runs
 * IMonitoredTask items and reports MonitoredTaskProgress through an IProgress. Reports records
 * every report as soon as it is made, so the assertions can read the whole list right after each
 * await returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Zendenia.Tasks;

namespace Zendenia.Business.Tests
{
	public class TaskTests
	{
		internal class Target
		{
			public string Name { get; set; }
		}

		/// <summary>
		/// Collects reports at once, unlike Progress, which posts them to the thread pool.
		/// </summary>
		internal class Reports : IProgress<MonitoredTaskProgress>
		{
			/// <summary>
			/// Reports can arrive from other threads during a run, so Report adds under a lock on
			/// this list.
			/// </summary>
			public List<MonitoredTaskProgress> Items { get; } = new List<MonitoredTaskProgress>();
			public void Report(MonitoredTaskProgress value) { lock (this.Items) this.Items.Add(value); }
		}

		[Fact]
		public async Task TaskCollectionRunsTasksInOrderAndAssignsResults()
		{
			var tasks = new TaskCollection();
			var indexes = new List<long>();
			// One entry is recorded per ExecuteCompleted event, so the list shows both the order
			// and the number of tasks that raised the event across the two runs below.
			tasks.ExecuteCompleted += (sender, e) => indexes.Add(e.CurrentIndex);
			var empty = new Target();
			var named = new Target { Name = "kept" };
			tasks.AddRange(new Task[] { Task.Delay(10), null, Task.FromResult(1) });
			tasks.AddAssignableTask(Task.FromResult("set"), empty, "Name", false);
			// With false as the last argument, an existing value is left alone: the assertion
			// expects empty.Name to become "set" while named.Name stays "kept".
			tasks.AddAssignableTask(Task.FromResult("set"), named, "Name", false);

			await tasks.ExecuteAsync();
			await tasks.ExecuteAsBatchesAsync(2);

			// ExecuteAsync and ExecuteAsBatchesAsync(2) together must raise exactly these four
			// events, so adding, removing or reordering tasks above changes this expectation.
			Assert.Equal(new long[] { 0, 1, 2, 1 }, indexes);
			Assert.Equal(("set", "kept"), (empty.Name, named.Name));
		}

		[Fact]
		public async Task MonitoredTasksReportProgressAndCopy()
		{
			var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			try
			{
				var source = Path.Combine(folder, "a.txt");
				File.WriteAllText(source, new string('x', 1000));
				var storage = SystemContext.Current.FileSystemManager;
				var tasks = new MonitoredTaskCollection();
				// Three tasks are added, but the assertion below expects only the ids "delay" and
				// "copy". The padded id is trimmed, and the repeated id does not become a second
				// item. The copy task fills its description template with the file names, which
				// gives "a.txt to b.txt".
				tasks.AddRange(new IMonitoredTask[] { new DelayTask(20, " delay "), new DelayTask(20, "delay"), new CopyFileTask(storage, source, storage, Path.Combine(folder, "b.txt"), "{SourceName} to {DestinationName}", "copy") });
				var reports = new Reports();

				// Both runs report into the same recorder, so the counts below cover both of them.
				await tasks.ExecuteAsync(reports, CancellationToken.None);
				await tasks.ExecuteAsOneAsync(reports, CancellationToken.None);

				Assert.Equal(new[] { "delay", "copy" }, tasks.Select(o => o.TaskId));
				Assert.Equal(File.ReadAllText(source), File.ReadAllText(Path.Combine(folder, "b.txt")));
				// Exactly 20 reports tagged "delay" are expected across the two runs.
				Assert.Equal(20, reports.Items.Where(o => o.TaskId == "delay").Count());
				var copied = reports.Items.Last(o => o.TaskId == "copy");
				// The last copy report counts work in bytes: the 1000-character source gives 1000
				// of 1000.
				Assert.Equal(("a.txt to b.txt", 1000L, 1000L), (copied.Description, copied.CompletedWork, copied.TotalWork));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public async Task CancellationStopsTheRun()
		{
			var tasks = new MonitoredTaskCollection();
			tasks.AddRange(new[] { new DelayTask(1000, "first"), new DelayTask(1000, "second") });
			var reports = new Reports();
			// The source cancels itself after 150 milliseconds. The run must end with
			// OperationCanceledException or a subclass before "second" reports anything, while
			// "first" has already reported at least once.
			using (var source = new CancellationTokenSource(150))
				await Assert.ThrowsAnyAsync<OperationCanceledException>(() => tasks.ExecuteAsync(reports, source.Token));

			Assert.NotEmpty(reports.Items);
			Assert.DoesNotContain(reports.Items, o => o.TaskId == "second");
		}
	}
}
