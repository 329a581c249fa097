/*
 * Keeps named regions keyed by dotted path, each with an optional region manager of its own, and
 * tracks which full region paths currently show a view. A name such as "Main.Detail" is split at
 * the dots. The container is walked down through each leading part using the manager for that
 * prefix, and the last part names the slot inside the container reached. Showing or removing a
 * view first asks the current views, including those in child regions, whether they may unload; it
 * then removes the old view, clears the affected active paths and sends the notifications. Nested
 * shows that cannot happen yet are queued, and the queue is handed back to this collection after
 * each successful show.
 */
using MvvmCross.Core.ViewModels;
using Zendenia.Serialization;
using Zendenia.UI.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace Zendenia.UI.Views
{
	public class RegionCollection : KeyedCollection<string, Region>
	{
		#region Private Constants

		private const string RegionPartNameSeparator = ".";

		#endregion Private Constants

		#region Private Properties

		/// <summary>
		/// Holds the full dotted names of regions currently showing a view, compared
		/// case-insensitively, so that child regions can be found by prefix.
		/// </summary>
		private HashSet<string> ActiveRegions
		{
			get
			{
				if (this._ActiveRegions == null)
					this._ActiveRegions = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
				return this._ActiveRegions;
			}
		}

		/// <summary>
		/// Holds deferred show requests for nested regions whose container could not show a view
		/// yet.
		/// </summary>
		private RegionViewCollection RegionViews
		{
			get
			{
				if (this._RegionViews == null)
					this._RegionViews = new RegionViewCollection();
				return this._RegionViews;
			}
		}

		#endregion Private Properties

		#region Constructors

		/// <summary>
		/// The default name replaces any null or whitespace region name, and the default manager
		/// serves names that have no registered manager.
		/// </summary>
		public RegionCollection(string defaultRegionName, IRegionManager defaultRegionManager)
		{
			this.DefaultRegionName = defaultRegionName;
			this.DefaultRegionManager = defaultRegionManager;
		}

		#endregion Constructors

		#region Public Properties

		public string DefaultRegionName { get; set; }

		public IRegionManager DefaultRegionManager { get; set; }

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// The base collection uses its default string comparer here, so region keys are
		/// case-sensitive, and adding a duplicate name throws.
		/// </summary>
		public void Add(string name, IRegionManager regionManager)
		{
			var region = new Region()
			{
				Name = name,
				RegionManager = regionManager,
			};
			this.Add(region);
		}

		/// <summary>
		/// With child regions included, every active region whose name starts with regionName plus
		/// "." is also collected; for "Main" this picks up "Main.Detail" but not "MainMenu".
		/// </summary>
		public IEnumerable<object> GetRegionViews(object container, string regionName, bool includeChildRegions)
		{
			var list = new List<object>();
			if (string.IsNullOrWhiteSpace(regionName))
				regionName = this.DefaultRegionName;
			this.Initialize(list, container, regionName);

			if (includeChildRegions)
			{
				foreach (var activeRegion in this.ActiveRegions)
				{
					if (activeRegion.StartsWith(regionName + RegionCollection.RegionPartNameSeparator, StringComparison.OrdinalIgnoreCase))
						this.Initialize(list, container, activeRegion);
				}
			}
			return list;
		}

		public async Task<ViewEventArgs> NotifyContainerViewsAsync(ViewEventType eventType, object container)
		{
			var views = this.GetContainerViews(container);
			return await ViewManager.NotifyViewsAsync(eventType, views);
		}

		/// <summary>
		/// Returns false with nothing changed if any view cancels unloading; otherwise it returns
		/// the manager's RemoveView result.
		/// </summary>
		public async Task<bool> RemoveViewAsync(object container, string regionName)
		{
			var views = this.GetRegionViews(container, regionName, true);
			var viewEventArgs = await ViewManager.NotifyViewsAsync(ViewEventType.ViewUnloading, views);
			if (viewEventArgs.Cancel)
				return false;
			if (string.IsNullOrWhiteSpace(regionName))
				regionName = this.DefaultRegionName;
			this.Initialize(container, regionName, out var regionManager, out var regionContainer, out var containerRegionName);
			var result = regionManager.RemoveView(regionContainer, containerRegionName);
			// Descendant paths are cleared too, because their views went away with the parent
			// view.
			this.RemoveActiveRegion(regionName);
			await ViewManager.NotifyViewsAsync(ViewEventType.ViewUnloaded, views);
			return result;
		}

		public async Task<Region> ShowViewAsync(object container, string regionName, IViewFactory viewFactory, MvxViewModelRequest request)
		{
			return await this.ShowViewAsync(container, regionName, viewFactory, request, notifyViewUnloading: true, showQueueItems: true, canAddToQueue: true);
		}

		/// <summary>
		/// Replays a queued request without asking views to unload, re-queuing or draining the
		/// queue again, which keeps the replay from recursing.
		/// </summary>
		internal async Task<Region> ShowViewAsync(RegionView item)
		{
			if (item == null)
				return null;
			return await this.ShowViewAsync(item.Container, item.RegionName, item.ViewFactory, item.Request, notifyViewUnloading: false, showQueueItems: false, canAddToQueue: false);
		}

		#endregion Public Methods

		#region Protected Methods

		protected override string GetKeyForItem(Region item)
		{
			if (item == null)
				throw new ArgumentNullException(nameof(item));
			return item.Name;
		}

		#endregion Protected Methods

		#region Private Methods

		private void AddActiveRegion(string regionName)
		{
			if (this.ActiveRegions.Contains(regionName))
				return;
			this.ActiveRegions.Add(regionName);
		}

		/// <summary>
		/// Children are excluded from each lookup because child regions are already entries of the
		/// active set themselves.
		/// </summary>
		private IEnumerable<object> GetContainerViews(object container)
		{
			var list = new List<object>();
			foreach (var activeRegion in this.ActiveRegions)
			{
				var items = this.GetRegionViews(container, activeRegion, false);
				if (items != null && items.Any())
					list.AddRange(items);
			}
			return list.ToArray();
		}

		/// <summary>
		/// Builds each prefix in turn ("A", then "A.B") and asks that prefix's manager for the
		/// child container named by the current part; if any step yields null, the whole result is
		/// null.
		/// </summary>
		private object GetRegionContainer(object container, string[] regionNameParts, int count)
		{
			var regionName = string.Empty;
			for (int i = 0; i < count; i++)
			{
				var regionNamePart = regionNameParts[i];
				if (!string.IsNullOrWhiteSpace(regionName))
					regionName += RegionCollection.RegionPartNameSeparator;
				regionName += regionNamePart;

				container = this.GetRegionManager(regionName).GetRegionContainer(container, regionNamePart);
				if (container == null)
					return null;
			}
			return container;
		}

		/// <summary>
		/// A registered region whose manager is null also falls back to the default manager.
		/// </summary>
		private IRegionManager GetRegionManager(string regionName)
		{
			if (this.Contains(regionName))
			{
				var regionManager = this[regionName].RegionManager;
				if (regionManager != null)
					return regionManager;
			}
			return this.DefaultRegionManager;
		}

		private void Initialize(List<object> items, object container, string regionName)
		{
			this.Initialize(container, regionName, out var regionManager, out var regionContainer, out var containerRegionName);
			var regionItems = regionManager.GetViews(regionContainer, containerRegionName);
			if (regionItems != null && regionItems.Length > 0)
				items.AddRange(regionItems);
		}

		/// <summary>
		/// For "Main.Detail" the parts are ["Main", "Detail"]: the manager is chosen by the full
		/// name, the container is walked through "Main", and the slot is "Detail". A single-part
		/// name keeps the given container, because zero parts are walked.
		/// </summary>
		private void Initialize(object container, string regionName, out IRegionManager regionManager, out object regionContainer, out string containerRegionName)
		{
			if (string.IsNullOrWhiteSpace(regionName))
				regionName = this.DefaultRegionName;
			var regionNameParts = regionName.Split(RegionCollection.RegionPartNameSeparator, StringSplitOptions.RemoveEmptyEntries);
			regionManager = this.GetRegionManager(regionName);
			regionContainer = this.GetRegionContainer(container, regionNameParts, regionNameParts.Length - 1);
			containerRegionName = regionNameParts[regionNameParts.Length - 1];
		}

		private void RemoveActiveRegion(string regionName)
		{
			this.ActiveRegions.RemoveWhere(new Predicate<string>(o =>
			{
				if (o == regionName)
					return true;
				if (o.StartsWith(regionName + RegionCollection.RegionPartNameSeparator, StringComparison.OrdinalIgnoreCase))
					return true;
				return false;
			}));
		}

		private async Task<Region> ShowViewAsync(object container, string regionName, IViewFactory viewFactory, MvxViewModelRequest request, bool notifyViewUnloading, bool showQueueItems, bool canAddToQueue)
		{
			var views = this.GetRegionViews(container, regionName, true);
			if (notifyViewUnloading)
			{
				var viewEventArgs = await ViewManager.NotifyViewsAsync(ViewEventType.ViewUnloading, views);
				if (viewEventArgs.Cancel)
					return null;
			}
			if (string.IsNullOrWhiteSpace(regionName))
				regionName = this.DefaultRegionName;
			this.Initialize(container, regionName, out var regionManager, out var regionContainer, out var containerRegionName);
			// Only if the target slot can show a view is the old view removed; otherwise nothing
			// on screen changes.
			if (regionManager.CanShowView(regionContainer, containerRegionName))
			{
				regionManager.RemoveView(regionContainer, containerRegionName);
				this.RemoveActiveRegion(regionName);

				await ViewManager.NotifyViewsAsync(ViewEventType.ViewUnloaded, views);
				// The new view is created only after the old one has been removed and the unloaded
				// notification has been sent.
				var view = viewFactory.CreateView(request);
				var viewModel = ViewManager.GetViewModel(view);
				if (viewModel != null)
				{
					// The view model gets its view and full region name before ViewCreated fires,
					// so handlers can already read them.
					viewModel.ViewModelView = view as IView;
					viewModel.ViewModelRegionName = regionName;
				}
				await ViewManager.NotifyViewAsync(ViewEventType.ViewCreated, view, regionName);
				regionManager.ShowView(regionContainer, containerRegionName, view);
				this.AddActiveRegion(regionName);
				// A successful show may have created containers that queued nested requests were
				// waiting for.
				if (showQueueItems)
					await this.RegionViews.ShowViewsAsync(this);

				// The returned Region is a new object and is not added to this collection.
				return new Region()
				{
					Name = regionName,
					RegionManager = regionManager,
				};
			}
			else
			{
				// Only nested names, which are longer than their last part, are queued. Both a
				// cancelled unload and a refused show return null.
				if (canAddToQueue && regionName.Length > containerRegionName.Length)
					this.RegionViews.Add(container, regionName, viewFactory, request);
				return null;
			}
		}

		#endregion Private Methods

		#region Private Fields

		private HashSet<string> _ActiveRegions;
		private RegionViewCollection _RegionViews;

		#endregion Private Fields
	};
}
