// Stand-in for the LinqToXsd runtime's simple type validators: parse attribute text by a built-in type, a list or a union.
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Schema;

namespace Xml.Schema.Linq
{
	public abstract class SimpleTypeValidator
	{
		private static readonly XmlNameTable NameTable = new NameTable();

		/// <summary>
		/// Parses the text into the type's value; throws when the text is not a value of the type.
		/// </summary>
		internal abstract object Parse(string text, IXmlNamespaceResolver resolver);

		internal static object ParseValue(XmlSchemaDatatype datatype, string text, IXmlNamespaceResolver resolver)
		{
			return datatype.ParseValue(text, NameTable, resolver);
		}
	}

	public class AtomicSimpleTypeValidator : SimpleTypeValidator
	{
		private readonly XmlSchemaSimpleType _Type;
		private readonly RestrictionFacets _Facets;

		public AtomicSimpleTypeValidator(XmlSchemaSimpleType type, RestrictionFacets facets)
		{
			_Type = type;
			_Facets = facets;
		}

		internal override object Parse(string text, IXmlNamespaceResolver resolver)
		{
			var value = ParseValue(_Type.Datatype, text, resolver);
			if (_Facets != null && (_Facets.Flags & RestrictionFlags.Enumeration) != 0 && !_Facets.Enumeration.Contains(value))
				throw new LinqToXsdException("The value '" + text + "' is not in the enumeration.");
			return value;
		}
	}

	public class ListSimpleTypeValidator : SimpleTypeValidator
	{
		private readonly SimpleTypeValidator _ItemType;

		public ListSimpleTypeValidator(XmlSchemaSimpleType type, RestrictionFacets facets, SimpleTypeValidator itemType)
		{
			_ItemType = itemType;
		}

		internal override object Parse(string text, IXmlNamespaceResolver resolver)
		{
			return text.Split(new[] { ' ', '\t', '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries).Select(o => _ItemType.Parse(o, resolver)).ToList();
		}
	}

	public class UnionSimpleTypeValidator : SimpleTypeValidator
	{
		private readonly SimpleTypeValidator[] _MemberTypes;

		public UnionSimpleTypeValidator(XmlSchemaSimpleType type, RestrictionFacets facets, SimpleTypeValidator[] memberTypes)
		{
			_MemberTypes = memberTypes;
		}

		/// <summary>
		/// The members are tried in order; the first one that takes the text gives the value.
		/// </summary>
		internal override object Parse(string text, IXmlNamespaceResolver resolver)
		{
			foreach (var item in _MemberTypes)
			{
				try
				{
					return item.Parse(text, resolver);
				}
				catch (System.Exception exception) when (exception is XmlSchemaException || exception is LinqToXsdException || exception is System.FormatException || exception is System.OverflowException)
				{
				}
			}
			throw new LinqToXsdException("The value '" + text + "' is not valid for any member type of the union.");
		}
	}
}
