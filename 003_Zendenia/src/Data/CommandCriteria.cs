/*
 * Criteria type that adds no members of its own to CriteriaBase.
 */
namespace Zendenia.Data
{
	public class CommandCriteria : CriteriaBase
	{
		#region Constructors and Destructor

		public CommandCriteria() : base()
		{
		}

		#endregion
	}
}
