/*
 * A collection of GenericDataItem with a shortcut for rows that carry only two text values.
 */
using Zendenia.Business;
using Zendenia.Serialization;
using Zendenia.UI.Serialization;

namespace Zendenia.UI.Entities
{
	/// <summary>
	/// Represents a collection of generic data items.
	/// </summary>
	/// <remarks>
	/// The GenericDataItemCollection class represents a collection of generic data items.
	/// </remarks>
	public class GenericDataItemCollection : BusinessBaseCollection<GenericDataItem>
	{
		#region Methods

		/// <summary>
		/// Adds a text item to the GenericDataItemCollection.
		/// </summary>
		/// <param name="textValue1">The text value1.</param>
		/// <param name="textValue2">The text value2.</param>
		/// <returns>GenericDataItem.</returns>
		/// <remarks>
		/// The AddTextItem adds a text item to the GenericDataItemCollection.
		/// </remarks>
		public GenericDataItem AddTextItem(string textValue1, string textValue2)
		{
			// The object initializer runs the property setters, so both strings go through
			// validation; the boolean, date-time and integer slots stay null.
			var fItem = new GenericDataItem {
				TextValue1 = textValue1,
				TextValue2 = textValue2
			};
			Add(fItem);
			// The created item is returned so the caller can fill the remaining slots.
			return fItem;
		}

		#endregion
	}
}
