using System.Collections.Specialized;
using System.Configuration;
using Zendenia.Business;
using Zendenia.Serialization;

namespace Zendenia.Configuration
{
	/// <summary>
	/// The appSettings of the program's config file by name; a missing name gives null. A value set
	/// here replaces the file's value for the rest of the process.
	/// </summary>
	public class ApplicationSettings
	{
		#region Public Properties

		public const string DataPortalModeParameterName = "DataPortalMode";

		public object this[string name]
		{
			get { return _Values[name]; }
			set { _Values[name] = value?.ToString(); }
		}

		/// <summary>
		/// The DataPortalMode setting; Local when it is missing or names no mode.
		/// </summary>
		public DataPortalMode DataPortalModeResolved
		{
			get { return this[DataPortalModeParameterName].ToEnum(DataPortalMode.Local); }
		}

		#endregion

		#region Fields

		private readonly NameValueCollection _Values = new NameValueCollection(ConfigurationManager.AppSettings);

		#endregion
	}
}
