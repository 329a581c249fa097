/*
 * Runs one optimisation job whose settings hold a serialised Task. Enabled sources are scanned for
 * matching files, minus the ignored ones, and their text is joined in order. The joined text goes
 * through the CSS compressor for CSS tasks and through the JavaScript compressor otherwise, and
 * the output file at Task.Path is overwritten with the result.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia;
using Zendenia.IO;
using Zendenia.Serialization;
using Zendenia.Workflow;
using WebOptimizer.Data;
using WebOptimizer.Net.Services.V1;

namespace WebOptimizer.Workflow
{
	public class ExecuteTaskJob : WorkItemBase
	{
		#region Constants

		private const string ItemSeperator = "|";

		#endregion

		#region Public Members

		public override string Settings
		{
			get
			{
				return base.Settings;
			}

			set
			{
				base.Settings = value;
				// Clearing the cached task makes the next read of Task deserialise the new
				// settings.
				_Task = null;
			}
		}

		#endregion

		#region Public Methods

		public override async System.Threading.Tasks.Task ExecuteAsync()
		{
			// A disabled task, one missing its source list, or settings that deserialise to null
			// all end the job without writing anything.
			if (Task == null || Task.Sources == null || !Task.IsEnabled)
				return;

			if (string.IsNullOrWhiteSpace(Task.Path))
				return;

			// Only the folder of the output file must exist; the file itself is created or
			// overwritten later.
			if (!(await Zendenia.SystemContext.Current.FileSystemManager.FolderExistsAsync(System.IO.Path.GetDirectoryName(Task.Path)).ConfigureAwait(false)))
				return;

			var text = new System.Text.StringBuilder();

			// Disabled sources and sources whose folder is missing are skipped without stopping
			// the others.
			foreach (var item in Task.Sources)
			{
				if (!item.IsEnabled)
					continue;
				if (!(await Zendenia.SystemContext.Current.FileSystemManager.FolderExistsAsync(item.Path).ConfigureAwait(false)))
					continue;

				//-------------------------------------------------------
				// Find the source files
				//-------------------------------------------------------
				var searchPatterns = item.SearchPatterns.Split(ItemSeperator, StringSplitOptions.RemoveEmptyEntries);
				// A blank SearchPatterns splits to null, which searches every file; a blank
				// IgnoredFiles ignores none.
				var ignoredFiles = new List<string>();
				ignoredFiles.AddRange(item.IgnoredFiles.Split(ItemSeperator, StringSplitOptions.RemoveEmptyEntries) ?? new string[0]);
				var searchOption = item.IncludeSubfolders ? Zendenia.IO.SearchOption.AllDirectories : Zendenia.IO.SearchOption.TopDirectoryOnly;
				var sourceFiles = await Zendenia.SystemContext.Current.FileSystemManager.GetFileNamesAsync(item.Path, searchPatterns, searchOption).ConfigureAwait(false);

				//-------------------------------------------------------
				// Load the source files
				//-------------------------------------------------------
				foreach (var sourceFile in sourceFiles)
				{
					bool includeFile = true;
					// Matching is by suffix with case ignored, so the entry "a.min.js" excludes
					// "C:\web\A.MIN.JS" and also "C:\web\data.min.js".
					foreach (var ignoredFile in ignoredFiles)
					{
						if (sourceFile.EndsWith(ignoredFile, StringComparison.OrdinalIgnoreCase))
						{
							includeFile = false;
							break;
						}
					}

					if (!includeFile)
						continue;
					// AppendLine adds a newline after each file, so the contents of adjacent files
					// never run together on one line.
					text.AppendLine(await Zendenia.SystemContext.Current.FileSystemManager.ReadAllTextAsync(sourceFile).ConfigureAwait(false));
				}
			}

			//-------------------------------------------------------
			// Process the content
			//-------------------------------------------------------
			string content;

			// Any task type other than CompressorCss goes to the JavaScript compressor.
			switch (Task.TaskTypeId)
			{
				case WebOptimizer.Data.TaskType.CompressorCss:
					// When no text was gathered the compressor is not called, but the output file
					// is still overwritten, left empty.
					if (text.Length > 0)
						content = SystemContext.Current.CssCompressor.Compress(text.ToString());
					else
						content = string.Empty;
					await Zendenia.SystemContext.Current.FileSystemManager.WriteAllTextAsync(Task.Path, content).ConfigureAwait(false);
					break;
				default:
					if (text.Length > 0)
						content = SystemContext.Current.JavaScriptCompressor.Compress(text.ToString());
					else
						content = string.Empty;
					await Zendenia.SystemContext.Current.FileSystemManager.WriteAllTextAsync(Task.Path, content).ConfigureAwait(false);
					break;
			}
		}

		#endregion

		#region Private Members

		private WebOptimizer.Data.ITask _Task;

		/// <summary>
		/// The concrete V1 Task is deserialised from Settings on first read and cached until
		/// Settings is next set.
		/// </summary>
		private WebOptimizer.Data.ITask Task
		{
			get
			{
				if (_Task == null)
					_Task = Zendenia.SystemContext.Current.Serializer.Deserialize<WebOptimizer.Net.Services.V1.Task>(Settings);
				return _Task;
			}
		}

		#endregion
	}
}
