/*
 * Groups the per-action results of one resource; ToString returns the resource name, which is also
 * this entry's key in ResourceResultCollection.
 */
namespace Zendenia.Web.IO.Data
{
    using Zendenia.Security;

    public class ResourceResult
    {
        #region Properties
        public ResourceActionResultCollection ResourceActionResults { get; set; }
        public string Resource { get; set; }
        #endregion

        #region Methods
        public override string ToString()
        {
            return this.Resource;
        }
        #endregion
    }
}
