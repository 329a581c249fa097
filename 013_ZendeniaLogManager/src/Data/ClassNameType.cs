namespace Zendenia.LogManager.Data
{
	/// <summary>
	/// The available class name options.
	/// </summary>
	public enum ClassNameType
	{
		/// <summary>
		/// The [modelName]Worker class.
		/// </summary>
		Worker = 0,

		/// <summary>
		/// The [modelName]Context class. Contains an instance variable that holds reference to the Data model context.
		/// </summary>
		Context = 1,

		/// <summary>
		/// The [modelName]ExecutionContext class. Inherits the Context class and provides a DbConnection instance variable.
		/// </summary>
		ExecutionContext = 2
	}
}
