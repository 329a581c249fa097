/*
 * A parameter provider that also carries a read-only CriteriaId string.
 */
namespace Zendenia.Data
{
	public interface ICriteria : IParameterProvider
	{
		#region Public Properties

		string CriteriaId { get; }

		#endregion
	}
}
