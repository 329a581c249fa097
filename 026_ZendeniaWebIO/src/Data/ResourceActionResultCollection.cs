/*
 * Stores ResourceActionResult entries keyed by Action, using KeyedCollection's default
 * case-sensitive string comparison.
 */
namespace Zendenia.Web.IO.Data
{
    using Zendenia.Security;
    using System.Collections.ObjectModel;

    public class ResourceActionResultCollection : KeyedCollection<string, ResourceActionResult>
    {
        #region Methods
        /// <summary>
        /// Adding a second entry whose action equals an existing key throws ArgumentException from
        /// KeyedCollection.
        /// </summary>
        public void Add(string action, ResourceItem resourceItem)
        {
            var item = new ResourceActionResult() { Action = action, ResourceItem = resourceItem };
            this.Add(item);
        }
 
        /// <summary>
        /// Returns null for a null, empty or whitespace action, or for one not in the collection,
        /// instead of the KeyNotFoundException the indexer would throw.
        /// </summary>
        public ResourceActionResult FindItem(string action)
        {
            if (string.IsNullOrWhiteSpace(action))
            {
                return null;
            }
            if (this.Contains(action))
            {
                return this[action];
            }
            return null;
        }
        #endregion

        #region Protected methods
        protected override string GetKeyForItem(ResourceActionResult item)
        {
            if (item == null)
            {
                throw new System.ArgumentNullException("item");
            }
            return item.Action;
        }
        #endregion
    }
}
