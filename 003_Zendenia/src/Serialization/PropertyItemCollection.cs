/*
 * Builds the ordered list of per-property rules that the contract resolver reads, with helpers for
 * plain, array, excluded, null-handling and renamed entries. Every helper funnels into one private
 * Add that fills a PropertyItem and appends it. Unlike the data-type collection it has no key, so
 * several rules may name the same property. The list can be turned into a string and back through
 * the current SerializerManager.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Zendenia.Serialization
{
	public class PropertyItemCollection : Collection<PropertyItem>
	{
		public PropertyItem Add(string propertyName, int? displayPosition)
		{
			return Add(propertyName, displayPosition, null);
		}
		public PropertyItem Add(string propertyName, int? displayPosition, string entityName)
		{
			return Add(propertyName, displayPosition, entityName, null, PropertyItemType.Default, null);
		}
		/// <summary>
		/// The central builder. A null entity name makes the rule apply to every type in the
		/// resolver.
		/// </summary>
		private PropertyItem Add(string propertyName, int? displayPosition, string entityName, string newPropertyName, PropertyItemType type, NullValueHandlingPolicy? nullValueHandlingPolicy)
		{
			var item = new PropertyItem()
			{
				EntityName = entityName,
				PropertyName = propertyName,
				NewPropertyName = newPropertyName,
				PropertyItemType = type,
				DisplayPosition = displayPosition,
				NullValueHandlingPolicy = nullValueHandlingPolicy,
			};
			Add(item);
			return item;
		}

		public PropertyItem AddArrayItem(string propertyName, int? displayPosition)
		{
			return AddArrayItem(propertyName, displayPosition, null);
		}
		/// <summary>
		/// IsArray is set after the item is already in the list, on the same instance that is
		/// returned.
		/// </summary>
		public PropertyItem AddArrayItem(string propertyName, int? displayPosition, string entityName)
		{
			var item = Add(propertyName, displayPosition, entityName);
			item.IsArray = true;
			return item;
		}

		public PropertyItem AddExcludedItem(string propertyName)
		{
			return AddExcludedItem(propertyName, null, false);
		}

		public PropertyItem AddExcludedItem(string propertyName, string entityName)
		{
			return AddExcludedItem(propertyName, entityName, false);
		}

		/// <summary>
		/// With allExceptThis, the rule hides the property from every other entity while this
		/// entity keeps it. Otherwise it hides the property from this entity, or from every type
		/// when entityName is null.
		/// </summary>
		public PropertyItem AddExcludedItem(string propertyName, string entityName, bool allExceptThis)
		{
			if (!allExceptThis)
				return Add(propertyName, null, entityName, null, PropertyItemType.Exclude, null);
			else
				return Add(propertyName, null, entityName, null, PropertyItemType.ExcludeAllExceptThis, null);
		}

		public PropertyItem AddNullableItem(string propertyName, NullValueHandlingPolicy nullValueHandlingPolicy)
		{
			return AddNullableItem(propertyName, nullValueHandlingPolicy, null);
		}
		public PropertyItem AddNullableItem(string propertyName, NullValueHandlingPolicy nullValueHandlingPolicy, string entityName)
		{
			return AddNullableItem(propertyName, nullValueHandlingPolicy, entityName, null);
		}
		/// <summary>
		/// The resolver maps Ignore to Json.NET's NullValueHandling.Ignore and any other value to
		/// Include.
		/// </summary>
		public PropertyItem AddNullableItem(string propertyName, NullValueHandlingPolicy nullValueHandlingPolicy, string entityName, int? displayPosition)
		{
			return Add(propertyName, displayPosition, entityName, null, PropertyItemType.Default, nullValueHandlingPolicy);
		}

		public PropertyItem AddRenamedItem(string propertyName, string newPropertyName)
		{
			return AddRenamedItem(propertyName, newPropertyName, null);
		}
		public PropertyItem AddRenamedItem(string propertyName, string newPropertyName, string entityName)
		{
			return AddRenamedItem(propertyName, newPropertyName, entityName, null);
		}
		/// <summary>
		/// The new name replaces the JSON name after converters and value providers are attached,
		/// so they still receive the old name.
		/// </summary>
		public PropertyItem AddRenamedItem(string propertyName, string newPropertyName, string entityName, int? displayPosition)
		{
			return Add(propertyName, displayPosition, entityName, newPropertyName, PropertyItemType.Default, null);
		}

		public void AddRange(IEnumerable<PropertyItem> items)
		{
			if (items == null)
				return;
			foreach (var item in items)
			{
				this.Add(item);
			}
		}

		public static PropertyItemCollection Deserialize(string value)
		{
			return Deserialize(value, null);
		}
		/// <summary>
		/// The default is handed over as a factory; the one-argument overload passes null.
		/// </summary>
		public static PropertyItemCollection Deserialize(string value, PropertyItemCollection defaultValue)
		{
			return SerializerManager.Current.TryDeserialize<PropertyItemCollection>(value, () => defaultValue);
		}
		public string Serialize()
		{
			return Serialize(this);
		}
		public static string Serialize(PropertyItemCollection context)
		{
			return SerializerManager.Current.SerializeObject(context);
		}

		public PropertyItemCollection()
		{
		}
		/// <summary>
		/// A null sequence gives an empty collection. Items are appended in order, duplicates
		/// included.
		/// </summary>
		public PropertyItemCollection(IEnumerable<PropertyItem> items)
		{
			this.AddRange(items);
		}
	}
}
