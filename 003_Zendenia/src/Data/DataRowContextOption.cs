namespace Zendenia.Data
{
	/// <summary>
	/// Values go from least to most information initialized, ending with keys limited to those
	/// already in the list.
	/// </summary>
	public enum DataRowContextOption
	{
		/// <summary>
		/// Do not initialize any additional information
		/// </summary>
		None,
		/// <summary>
		/// Only DataRowContextState is initialized
		/// </summary>
		State,
		/// <summary>
		/// Both DataRowContextState and DataRowContextKey avialable keys are available.
		/// </summary>
		StateAndKey,
		/// <summary>
		/// DataRowContextState and DataRowContextKey that exists in the list are available.
		/// </summary>
		StateAndExistingKey
	}
}
