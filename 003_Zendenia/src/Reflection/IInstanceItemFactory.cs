using System.Threading.Tasks;

namespace Zendenia.Reflection
{
	/// <summary>
	/// Creates an instance from the context string of an InstanceItem.
	/// </summary>
	public interface IInstanceItemFactory<T>
	{
		#region Public Methods

		Task<T> CreateAsync(string context);

		#endregion
	}
}
