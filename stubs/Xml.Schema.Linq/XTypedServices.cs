// Stand-in for the LinqToXsd runtime's XTypedServices: load, save, wrap, clone and value parsing for the typed classes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Xml.Schema.Linq
{
	public static class XTypedServices
	{
		#region Load, parse and save

		public static T Load<T>(string xmlFile) where T : XTypedElement, new()
		{
			return ToXTypedElement<T>(XElement.Load(xmlFile), null);
		}

		public static T Load<T>(TextReader reader) where T : XTypedElement, new()
		{
			return ToXTypedElement<T>(XElement.Load(reader), null);
		}

		public static T Parse<T>(string xml) where T : XTypedElement, new()
		{
			return ToXTypedElement<T>(XElement.Parse(xml), null);
		}

		public static W Load<W, T>(string xmlFile, ILinqToXsdTypeManager typeManager) where W : XTypedElement, new() where T : XTypedElement, new()
		{
			return ToXTypedElement<W, T>(XElement.Load(xmlFile), typeManager);
		}

		public static W Load<W, T>(TextReader reader, ILinqToXsdTypeManager typeManager) where W : XTypedElement, new() where T : XTypedElement, new()
		{
			return ToXTypedElement<W, T>(XElement.Load(reader), typeManager);
		}

		public static W Parse<W, T>(string xml, ILinqToXsdTypeManager typeManager) where W : XTypedElement, new() where T : XTypedElement, new()
		{
			return ToXTypedElement<W, T>(XElement.Parse(xml), typeManager);
		}

		public static void Save(string xmlFile, XElement element)
		{
			element.Save(xmlFile);
		}

		public static void Save(TextWriter writer, XElement element)
		{
			element.Save(writer);
		}

		public static void Save(XmlWriter writer, XElement element)
		{
			element.Save(writer);
		}

		#endregion

		#region Typed views

		/// <summary>
		/// The typed object of the element: the one it is annotated with, else a new one bound to it; null for null.
		/// </summary>
		public static T ToXTypedElement<T>(XElement element, ILinqToXsdTypeManager typeManager) where T : XTypedElement, new()
		{
			if (element == null)
				return null;
			return element.Annotation<T>() ?? new T() { Untyped = element };
		}

		/// <summary>
		/// The element wrapper W, whose content T (made by W) is bound to the same element.
		/// </summary>
		public static W ToXTypedElement<W, T>(XElement element, ILinqToXsdTypeManager typeManager) where W : XTypedElement, new() where T : XTypedElement, new()
		{
			return ToXTypedElement<W>(element, typeManager);
		}

		/// <summary>
		/// The typed object of a global element, its class looked up by the element's name; null when the name is not one.
		/// </summary>
		public static XTypedElement ToXTypedElement(XElement element, ILinqToXsdTypeManager typeManager)
		{
			Type type;
			if (element == null || !typeManager.GlobalElementDictionary.TryGetValue(element.Name, out type))
				return null;
			var result = (XTypedElement)element.Annotation(type);
			if (result == null)
			{
				result = (XTypedElement)Activator.CreateInstance(type);
				result.Untyped = element;
			}
			return result;
		}

		/// <summary>
		/// A new object of the same class over a deep copy of the element.
		/// </summary>
		public static T CloneXTypedElement<T>(T source) where T : XTypedElement
		{
			var result = (T)Activator.CreateInstance(source.GetType());
			result.Untyped = new XElement(source.Untyped);
			return result;
		}

		/// <summary>
		/// The object itself while its element stands alone, else a clone, so that adding it never moves it out of another tree.
		/// </summary>
		public static XTypedElement GetCloneIfRooted(XTypedElement item)
		{
			if (item.Untyped.Parent != null || item.Untyped.Document != null)
				return item.Clone();
			return item;
		}

		/// <summary>
		/// Gives the content's element the wrapper's (global element) name and binds the wrapper to it.
		/// </summary>
		public static void SetName(XTypedElement wrapper, XTypedElement content)
		{
			var element = content.Untyped;
			element.Name = ((IXMetaData)wrapper).SchemaName;
			wrapper.Untyped = element;
		}

		public static void SetList<T>(XTypedList<T> list, IEnumerable<T> items) where T : XTypedElement, new()
		{
			var newItems = items.ToList();
			list.Clear();
			foreach (var item in newItems)
				list.Add(item);
		}

		#endregion

		#region Attribute values

		public static T ParseValue<T>(XAttribute attribute, XmlSchemaDatatype datatype)
		{
			return ParseValue(attribute, datatype, default(T));
		}

		/// <summary>
		/// The attribute's text parsed by the datatype (prefixes resolved on its element); the default when it is absent.
		/// </summary>
		public static T ParseValue<T>(XAttribute attribute, XmlSchemaDatatype datatype, T defaultValue)
		{
			if (attribute == null)
				return defaultValue;
			return (T)SimpleTypeValidator.ParseValue(datatype, attribute.Value, new ElementNamespaceResolver(attribute.Parent));
		}

		public static IList<T> ParseListValue<T>(XAttribute attribute, XmlSchemaDatatype datatype)
		{
			if (attribute == null)
				return null;
			var resolver = new ElementNamespaceResolver(attribute.Parent);
			return attribute.Value.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(o => (T)SimpleTypeValidator.ParseValue(datatype, o, resolver)).ToList();
		}

		public static object ParseUnionValue(XAttribute attribute, SimpleTypeValidator typeDefinition)
		{
			if (attribute == null)
				return null;
			return typeDefinition.Parse(attribute.Value, new ElementNamespaceResolver(attribute.Parent));
		}

		/// <summary>
		/// The XML text of a value: XmlConvert forms, qualified names with the prefix in scope, lists joined by spaces.
		/// </summary>
		internal static string ToXmlString(XElement scope, object value)
		{
			var name = value as XmlQualifiedName;
			if (name != null)
			{
				var prefix = scope.GetPrefixOfNamespace(name.Namespace);
				return string.IsNullOrEmpty(prefix) ? name.Name : prefix + ":" + name.Name;
			}
			if (value is string)
				return (string)value;
			if (value is bool)
				return XmlConvert.ToString((bool)value);
			if (value is Uri)
				return ((Uri)value).OriginalString;
			if (value is IEnumerable)
				return string.Join(" ", ((IEnumerable)value).Cast<object>().Select(o => ToXmlString(scope, o)));
			return Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		#endregion
	}

	/// <summary>
	/// Resolves prefixes by the namespace declarations in scope of an element.
	/// </summary>
	internal class ElementNamespaceResolver : IXmlNamespaceResolver
	{
		private readonly XElement _Element;

		public ElementNamespaceResolver(XElement element)
		{
			_Element = element;
		}

		public IDictionary<string, string> GetNamespacesInScope(XmlNamespaceScope scope)
		{
			return _Element.AncestorsAndSelf().Attributes().Where(o => o.IsNamespaceDeclaration)
				.GroupBy(o => o.Name.Namespace == XNamespace.None ? string.Empty : o.Name.LocalName)
				.ToDictionary(o => o.Key, o => o.First().Value);
		}

		public string LookupNamespace(string prefix)
		{
			if (string.IsNullOrEmpty(prefix))
				return _Element.GetDefaultNamespace().NamespaceName;
			var result = _Element.GetNamespaceOfPrefix(prefix);
			return result == null ? null : result.NamespaceName;
		}

		public string LookupPrefix(string namespaceName)
		{
			return _Element.GetPrefixOfNamespace(namespaceName);
		}
	}
}
