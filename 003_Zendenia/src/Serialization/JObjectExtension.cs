/*
 * Reads one property of a JSON object, matched by name without regard to case, either as its text
 * or as the texts of its child values. Both methods give null for a null object or a missing
 * property.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace Zendenia.Serialization
{
	public static class JObjectExtension
	{
		#region Methods

		public static string ValueToString(this JObject value, string propertyName)
		{
			JToken item;
			if (value != null)
			{
				if (value.TryGetValue(propertyName, StringComparison.OrdinalIgnoreCase, out item))
					return item.ToString();
			}
			return null;
		}
		public static IEnumerable<string> ValueToStrings(this JObject value, string propertyName)
		{
			JToken item;
			var strings = new List<string>();
			if (value != null)
			{
				if (value.TryGetValue(propertyName, StringComparison.OrdinalIgnoreCase, out item))
				{
					// A scalar or an empty array has no child values, so it gives null rather than
					// an empty list.
					if (!item.HasValues)
						return null;
					foreach (var x in item.Values())
					{
						strings.Add(x.ToString());
					}
					return strings;
				}
			}
			return null;
		}

		#endregion
	}
}
