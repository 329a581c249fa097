using System;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Zendenia.CodeGenerator.Xml
{
	/// <summary>
	/// Contains extension methods for the XElement class.
	/// </summary>
	public static class XElementExtension
	{	
		/// <summary>
		/// Retrieves the specified <see cref="XAttribute"/>.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="attributeName">The name of the attribute to retrieve.</param>
		/// <returns>The <see cref="XAttribute"/> object.</returns>
		public static XAttribute GetAttribute(this XElement item, string attributeName)
		{
			// A null element gives null, so the lookup can be chained onto a search that found
			// nothing.
			if (item == null)
				return null;
			else
				return item.Attribute(attributeName);
		}

		/// <summary>
		/// Retrieves the specified <see cref="XAttribute"/>.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="attributeName">The name of the attribute to retrieve.</param>
		/// <param name="elementName">The name of the element containing the attribute.</param>
		/// <returns>The <see cref="XAttribute"/> object.</returns>
		public static XAttribute GetAttribute(this XElement item, string attributeName, string elementName)
		{
			// A blank elementName makes GetElement return this element, so the attribute is then
			// read from the element itself.
			item = item.GetElement(elementName);

			if (item == null)
				return null;
			else
				return item.Attribute(attributeName);
		}

		/// <summary>
		/// Retrieves the specified <see cref="XAttribute"/>.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="attributeName">The name of the attribute to retrieve.</param>
		/// <param name="elementNames">An array of element names to retrieve.</param>
		/// <returns>The <see cref="XAttribute"/> object.</returns>
		public static XAttribute GetAttribute(this XElement item, string attributeName, string[] elementNames)
		{
			// A null path reads the attribute from this element; any missing step gives null.
			item = item.GetElement(elementNames);

			if (item == null)
				return null;
			else
				return item.Attribute(attributeName);
		}

		/// <summary>
		/// Retrieves the specified <see cref="XAttribute"/>.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="attributeName">The name of the attribute to retrieve.</param>
		/// <returns>The value string.</returns>
		public static string GetAttributeValue(this XElement item, string attributeName)
		{
			// A missing element or attribute gives null, unlike an attribute that is present but
			// empty, which gives an empty string.
			var result = item.GetAttribute(attributeName);

			if (result == null)
				return null;

			return result.Value;
		}

		/// <summary>
		/// Retrieves the specified <see cref="XAttribute"/>.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="attributeName">The name of the attribute to retrieve.</param>
		/// <param name="elementName">The name of the element containing the attribute.</param>
		/// <returns>The value string.</returns>
		public static string GetAttributeValue(this XElement item, string attributeName, string elementName)
		{
			var result = item.GetAttribute(attributeName, elementName);

			if (result == null)
				return null;

			return result.Value;
		}

		/// <summary>
		/// Retrieves the specified <see cref="XAttribute"/>.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="attributeName">The name of the attribute to retrieve.</param>
		/// <param name="elementNames">An array of element names to retrieve.</param>
		/// <returns>The value string.</returns>
		public static string GetAttributeValue(this XElement item, string attributeName, string[] elementNames)
		{
			var result = item.GetAttribute(attributeName, elementNames);

			if (result == null)
				return null;

			return result.Value;
		}

		/// <summary>
		/// Gets the value of this element.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <returns>The value string.</returns>
		public static string GetElementValue(this XElement item)
		{
			if (item == null)
				return null;

			// Value joins the text of all descendant nodes, not only the element's own direct
			// text.
			return item.Value;
		}

		/// <summary>
		/// Retrieves the specified <see cref="XElement"/>.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="elementName">The name of the element to retrieve.</param>
		/// <returns>The value string.</returns>
		public static string GetElementValue(this XElement item, string elementName)
		{
			// A missing child gives null instead of throwing.
			item = item.GetElement(elementName);

			if (item == null)
				return null;

			return item.Value;
		}

		/// <summary>
		/// Retrieves the specified <see cref="XElement"/>.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="elementNames">An array of element names to retrieve.</param>
		/// <returns>The value string.</returns>
		public static string GetElementValue(this XElement item, string[] elementNames)
		{
			item = item.GetElement(elementNames);

			if (item == null)
				return null;

			return item.Value;
		}

		/// <summary>
		/// Retrieves the first descendant value.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <returns>The value string.</returns>
		public static string GetFirstDescendantValue(this XElement item)
		{
			// Null means any name, so this returns the text of the first descendant element of any
			// name.
			return item.GetFirstDescendantValue(null);
		}

		/// <summary>
		/// Retrieves the specified descendant element.
		/// </summary>
		/// <param name="item">The object to retrieve the element from.</param>
		/// <param name="elementName">The name of the element to retrieve.</param>
		/// <returns>The value string.</returns>
		public static string GetFirstDescendantValue(this XElement item, string elementName)
		{
			// Only the first match in document order is read; later elements with the same name
			// are ignored.
			item = item.GetFirstDescendant(elementName);

			if (item == null)
				return null;

			return item.Value;
		}
	}
}
