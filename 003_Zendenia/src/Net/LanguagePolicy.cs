namespace Zendenia.Net
{
	/// <summary>
	/// Specifies where the Accept-Language header of a request comes from.
	/// </summary>
	public enum LanguagePolicy
	{
		/// <summary>
		/// The language headers of the settings; the current UI culture when there are none.
		/// </summary>
		LanguageHeadersOrCurrentCulture,
		/// <summary>
		/// Only the language headers of the settings.
		/// </summary>
		LanguageHeaders,
		/// <summary>
		/// Only the current UI culture.
		/// </summary>
		CurrentCulture
	}
}
