/*
 * Holds the two values, a category string and a long item id, that together form the database key
 * of a log scope item category; the properties only store and return their backing fields.
 */
namespace Zendenia.LogManager.Data.Keys
{
	/// <summary>
	/// Represents a key that uniquely identifies an instance of the <see cref="ILogScopeItemCategory"/> type in the database.
	/// </summary>
	public class LogScopeItemCategoryKey
	{
		#region Public Properties

		/// <summary>
		/// Gets or sets the Category key field value.
		/// </summary>
		public string Category
		{
			get { return _Category; }
			set
			{
				_Category = value;
			}
		}
		/// <summary>
		/// Gets or sets the LogScopeItemId key field value.
		/// </summary>
		public long LogScopeItemId
		{
			get { return _LogScopeItemId; }
			set
			{
				_LogScopeItemId = value;
			}
		}

		#endregion
		#region Private Members

		/// <summary>
		/// Null until set, since the setter stores any value without checks.
		/// </summary>
		private string _Category;
		private long _LogScopeItemId;

		#endregion
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LogScopeItemCategoryKey"/> type.
		/// </summary>
		public LogScopeItemCategoryKey()
		{
		}

		#endregion
	}
}
