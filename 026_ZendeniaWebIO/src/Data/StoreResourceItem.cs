/*
 * Pairs a Store with the ResourceItemCollection read for it; ToString describes whichever of the
 * two is present.
 */
namespace Zendenia.Web.IO.Data
{
    using Zendenia.IO.Data;
    using Zendenia.Security;
    using Zendenia.Serialization;

    public class StoreResourceItem
    {
        #region Properties
        public ResourceItemCollection ResourceItems { get; set; }
        public Store Store { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// With both set, the items' text is appended to the store's text through Append with ": ".
        /// With only one set, that one's text is returned, and with neither, the empty string.
        /// </summary>
        public override string ToString()
        {
            if (this.Store != null)
            {
                if (this.ResourceItems != null)
                {
                    return this.Store.ToString().Append(this.ResourceItems.ToString(), ": ");
                }
                else
                {
                    return this.Store.ToString();
                }
            }
            else
            {
                if (this.ResourceItems != null)
                {
                    return this.ResourceItems.ToString();
                }
            }
            return string.Empty;
        }
        #endregion
    }
}
