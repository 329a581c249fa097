/*
 * Serializes and parses JSON through JsonConvert. Every overload without settings passes null,
 * which GetJsonSerializerSettings turns into default Newtonsoft settings. When settings are given,
 * it builds a DynamicContractResolver from their property rules and maps the formatting.
 * TryDeserialize wraps Deserialize<T> and falls back to a default the caller supplies.
 */
using System;
using System.Xml.Linq;
using Newtonsoft.Json;

namespace Zendenia.Serialization
{
	/// <summary>
	/// The default ISerializer, on Newtonsoft.Json. The property rules of the settings are applied
	/// through DynamicContractResolver.
	/// </summary>
	public class Serializer : ISerializer
	{
		#region ISerializer

		public object Deserialize(string value)
		{
			return this.Deserialize(value, null);
		}
		public object Deserialize(string value, SerializerSettings settings)
		{
			return JsonConvert.DeserializeObject(value, GetJsonSerializerSettings(settings));
		}
		public T Deserialize<T>(string value)
		{
			return this.Deserialize<T>(value, null);
		}
		public T Deserialize<T>(string value, SerializerSettings settings)
		{
			return JsonConvert.DeserializeObject<T>(value, GetJsonSerializerSettings(settings));
		}
		public XDocument DeserializeXml(string value, string deserializeRootElementName, bool writeArrayAttribute)
		{
			// No settings reach this conversion; it runs with Newtonsoft's defaults.
			return JsonConvert.DeserializeXNode(value, deserializeRootElementName, writeArrayAttribute);
		}
		public string Serialize(object value)
		{
			return this.Serialize(value, null);
		}
		public string Serialize(object value, SerializerSettings settings)
		{
			return JsonConvert.SerializeObject(value, GetJsonSerializerSettings(settings));
		}
		public string SerializeXml(XNode node, bool omitRootObject, SerializerSettings settings)
		{
			// Only the indentation of the settings applies; the property rules are not used for
			// XML.
			return JsonConvert.SerializeXNode(node, GetFormatting(settings), omitRootObject);
		}
		public T TryDeserialize<T>(string value, Func<T> getDefaultValueHandler)
		{
			return this.TryDeserialize<T>(value, getDefaultValueHandler, null);
		}
		public T TryDeserialize<T>(string value, Func<T> getDefaultValueHandler, SerializerSettings settings)
		{
			// Blank text such as "   " returns the fallback without any parsing.
			if (string.IsNullOrWhiteSpace(value))
				return getDefaultValueHandler();
			// Only JsonException is caught; any other exception from Deserialize<T> still
			// propagates to the caller.
			try
			{
				return this.Deserialize<T>(value, settings);
			}
			catch (JsonException)
			{
				return getDefaultValueHandler();
			}
		}

		#endregion

		#region Private

		private static Newtonsoft.Json.Formatting GetFormatting(SerializerSettings settings)
		{
			// Null settings, and every Formatting except Indented, give no indentation.
			if (settings != null && settings.Formatting == Formatting.Indented)
				return Newtonsoft.Json.Formatting.Indented;
			return Newtonsoft.Json.Formatting.None;
		}
		private static JsonSerializerSettings GetJsonSerializerSettings(SerializerSettings settings)
		{
			// Null gives plain default settings, with no resolver from this library.
			if (settings == null)
				return new JsonSerializerSettings();
			return new JsonSerializerSettings
			{
				ContractResolver = new DynamicContractResolver(settings.PropertyItems, settings.DataTypePropertyItems, settings.DefaultDisplayPositionPolicy, settings.DefaultDisplayPosition),
				Formatting = GetFormatting(settings)
			};
		}

		#endregion
	}
}
