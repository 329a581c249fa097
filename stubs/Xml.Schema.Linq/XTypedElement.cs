// Stand-in for the LinqToXsd runtime's XTypedElement: a typed view over one XElement, which it reads and writes in place.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Xml.Schema.Linq
{
	public class XTypedElement : IXMetaData
	{
		private XElement _Untyped;

		/// <summary>
		/// Gets or sets the element behind this object; a new object gets an empty element named by its schema name.
		/// The element is annotated with this object, so reading it again as the same type gives this object back.
		/// </summary>
		public virtual XElement Untyped
		{
			get
			{
				if (_Untyped == null)
					Bind(new XElement(((IXMetaData)this).SchemaName));
				return _Untyped;
			}
			set
			{
				Bind(value);
			}
		}

		public virtual XTypedElement Clone()
		{
			return XTypedServices.CloneXTypedElement(this);
		}

		private void Bind(XElement element)
		{
			_Untyped = element;
			if (element != null && element.Annotation(this.GetType()) == null)
				element.AddAnnotation(this);
		}

		#region Element and attribute access of the generated classes

		protected XElement GetElement(XName name)
		{
			return this.Untyped.Element(name);
		}

		/// <summary>
		/// Replaces the child element of that name with the element of the value (a copy when it already has a parent); null removes it.
		/// </summary>
		protected void SetElement(XName name, XTypedElement value)
		{
			var existing = this.Untyped.Element(name);
			if (value == null)
			{
				existing?.Remove();
				return;
			}
			var element = XTypedServices.GetCloneIfRooted(value).Untyped;
			if (existing != null)
				existing.ReplaceWith(element);
			else
				this.Untyped.Add(element);
		}

		protected XAttribute Attribute(XName name)
		{
			return this.Untyped.Attribute(name);
		}

		/// <summary>
		/// Writes the value as the datatype's text (a check by parsing it back); null removes the attribute.
		/// </summary>
		protected void SetAttribute(XName name, object value, XmlSchemaDatatype datatype)
		{
			string text = null;
			if (value != null)
			{
				text = XTypedServices.ToXmlString(this.Untyped, value);
				SimpleTypeValidator.ParseValue(datatype, text, new ElementNamespaceResolver(this.Untyped));
			}
			this.Untyped.SetAttributeValue(name, text);
		}

		protected void SetListAttribute(XName name, object value, XmlSchemaDatatype datatype)
		{
			if (value == null)
			{
				this.Untyped.SetAttributeValue(name, null);
				return;
			}
			foreach (var item in (System.Collections.IEnumerable)value)
				SimpleTypeValidator.ParseValue(datatype, XTypedServices.ToXmlString(this.Untyped, item), new ElementNamespaceResolver(this.Untyped));
			this.Untyped.SetAttributeValue(name, XTypedServices.ToXmlString(this.Untyped, value));
		}

		protected void SetUnionAttribute(object value, string attributeName, XTypedElement container, XName name, SimpleTypeValidator typeDefinition)
		{
			string text = null;
			if (value != null)
			{
				text = XTypedServices.ToXmlString(container.Untyped, value);
				typeDefinition.Parse(text, new ElementNamespaceResolver(container.Untyped));
			}
			container.Untyped.SetAttributeValue(name, text);
		}

		protected IEnumerable<XElement> GetWildCards(WildCard wildCard)
		{
			return this.Untyped.Elements().Where(o => wildCard.Allows(o.Name.NamespaceName));
		}

		#endregion

		#region IXMetaData defaults (the generated classes re-implement what they know)

		Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
		{
			get { return new Dictionary<XName, Type>(); }
		}

		XTypedElement IXMetaData.Content
		{
			get { return this; }
		}

		XName IXMetaData.SchemaName
		{
			get { return null; }
		}

		SchemaOrigin IXMetaData.TypeOrigin
		{
			get { return SchemaOrigin.Fragment; }
		}

		ILinqToXsdTypeManager IXMetaData.TypeManager
		{
			get { return null; }
		}

		ContentModelEntity IXMetaData.GetContentModel()
		{
			return ContentModelEntity.Default;
		}

		FSM IXMetaData.GetValidationStates()
		{
			return null;
		}

		#endregion
	}
}
