/*
 * Abstract entity base that forwards both constructors, including the optional row state,
 * unchanged to the library base class.
 */
using Zendenia.Data;

namespace WebOptimizer.UI.Entities.Core
{
    public abstract class BusinessBase : Zendenia.UI.Entities.BusinessBase
    {
		#region Constructors
        protected BusinessBase() : base()
        {
        }
        protected BusinessBase(DataRowState? dataRowState) : base(dataRowState)
        {
        }
		#endregion
    }
}
