/*
 * Queues RegionView entries, keyed by region name, until a RegionCollection can show them.
 * ShowViewsAsync shows the entries in name order and then drops the ones that were shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using MvvmCross.Core.ViewModels;

namespace Zendenia.UI.Views
{
    public class RegionViewCollection : System.Collections.ObjectModel.KeyedCollection<string, RegionView>
    {
        public void Add(object container, string regionName, IViewFactory viewFactory, MvxViewModelRequest request)
        {
            // Keeps the first entry for a region; a later add with the same name is dropped
            // instead of replacing it.
            if (this.Contains(regionName))
                return;
            var item = new RegionView()
            {
                Container = container,
                RegionName = regionName,
                ViewFactory = viewFactory,
                Request = request
            };
            this.Add(item);
        }
        protected override string GetKeyForItem(RegionView item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            else
                return item.RegionName;
        }
        public async Task ShowViewsAsync(RegionCollection regions)
        {
            if (regions != null)
            {
                List<string> removedIds = null;

                // Shown names are collected and removed only after the loop, so the collection is
                // not changed while it is walked. An entry whose ShowViewAsync returns null stays
                // queued for a later call.
                foreach (var item in this.OrderBy(o => o.RegionName))
                {
                    var region = await regions.ShowViewAsync(item);
                    if (region != null)
                    {
                        if (removedIds == null)
                            removedIds = new List<string>();
                        removedIds.Add(item.RegionName);
                    }
                }

                if (removedIds != null)
                {
                    foreach (var id in removedIds)
                    {
                        this.Remove(id);
                    }
                }
            }
        }
    }
}
