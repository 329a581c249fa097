namespace Zendenia.Data
{
	/// <summary>
	/// Defines data that are used to create one or more item(s) in a data store.
	/// </summary>
	public class CreateCriteria : CriteriaBase
	{
	}
}
