using System.Collections.ObjectModel;

namespace Zendenia.Logging
{
	/// <summary>
	/// Defines methods to manage log categories.
	/// </summary>
	public static class LogCategoryManager
	{
		/// <summary>
		/// Returns the log categories.
		/// </summary>
		/// <returns></returns>
		public static Collection<string> GetLogCategories()
		{
			// A new collection is built on each call, so callers may change it without affecting
			// others.
			return new Collection<string>() { "Application", "WebApi", "DataPortal", "LocalDataPortal", "RemoteDataPortal", "DataLayer", "Worker" };
		}
	}
}
