/*
 * Generic criteria over TField, adding no members to SortCriteriaBase<TField>.
 */
namespace Zendenia.Data
{
	public class DeleteCriteria<TField> : SortCriteriaBase<TField>
    {
        #region Constructors and Destructor

        public DeleteCriteria() : base()
        {
        }

        #endregion
    }
}
