namespace Zendenia.Data
{
	/// <summary>
	/// Base of the criteria sent to a data portal: an optional id that names a special
	/// operation, and parameters.
	/// </summary>
	public abstract class CriteriaBase : ICriteria
	{
		#region Public Properties

		public string CriteriaId { get; set; }
		/// <summary>
		/// Null until a caller sets it.
		/// </summary>
		public ParameterCollection Parameters { get; set; }

		#endregion
	}
}
