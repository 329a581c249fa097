/*
 * Wraps a System.Diagnostics.Process and copies its exit code and time once a wait sees it exit.
 * With a null inner process, every call does nothing and a timed wait reports true.
 */
using System;

namespace Zendenia.SystemEnvironment.Windows
{
	public class Process : IProcess
	{
		public string ExitCode { get; private set; }
		public System.DateTime ExitTime { get; private set; }

		public void Close()
		{
			if (this.InternalProcess == null)
				return;

			this.InternalProcess.Close();
		}

		public void WaitForExit()
		{
			if (this.InternalProcess == null)
				return;

			this.InternalProcess.WaitForExit();
			this.InitializeExit();
		}

		public bool WaitForExit(int milliseconds)
		{
			bool retval;

			if (this.InternalProcess == null)
				return true;

			// ExitCode and ExitTime stay at their defaults until a wait succeeds, and a timeout
			// leaves them unchanged.
			retval = this.InternalProcess.WaitForExit(milliseconds);
			if (retval)
				this.InitializeExit();
			return retval;
		}

		#region .Private

		private System.Diagnostics.Process InternalProcess { get; set; }

		private void InitializeExit()
		{
			// The code is kept as invariant-culture text, so -1 becomes "-1".
			this.ExitCode = this.InternalProcess.ExitCode.ToString(System.Globalization.CultureInfo.InvariantCulture);
			this.ExitTime = this.InternalProcess.ExitTime;
		}
		#endregion
		#region .Internal

		public Process(System.Diagnostics.Process process)
		{
			this.InternalProcess = process;
		}
		#endregion
	}
}
