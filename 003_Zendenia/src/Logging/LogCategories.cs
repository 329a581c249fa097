/*
 * Constant category names for logging, each equal to its own field name, and strings that fit the
 * categories argument of ILog.
 */
namespace Zendenia.Logging
{
	public static class LogCategories
	{
		public const string Application = "Application";
		public const string WebApi = "WebApi";
		public const string DataPortal = "DataPortal";
		public const string LocalDataPortal = "LocalDataPortal";
		public const string RemoteDataPortal = "RemoteDataPortal";
		public const string DataLayer = "DataLayer";
		public const string Worker = "Worker";
	}
}
