/*
 * Turns one or more stored ids into display text, using a list of items looked up by Id.
 */
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Zendenia.Collections;
using Zendenia.Data;
using Zendenia.Serialization;
using System;

namespace Zendenia.UI.Wpf.Converters
{
	public class ItemListValueConverter : System.Windows.Data.IMultiValueConverter
	{
		#region MultiValueConverterBase

		public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
		{
			IItem item;

			// values[1] must hold the items, or the result is null.
			var items = values[1] as IEnumerable<IItem>;
			if (items == null)
				return null;
			var parameters = Zendenia.Serialization.StringExtension.Split(Zendenia.Serialization.ObjectExtension.ToString(parameter, string.Empty), "|");
			// The parameter has the form "property|separator"; both parts are optional.
			string propertyName = parameters.Length > 0 ? parameters[0] : null;
			// A string counts as a single value rather than a sequence of characters.
			var valueItems = values[0] is string ? null : values[0] as IEnumerable;

			if (valueItems == null || EnumerableExtension.Any(valueItems) == false)
			{
				// A single id, or an empty sequence, is matched against item Ids. The result is
				// the named property if a property name is given, otherwise the item's Name.
				var value = (values[0] as object).ToString(string.Empty);

				item = items.Where(o => o.Id == value).FirstOrDefault();
				if (item == null)
					return null;
				else if (string.IsNullOrWhiteSpace(propertyName) == false)
					return Zendenia.SystemContext.Current.CodeManager.GetPropertyValue(item, propertyName);
				else
					return item.Name;
			}
			else
			{
				// The default separator is a comma followed by a space.
				string joinedWith = parameters.Length > 1 ? parameters[1] : ", ";
				var dictionary = items.ToDictionary(o => o.Id, true, true);
				var linkItems = new List<string>();

				foreach (var linkItem in valueItems)
				{
					var value = Zendenia.SystemContext.Current.CodeManager.GetPropertyValue(linkItem, propertyName);

					// Each link item's property value is looked up as an id, and ids with no match
					// are skipped.
					if (dictionary.TryGetValue(Zendenia.Serialization.ObjectExtension.ToString(value, string.Empty), out item))
						linkItems.Add(item.Name);
				}
				// Names are sorted before joining. For example, "B" and "A" become "A, B".
				return linkItems.OrderBy(o => o).JoinToString(joinedWith);
			}
		}

		public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
