/*
 * Keys ResourceResult entries by resource name, so lookups go first by resource and then by action
 * through each entry's nested ResourceActionResultCollection.
 */
namespace Zendenia.Web.IO.Data
{
    using Zendenia.Security;
    using System.Collections.ObjectModel;

    public class ResourceResultCollection : KeyedCollection<string, ResourceResult>
    {
        #region Methods
        /// <summary>
        /// Returns null when either level has no match, e.g. a known resource with a blank action.
        /// </summary>
        public ResourceItem GetResourceItem(string resource, string action)
        {
            var resourceResult = this.FindItem(resource);
            if(resourceResult == null)
            {
                return null;
            }

            return resourceResult.ResourceActionResults.FindItem(action)?.ResourceItem;
        }

        /// <summary>
        /// On first use this creates an entry with an empty action collection, so callers can add
        /// actions to the result without a null check.
        /// </summary>
        public ResourceResult GetOrCreate(string resource)
        {
            var resourceResult = this.FindItem(resource);
            if (resourceResult == null)
            {
                resourceResult = new ResourceResult() { Resource = resource, ResourceActionResults = new ResourceActionResultCollection() };
                this.Add(resourceResult);
            }
            return resourceResult;
        }

        /// <summary>
        /// Null, empty and whitespace names are reported as absent without consulting the keyed
        /// lookup.
        /// </summary>
        public ResourceResult FindItem(string resource)
        {
            if (string.IsNullOrWhiteSpace(resource))
            {
                return null;
            }
            if (this.Contains(resource))
            {
                return this[resource];
            }
            return null;
        }
        #endregion

        #region Protected methods
        protected override string GetKeyForItem(ResourceResult item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }
            return item.Resource;
        }
        #endregion
    }
}
