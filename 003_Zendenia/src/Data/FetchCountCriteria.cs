/*
 * Generic criteria over TField that adds no members to FilterCriteriaBase<TField>.
 */
namespace Zendenia.Data
{
	public class FetchCountCriteria<TField> : FilterCriteriaBase<TField>
    {
        #region Constructors and Destructor

        public FetchCountCriteria() : base()
        {
        }

        #endregion
    }
}
