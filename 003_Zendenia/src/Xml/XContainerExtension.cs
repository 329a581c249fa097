/*
 * Null-tolerant helpers for walking LINQ to XML trees: they return null rather than throwing when
 * the start node or a step along a name path is missing. The path overloads follow one child
 * element per name, and the Elements variant stops before the last name to return all of its
 * matches. The inner-XML readers first locate a node with these lookups, then read its content
 * through an XmlReader.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Zendenia.Xml
{
	public static class XContainerExtension
	{
		public static XElement GetElement(this XContainer item, string elementName)
		{
			if (item == null)
				return null;
			// A blank name means the container itself, which yields null when it is a document
			// rather than an element.
			if (string.IsNullOrWhiteSpace(elementName))
				return item as XElement;
			else
				return item.Element(elementName);
		}

		public static XElement GetElement(this XContainer item, string[] elementNames)
		{
			if (item == null)
				return null;
			if (elementNames == null)
				return item as XElement;
			for (int i = 0; i < elementNames.Length; i++)
			{
				item = item.Element(elementNames[i]);
				if (item == null)
					return null;
			}
			return item as XElement;
		}

		public static IEnumerable<XElement> GetElements(this XContainer item)
		{
			if (item == null)
				return null;
			return item.Elements();
		}

		public static IEnumerable<XElement> GetElements(this XContainer item, string elementName)
		{
			if (item == null)
				return null;
			if (string.IsNullOrWhiteSpace(elementName))
				return item.Elements();
			else
				return item.Elements(elementName);
		}

		public static IEnumerable<XElement> GetElements(this XContainer item, string[] elementNames)
		{
			var count = 0;
			var targetName = string.Empty;
			if (item == null)
				return null;
			if (elementNames == null)
				return item.Elements();
			if (!elementNames.Any())
				return item.Elements();
			// For the path a, b, c: walk to a, then to b, then return every c under b.
			count = elementNames.Length - 1;
			for (int i = 0; i < count; i++)
			{
				item = item.Element(elementNames[i]);
				if (item == null)
					return null;
			}
			targetName = elementNames[count];
			return item.Elements(targetName);
		}

		public static XElement GetFirstDescendant(this XContainer item)
		{
			return GetFirstDescendant(item, null);
		}

		public static XElement GetFirstDescendant(this XContainer item, string elementName)
		{
			if (item == null)
				return null;
			// A blank name takes the first descendant of any name in document order.
			if (string.IsNullOrWhiteSpace(elementName))
				return item.Descendants().FirstOrDefault();
			else
				return item.Descendants(elementName).FirstOrDefault();
		}

		public static string GetFirstDescendantInnerXml(this XContainer item)
		{
			return GetFirstDescendantInnerXml(item, null);
		}

		public static string GetFirstDescendantInnerXml(this XContainer item, string elementName)
		{
			item = GetFirstDescendant(item, elementName);
			return ReadInnerXml(item);
		}

		public static string GetInnerXml(this XNode item)
		{
			return ReadInnerXml(item);
		}

		public static string GetInnerXml(this XContainer item, string elementName)
		{
			item = GetElement(item, elementName);
			return ReadInnerXml(item);
		}

		public static string GetInnerXml(this XContainer item, string[] elementNames)
		{
			item = GetElement(item, elementNames);
			return ReadInnerXml(item);
		}

		private static string ReadInnerXml(XNode item)
		{
			if (item == null)
				return null;
			using (var reader = item.CreateReader())
			{
				// MoveToContent positions the reader on the element, so ReadInnerXml returns its
				// children's markup without the element's own tags.
				reader.MoveToContent();
				return reader.ReadInnerXml();
			}
		}
	}
}
