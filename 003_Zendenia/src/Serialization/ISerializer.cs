using System;
using System.Xml.Linq;

namespace Zendenia.Serialization
{
	/// <summary>
	/// Converts objects to JSON text and back, and XML to JSON and back.
	/// </summary>
	public interface ISerializer
	{
		#region Public Methods

		object Deserialize(string value);
		object Deserialize(string value, SerializerSettings settings);
		T Deserialize<T>(string value);
		T Deserialize<T>(string value, SerializerSettings settings);
		XDocument DeserializeXml(string value, string deserializeRootElementName, bool writeArrayAttribute);
		string Serialize(object value);
		string Serialize(object value, SerializerSettings settings);
		string SerializeXml(XNode node, bool omitRootObject, SerializerSettings settings);
		/// <summary>
		/// Returns the value of getDefaultValueHandler when the text is blank or cannot be read.
		/// </summary>
		T TryDeserialize<T>(string value, Func<T> getDefaultValueHandler);
		T TryDeserialize<T>(string value, Func<T> getDefaultValueHandler, SerializerSettings settings);

		#endregion
	}
}
