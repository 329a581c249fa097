/*
 * Reads attributes and text values from XElement trees, reusing the XContainer lookups to reach a
 * child by name or by name path, and returns null when the element or attribute is absent. Each
 * string overload delegates to the matching attribute or element lookup and then takes Value.
 */
using System;
using System.Xml.Linq;

namespace Zendenia.Xml
{
	public static class XElementExtension
	{
		public static XAttribute GetAttribute(this XElement item, string attributeName)
		{
			if (item == null)
				return null;
			return item.Attribute(attributeName);
		}

		public static XAttribute GetAttribute(this XElement item, string attributeName, string elementName)
		{
			// A blank name keeps the element itself, so the attribute is read from item.
			item = item.GetElement(elementName);
			if (item == null)
				return null;
			return item.Attribute(attributeName);
		}

		public static XAttribute GetAttribute(this XElement item, string attributeName, string[] elementNames)
		{
			item = item.GetElement(elementNames);
			if (item == null)
				return null;
			return item.Attribute(attributeName);
		}

		public static string GetAttributeValue(this XElement item, string attributeName)
		{
			// A null item is handled by GetAttribute, so no check is needed here.
			var targetAttribute = item.GetAttribute(attributeName);
			if (targetAttribute == null)
				return null;
			return targetAttribute.Value;
		}

		public static string GetAttributeValue(this XElement item, string attributeName, string elementName)
		{
			var targetAttribute = item.GetAttribute(attributeName, elementName);
			if (targetAttribute == null)
				return null;
			return targetAttribute.Value;
		}

		public static string GetAttributeValue(this XElement item, string attributeName, string[] elementNames)
		{
			var targetAttribute = item.GetAttribute(attributeName, elementNames);
			if (targetAttribute == null)
				return null;
			return targetAttribute.Value;
		}

		public static string GetElementValue(this XElement item)
		{
			if (item == null)
				return null;
			// Value concatenates the text of all descendant text nodes, not only direct text.
			return item.Value;
		}

		public static string GetElementValue(this XElement item, string elementName)
		{
			item = item.GetElement(elementName);
			if (item == null)
				return null;
			return item.Value;
		}

		public static string GetElementValue(this XElement item, string[] elementNames)
		{
			item = item.GetElement(elementNames);
			if (item == null)
				return null;
			return item.Value;
		}

		public static string GetFirstDescendantValue(this XElement item)
		{
			return GetFirstDescendantValue(item, null);
		}

		public static string GetFirstDescendantValue(this XElement item, string elementName)
		{
			// With no name this takes the first descendant element of any name, never item itself.
			item = item.GetFirstDescendant(elementName);
			if (item == null)
				return null;
			return item.Value;
		}
	}
}
