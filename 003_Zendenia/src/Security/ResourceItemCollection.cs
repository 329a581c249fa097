/*
 * Keeps a set of ResourceItem entries, each keyed by its string form, that each pair a resource,
 * action, sub action and item id with an access level, and answers which entries apply to a
 * request and whether it is allowed. Items enter through the Add overloads, which blank out finer
 * parts when a coarser part is empty and skip an item whose key is already present. The string
 * based AddRange and CreateResourceItems helpers build cross products of lists and send each
 * combination through that same path. FindItem walks from the most specific match down to a
 * default entry and returns one item, while FindItems treats empty parts on stored entries as
 * wildcards and returns every match in sorted order. The access level methods fold all levels into
 * one, and IsAuthorized turns the lowest one into a yes or no.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace Zendenia.Security
{
	public class ResourceItemCollection : KeyedCollection<string, ResourceItem>
	{
		#region Methods

		/// <summary>
		/// Stores a new ResourceItem built from the given item's parts with the access level
		/// replaced, so the passed instance itself is not held by the collection; a null item is
		/// ignored.
		/// </summary>
		public void Add(ResourceItem item, ResourceItemAccessLevel accessLevel)
		{
			if (item == null) { return; }

			this.Add(item.Resource, item.Action, item.SubAction, item.ResourceItemId, item.Description, accessLevel);
		}
		/// <summary>
		/// Same as the overload above, but the description is replaced as well.
		/// </summary>
		public void Add(ResourceItem item, ResourceItemAccessLevel accessLevel, string description)
		{
			if (item == null) { return; }

			this.Add(item.Resource, item.Action, item.SubAction, item.ResourceItemId, description, accessLevel);
		}

		public void Add(string resource)
		{
			this.Add(resource, null);
		}
		public void Add(string resource, string action)
		{
            this.Add(resource, action, null);
        }
        public void Add(string resource, string action, string subAction)
		{
			this.Add(resource, action, subAction, null);
        }
        /// <summary>
        /// The shorter overloads chain down to here with null for each missing part, so an item
        /// added this way has no description and the Unknown access level.
        /// </summary>
        public void Add(string resource, string action, string subAction, string resourceItemId)
		{
			this.Add(resource, action, subAction, resourceItemId, null, ResourceItemAccessLevel.Unknown);
		}
		public void Add(string resource, string action, string subAction, string resourceItemId, string description, ResourceItemAccessLevel accessLevel)
		{
			ResourceItem item;

			// A blank resource (null, empty or whitespace) discards every other part except
			// description and access level, and a blank action discards the sub action, so no item
			// holds a sub action without an action. For example, Add("orders", " ", "approve",
			// "42") keeps only the resource and the id 42.
			if (string.IsNullOrWhiteSpace(resource))
				item = new ResourceItem { Resource = null, ResourceItemId = null, Action = null, SubAction = null, Description = description, AccessLevel = accessLevel };
			else if (string.IsNullOrWhiteSpace(action))
				item = new ResourceItem { Resource = resource, ResourceItemId = resourceItemId, Action = null, SubAction = null, Description = description, AccessLevel = accessLevel };
			else
				item = new ResourceItem { Resource = resource, ResourceItemId = resourceItemId, Action = action, SubAction = subAction, Description = description, AccessLevel = accessLevel };
			// An item whose GetKey value is already a key here is skipped silently, not replaced,
			// so the first item added for that key keeps its description and access level.
			if (this.Contains(item.GetKey()) == false)
				this.Add(item);
		}
		/// <summary>
		/// Copies the item with a new description but keeps its own access level.
		/// </summary>
		public void AddWithDescription(ResourceItem item, string description)
		{
			if (item == null) { return; }

			this.Add(item.Resource, item.Action, item.SubAction, item.ResourceItemId, description, item.AccessLevel);
		}
		/// <summary>
		/// Replaces only the sub action; it is still dropped when the item's action is blank.
		/// </summary>
		public void AddWithSubAction(ResourceItem item, string subAction)
		{
			if (item == null) { return; }

			this.Add(item.Resource, item.Action, subAction, item.ResourceItemId, item.Description, item.AccessLevel);
		}
		public void AddWithSubAction(ResourceItem item, string subAction, string resourceItemId)
		{
			if (item == null) { return; }

			this.Add(item.Resource, item.Action, subAction, resourceItemId, item.Description, item.AccessLevel);
		}
		/// <summary>
		/// Adds the given instances themselves, not copies, so they are shared with the source
		/// sequence and a later SetAccessLevel here changes them there too; null entries and
		/// entries whose key is present are skipped, and a null sequence does nothing.
		/// </summary>
		public void AddRange(IEnumerable<ResourceItem> items)
		{
			if (items == null) { return; }
			foreach (ResourceItem item in items)
			{
				if ((item != null) && (this.Contains(item.GetKey()) == false))
				{
					this.Add(item);
				}
			}
		}
		/// <summary>
		/// Unlike the plain AddRange, each item goes through Add with an access level, so a copy
		/// carrying the new level is stored; the pre-check uses the source item's key.
		/// </summary>
		public void AddRange(IEnumerable<ResourceItem> items, ResourceItemAccessLevel accessLevel)
		{
			if (items == null) { return; }
			foreach (ResourceItem item in items)
			{
				if ((item != null) && (this.Contains(item.GetKey()) == false))
				{
					this.Add(item, accessLevel);
				}
			}
		}
		public void AddRange(IEnumerable<ResourceItem> items, ResourceItemAccessLevel accessLevel, string description)
		{
			if (items == null) { return; }
			foreach (ResourceItem item in items)
			{
				if ((item != null) && (this.Contains(item.GetKey()) == false))
				{
					this.Add(item, accessLevel, description);
				}
			}
		}
		/// <summary>
		/// Builds the cross product into a temporary collection and merges it, so entries whose key
		/// is already here keep their current description and access level.
		/// </summary>
		public void AddRange(IEnumerable<string> resources, string action)
		{
            ResourceItemCollection resourceItems = CreateResourceItems(resources, action);

            this.AddRange(resourceItems);
		}
		public void AddRange(IEnumerable<string> resources, IEnumerable<string> actions)
		{
            ResourceItemCollection resourceItems = CreateResourceItems(resources, actions);

            this.AddRange(resourceItems);
        }
        public void AddRange(IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions)
		{
            ResourceItemCollection resourceItems = CreateResourceItems(resources, actions, subActions);

            this.AddRange(resourceItems);
        }
        public void AddRange(IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions, IEnumerable<string> resourceItemIds)
		{
            ResourceItemCollection resourceItems = CreateResourceItems(resources, actions, subActions, resourceItemIds);

            this.AddRange(resourceItems);
		}
		/// <summary>
		/// Each stored copy takes the shared description and keeps the source item's access level.
		/// </summary>
		public void AddRangeWithDescription(IEnumerable<ResourceItem> items, string description)
		{
			if (items == null) { return; }
			foreach (ResourceItem item in items)
			{
				if ((item != null) && (this.Contains(item.GetKey()) == false))
				{
					this.AddWithDescription(item, description);
				}
			}
		}
		/// <summary>
		/// Every source item is re-added with the same sub action, which is dropped for items
		/// without an action.
		/// </summary>
		public void AddRangeWithSubAction(IEnumerable<ResourceItem> items, string subAction)
		{
			if (items == null) { return; }
			foreach (ResourceItem item in items)
			{
				if ((item != null) && (this.Contains(item.GetKey()) == false))
				{
					this.AddWithSubAction(item, subAction);
				}
			}
		}
		/// <summary>
		/// Overrides both the sub action and the id for every item, so items that differ only in
		/// those parts produce identical copies.
		/// </summary>
		public void AddRangeWithSubAction(IEnumerable<ResourceItem> items, string subAction, string resourceItemId)
		{
			if (items == null) { return; }
			foreach (ResourceItem item in items)
			{
				if ((item != null) && (this.Contains(item.GetKey()) == false))
				{
					this.AddWithSubAction(item, subAction, resourceItemId);
				}
			}
		}

		#endregion

		#region ContainsAny

		/// <summary>
		/// Wildcard test: true when FindItems returns any entry, so a stored entry with an empty
		/// resource makes this true for every resource.
		/// </summary>
		public bool ContainsAny(string resource)
		{
			return this.ContainsAny(resource, null, null, ResourceItemValidateLevel.Resource);
		}

		public bool ContainsAny(string resource, string action)
		{
			return this.ContainsAny(resource, action, null, ResourceItemValidateLevel.Action);
		}
		public bool ContainsAny(string resource, string action, string subAction)
		{
            return this.ContainsAny(resource, action, subAction, ResourceItemValidateLevel.SubAction);
		}
		/// <summary>
		/// Goes through FindItems, so an empty part on a stored entry matches any requested value
		/// at the chosen level.
		/// </summary>
		private bool ContainsAny(string resource, string action, string subAction, ResourceItemValidateLevel validateLevel)
		{
            return this.FindItems(resource, action, subAction, validateLevel).Any();
		}

		#endregion

		#region ContainsAnyWithExactMatch

		/// <summary>
		/// Goes through FindItem's fallback chain, so it is also true when only a coarser entry
		/// matches, such as one for the same resource with an empty action, or the all-empty
		/// default entry.
		/// </summary>
		public bool ContainsAnyWithExactMatch(string resource)
		{
			return this.ContainsAnyWithExactMatch(resource, null, null, ResourceItemValidateLevel.Resource);
		}

		public bool ContainsAnyWithExactMatch(string resource, string action)
		{
			return this.ContainsAnyWithExactMatch(resource, action, null, ResourceItemValidateLevel.Action);
		}
		public bool ContainsAnyWithExactMatch(string resource, string action, string subAction)
		{
            return this.ContainsAnyWithExactMatch(resource, action, subAction, ResourceItemValidateLevel.SubAction);
		}
		private bool ContainsAnyWithExactMatch(string resource, string action, string subAction, ResourceItemValidateLevel validateLevel)
		{
            if (this.FindItem(resource, action, subAction, validateLevel) != null) { return true; }
            return false;
		}

		#endregion

		#region FindItem
        
		public ResourceItem FindItem(string resource)
		{
			return this.FindItem(resource, null, null, ResourceItemValidateLevel.Resource);
		}
		public ResourceItem FindItem(string resource, string action)
		{
			return this.FindItem(resource, action, null, ResourceItemValidateLevel.Action);
		}
		public ResourceItem FindItem(string resource, string action, string subAction)
		{
            return this.FindItem(resource, action, subAction, ResourceItemValidateLevel.SubAction);
		}
		/// <summary>
		/// Returns one item by narrowing from the requested level: exact sub action, then the
		/// action with an empty sub action, then the resource with empty action and sub action,
		/// then the all-empty default entry, or null if none exists. Parts compare ordinally
		/// ignoring case, and ResourceItemId is not considered. For example, with entries (orders,
		/// empty, empty) and (orders, read, empty), FindItem("Orders", "read", "approve") finds no
		/// sub action entry and returns (orders, read, empty).
		/// </summary>
		private ResourceItem FindItem(string resource, string action, string subAction, ResourceItemValidateLevel validateLevel)
        {
			ResourceItem foundItem;
			ResourceItem item;
			
			// The probe item only carries the search values; it is never added.
			item = new ResourceItem { Resource = resource, Action = action, SubAction = subAction };

			#region Try to find item for sub action

			// A null requested sub action matches nothing here, since string.Equals with a null
			// argument returns false, so the search falls to the action tier.
			if (validateLevel == ResourceItemValidateLevel.SubAction)
			{
                foundItem = this
                    .Where(o => o.Resource.Equals(item.Resource, StringComparison.OrdinalIgnoreCase) && o.Action.Equals(item.Action, StringComparison.OrdinalIgnoreCase) && o.SubAction.Equals(item.SubAction, StringComparison.OrdinalIgnoreCase))
                    .FirstOrDefault();
                if (foundItem != null) { return foundItem; }
                // Dropping to the next tier is what makes the match coarsen step by step.
                validateLevel = ResourceItemValidateLevel.Action;
			}

			#endregion

			#region Try to find item for action

			if (validateLevel == ResourceItemValidateLevel.Action)
			{
                // Only entries whose sub action is empty qualify, so an entry for another sub
                // action of the same action is never returned as a fallback.
                foundItem = this
                    .Where(o => o.Resource.Equals(item.Resource, StringComparison.OrdinalIgnoreCase) && o.Action.Equals(item.Action, StringComparison.OrdinalIgnoreCase) && (o.SubAction.Length == 0))
                    .FirstOrDefault();
                if (foundItem != null) { return foundItem; }
                validateLevel = ResourceItemValidateLevel.Resource;
			}

			#endregion

			#region Try to find item for resource

			if (validateLevel == ResourceItemValidateLevel.Resource)
			{
                foundItem = this
                    .Where(o => o.Resource.Equals(item.Resource, StringComparison.OrdinalIgnoreCase) && (o.Action.Length == 0) && (o.SubAction.Length == 0))
                    .FirstOrDefault();
                if (foundItem != null) { return foundItem; }
			}

			#endregion

			#region Try to get default item if present

            // The default entry has empty resource, action and sub action; the first in insertion
            // order wins.
            return this
                .Where(o => (o.Resource.Length == 0) && (o.Action.Length == 0) && (o.SubAction.Length == 0))
                .FirstOrDefault();

			#endregion
		}

		public ResourceItem FindItemForResourceItemId(string resource, string resourceItemId)
		{
			return this.FindItemForResourceItemId(resource, resourceItemId, null, null, ResourceItemValidateLevel.Resource);
		}
		public ResourceItem FindItemForResourceItemId(string resource, string resourceItemId, string action)
		{
			return this.FindItemForResourceItemId(resource, resourceItemId, action, null, ResourceItemValidateLevel.Action);
		}
		public ResourceItem FindItemForResourceItemId(string resource, string resourceItemId, string action, string subAction)
		{
            return this.FindItemForResourceItemId(resource, resourceItemId, action, subAction, ResourceItemValidateLevel.SubAction);
		}
		/// <summary>
		/// Same fallback chain as FindItem, but every tier, the default included, also requires the
		/// id to match ignoring case. An entry for the same resource with an empty id is therefore
		/// not a fallback for id 42; only the default entry with an empty id is.
		/// </summary>
		private ResourceItem FindItemForResourceItemId(string resource, string resourceItemId, string action, string subAction, ResourceItemValidateLevel validateLevel)
		{
			ResourceItem foundItem;
			ResourceItem item;

			item = new ResourceItem { Resource = resource, Action = action, SubAction = subAction, ResourceItemId = resourceItemId };

			#region Try to find item for sub action

			if (validateLevel == ResourceItemValidateLevel.SubAction)
			{
                foundItem = this
                    .Where(o => o.Resource.Equals(item.Resource, StringComparison.OrdinalIgnoreCase) && o.ResourceItemId.Equals(item.ResourceItemId, StringComparison.OrdinalIgnoreCase) && o.Action.Equals(item.Action, StringComparison.OrdinalIgnoreCase) && o.SubAction.Equals(item.SubAction, StringComparison.OrdinalIgnoreCase))
                    .FirstOrDefault();
                if (foundItem != null) { return foundItem; }
                validateLevel = ResourceItemValidateLevel.Action;
			}

			#endregion

			#region Try to find item for action

			if (validateLevel == ResourceItemValidateLevel.Action)
			{
                foundItem = this
                    .Where(o => o.Resource.Equals(item.Resource, StringComparison.OrdinalIgnoreCase) && o.ResourceItemId.Equals(item.ResourceItemId, StringComparison.OrdinalIgnoreCase) && o.Action.Equals(item.Action, StringComparison.OrdinalIgnoreCase) && (o.SubAction.Length == 0))
                    .FirstOrDefault();
                if (foundItem != null) { return foundItem; }
                validateLevel = ResourceItemValidateLevel.Resource;
			}

			#endregion

			#region Try to find item for resource

			if (validateLevel == ResourceItemValidateLevel.Resource)
			{
                foundItem = this
                    .Where(o => o.Resource.Equals(item.Resource, StringComparison.OrdinalIgnoreCase) && o.ResourceItemId.Equals(item.ResourceItemId, StringComparison.OrdinalIgnoreCase) && (o.Action.Length == 0) && (o.SubAction.Length == 0))
                    .FirstOrDefault();
                if (foundItem != null) { return foundItem; }
			}

			#endregion

			#region Try to get default item if present

            return this
                .Where(o => (o.Resource.Length == 0) && (o.ResourceItemId.Length == 0) && (o.Action.Length == 0) && (o.SubAction.Length == 0))
                .FirstOrDefault();

			#endregion
		}

		#endregion

		#region FindItems

		public IEnumerable<ResourceItem> FindItems(string resource)
		{
			return this.FindItems(resource, null, null, ResourceItemValidateLevel.Resource);
		}
		public IEnumerable<ResourceItem> FindItems(string resource, string action)
		{
			return this.FindItems(resource, action, null, ResourceItemValidateLevel.Action);
		}
		public IEnumerable<ResourceItem> FindItems(string resource, string action, string subAction)
		{
            return this.FindItems(resource, action, subAction, ResourceItemValidateLevel.SubAction);
		}
		/// <summary>
		/// Unlike FindItem, an empty part on a stored entry acts as a wildcard, so every entry at
		/// least as general as the request is returned, not just the closest one. The query is
		/// deferred and reflects the collection when it is enumerated.
		/// </summary>
		private IEnumerable<ResourceItem> FindItems(string resource, string action, string subAction, ResourceItemValidateLevel validateLevel)
        {
            ResourceItem item;

            item = new ResourceItem { Resource = resource, Action = action, SubAction = subAction };

            switch (validateLevel)
            {
                case ResourceItemValidateLevel.Resource:
                    // Only the resource is filtered, so for a request on orders the entries
                    // (orders, read) and (orders, write) both come back.
                    return this
                        .Where(o => (o.Resource.Length == 0) || o.Resource.Equals(item.Resource, StringComparison.OrdinalIgnoreCase))
                        .OrderBy(o => o.Resource)
                        .ThenBy(o => o.ResourceItemId)
                        .ThenBy(o => o.Action)
                        .ThenBy(o => o.SubAction);

                // For a request (orders, read) this yields the default entry, (orders, empty) and
                // (orders, read), but not (orders, write).
                case ResourceItemValidateLevel.Action:
                    return this
                        .Where(o => ((o.Resource.Length == 0) || o.Resource.Equals(item.Resource, StringComparison.OrdinalIgnoreCase)) &&
                            ((o.Action.Length == 0) || o.Action.Equals(item.Action, StringComparison.OrdinalIgnoreCase)))
                        .OrderBy(o => o.Resource)
                        .ThenBy(o => o.ResourceItemId)
                        .ThenBy(o => o.Action)
                        .ThenBy(o => o.SubAction);

                case ResourceItemValidateLevel.SubAction:
                    return this
                        .Where(o => ((o.Resource.Length == 0) || o.Resource.Equals(item.Resource, StringComparison.OrdinalIgnoreCase)) &&
                            ((o.Action.Length == 0) || o.Action.Equals(item.Action, StringComparison.OrdinalIgnoreCase)) &&
                            ((o.SubAction.Length == 0) || o.SubAction.Equals(item.SubAction, StringComparison.OrdinalIgnoreCase)))
                        .OrderBy(o => o.Resource)
                        .ThenBy(o => o.ResourceItemId)
                        .ThenBy(o => o.Action)
                        .ThenBy(o => o.SubAction);

                // An unrecognised level returns the whole collection unfiltered and unsorted.
                default:
                    return this;
            };
		}
		
		public IEnumerable<ResourceItem> FindItemsForResourceItemId(string resource, string resourceItemId)
		{
			return this.FindItemsForResourceItemId(resource, resourceItemId, null, null, ResourceItemValidateLevel.Resource);
		}
		public IEnumerable<ResourceItem> FindItemsForResourceItemId(string resource, string resourceItemId, string action)
		{
			return this.FindItemsForResourceItemId(resource, resourceItemId, action, null, ResourceItemValidateLevel.Action);
		}
		public IEnumerable<ResourceItem> FindItemsForResourceItemId(string resource, string resourceItemId, string action, string subAction)
		{
            return this.FindItemsForResourceItemId(resource, resourceItemId, action, subAction, ResourceItemValidateLevel.SubAction);
		}
		/// <summary>
		/// Adds the id as a fourth wildcard part: a stored empty id matches any requested id,
		/// unlike FindItemForResourceItemId, which demands an exact id.
		/// </summary>
		private IEnumerable<ResourceItem> FindItemsForResourceItemId(string resource, string resourceItemId, string action, string subAction, ResourceItemValidateLevel validateLevel)
		{
			ResourceItem item;

			item = new ResourceItem { Resource = resource, Action = action, SubAction = subAction, ResourceItemId = resourceItemId };

			switch (validateLevel)
			{
                case ResourceItemValidateLevel.Resource:
                    return this
                        .Where(o => ((o.Resource.Length == 0) || o.Resource.Equals(item.Resource, StringComparison.OrdinalIgnoreCase)) && ((o.ResourceItemId.Length == 0) || o.ResourceItemId.Equals(item.ResourceItemId, StringComparison.OrdinalIgnoreCase)))
                        .OrderBy(o => o.Resource)
                        .ThenBy(o => o.ResourceItemId)
                        .ThenBy(o => o.Action)
                        .ThenBy(o => o.SubAction);

                case ResourceItemValidateLevel.Action:
                    return this
                        .Where(o => ((o.Resource.Length == 0) || o.Resource.Equals(item.Resource, StringComparison.OrdinalIgnoreCase)) && ((o.ResourceItemId.Length == 0) || o.ResourceItemId.Equals(item.ResourceItemId, StringComparison.OrdinalIgnoreCase)) && ((o.Action.Length == 0) || o.Action.Equals(item.Action, StringComparison.OrdinalIgnoreCase)))
                        .OrderBy(o => o.Resource)
                        .ThenBy(o => o.ResourceItemId)
                        .ThenBy(o => o.Action)
                        .ThenBy(o => o.SubAction);

                case ResourceItemValidateLevel.SubAction:
                    return this
                        .Where(o => ((o.Resource.Length == 0) || o.Resource.Equals(item.Resource, StringComparison.OrdinalIgnoreCase)) && ((o.ResourceItemId.Length == 0) || o.ResourceItemId.Equals(item.ResourceItemId, StringComparison.OrdinalIgnoreCase)) && ((o.Action.Length == 0) || o.Action.Equals(item.Action, StringComparison.OrdinalIgnoreCase)) && ((o.SubAction.Length == 0) || o.SubAction.Equals(item.SubAction, StringComparison.OrdinalIgnoreCase)))
                        .OrderBy(o => o.Resource)
                        .ThenBy(o => o.ResourceItemId)
                        .ThenBy(o => o.Action)
                        .ThenBy(o => o.SubAction);

                default:
                    return this;
			};
		}


		#endregion

		#region GetKeyForItem

		/// <summary>
		/// Keys are the item's string form, so two items whose ToString values are equal count as
		/// duplicates; a null item throws ArgumentNullException.
		/// </summary>
		protected override string GetKeyForItem(ResourceItem item)
		{
			if (item == null) { throw new ArgumentNullException("item"); }

			return item.ToString();
		}

		#endregion

		#region GetAccessLevel

		public ResourceItemAccessLevel GetHighestAccessLevel()
		{
			return this.GetHighestAccessLevel(ResourceItemAccessLevel.Unknown);
		}
		/// <summary>
		/// Folds levels upward from None: Protected lifts None to Protected, Public overrides
		/// anything, and the first Unknown ends the scan. An empty collection gives None; levels
		/// Protected and Public give Public.
		/// </summary>
		public ResourceItemAccessLevel GetHighestAccessLevel(ResourceItemAccessLevel unknownLevel)
		{
			ResourceItemAccessLevel foundAccessLevel;
			ResourceItemAccessLevel accessLevel = ResourceItemAccessLevel.None;

			foreach (ResourceItem item in this)
			{
				// Unspecified items count as unknownLevel, so with the default argument one
				// Unspecified item makes the result Unknown; passing Unspecified makes such items
				// match no case and be ignored.
				if (item.AccessLevel == ResourceItemAccessLevel.Unspecified)
					foundAccessLevel = unknownLevel;
				else
					foundAccessLevel = item.AccessLevel;
				switch (foundAccessLevel)
				{
					// Unknown wins over every other level and returns at once, even after Public
					// was seen.
					case ResourceItemAccessLevel.Unknown:
						return ResourceItemAccessLevel.Unknown;

					// Protected never lowers a Public already found.
					case ResourceItemAccessLevel.Protected:
						if (accessLevel == ResourceItemAccessLevel.None)
							accessLevel = ResourceItemAccessLevel.Protected;
						break;

					case ResourceItemAccessLevel.Public:
						accessLevel = ResourceItemAccessLevel.Public;
						break;
				}
			}
			return accessLevel;
		}
		public ResourceItemAccessLevel GetLowestAccessLevel()
		{
			return this.GetLowestAccessLevel(ResourceItemAccessLevel.Unknown);
		}
		/// <summary>
		/// Folds levels downward from Public: Protected lowers Public to Protected, None overrides
		/// anything, and the first Unknown returns at once. An empty collection gives Public;
		/// levels Public, Protected and Public give Protected.
		/// </summary>
		public ResourceItemAccessLevel GetLowestAccessLevel(ResourceItemAccessLevel unknownLevel)
		{
			ResourceItemAccessLevel foundAccessLevel;
			ResourceItemAccessLevel accessLevel = ResourceItemAccessLevel.Public;

			foreach (ResourceItem item in this)
			{
				if (item.AccessLevel == ResourceItemAccessLevel.Unspecified)
					foundAccessLevel = unknownLevel;
				else
					foundAccessLevel = item.AccessLevel;
				switch (foundAccessLevel)
				{
					case ResourceItemAccessLevel.Unknown:
						return ResourceItemAccessLevel.Unknown;

					case ResourceItemAccessLevel.Protected:
						if (accessLevel == ResourceItemAccessLevel.Public)
							accessLevel = ResourceItemAccessLevel.Protected;
						break;

					// Once None is set, a later Protected cannot raise it, since that branch only
					// replaces Public.
					case ResourceItemAccessLevel.None:
						accessLevel = ResourceItemAccessLevel.None;
						break;
				}
			}
			return accessLevel;
		}
        public bool IsAuthorized(bool authorizeProtected)
        {
            return this.IsAuthorized(authorizeProtected, ResourceItemAccessLevel.Unknown);
        }
        /// <summary>
        /// Allows only when the lowest level is Public, or Protected with authorizeProtected set;
        /// None and Unknown deny. Because the lowest level of an empty collection is Public, an
        /// empty collection returns true.
        /// </summary>
        public bool IsAuthorized(bool authorizeProtected, ResourceItemAccessLevel unknownLevel)
		{
			switch (this.GetLowestAccessLevel(unknownLevel))
			{
				case ResourceItemAccessLevel.Public:
					return true;
				case ResourceItemAccessLevel.Protected:
					return authorizeProtected;
				default:
					return false;
			};
		}

		#endregion

		#region SetAccessLevel

		/// <summary>
		/// Changes items in place, including instances shared with other collections through the
		/// plain AddRange.
		/// </summary>
		public void SetAccessLevel(ResourceItemAccessLevel accessLevel)
		{
			foreach (ResourceItem item in this)
			{
				item.AccessLevel = accessLevel;
			}
		}
		public void SetAccessLevelForAction(ResourceItemAccessLevel accessLevel, string action)
		{
			// A null action is treated as empty, so the change then reaches entries whose action
			// is empty.
			if (action == null)
				action = string.Empty;
			foreach (ResourceItem item in this.Where(o => o.Action.Equals(action, StringComparison.OrdinalIgnoreCase)))
			{
				item.AccessLevel = accessLevel;
			}
		}
		/// <summary>
		/// Matches ignore case; a null resource targets entries with an empty resource, such as the
		/// default entry.
		/// </summary>
		public void SetAccessLevelForResource(ResourceItemAccessLevel accessLevel, string resource)
		{
			if (resource == null)
				resource = string.Empty;
			foreach (ResourceItem item in this.Where(o => o.Resource.Equals(resource, StringComparison.OrdinalIgnoreCase)))
			{
				item.AccessLevel = accessLevel;
			}
		}

		#endregion

		#region ToString

		public override string ToString()
		{
			return this.ToString("; ");
		}
		/// <summary>
		/// Joins the items' string forms in collection order, putting the separator only between
		/// items; an empty collection gives an empty string.
		/// </summary>
		public string ToString(string separator)
		{
			StringBuilder sb = new StringBuilder();

			foreach (ResourceItem item in this)
			{
				if (sb.Length > 0)
					sb.Append(separator);
				sb.Append(item.ToString());
			}
			return sb.ToString();
		}

		#endregion

        #region Support methods

        /// <summary>
        /// A null action becomes a one-element array holding null, which Add then treats as no
        /// action.
        /// </summary>
        public static ResourceItemCollection CreateResourceItems(IEnumerable<string> resources, string action)
        {
            return CreateResourceItems(resources, new string[] { action }); 
        }
        public static ResourceItemCollection CreateResourceItems(IEnumerable<string> resources, IEnumerable<string> actions)
        {
            return CreateResourceItems(resources, actions, null); 
        }
        public static ResourceItemCollection CreateResourceItems(IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions)
        {
            return CreateResourceItems(resources, actions, subActions, null); 
        }
        public static ResourceItemCollection CreateResourceItems(IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions, IEnumerable<string> resourceItemIds)
        {
            return CreateResourceItems(resources, actions, subActions, resourceItemIds, ResourceItemAccessLevel.Unknown);
        }
        /// <summary>
        /// Builds every combination of the four lists, one Add per combination, so each passes
        /// through Add's blanking and duplicate skipping. For example, resources {orders, invoices}
        /// and actions {read, write} with no sub actions or ids yield four entries, all with the
        /// access level given.
        /// </summary>
        public static ResourceItemCollection CreateResourceItems(IEnumerable<string> resources, IEnumerable<string> actions, IEnumerable<string> subActions, IEnumerable<string> resourceItemIds, ResourceItemAccessLevel accessLevel)
        {
            var resourceItems = new ResourceItemCollection();

            // A null or empty list becomes one empty string so its loop still runs once; otherwise
            // one empty list would make the whole product empty.
            if ((resources == null) || (resources.Any() == false)) { resources = new string[] { string.Empty }; }
            if ((actions == null) || (actions.Any() == false)) { actions = new string[] { string.Empty }; }
            if ((subActions == null) || (subActions.Any() == false)) { subActions = new string[] { string.Empty }; }
            if ((resourceItemIds == null) || (resourceItemIds.Any() == false)) { resourceItemIds = new string[] { string.Empty }; }
            foreach (string resource in resources)
            {
                foreach (string action in actions)
                {
                    foreach (string subAction in subActions)
                    {
                        foreach (string resourceItemId in resourceItemIds)
                        {
                            // Several sub actions under a blank action all produce items with
                            // identical parts, since Add drops the sub action.
                            resourceItems.Add(resource, action, subAction, resourceItemId, null, accessLevel);
                        }
                    }
                }
            }
            return resourceItems;
        }

        #endregion
    }
}
