/*
 * Holds one field's metadata and decides whether the field joins the update filter: true for a
 * primary key or Fixed concurrency mode, otherwise false.
 */
namespace Zendenia.Data
{
	public class FieldItem
	{
		public string FieldName { get; set; }
		public DataType ValueDataType { get; set; }
		public bool IsPrimaryKey { get; set; }
		public bool IsGenerated { get; set; }
		public ConcurrencyMode ConcurrencyMode { get; set; }
		public bool InUpdateFilter
		{
			get
			{
				if (this.IsPrimaryKey)
					return true;
				if (this.ConcurrencyMode == Data.ConcurrencyMode.Fixed)
					return true;
				return false;
			}
		}

		/// <summary>
		/// Shows the item as its field name alone.
		/// </summary>
		public override string ToString()
		{
			return this.FieldName;
		}
	}
}
