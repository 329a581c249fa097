namespace Zendenia.Data
{
	public enum MergeOption
	{
		/// <summary>
		/// Does not perform any combination
		/// </summary>
		DoNothing,

		/// <summary>
		/// Does not perform any combination; the same value as DoNothing
		/// </summary>
		None = DoNothing,

		/// <summary>
		/// Appends rows information
		/// </summary>
		Append,

		/// <summary>
		/// Merge rows information
		/// </summary>
		Merge
	}
}
