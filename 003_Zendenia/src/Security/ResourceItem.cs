using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Business;
using Zendenia.Collections;

namespace Zendenia.Security
{
	/// <summary>
	/// Represents an authorization resource/action item.
	/// </summary>
	public class ResourceItem
	{
		/// <summary>
		/// Defines the resource access level.
		/// </summary>
		public ResourceItemAccessLevel AccessLevel
		{
			get { return _AccessLevel; }
			set { _AccessLevel = value; }
		}

		/// <summary>
		/// Defines the resource action.
		/// </summary>
		public string Action
		{
			get
			{
				return _Action;
			}
			set
			{
				// Every string setter passes its value through GetValidString before storing it.
				value = ValidationManager.GetValidString(value);
				_Action = value;

				// Clearing the action also clears the sub-action, so a sub-action never exists
				// without an action.
				if (string.IsNullOrWhiteSpace(_Action))
					this.SubAction = null;
			}
		}
		/// <summary>
		/// Defines the resource description.
		/// </summary>
		public string Description
		{
			get
			{
				return _Description;
			}
			set
			{
				value = ValidationManager.GetValidString(value);
				_Description = value;
			}
		}
		/// <summary>
		/// Defines the resource name.
		/// </summary>
		public string Resource
		{
			get
			{
				return _Resource;
			}
			set
			{
				value = ValidationManager.GetValidString(value);
				_Resource = value;

				// Clearing the resource cascades to the id and the action, and through the action
				// to the sub-action.
				if (string.IsNullOrWhiteSpace(_Resource))
				{
					this.ResourceItemId = null;
					this.Action = null;
				}
			}
		}
		/// <summary>
		/// Defines the resource item id.
		/// </summary>
		public string ResourceItemId
		{
			get
			{
				return _ResourceItemId;
			}
			set
			{
				value = ValidationManager.GetValidString(value);
				_ResourceItemId = value;
			}
		}
		/// <summary>
		/// Defines the resource sub-action.
		/// </summary>
		public string SubAction
		{
			get { return _SubAction; }
			set
			{
				value = ValidationManager.GetValidString(value);
				_SubAction = value;
			}
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public string GetKey()
		{
			return GetKey(this);
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			return this.GetKey();
		}

		/// <summary>
		/// Creates resource action item.
		/// </summary>
		/// <param name="items">The collection of resource action itmes.</param>
		/// <param name="defaultAccessLevel">The default access level for authorizing the item.</param>
		/// <param name="descriptionSeparator">The separator to separate each description.</param>
		/// <param name="includeSubActionsInDescription">Specifies whether or not to include sub-action in description.</param>
		/// <returns>Returns resource action item.</returns>
		public static ResourceItem CreateResourceItem(IEnumerable<ResourceItem> items, ResourceItemAccessLevel defaultAccessLevel, string descriptionSeparator, bool includeSubActionsInDescription)
		{
			// Execution

			if (items == null || !items.Any())
			{
				return new ResourceItem
				{
					AccessLevel = defaultAccessLevel
				};
			}

			// Resource, action and sub-action names are de-duplicated; the merged item joins them
			// with ", ".
			var resources = items.Where(o => !string.IsNullOrWhiteSpace(o.Resource)).Select(o => o.Resource).Distinct().ToList();
			var actions = items.Where(o => !string.IsNullOrWhiteSpace(o.Action)).Select(o => o.Action).Distinct().ToList();
			var subActions = items.Where(o => !string.IsNullOrWhiteSpace(o.SubAction)).Select(o => o.SubAction).Distinct().ToList();
			var descriptions = new List<string>();
			var accessLevel = ResourceItemAccessLevel.None;

			foreach (var item in items)
			{
				var description = string.Empty;

				// A part goes into a per-item description only when the items differ in it; for
				// example two items on one resource with actions Read and Write give descriptions
				// "Read" and "Write", not "Res.Read".
				if (resources.Count > 1 && !string.IsNullOrWhiteSpace(item.Resource))
				{
					if (!string.IsNullOrWhiteSpace(description))
						description += ResourceItem.Separator;
					description += item.Resource;
				}
				if (actions.Count > 1 && !string.IsNullOrWhiteSpace(item.Action))
				{
					if (!string.IsNullOrWhiteSpace(description))
						description += ResourceItem.Separator;
					description += item.Action;
				}
				if (includeSubActionsInDescription || subActions.Count > 1)
				{
					if (!string.IsNullOrWhiteSpace(item.SubAction))
					{
						if (!string.IsNullOrWhiteSpace(description))
							description += ResourceItem.Separator;
						description += item.SubAction;
					}
				}
				if (!string.IsNullOrWhiteSpace(item.Description))
				{
					if (!string.IsNullOrWhiteSpace(description))
						description += ": ";
					description += item.Description;
				}

				// The merged level is the most permissive seen: any Public item makes it Public;
				// otherwise any Protected item makes it Protected; otherwise it stays None.
				switch (item.AccessLevel)
				{
					case ResourceItemAccessLevel.Public:
						accessLevel = ResourceItemAccessLevel.Public;
						break;
					case ResourceItemAccessLevel.Protected:
						if (accessLevel == ResourceItemAccessLevel.None)
							accessLevel = ResourceItemAccessLevel.Protected;
						break;
					case ResourceItemAccessLevel.None:
						// Do nothing
						break;
				}

				if (!string.IsNullOrWhiteSpace(description))
				{
					// Identical descriptions are kept once, in first-seen order.
					if (!descriptions.Contains(description))
						descriptions.Add(description);
				}
			}

			return new ResourceItem
			{
				Resource = resources.JoinToString(", "),
				Action = actions.JoinToString(", "),
				SubAction = subActions.JoinToString(", "),
				Description = descriptions.JoinToString(descriptionSeparator),
				AccessLevel = accessLevel
			};
		}
		/// <summary>
		/// Returns a string that represents the specified object.
		/// </summary>
		/// <param name="item">The object to be returned as a string.</param>
		/// <returns>A string that represents the specified object.</returns>
		public static string GetKey(ResourceItem item)
		{
			// Exception handling

			if (item == null)
				throw new ArgumentNullException("item");

			var returnValue = new System.Text.StringBuilder();

			// Execution

			if (!string.IsNullOrWhiteSpace(item.Resource))
			{
				returnValue.Append(item.Resource);

				if (!string.IsNullOrWhiteSpace(item.ResourceItemId))
					returnValue.Append(ResourceItemSeparator + item.ResourceItemId);

				if (!string.IsNullOrWhiteSpace(item.Action))
				{
					returnValue.Append(Separator + item.Action);

					if (!string.IsNullOrWhiteSpace(item.SubAction))
						returnValue.Append(Separator + item.SubAction);
				}
			}

			// Return

			return returnValue.ToString();
		}

		// Private

		private ResourceItemAccessLevel _AccessLevel;
		private string _Resource = string.Empty;
		private string _ResourceItemId = string.Empty;
		private string _Action = string.Empty;
		private string _SubAction = string.Empty;
		private string _Description = string.Empty;
		private const string Separator = ".";
		private const string ResourceItemSeparator = "|";
	}
}
