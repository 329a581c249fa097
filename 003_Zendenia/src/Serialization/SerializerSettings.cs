namespace Zendenia.Serialization
{
	/// <summary>
	/// The layout and the property rules of one serialization.
	/// </summary>
	public class SerializerSettings
	{
		#region Public Properties

		public Formatting Formatting { get; set; }
		public DisplayPositionPolicy DefaultDisplayPositionPolicy { get; set; }
		public int? DefaultDisplayPosition { get; set; }
		/// <summary>
		/// Created on first read, so callers can add rules without checking for null.
		/// </summary>
		public PropertyItemCollection PropertyItems
		{
			get
			{
				if (_PropertyItems == null)
					_PropertyItems = new PropertyItemCollection();
				return _PropertyItems;
			}
			set { _PropertyItems = value; }
		}
		public DataTypePropertyItemCollection DataTypePropertyItems
		{
			get
			{
				if (_DataTypePropertyItems == null)
					_DataTypePropertyItems = new DataTypePropertyItemCollection();
				return _DataTypePropertyItems;
			}
			set { _DataTypePropertyItems = value; }
		}

		#endregion

		#region Private Fields

		private PropertyItemCollection _PropertyItems;
		private DataTypePropertyItemCollection _DataTypePropertyItems;

		#endregion
	}
}
