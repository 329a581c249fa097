/*
 * Fans calls out to every log it holds: a message counts as loggable when any member would log it,
 * and writes go to all members at once.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Collections.ObjectModel;

namespace Zendenia.Logging
{
	/// <summary>
	/// 	Represents a collection of logs.
	/// </summary>
	public class LogCollection : Collection<ILog>, ILog
	{
		/// <summary>
		/// Stops at the first member that accepts the categories and severity, so an empty
		/// collection returns false.
		/// </summary>
		public bool ShouldLog(IEnumerable<string> categories, EventType severity)
		{
			if (this.Count == 0)
				return false;
			foreach (var aLog in this)
			{
				if (aLog.ShouldLog(categories, severity) == true)
					return true;
			}
			return false;
		}
		public async Task WriteAsync(string title, string message, IEnumerable<string> categories, EventType severity, IDictionary<string, string> properties)
		{
			if (this.Count == 0)
				return;
			var aTasks = new List<Task>();
			foreach (var aLog in this)
			{
				aTasks.Add(aLog.WriteAsync(title, message, categories, severity, properties));
			}
			// Completes only after every member write finishes.
			await Task.WhenAll(aTasks).ConfigureAwait(false);
		}
		public override string ToString()
		{
			return "Log - LogCollection";
		}
	}
}
