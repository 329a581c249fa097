/*
 * Starts files, folders and URIs through System.Diagnostics.Process. Each public launch method
 * builds a ProcessStartInfo with the path as FileName and a window style taken from the options.
 * It then hands that to LaunchAsync, which starts the process and returns an already completed
 * task. URIs go through LaunchFileAsync as their string form.
 */
using System;
using System.Threading.Tasks;

namespace Zendenia.SystemEnvironment.Windows
{
	public class Launcher : ILauncher
	{
		public async Task<bool> LaunchFileAsync(string filePath, LauncherOptions options)
		{
			var startInfo = GetProcessStartInfo(filePath, options);
			var retval = await LaunchAsync(startInfo);
			return retval;
		}

		public async Task<bool> LaunchFolderAsync(string folderPath, FolderLauncherOptions options)
		{
			var startInfo = GetProcessStartInfo(folderPath, options);
			var retval = await LaunchAsync(startInfo);
			return retval;
		}

		public async Task<bool> LaunchUriAsync(Uri uri, LauncherOptions options)
		{
			string value;

			// The URI's string form becomes the FileName, so it is started the same way a file
			// path is.
			value = uri.ToString();
			var retval = await LaunchFileAsync(value, options);
			return retval;
		}

		public override string ToString()
		{
			return nameof(Launcher) + " - System.Diagnostics.Process";
		}

		#region .Private

		private static System.Diagnostics.ProcessStartInfo GetProcessStartInfo(string path, LauncherOptions options)
		{
			var retval = new System.Diagnostics.ProcessStartInfo()
			{
				FileName = path,
			};
			// With null options, WindowStyle keeps the ProcessStartInfo default, Normal.
			if (options != null)
			{
				retval.WindowStyle = GetProcessWindowStyle(options.DesiredRemainingView);
			}
			return retval;
		}

		private static System.Diagnostics.ProcessStartInfo GetProcessStartInfo(string path, FolderLauncherOptions options)
		{
			var retval = new System.Diagnostics.ProcessStartInfo()
			{
				FileName = path,
			};
			if (options != null)
			{
				retval.WindowStyle = GetProcessWindowStyle(options.DesiredRemainingView);
			}
			return retval;
		}

		/// <summary>
		/// PreferNone maps to Hidden, not Normal, and any value without a case falls back to
		/// Normal.
		/// </summary>
		private static System.Diagnostics.ProcessWindowStyle GetProcessWindowStyle(ViewSizePreference style)
		{
			switch (style)
			{
				case ViewSizePreference.PreferMaximized:
					return System.Diagnostics.ProcessWindowStyle.Maximized;
				case ViewSizePreference.PreferMinimized:
					return System.Diagnostics.ProcessWindowStyle.Minimized;
				case ViewSizePreference.PreferNone:
					return System.Diagnostics.ProcessWindowStyle.Hidden;
				default:
					return System.Diagnostics.ProcessWindowStyle.Normal;
			}
		}
		#endregion
		#region .Internal

		/// <summary>
		/// Process.Start runs synchronously, so the returned task is already complete with true. An
		/// exception from Start is thrown by this method rather than stored in the task.
		/// </summary>
		public Task<bool> LaunchAsync(System.Diagnostics.ProcessStartInfo processStartInfo)
		{
			var process = System.Diagnostics.Process.Start(processStartInfo);
			var retval = new Process(process);
			return Task.FromResult(true);
		}
		#endregion
	}
}
