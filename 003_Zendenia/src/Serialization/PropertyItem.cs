/*
 * A settings record with no logic of its own that describes one property of an entity by name.
 * SerializeBusinessObject passes a collection of these on to the serializer through
 * SerializerSettings.PropertyItems.
 */
using System;
using Newtonsoft.Json;
using Zendenia;
using Zendenia.Data;

namespace Zendenia.Serialization
{
	public class PropertyItem
	{
		#region Public Properties

		public string EntityName { get; set; }
		public string PropertyName { get; set; }
		public string NewPropertyName { get; set; }
		public PropertyItemType PropertyItemType { get; set; }
		public NullValueHandlingPolicy? NullValueHandlingPolicy { get; set; }
		public int? DisplayPosition { get; set; }

		public bool? IsArray { get; set; }
		public Type PropertyType { get; set; }

		public IJsonConverter MemberConverter { get; set; }
		public IValueProvider ValueProvider { get; set; }

		#endregion
	}
}
