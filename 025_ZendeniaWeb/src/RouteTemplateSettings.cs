/*
 * Turns a route template path into the resources and actions that need authorization.
 * GetResourceActionItem drops api, version and placeholder segments and takes the first two
 * remaining segments as resource and action. Each of these is then translated through
 * ResourceMappings and ActionMappings. NetFileSystem routes instead map a file operation name to
 * fixed action names. GetDefaultSettings seeds the action mappings that ControllerManager uses
 * when it gets no settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Serialization;

namespace Zendenia.Web
{
	/// <summary>Provides settings for route templates.</summary>
	public class RouteTemplateSettings
	{
		#region Methods

		public ResourceActionItem GetResourceActionItem(string path)
		{
			if (string.IsNullOrWhiteSpace(path))
				return null;
			// This is tested on the whole path because the NetFileSystem segment itself is then
			// skipped, which leaves the operation segment as the action.
			var isNetFileSystem = path.Contains("/NetFileSystem/{StoreId}/", StringComparison.OrdinalIgnoreCase);
			var segments = path.Split('/');
			var entries = new List<string>();
			foreach (var segment in segments)
			{
				var segmentValue = segment.Trim();
				var segmenValueUpper = segmentValue.ToUpperInvariant();
				// Matching is case-insensitive, and only V1 to V9 count as version segments.
				switch (segmenValueUpper)
				{
					case "API":
					case "V1":
					case "V2":
					case "V3":
					case "V4":
					case "V5":
					case "V6":
					case "V7":
					case "V8":
					case "V9":
						break;
					case "NETFILESYSTEM":
						if (!isNetFileSystem)
							entries.Add(segmentValue);
						break;
					default:
						// Route parameters such as {id} name neither a resource nor an action.
						if (!segmentValue.StartsWith("{"))
							entries.Add(segmentValue);
						break;
				}
			}
			// "api/v1/Orders" leaves only ["Orders"], so there is no resource/action pair and the
			// result is null.
			if (entries.Count < 2)
				return null;
			var resource = entries[0];
			var action = entries[1];
			// For example, "api/v1/Files/NetFileSystem/{StoreId}/Read" gives entries
			// ["Files","Read"], and Read becomes the single action GetItemsMetadata.
			if (isNetFileSystem)
			{
				var actions = new List<string>();
				switch (action.ToNullableEnum<Zendenia.IO.FileSystemOperation>().Value)
				{
					case Zendenia.IO.FileSystemOperation.Create:
						actions.Add("GetItems");
						actions.Add("SaveItems");
						break;
					case Zendenia.IO.FileSystemOperation.WriteBuffer:
					case Zendenia.IO.FileSystemOperation.WriteStream:
						actions.Add("AddItems");
						break;
					case Zendenia.IO.FileSystemOperation.Delete:
						actions.Add("DeleteItems");
						break;
					case Zendenia.IO.FileSystemOperation.Exists:
					case Zendenia.IO.FileSystemOperation.GetItem:
					case Zendenia.IO.FileSystemOperation.GetItems:
					case Zendenia.IO.FileSystemOperation.GetNames:
					case Zendenia.IO.FileSystemOperation.GetSize:
					case Zendenia.IO.FileSystemOperation.Read:
						actions.Add("GetItemsMetadata");
						break;
					case Zendenia.IO.FileSystemOperation.Copy:
					case Zendenia.IO.FileSystemOperation.Flush:
					case Zendenia.IO.FileSystemOperation.Move:
						actions.Add("SaveItems");
						// An operation not listed here leaves the action list empty, so
						// ControllerManager.GetResourceItems adds no entries for that route.
						break;
				}
				return new ResourceActionItem()
				{
					Resources = this.ResourceMappings.GetItems(resource),
					Actions = actions
				};
			}
			// For example, "api/v1/Orders/{id}/GetItem" with default settings gives resources
			// ["Orders"] and actions ["GetItems"].
			return new ResourceActionItem()
			{
				Resources = this.ResourceMappings.GetItems(resource),
				Actions = this.ActionMappings.GetItems(action)
			};
		}

		#endregion
		#region Static methods
		
		/// <summary>Gets default settings.</summary>
		/// <param name="useDefaultMappings">A value that specifies whether to add default mappings.</param>
		public static RouteTemplateSettings GetDefaultSettings(bool useDefaultMappings)
		{
			var returnValue = new RouteTemplateSettings();
			if (useDefaultMappings == true)
			{
				returnValue.ActionMappings.Add("GetItem", "GetItems");
				returnValue.ActionMappings.Add("GetItemCount", "GetItemsMetadata");
				returnValue.ActionMappings.Add("NewItem", "NewItems");
				// One SaveItem route expands into three actions, so ControllerManager adds a
				// resource item for each.
				returnValue.ActionMappings.Add("SaveItem", "AddItems", "UpdateItems", "DeleteItems");
				returnValue.ActionMappings.Add("UpdateItemsValues", "UpdateItemValues");
			}
			return returnValue;
		}

		#endregion
		#region Properties

		/// <summary>
		/// ControllerManager strips this prefix, ignoring case, from each template before it calls
		/// GetResourceActionItem.
		/// </summary>
		public string RootPath { get; set; }
		public ItemMappingCollection ResourceMappings
		{
			get
			{
				if (this._ResourceMappings == null)
					this._ResourceMappings = new ItemMappingCollection();
				return this._ResourceMappings;
			}
		}
		public ItemMappingCollection ActionMappings
		{
			get
			{
				if (this._ActionMappings == null)
					this._ActionMappings = new ItemMappingCollection();
				return this._ActionMappings;
			}
		}

		#endregion
		#region Data members

		private ItemMappingCollection _ResourceMappings;
		private ItemMappingCollection _ActionMappings;

		#endregion
	}
}
