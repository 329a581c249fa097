namespace Zendenia.Business
{
	/// <summary>
	/// Represents the base business manager implementation.
	/// </summary>
	public abstract class BusinessManagerBase
	{
		#region Constructors

		/// <summary>
		/// Protected constructor, so only derived managers can create instances.
		/// </summary>
		protected BusinessManagerBase()
		{
		}

		#endregion
	}
}
