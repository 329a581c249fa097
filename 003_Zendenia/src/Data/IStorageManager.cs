namespace Zendenia.Data
{
	/// <summary>
	/// Marks the storage manager that a local data portal strategy hands to its operations.
	/// </summary>
	public interface IStorageManager
	{
	}
}
