using System;

namespace Zendenia.Serialization
{
	/// <summary>
	/// Writes and reads the value of one property; the property name is passed with each call.
	/// </summary>
	public interface IJsonConverter
	{
		#region Public Methods

		void WriteJson(string propertyName, IJsonWriter writer, object value);
		object ReadJson(string propertyName, IJsonReader reader, Type objectType, object existingValue);

		#endregion
	}
}
