namespace Zendenia.Data
{
	/// <summary>
	/// Represents accept changes settings for a data row item.
	/// </summary>
	public class AcceptChangesSettings
	{
		#region PUBLIC PROPERTIES

		/// <summary>
		/// Gets the data row context option.
		/// </summary>
		public DataRowContextOption DataRowContextOption { get; set; }
		#endregion
		#region PUBLIC METHODS

		/// <summary>
		/// Creates a new instance containing default values.
		/// </summary>
		/// <returns>The new settings object.</returns>
		public static AcceptChangesSettings NewSettings(DataRowContextOption dataRowContextOption)
		{
			// The option is stored as given; no validation is done, so any enum value, including
			// one outside the defined members, is accepted.
			return new AcceptChangesSettings(dataRowContextOption);
		}
		#endregion
		#region CONSTRUCTORS

		/// <summary>
		/// Initializes a new instance of the AcceptChangesSettings class.
		/// </summary>
		public AcceptChangesSettings() : this(DataRowContextOption.StateAndKey)
		{
		}
		/// <summary>
		/// Initializes a new instance of the AcceptChangesSettings class.
		/// </summary>
		public AcceptChangesSettings(DataRowContextOption dataRowContextOption)
		{
			// The parameterless constructor routes here with StateAndKey, so that is the option
			// when none is chosen.
			this.DataRowContextOption = dataRowContextOption;
		}
		#endregion
	}
}
