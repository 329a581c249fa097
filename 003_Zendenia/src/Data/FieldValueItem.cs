using Zendenia.Serialization;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a field name with a value kept as serialized text, so it travels unchanged
	/// between client and server.
	/// </summary>
	public class FieldValueItem
	{
		#region Public Properties

		public string FieldName { get; set; }
		/// <summary>
		/// The value serialized by <see cref="SerializerManager"/> for ValueDataType; a list when
		/// ValueIsArray is set.
		/// </summary>
		public string Value { get; set; }
		public DataType ValueDataType { get; set; }
		public bool ValueIsArray { get; set; }

		#endregion

		#region Public Methods

		/// <summary>
		/// Reads the value back as an object of ValueDataType, or as an array of them.
		/// </summary>
		public object GetFieldValue()
		{
			if (this.ValueIsArray)
				return SerializerManager.Current.DeserializeArray(this.Value, this.ValueDataType);
			return SerializerManager.Current.Deserialize(this.Value, this.ValueDataType);
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="FieldValueItem"/> class.
		/// </summary>
		public FieldValueItem()
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="FieldValueItem"/> class.
		/// </summary>
		public FieldValueItem(string fieldName, string value, DataType valueDataType, bool valueIsArray)
		{
			this.FieldName = fieldName;
			this.Value = value;
			this.ValueDataType = valueDataType;
			this.ValueIsArray = valueIsArray;
		}

		#endregion
	}
}
