using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Zendenia.CodeGenerator.Xml
{
	/// <summary>
	/// Contains extension methods for the XContainer class.
	/// </summary>
	public static class XContainerExtension
	{
		/// <summary>
		/// Retrieves the specified <see cref="XElement"/>.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="elementName">The name of the element to retrieve.</param>
		/// <returns>The <see cref="XElement"/> object.</returns>
		public static XElement GetElement(this XContainer item, string elementName)
		{
			// A blank name returns the container itself when it is an element, and null when it is
			// a document.
			if (item == null)
				return null;
			else if (String.IsNullOrWhiteSpace(elementName))
				return item as XElement;
			else
				return item.Element(elementName);
		}

		/// <summary>
		/// Retrieves the specified <see cref="XElement"/>.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="elementNames">An array of element names to retrieve.</param>
		/// <returns>The <see cref="XElement"/> object.</returns>
		public static XElement GetElement(this XContainer item, string[] elementNames)
		{
			// A null path returns the container itself when it is an element; an empty array does
			// the same.
			if (item == null)
				return null;
			else if (elementNames == null)
				return item as XElement;
			else
			{
				foreach (string name in elementNames)
				{
					// Walks one level for each name, taking the first matching child at each step.
					item = item.Element(name);

					// Any missing step ends the walk with null rather than throwing.
					if (item == null)
						return null;
				}

				return item as XElement;
			}
		}

		/// <summary>
		/// Retrieves all the child element nodes.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <returns>The collection of the <see cref="XElement"/> objects.</returns>
		public static IEnumerable<XElement> GetElements(this XContainer item)
		{
			// Null input gives a null sequence, not an empty one; callers must check before
			// enumerating.
			if (item == null)
				return null;
			else
				return item.Elements();
		}

		/// <summary>
		/// Retrieves all the child element nodes.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="elementName">The name of the elements to retrieve.</param>
		/// <returns>The collection of the <see cref="XElement"/> objects.</returns>
		public static IEnumerable<XElement> GetElements(this XContainer item, string elementName)
		{
			if (item == null)
				return null;
			else if (String.IsNullOrWhiteSpace(elementName))
				return item.Elements();
			else
				return item.Elements(elementName);
		}

		/// <summary>
		/// Retrieves the specified <see cref="XElement"/>.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="elementNames">An array of element names to retrieve.</param>
		/// <returns>The collection of the <see cref="XElement"/> objects.</returns>
		public static IEnumerable<XElement> GetElements(this XContainer item, string[] elementNames)
		{
			// A null or empty path returns all direct children.
			if (item == null)
				return null;
			else if (elementNames == null)
				return item.Elements();
			else if (!elementNames.Any())
				return item.Elements();

			// All names but the last select a single element each; the last name selects the
			// returned siblings.
			var length = elementNames.Length - 1;

			for (int i = 0; i < length; i++)
			{
				// Only the first match is followed at each step. With path a, b, c the result is
				// every c under the first b of the first a.
				item = item.Element(elementNames[i]);

				if (item == null)
					return null;
			}

			return item.Elements(elementNames[length]);
		}

		#region Descendant

		/// <summary>
		/// Retrieves the first descendant element node.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <returns>The <see cref="XElement"/> object.</returns>
		public static XElement GetFirstDescendant(this XContainer item)
		{
			// Null means any name, so this returns the first descendant in document order.
			return item.GetFirstDescendant(null);
		}

		/// <summary>
		/// Retrieves the specified descendant element node.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="elementName">The name of the element to retrieve.</param>
		/// <returns>The <see cref="XElement"/> object.</returns>
		public static XElement GetFirstDescendant(this XContainer item, string elementName)
		{
			// Descendants searches the whole subtree in document order, not only direct children.
			if (item == null)
				return null;
			else if (String.IsNullOrWhiteSpace(elementName))
				return item.Descendants().FirstOrDefault();
			else
				return item.Descendants(elementName).FirstOrDefault();
		}

		#endregion

		#region InnerXml

		/// <summary>
		/// Retrieves the inner XML of the first descendant element.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <returns>The string with the inner XML.</returns>
		public static string GetFirstDescendantInnerXml(this XContainer item)
		{
			return item.GetFirstDescendantInnerXml(null);
		}

		/// <summary>
		/// Retrieves the inner XML of a specified descendant element.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="elementName">The name of the element to retrieve.</param>
		/// <returns>The string with the inner XML.</returns>
		public static string GetFirstDescendantInnerXml(this XContainer item, string elementName)
		{
			// A null item or no matching descendant gives null here, and ReadInnerXml turns that
			// into a null result.
			item = item.GetFirstDescendant(elementName);
			return item.ReadInnerXml();
		}

		/// <summary>
		/// Retrieves the inner XML.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <returns>The string with the inner XML.</returns>
		public static string GetInnerXml(this XNode item)
		{
			return item.ReadInnerXml();
		}

		/// <summary>
		/// Retrieves the inner XML of a specified element.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="elementName">The name of the child element to read.</param>
		/// <returns>The string with the inner XML.</returns>
		public static string GetInnerXml(this XContainer item, string elementName)
		{
			// A blank name reads the container itself when it is an element.
			item = item.GetElement(elementName);
			return item.ReadInnerXml();
		}

		/// <summary>
		/// Retrieves the inner XML of a specified element.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="elementNames">The name and array of child element names to read.</param>
		/// <returns>The string with the inner XML.</returns>
		public static string GetInnerXml(this XContainer item, string[] elementNames)
		{
			item = item.GetElement(elementNames);
			return item.ReadInnerXml();
		}

		/// <summary>
		/// Returns the content between the node's own tags, without the tags themselves; null input
		/// gives null.
		/// </summary>
		private static string ReadInnerXml(this XNode item)
		{
			if (item == null)
				return null;

			// The reader is disposed after reading so that it is not left open.
			using (var reader = item.CreateReader())
			{
				// A new reader sits before the first node; MoveToContent places it on the element
				// so ReadInnerXml reads its content and not an empty string.
				reader.MoveToContent();
				return reader.ReadInnerXml();
			}
		}

		#endregion
	}
}
