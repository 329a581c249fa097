using System;

namespace Zendenia.Net.Tests
{
	/// <summary>
	/// Started by SystemEnvironmentTests as a program of its own: prints the version and installed
	/// date that SystemContext's PackageManager gives for it.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			var package = SystemContext.Current.PackageManager;
			Console.WriteLine(package.GetVersionAsync().Result + "|" + package.GetInstalledDateAsync().Result.ToString("o"));
		}
	}
}
