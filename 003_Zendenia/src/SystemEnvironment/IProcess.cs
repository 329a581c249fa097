using System;

namespace Zendenia.SystemEnvironment
{
	/// <summary>
	/// Represents a started process.
	/// </summary>
	public interface IProcess
	{
		string ExitCode { get; }
		DateTime ExitTime { get; }

		void Close();
		void WaitForExit();
		bool WaitForExit(int milliseconds);
	}
}
