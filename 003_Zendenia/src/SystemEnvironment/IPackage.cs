using System;
using System.Threading.Tasks;

namespace Zendenia.SystemEnvironment
{
	/// <summary>
	/// Provides information about the installed application.
	/// </summary>
	public interface IPackage
	{
		Task<DateTime> GetInstalledDateAsync();
		Task<string> GetVersionAsync();
	}
}
