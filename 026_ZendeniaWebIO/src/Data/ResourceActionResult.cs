/*
 * Pairs an action name with the ResourceItem resolved for it; ToString returns the action, which
 * is also this entry's key in ResourceActionResultCollection.
 */
namespace Zendenia.Web.IO.Data
{
    using Zendenia.Security;

    public class ResourceActionResult
    {
        #region Properties
        public ResourceItem ResourceItem { get; set; }
        public string Action { get; set; }
        #endregion

        #region Methods
        public override string ToString()
        {
            return this.Action;
        }
        #endregion
    }
}
