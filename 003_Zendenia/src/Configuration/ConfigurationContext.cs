namespace Zendenia.Configuration
{
	/// <summary>
	/// The process-wide configuration that products read through Zendenia.SystemContext.
	/// </summary>
	public class ConfigurationContext
	{
		#region Public Properties

		/// <summary>
		/// The appSettings of the program's config file, read by name.
		/// </summary>
		public ApplicationSettings ApplicationSettings { get; } = new ApplicationSettings();

		#endregion
	}
}
