/*
 * Builds a resource-by-action access grid. LoadAsync takes raw items from the subclass's
 * GetResourceItemsAsync to derive sorted, distinct Resources and Actions. It then reads the
 * system-wide and per-store resource items and calls LoadResults, which fills ResourceResults by
 * calling GetResult for every resource and action pair. GetResult, ShowAction and ShowResource
 * each read the grid once it is set, and compute from the raw items otherwise. The computing paths
 * rely on ResourceItems and StoreResourceItems already being loaded.
 */
namespace Zendenia.Web.IO.Models
{
    using Zendenia.Web;
    using Zendenia.Web.IO;
    using Zendenia.Web.IO.Data;
    using Zendenia.IO.Security;
    using Zendenia.Security;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public abstract class WebApiModelBase
    {
        #region Properties
        public List<string> Resources { get; set; }
        public List<string> Actions { get; set; }

        public ResourceItemCollection ResourceItems { get; set; }
        public List<StoreResourceItem> StoreResourceItems { get; set; }
        public ResourceResultCollection ResourceResults { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// With a grid present this is a plain lookup that can return null. Otherwise File,
        /// FileSystemEntry and Folder are resolved from every store's items, other resources from
        /// the system-wide ResourceItems, and each list is combined through
        /// ResourceItem.CreateResourceItem.
        /// </summary>
        public virtual ResourceItem GetResult(string resource, string action)
        {
            if (this.ResourceResults != null)
            {
                return this.ResourceResults.GetResourceItem(resource, action);
            }

            switch (resource)
            {
                // For File, only a blank action or DeleteItems, GetItems, GetItemsMetadata or
                // SaveItems reads store items; any other action gets a new RequestAccess item. For
                // example, AddItems on File is RequestAccess, while on Folder it is looked up.
                case DomainObjects.File:
                    if (!string.IsNullOrWhiteSpace(action) && action != Operations.DeleteItems && action != Operations.GetItems && action != Operations.GetItemsMetadata && action != Operations.SaveItems)
                    {
                        return new ResourceItem() { AccessLevel = ResourceItemAccessLevel.RequestAccess };
                    }
                    else
                    {
                        return ResourceItem.CreateResourceItem(GetResourceItems(this.StoreResourceItems, resource, action), ResourceItemAccessLevel.RequestAccess, "<br/>", true);
                    }
                // FileSystemEntry reads store items only for GetItemsMetadata or a blank action;
                // every other action is answered with RequestAccess.
                case DomainObjects.FileSystemEntry:
                    if (!string.IsNullOrWhiteSpace(action) && action != Operations.GetItemsMetadata)
                    {
                        return new ResourceItem() { AccessLevel = ResourceItemAccessLevel.RequestAccess };
                    }
                    else
                    {
                        return ResourceItem.CreateResourceItem(GetResourceItems(this.StoreResourceItems, resource, action), ResourceItemAccessLevel.RequestAccess, "<br/>", true);
                    }
                // Folder differs from File by allowing AddItems in place of GetItems.
                case DomainObjects.Folder:
                    if (!string.IsNullOrWhiteSpace(action) && action != Operations.AddItems && action != Operations.DeleteItems && action != Operations.GetItemsMetadata && action != Operations.SaveItems)
                    {
                        return new ResourceItem() { AccessLevel = ResourceItemAccessLevel.RequestAccess };
                    }
                    else
                    {
                        return ResourceItem.CreateResourceItem(GetResourceItems(this.StoreResourceItems, resource, action), ResourceItemAccessLevel.RequestAccess, "<br/>", true);
                    }
            }
            // Resources outside the three file-system cases fall through to the system-wide items.
            return ResourceItem.CreateResourceItem(GetResourceItems(this.ResourceItems, resource, action), ResourceItemAccessLevel.RequestAccess, "<br/>", true);
        }

        public virtual async Task LoadAsync()
        {
            var items = await GetResourceItemsAsync();
            // Distinct keeps the first occurrence of each name in the already sorted sequence, so
            // Resources and Actions stay sorted and free of duplicates.
            this.Resources = items.OrderBy(o => o.Resource).Select(o => o.Resource).Distinct().ToList();
            this.Actions = items.OrderBy(o => o.Action).Select(o => o.Action).Distinct().ToList();
            this.ResourceItems = await Zendenia.SystemContext.Current.AuthorizationManager.GetSystemResourceItemsAsync();
            StoreResourceItems = new List<StoreResourceItem>();
            // Stores are read one at a time, each awaiting its own authorization manager, and each
            // yields one StoreResourceItem in store order.
            foreach (var store in Zendenia.Web.IO.SystemContext.Current.FileSystemContext.Stores)
            {
                var storeResourceItem = new StoreResourceItem()
                {
                    ResourceItems = await store.GetAuthorizationManager().GetSystemResourceItemsAsync(),
                    Store = store
                };
                StoreResourceItems.Add(storeResourceItem);
            }
            // LoadResults runs last because GetResult reads the ResourceItems and
            // StoreResourceItems set just above.
            this.LoadResults();
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Supplies the items from which LoadAsync takes the resource and action names.
        /// </summary>
        protected abstract Task<ResourceItemCollection> GetResourceItemsAsync();
        #endregion

        #region Public methods 
        public virtual void LoadResults()
        {
            // Clearing the grid first makes GetResult compute fresh values rather than read
            // results from a previous load.
            this.ResourceResults = null;
            var resourceResults = new ResourceResultCollection();
            foreach (var resource in this.Resources)
            {
                var resourceResult = resourceResults.GetOrCreate(resource);
                foreach (var action in this.Actions)
                {
                    var resourceItem = this.GetResult(resource, action);
                    resourceResult.ResourceActionResults.Add(action, resourceItem);
                }
            }

            // Assigned only after the loop, so GetResult, called inside it, keeps computing rather
            // than reading a half-built grid.
            this.ResourceResults = resourceResults;
        }

        /// <summary>
        /// An action is shown when any resource's entry for it has an access level other than
        /// RequestAccess; before a grid exists, every action is shown.
        /// </summary>
        public virtual bool ShowAction(string action)
        {
            if (this.ResourceResults != null)
            {
                foreach (var resource in this.Resources)
                {
                    // GetResourceItem returns null for a blank or unknown resource or action, so
                    // a missing entry counts as RequestAccess.
                    if ((this.ResourceResults.GetResourceItem(resource, action)?.AccessLevel ?? ResourceItemAccessLevel.RequestAccess) != ResourceItemAccessLevel.RequestAccess)
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// A resource is shown when any of its action entries differs from RequestAccess. Without a
        /// grid, it instead checks the highest access level across all of the resource's items,
        /// regardless of action.
        /// </summary>
        public virtual bool ShowResource(string resource)
        {
            if (this.ResourceResults != null)
            {
                foreach (var action in this.Actions)
                {
                    if ((this.ResourceResults.GetResourceItem(resource, action)?.AccessLevel ?? ResourceItemAccessLevel.RequestAccess) != ResourceItemAccessLevel.RequestAccess)
                    {
                        return true;
                    }
                }
                return false;
            }

            var resourceItems = new ResourceItemCollection();
            if (resource == DomainObjects.File || resource == DomainObjects.FileSystemEntry || resource == DomainObjects.Folder)
            {
                foreach (var storeResourceItem in this.StoreResourceItems)
                {
                    var rList = GetResourceItems(storeResourceItem.ResourceItems, resource);
                    resourceItems.AddRange(rList);
                }
            }
            else
            {
                var rList = GetResourceItems(this.ResourceItems, resource);
                resourceItems.AddRange(rList);
            }

            if (resourceItems.GetHighestAccessLevel() == ResourceItemAccessLevel.RequestAccess)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// FindItems can return more than one item; when it does, only items whose Resource equals
        /// the name, ignoring case, are kept, while a single result is returned as is.
        /// </summary>
        private static List<Zendenia.Security.ResourceItem> GetResourceItems(ResourceItemCollection resourceItems, string resource)
        {
            var result = resourceItems.FindItems(resource).ToList();
            if (result.Count > 1)
            {
                // Walking backwards keeps removals from shifting indexes not yet visited: for [A,
                // B, C] with B mismatched, i = 2 keeps C, i = 1 removes B, and i = 0 keeps A.
                for (int i = result.Count - 1; i >= 0; i--)
                {
                    var o = result[i];
                    if (!o.Resource.Equals(resource, StringComparison.OrdinalIgnoreCase))
                    {
                        result.Remove(o);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Same filtering as the overload above, but an item must match both the resource and the
        /// action, each ignoring case.
        /// </summary>
        private static List<Zendenia.Security.ResourceItem> GetResourceItems(ResourceItemCollection resourceItems, string resource, string action)
        {
            var result = resourceItems.FindItems(resource, action).ToList();
            if (result.Count > 1)
            {
                for (int i = result.Count - 1; i >= 0; i--)
                {
                    var o = result[i];
                    if (!o.Resource.Equals(resource, StringComparison.OrdinalIgnoreCase) || !o.Action.Equals(action, StringComparison.OrdinalIgnoreCase))
                    {
                        result.Remove(o);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Gathers matching items across all stores and sets each item's SubAction to its store's
        /// RootPath, recording which store root it came from.
        /// </summary>
        private static List<ResourceItem> GetResourceItems(List<StoreResourceItem> storeResourceItems, string resource, string action)
        {
            var result = new List<ResourceItem>();
            foreach (var storeResourceItem in storeResourceItems)
            {
                var rList = GetResourceItems(storeResourceItem.ResourceItems, resource, action);
                foreach (var r in rList)
                {
                    r.SubAction = storeResourceItem.Store.RootPath;
                }
                result.AddRange(rList);
            }
            return result;
        }
        #endregion
    }
}
