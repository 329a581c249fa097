/*
 * Typed wrappers over four XML Schema elements (complexContent, simpleContent, any and include)
 * keep their data in an underlying XElement and read or write child elements and attributes by
 * qualified name on each access, so no value is cached. Each class fills a static map from child
 * element names to CLR types once, in its static constructor. It reports that map, its schema
 * name, origin, type manager and content model through explicit IXMetaData members. Attribute
 * getters parse raw text with a built-in XSD datatype, and some fall back to a static default.
 * Save writes the untyped element; Load, Parse and Clone call XTypedServices with the concrete
 * class as type argument.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using System.Xml.Schema;
using Xml.Schema.Linq;
namespace www.w3.org.Item2001.XMLSchema
{
/// <summary>
/// ///Type for expressing the content model in terms of element only, element-only, or mixed.
/// </summary>
    public class complexContent: XTypedElement, IXMetaData
    {
        /// <summary>
        /// Converts a plain XElement into this typed wrapper through XTypedServices, using the
        /// shared type manager singleton so child elements can later be mapped to their typed
        /// classes.
        /// </summary>
        public static explicit operator complexContent(XElement xe)
        {
            return XTypedServices.ToXTypedElement<complexContent>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public annotation annotation
        {
            get
            {
                // Looks up the child by its name in the XML Schema namespace; a child with the
                // same local name in another namespace is not matched.
                XElement e = GetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                // The explicit cast turns the found XElement into the typed annotation wrapper
                // through that class's own conversion operator.
                return ((annotation)(e));
            }
            set
            {
                // Writes the child under the same qualified name the getter reads, so a value set
                // here is what the getter returns next.
                SetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        public complexRestrictionType restriction
        {
            get
            {
                // The restriction child of complexContent is exposed as complexRestrictionType,
                // which differs from the type simpleContent uses for its child of the same name.
                XElement e = GetElement(XName.Get("restriction", "http://www.w3.org/2001/XMLSchema"));
                return ((complexRestrictionType)(e));
            }
            set
            {
                SetElement(XName.Get("restriction", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        public extensionType extension
        {
            get
            {
                // Mapped to extensionType, matching the type registered for this name in
                // BuildElementDictionary.
                XElement e = GetElement(XName.Get("extension", "http://www.w3.org/2001/XMLSchema"));
                return ((extensionType)(e));
            }
            set
            {
                SetElement(XName.Get("extension", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// Nullable so that a missing mixed attribute can be told apart from an explicit false.
        /// </summary>
        public Nullable<System.Boolean> mixed
        {
            get
            {
                XAttribute a = Attribute(XName.Get("mixed", ""));
                // An absent attribute yields null rather than false, so callers must handle
                // HasValue before reading the flag.
                if ((a == null))
                {
                    return default(Nullable<System.Boolean>);
                }
                // Present text is parsed with the built-in xs:boolean datatype, so both
                // "true"/"false" and "1"/"0" are read as booleans.
                return new Nullable<System.Boolean>(XTypedServices.ParseValue<bool>(a, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Boolean).Datatype));
            }
            set
            {
                // Formats the value with the same xs:boolean datatype the getter uses, so a round
                // trip keeps the same meaning.
                SetAttribute(XName.Get("mixed", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Boolean).Datatype);
            }
        }
        
        public string id
        {
            get
            {
                XAttribute a = Attribute(XName.Get("id", ""));
                // Parsed as xs:ID with no default argument, unlike minOccurs or processContents in
                // the any class.
                return XTypedServices.ParseValue<string>(a, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set
            {
                SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }
        
        /// <summary>
        /// Returns the shared static map, so every instance of this class sees the same
        /// name-to-type entries.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                // The qualified name this wrapper stands for; it must agree with the element name
                // used when the typed instance is created.
                return XName.Get("complexContent", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                // Marks the type as coming from a global element declaration rather than from a
                // named type.
                return SchemaOrigin.Element;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Static and filled once; the field initializer runs before the static constructor body,
        /// so the dictionary exists when BuildElementDictionary adds to it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
        
        public void Save(string xmlFile)
        {
            // Saves the underlying untyped XElement, so the output holds exactly what the typed
            // properties have written into it.
            XTypedServices.Save(xmlFile, Untyped);
        }
        
        public void Save(System.IO.TextWriter tw)
        {
            XTypedServices.Save(tw, Untyped);
        }

        public void Save(System.Xml.XmlWriter xmlWriter)
        {
            XTypedServices.Save(xmlWriter, Untyped);
        }

        public static complexContent Load(string xmlFile)
        {
            // The generic argument makes the loaded root element come back as a complexContent
            // wrapper.
            return XTypedServices.Load<complexContent>(xmlFile);
        }
        
        public static complexContent Load(System.IO.TextReader xmlFile)
        {
            return XTypedServices.Load<complexContent>(xmlFile);
        }
        
        public static complexContent Parse(string xml)
        {
            // Parses XML text instead of a file but yields the same typed wrapper as Load.
            return XTypedServices.Parse<complexContent>(xml);
        }
        
        public override XTypedElement Clone()
        {
            // Builds a new wrapper of the same concrete type from this instance instead of
            // returning the original reference.
            return XTypedServices.CloneXTypedElement<complexContent>(this);
        }
        
        static complexContent()
        {
            // Runs once per AppDomain before first use; Dictionary.Add throws on a repeated key,
            // so calling BuildElementDictionary a second time would fail.
            BuildElementDictionary();
        }
        
        private static void BuildElementDictionary()
        {
            // Three entries, one per child property above; each key must match the name its
            // property passes to GetElement or SetElement.
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(XName.Get("restriction", "http://www.w3.org/2001/XMLSchema"), typeof(complexRestrictionType));
            localElementDictionary.Add(XName.Get("extension", "http://www.w3.org/2001/XMLSchema"), typeof(extensionType));
        }
        
        ContentModelEntity IXMetaData.GetContentModel()
        {
            // Uses the library's default content model entity, while any and include each supply
            // an explicit sequence.
            return ContentModelEntity.Default;
        }
    }
    /// <summary>
    /// ///Type for expressing the content model in terms of simpleType-only or complexType-derived.
    /// </summary>
    public class simpleContent: XTypedElement, IXMetaData
    {
        /// <summary>
        /// Same conversion as complexContent, producing a simpleContent wrapper.
        /// </summary>
        public static explicit operator simpleContent(XElement xe)
        {
            return XTypedServices.ToXTypedElement<simpleContent>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public annotation annotation
        {
            get
            {
                XElement e = GetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                return ((annotation)(e));
            }
            set
            {
                SetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        public simpleRestrictionType restriction
        {
            get
            {
                // Here the restriction child maps to simpleRestrictionType, the simple-content
                // counterpart of the type used in complexContent.
                XElement e = GetElement(XName.Get("restriction", "http://www.w3.org/2001/XMLSchema"));
                return ((simpleRestrictionType)(e));
            }
            set
            {
                SetElement(XName.Get("restriction", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        public simpleExtensionType extension
        {
            get
            {
                XElement e = GetElement(XName.Get("extension", "http://www.w3.org/2001/XMLSchema"));
                // Mapped to simpleExtensionType, matching the dictionary entry added for this
                // name.
                return ((simpleExtensionType)(e));
            }
            set
            {
                SetElement(XName.Get("extension", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        public string id
        {
            get
            {
                XAttribute a = Attribute(XName.Get("id", ""));
                // Read as xs:ID; no default value is supplied.
                return XTypedServices.ParseValue<string>(a, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set
            {
                SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                // Identifies this wrapper as the simpleContent element of the XML Schema
                // namespace.
                return XName.Get("simpleContent", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Element;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
        
        public void Save(string xmlFile)
        {
            XTypedServices.Save(xmlFile, Untyped);
        }
        
        public void Save(System.IO.TextWriter tw)
        {
            XTypedServices.Save(tw, Untyped);
        }

        public void Save(System.Xml.XmlWriter xmlWriter)
        {
            XTypedServices.Save(xmlWriter, Untyped);
        }

        public static simpleContent Load(string xmlFile)
        {
            return XTypedServices.Load<simpleContent>(xmlFile);
        }
        
        public static simpleContent Load(System.IO.TextReader xmlFile)
        {
            return XTypedServices.Load<simpleContent>(xmlFile);
        }
        
        public static simpleContent Parse(string xml)
        {
            return XTypedServices.Parse<simpleContent>(xml);
        }
        
        public override XTypedElement Clone()
        {
            // The generic argument keeps the copy typed as simpleContent.
            return XTypedServices.CloneXTypedElement<simpleContent>(this);
        }
        
        static simpleContent()
        {
            // Fills the map once before any member of the class is used.
            BuildElementDictionary();
        }
        
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            // These entries must agree with the property types: a name mapped to a different class
            // here than the property casts to would give mismatched typed children.
            localElementDictionary.Add(XName.Get("restriction", "http://www.w3.org/2001/XMLSchema"), typeof(simpleRestrictionType));
            localElementDictionary.Add(XName.Get("extension", "http://www.w3.org/2001/XMLSchema"), typeof(simpleExtensionType));
        }
        
        ContentModelEntity IXMetaData.GetContentModel()
        {
            // Default content model, the same as complexContent.
            return ContentModelEntity.Default;
        }
    }
    /// <summary>
    /// Typed wrapper for the any wildcard element, with occurrence bounds, namespace constraint and
    /// processing mode as attributes.
    /// </summary>
    public class any: XTypedElement, IXMetaData
    {
        public static explicit operator any(XElement xe)
        {
            return XTypedServices.ToXTypedElement<any>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public annotation annotation
        {
            get
            {
                XElement e = GetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                return ((annotation)(e));
            }
            set
            {
                SetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static System.Decimal minOccursDefaultValue = System.Xml.XmlConvert.ToDecimal("1");
        
        public System.Decimal minOccurs
        {
            get
            {
                XAttribute a = Attribute(XName.Get("minOccurs", ""));
                // Passing minOccursDefaultValue means an element without minOccurs reads as 1.
                return XTypedServices.ParseValue<decimal>(a, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NonNegativeInteger).Datatype, minOccursDefaultValue);
            }
            set
            {
                // The value is written through the nonNegativeInteger datatype; the setter does
                // not check that it is non-negative.
                SetAttribute(XName.Get("minOccurs", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NonNegativeInteger).Datatype);
            }
        }
        
        /// <summary>
        /// Only maxOccurs is declared here. The getter returns this field when maxOccurs is
        /// absent, so it reads as 1.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static System.Decimal maxOccursDefaultValue = System.Xml.XmlConvert.ToDecimal("1");
        
        /// <summary>
        /// Returned as object because the XSD allNNI type is a union of nonNegativeInteger and the
        /// token unbounded, so callers must check the runtime type.
        /// </summary>
        public object maxOccurs
        {
            get
            {
                XAttribute a = Attribute(XName.Get("maxOccurs", ""));
                // Absent attribute returns the boxed decimal 1 directly without calling
                // ParseUnionValue, so the default is always a decimal.
                if (a == null)
                    return maxOccursDefaultValue;
                // Present text is resolved against the union definition; for example maxOccurs="5"
                // and maxOccurs="unbounded" are both interpreted through allNNI.TypeDefinition.
                return XTypedServices.ParseUnionValue(a, allNNI.TypeDefinition);
            }
            set
            {
                // Passes this element and the property name to the union setter along with the
                // union definition used for validation and formatting.
                SetUnionAttribute(value, "maxOccurs", this, XName.Get("maxOccurs", ""), allNNI.TypeDefinition);
            }
        }
        
        public object @namespace
        {
            get
            {
                XAttribute a = Attribute(XName.Get("namespace", ""));
                // Unlike maxOccurs there is no default branch, so the absent attribute itself is
                // handed to ParseUnionValue.
                return XTypedServices.ParseUnionValue(a, namespaceList.TypeDefinition);
            }
            set
            {
                // The property name is passed as "@namespace", spelled the same way as the C#
                // identifier.
                SetUnionAttribute(value, "@namespace", this, XName.Get("namespace", ""), namespaceList.TypeDefinition);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static string processContentsDefaultValue = "strict";
        
        public string processContents
        {
            get
            {
                XAttribute a = Attribute(XName.Get("processContents", ""));
                // Parsed as an NMTOKEN, so the value is a bare string and no check against a fixed
                // word list happens here.
                return XTypedServices.ParseValue<string>(a, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken).Datatype, processContentsDefaultValue);
            }
            set
            {
                SetAttribute(XName.Get("processContents", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken).Datatype);
            }
        }
        
        public string id
        {
            get
            {
                XAttribute a = Attribute(XName.Get("id", ""));
                return XTypedServices.ParseValue<string>(a, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set
            {
                SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("any", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Element;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel = new SequenceContentModelEntity(new ContentModelEntity[] {
                    new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"))});
        
        public void Save(string xmlFile)
        {
            // Saves the underlying element with its attributes exactly as stored, including the
            // absence of any attribute that only reads through a default.
            XTypedServices.Save(xmlFile, Untyped);
        }
        
        public void Save(System.IO.TextWriter tw)
        {
            XTypedServices.Save(tw, Untyped);
        }

        public void Save(System.Xml.XmlWriter xmlWriter)
        {
            XTypedServices.Save(xmlWriter, Untyped);
        }

        public static any Load(string xmlFile)
        {
            // The loaded root becomes a typed any wrapper.
            return XTypedServices.Load<any>(xmlFile);
        }
        
        public static any Load(System.IO.TextReader xmlFile)
        {
            return XTypedServices.Load<any>(xmlFile);
        }
        
        public static any Parse(string xml)
        {
            return XTypedServices.Parse<any>(xml);
        }
        
        public override XTypedElement Clone()
        {
            // The copy is a new any instance.
            return XTypedServices.CloneXTypedElement<any>(this);
        }
        
        static any()
        {
            // Fills the one-entry map once per AppDomain.
            BuildElementDictionary();
        }
        
        private static void BuildElementDictionary()
        {
            // Only annotation is a child element here; minOccurs, maxOccurs, namespace and
            // processContents are attributes and need no entry.
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
        }
        
        ContentModelEntity IXMetaData.GetContentModel()
        {
            // Returns the shared sequence built by the static field, not a fresh object per call.
            return contentModel;
        }
    }
    /// <summary>
    /// ///Loads a schema document.
    /// </summary>
    public class include: XTypedElement, IXMetaData
    {
        /// <summary>
        /// Converts a plain XElement into an include wrapper via the shared type manager.
        /// </summary>
        public static explicit operator include(XElement xe)
        {
            return XTypedServices.ToXTypedElement<include>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public annotation annotation
        {
            get
            {
                XElement e = GetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                return ((annotation)(e));
            }
            set
            {
                SetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        public System.Uri schemaLocation
        {
            get
            {
                XAttribute a = Attribute(XName.Get("schemaLocation", ""));
                // The text is parsed as xs:anyURI and returned as a System.Uri, so a relative
                // location stays relative and is not resolved against any base here.
                return XTypedServices.ParseValue<System.Uri>(a, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
            set
            {
                // Formats the Uri with the same anyURI datatype used by the getter.
                SetAttribute(XName.Get("schemaLocation", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
        }
        
        public string id
        {
            get
            {
                XAttribute a = Attribute(XName.Get("id", ""));
                // xs:ID value, read without a default.
                return XTypedServices.ParseValue<string>(a, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set
            {
                SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                // Identifies this wrapper as the include element of the XML Schema namespace.
                return XName.Get("include", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Element;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel = new SequenceContentModelEntity(new ContentModelEntity[] {
                    new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"))});
        
        public void Save(string xmlFile)
        {
            // Writes the underlying element, including its schemaLocation attribute if one was
            // set.
            XTypedServices.Save(xmlFile, Untyped);
        }
        
        public void Save(System.IO.TextWriter tw)
        {
            XTypedServices.Save(tw, Untyped);
        }

        public void Save(System.Xml.XmlWriter xmlWriter)
        {
            XTypedServices.Save(xmlWriter, Untyped);
        }

        public static include Load(string xmlFile)
        {
            // Loads a document whose root becomes an include wrapper; the schema named by
            // schemaLocation is not loaded by this call.
            return XTypedServices.Load<include>(xmlFile);
        }
        
        public static include Load(System.IO.TextReader xmlFile)
        {
            return XTypedServices.Load<include>(xmlFile);
        }
        
        public static include Parse(string xml)
        {
            return XTypedServices.Parse<include>(xml);
        }
        
        public override XTypedElement Clone()
        {
            // Returns a new include instance built from this one.
            return XTypedServices.CloneXTypedElement<include>(this);
        }
        
        static include()
        {
            // Populates the static map once before the class is first used.
            BuildElementDictionary();
        }
        
        private static void BuildElementDictionary()
        {
            // The single child mapping, matching the annotation property and the content model
            // above.
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
        }
        
        ContentModelEntity IXMetaData.GetContentModel()
        {
            // Shared static sequence containing only annotation.
            return contentModel;
        }
    }
}
