/*
 * Exposes a ParameterCollection through a read-only Parameters property.
 */
namespace Zendenia.Data
{
	public interface IParameterProvider
	{
		#region Public Properties

		ParameterCollection Parameters { get; }

		#endregion
	}
}
