/*
 * Customises Json.NET contracts by rewriting the property list that the default resolver builds
 * for each type. Per-property rules from PropertyItems are matched by name and entity. Properties
 * with no such rule fall back to a rule for their data type from DataTypePropertyItems. Matching
 * rules can exclude, rename, retype, set null handling and order, and plug in converters or value
 * providers; the nested adapters wrap these so the outside interfaces also receive the property
 * name. The display-position policy then decides whether the list is sorted by order, by name, by
 * both, or left as built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zendenia.Collections;

namespace Zendenia.Serialization
{
	public class DynamicContractResolver : Newtonsoft.Json.Serialization.DefaultContractResolver
	{
		/// <summary>
		/// Both rule collections are created lazily, so a resolver made with the parameterless
		/// constructor can be filled through these properties. Json.NET caches each type's
		/// contract, so rules added after a type was first resolved do not reach it.
		/// </summary>
		private DataTypePropertyItemCollection _DataTypePropertyItems;
		public DataTypePropertyItemCollection DataTypePropertyItems
		{
			get
			{
				if (_DataTypePropertyItems == null)
					return (_DataTypePropertyItems = new DataTypePropertyItemCollection());
				return _DataTypePropertyItems;
			}
		}
		private PropertyItemCollection _PropertyItems;
		public PropertyItemCollection PropertyItems
		{
			get
			{
				if (_PropertyItems == null)
					return (_PropertyItems = new PropertyItemCollection());
				return _PropertyItems;
			}
		}
		private DisplayPositionPolicy DefaultDisplayPositionPolicy { get; set; }
		private int? DefaultDisplayPosition { get; set; }

		public DynamicContractResolver()
		{
		}
		/// <summary>
		/// The given collections are copied into new ones, so adding to them afterwards does not
		/// change this resolver, although the rule objects themselves are shared. Null inputs give
		/// empty collections, and duplicate data types throw while copying.
		/// </summary>
		public DynamicContractResolver(IEnumerable<PropertyItem> propertyItems, DataTypePropertyItemCollection dataTypePropertyItems, DisplayPositionPolicy defaultDisplayPositionPolicy, int? defaultDisplayPosition)
		{
			_DataTypePropertyItems = new DataTypePropertyItemCollection(dataTypePropertyItems);
			_PropertyItems = new PropertyItemCollection(propertyItems);
			DefaultDisplayPositionPolicy = defaultDisplayPositionPolicy;
			DefaultDisplayPosition = defaultDisplayPosition;
		}

		protected override IList<Newtonsoft.Json.Serialization.JsonProperty> CreateProperties(Type type, Newtonsoft.Json.MemberSerialization memberSerialization)
		{
			PropertyItem item;

			var properties = base.CreateProperties(type, memberSerialization);

			// A rule applies to this type when its entity name is blank or equals the CLR type
			// name, ignoring case; a rule for "order" applies to Order but not to OrderLine.
			var entityItems = PropertyItems.Where(o => string.IsNullOrWhiteSpace(o.EntityName) || o.EntityName.Equals(type.Name, StringComparison.OrdinalIgnoreCase));
			// ExcludeAllExceptThis rules for other entities hide their property here: a rule for
			// Lines on entity Order removes Lines from every other type, while Order keeps it.
			var allExceptItems = PropertyItems.Where(o => !string.IsNullOrWhiteSpace(o.EntityName) && !o.EntityName.Equals(type.Name, StringComparison.OrdinalIgnoreCase) && o.PropertyItemType == PropertyItemType.ExcludeAllExceptThis);
			var propertiesDictionary = entityItems.ToDictionary(o => o.PropertyName, true, true, StringComparer.OrdinalIgnoreCase);
			var ignoreHashSet = entityItems.Where(o => o.PropertyItemType == PropertyItemType.Exclude).Select(o => o.PropertyName).ToHashSet(o => o, true, StringComparer.OrdinalIgnoreCase);
			foreach (var item2 in allExceptItems)
			{
				if (!ignoreHashSet.Contains(item2.PropertyName))
					ignoreHashSet.Add(item2.PropertyName);
			}

			// Names here are the JSON names the base resolver produced, so rules must match those
			// rather than the member names when the two differ.
			foreach (var item2 in properties)
			{
				// Exclusion wins over every other rule for the property.
				if (ignoreHashSet.Contains(item2.PropertyName))
				{
					item2.Ignored = true;
					continue;
				}
				if (propertiesDictionary.TryGetValue(item2.PropertyName, out item))
				{
					if (item.NullValueHandlingPolicy.HasValue)
					{
						var item3 = item.NullValueHandlingPolicy.Value;
						if (item3 == NullValueHandlingPolicy.Ignore)
							item2.NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore;
						else
							item2.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
					}
					if (item.PropertyType != null)
						item2.PropertyType = item.PropertyType;
					// The wrappers take the name before the rename below, so external converters
					// and providers see the original name.
					if (item.MemberConverter != null)
						item2.MemberConverter = new JsonConverter(item.MemberConverter, item2.PropertyName);
					if (item.ValueProvider != null)
						item2.ValueProvider = new ValueProvider(item.ValueProvider, item2.PropertyName);
					if (!string.IsNullOrWhiteSpace(item.NewPropertyName))
						item2.PropertyName = item.NewPropertyName;
					// Only the two position-based policies touch Order. When no explicit position
					// is given, the resolver default is used, and that default may itself be null.
					switch (DefaultDisplayPositionPolicy)
					{
						case DisplayPositionPolicy.DisplayPosition:
						case DisplayPositionPolicy.DisplayPositionAndName:
							if (item.DisplayPosition.HasValue)
								item2.Order = item.DisplayPosition;
							else
								item2.Order = DefaultDisplayPosition;
							break;
					}
				}
				else
				{
					// Properties without a named rule fall back to a rule for their data type,
					// which cannot rename the property or set its null handling.
					var dataType = Zendenia.Data.DataTypeManager.GetDataType(item2.PropertyType);
					var dataTypeEntry = DataTypePropertyItems.GetItem(dataType);
					if (dataTypeEntry != null)
					{
						if (dataTypeEntry.PropertyType != null)
							item2.PropertyType = dataTypeEntry.PropertyType;
						if (dataTypeEntry.MemberConverter != null)
							item2.MemberConverter = new JsonConverter(dataTypeEntry.MemberConverter, item2.PropertyName);
						if (dataTypeEntry.ValueProvider != null)
							item2.ValueProvider = new ValueProvider(dataTypeEntry.ValueProvider, item2.PropertyName);
						switch (DefaultDisplayPositionPolicy)
						{
							case DisplayPositionPolicy.DisplayPosition:
							case DisplayPositionPolicy.DisplayPositionAndName:
								if (dataTypeEntry.DisplayPosition.HasValue)
									item2.Order = dataTypeEntry.DisplayPosition;
								else
									item2.Order = DefaultDisplayPosition;
								break;
						}
					}
					else
					{
						switch (DefaultDisplayPositionPolicy)
						{
							case DisplayPositionPolicy.DisplayPosition:
							case DisplayPositionPolicy.DisplayPositionAndName:
								item2.Order = DefaultDisplayPosition;
								break;
						}
					}
				}
			}

			// Nullable comparison puts a null Order before any number, so orders 2, null, 1 come
			// out as null, 1, 2. Name sorting uses the final, possibly renamed name. Every branch
			// drops ignored properties from the list.
			switch (DefaultDisplayPositionPolicy)
			{
				case DisplayPositionPolicy.DisplayPosition:
					return properties.Where(o => !o.Ignored).OrderBy(o => o.Order).ToList();
				case DisplayPositionPolicy.DisplayPositionAndName:
					return properties.Where(o => !o.Ignored).OrderBy(o => o.Order).ThenBy(o => o.PropertyName).ToList();
				case DisplayPositionPolicy.Name:
					return properties.Where(o => !o.Ignored).OrderBy(o => o.PropertyName).ToList();
			}
			// Any other policy keeps the base resolver's order.
			return properties.Where(o => !o.Ignored).ToList();
		}

		/// <summary>
		/// Adapts an IJsonConverter to Json.NET for a single property, passing the property name on
		/// each call; the serializer argument is not passed on.
		/// </summary>
		private class JsonConverter : Newtonsoft.Json.JsonConverter
		{
			#region Properties

			private IJsonConverter InternalJsonConverter { get; set; }
			private string PropertyName { get; set; }

			#endregion
			#region Methods

			public JsonConverter(IJsonConverter jsonConverter, string propertyName)
			{
				InternalJsonConverter = jsonConverter;
				PropertyName = propertyName;
			}

			public override bool CanRead
			{
				get { return true; }
			}

			public override bool CanWrite
			{
				get { return true; }
			}

			/// <summary>
			/// Returns true for any type because the converter is only set as the member converter
			/// of one property.
			/// </summary>
			public override bool CanConvert(Type objectType)
			{
				return true;
			}

			public override void WriteJson(Newtonsoft.Json.JsonWriter writer, object value, Newtonsoft.Json.JsonSerializer serializer)
			{
				var jsonWriter = new JsonWriter(writer);
				InternalJsonConverter.WriteJson(PropertyName, jsonWriter, value);
			}

			public override object ReadJson(Newtonsoft.Json.JsonReader reader, Type objectType, object existingValue, Newtonsoft.Json.JsonSerializer serializer)
			{
				var jsonReader = new JsonReader(reader);
				return InternalJsonConverter.ReadJson(PropertyName, jsonReader, objectType, existingValue);
			}

			#endregion
		}
		/// <summary>
		/// Exposes only the current token's path and value from the Json.NET reader.
		/// </summary>
		private class JsonReader : IJsonReader
		{
			private Newtonsoft.Json.JsonReader InternalJsonReader { get; set; }

			public JsonReader(Newtonsoft.Json.JsonReader jsonReader)
			{
				InternalJsonReader = jsonReader;
			}

			public string Path
			{
				get { return InternalJsonReader.Path; }
			}

			public object Value
			{
				get { return InternalJsonReader.Value; }
			}
		}
		/// <summary>
		/// Lets an IJsonWriter write only single values to the Json.NET writer.
		/// </summary>
		private class JsonWriter : IJsonWriter
		{
			private Newtonsoft.Json.JsonWriter InternalJsonWriter { get; set; }

			public JsonWriter(Newtonsoft.Json.JsonWriter jsonWriter)
			{
				InternalJsonWriter = jsonWriter;
			}

			public void WriteValue(object value)
			{
				InternalJsonWriter.WriteValue(value);
			}
		}
		/// <summary>
		/// Routes Json.NET's get and set calls to an IValueProvider along with the property name,
		/// so one provider can serve many properties.
		/// </summary>
		private class ValueProvider : Newtonsoft.Json.Serialization.IValueProvider
		{
			private IValueProvider InternalValueProvider { get; set; }
			private string PropertyName { get; set; }

			public ValueProvider(IValueProvider valueProvider, string propertyName)
			{
				InternalValueProvider = valueProvider;
				PropertyName = propertyName;
			}

			public object GetValue(object target)
			{
				return InternalValueProvider.GetValue(PropertyName, target);
			}

			public void SetValue(object target, object value)
			{
				InternalValueProvider.SetValue(PropertyName, target, value);
			}
		}
	}
}
