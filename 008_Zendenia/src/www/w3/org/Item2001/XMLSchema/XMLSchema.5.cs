/*
 * Typed wrappers over LINQ to XML elements that model XML Schema element declarations: the
 * abstract elementType holds every attribute and child accessor, and topLevelElement and
 * localElement inherit them, differing only in the schema name they report and in how they convert
 * and clone. Each accessor builds an XName (children in the XMLSchema namespace, attributes with
 * no namespace) and goes through base-class helpers on every call. Only the three
 * identity-constraint lists are cached, and each is created on first access. The static
 * constructor fills the default values and the child-name table before any instance or conversion
 * can use them. The shared LinqToXsdTypeManager.Instance drives every conversion.
 */
namespace www.w3.org.Item2001.XMLSchema {
    using system = global::System;
    using xml = global::System.Xml;
    using linq = global::System.Xml.Linq;
    using schema = global::System.Xml.Schema;
    using collections = global::System.Collections.Generic;
    using diagnostics = global::System.Diagnostics;
    using configuration = global::System.Configuration;
    using runtime = global::System.Runtime.CompilerServices;
    using reflection = global::System.Reflection;
    using codedom = global::System.CodeDom.Compiler;
    using componentmodel = global::System.ComponentModel;
    using xtypedservices = global::Xml.Schema.Linq.XTypedServices;

    /// <summary>
    /// Abstract base for both declaration kinds. It implements IXMetaData explicitly, so its
    /// metadata is reached only through that interface, and the subclasses re-declare the interface
    /// to report their own names.
    /// </summary>
    public abstract class elementType : annotated, Xml.Schema.Linq.IXMetaData {
        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        private Xml.Schema.Linq.XTypedList<unique> uniqueField;

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        private Xml.Schema.Linq.XTypedList<key> keyField;

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        private Xml.Schema.Linq.XTypedList<keyref> keyrefField;

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        private static decimal minOccursDefaultValue;

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        private static decimal maxOccursDefaultValue;

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        private static bool nillableDefaultValue;

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        private static bool abstractDefaultValue;

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        private static collections::Dictionary<global::System.Xml.Linq.XName, System.Type> localElementDictionary;

        /// <summary>
        /// Converts with the non-generic ToXTypedElement overload and casts the result. The cast
        /// passes null through but throws InvalidCastException if the returned wrapper is not an
        /// elementType.
        /// </summary>
        public static explicit operator elementType (linq::XElement xe) {
            return ((elementType)(Xml.Schema.Linq.XTypedServices.ToXTypedElement(xe, LinqToXsdTypeManager.Instance)));
        }

        /// <summary>
        /// The dictionary must be created before BuildElementDictionary runs, or its Add calls
        /// would throw NullReferenceException. The defaults are parsed with XmlConvert using XSD
        /// lexical rules: "1" becomes 1m and "false" becomes false.
        /// </summary>
        static elementType() {
            elementType.minOccursDefaultValue = xml::XmlConvert.ToDecimal("1");
            elementType.maxOccursDefaultValue = xml::XmlConvert.ToDecimal("1");
            elementType.nillableDefaultValue = xml::XmlConvert.ToBoolean("false");
            elementType.abstractDefaultValue = xml::XmlConvert.ToBoolean("false");
            elementType.localElementDictionary = new collections::Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            elementType.BuildElementDictionary();
        }

        public elementType() {
        }

        /// <summary>
        /// Reads the xs:simpleType child and converts it through localSimpleType's explicit
        /// XElement operator. The setter passes the wrapper to SetElement under the same name.
        /// </summary>
        public localSimpleType simpleType {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema");
                linq::XElement xEle = base .GetElement(name);
                return ((localSimpleType)(xEle));
            }
            set {
                linq::XName name = global::System.Xml.Linq.XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema");
                base .SetElement(name, value);
            }
        }

        /// <summary>
        /// Same pattern as simpleType, but for the xs:complexType child and the localComplexType
        /// wrapper.
        /// </summary>
        public localComplexType complexType {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("complexType", "http://www.w3.org/2001/XMLSchema");
                linq::XElement xEle = base .GetElement(name);
                return ((localComplexType)(xEle));
            }
            set {
                linq::XName name = global::System.Xml.Linq.XName.Get("complexType", "http://www.w3.org/2001/XMLSchema");
                base .SetElement(name, value);
            }
        }

        /// <summary>
        /// The getter never returns null: on first access it creates a list bound to this element
        /// and the xs:unique name. Setting null drops only the cached wrapper. Setting a list
        /// builds the wrapper with Initialize when none exists yet; otherwise SetList replaces the
        /// contents of the existing wrapper, so earlier references to it stay attached.
        /// </summary>
        public collections::IList<unique> unique {
            get {
                if ((this.uniqueField == null)) {
                    linq::XName name = global::System.Xml.Linq.XName.Get("unique", "http://www.w3.org/2001/XMLSchema");
                    this.uniqueField = new Xml.Schema.Linq.XTypedList<unique>(this, LinqToXsdTypeManager.Instance, name);
                }
                return this.uniqueField;
            }
            set {
                if ((value == null)) {
                    this.uniqueField = null;
                }
                else {
                    if ((this.uniqueField == null)) {
                        linq::XName name = global::System.Xml.Linq.XName.Get("unique", "http://www.w3.org/2001/XMLSchema");
                        this.uniqueField = Xml.Schema.Linq.XTypedList<unique>.Initialize(this, LinqToXsdTypeManager.Instance, value, name);
                    }
                    else {
                        Xml.Schema.Linq.XTypedServices.SetList(this.uniqueField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the unique pattern for xs:key children, with its own cached keyField.
        /// </summary>
        public collections::IList<key> key {
            get {
                if ((this.keyField == null)) {
                    linq::XName name = global::System.Xml.Linq.XName.Get("key", "http://www.w3.org/2001/XMLSchema");
                    this.keyField = new Xml.Schema.Linq.XTypedList<key>(this, LinqToXsdTypeManager.Instance, name);
                }
                return this.keyField;
            }
            set {
                if ((value == null)) {
                    this.keyField = null;
                }
                else {
                    if ((this.keyField == null)) {
                        linq::XName name = global::System.Xml.Linq.XName.Get("key", "http://www.w3.org/2001/XMLSchema");
                        this.keyField = Xml.Schema.Linq.XTypedList<key>.Initialize(this, LinqToXsdTypeManager.Instance, value, name);
                    }
                    else {
                        Xml.Schema.Linq.XTypedServices.SetList(this.keyField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Follows the unique pattern for xs:keyref children, with its own cached keyrefField.
        /// </summary>
        public collections::IList<keyref> keyref {
            get {
                if ((this.keyrefField == null)) {
                    linq::XName name = global::System.Xml.Linq.XName.Get("keyref", "http://www.w3.org/2001/XMLSchema");
                    this.keyrefField = new Xml.Schema.Linq.XTypedList<keyref>(this, LinqToXsdTypeManager.Instance, name);
                }
                return this.keyrefField;
            }
            set {
                if ((value == null)) {
                    this.keyrefField = null;
                }
                else {
                    if ((this.keyrefField == null)) {
                        linq::XName name = global::System.Xml.Linq.XName.Get("keyref", "http://www.w3.org/2001/XMLSchema");
                        this.keyrefField = Xml.Schema.Linq.XTypedList<keyref>.Initialize(this, LinqToXsdTypeManager.Instance, value, name);
                    }
                    else {
                        Xml.Schema.Linq.XTypedServices.SetList(this.keyrefField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Parsed and written as an xs:NCName, so the datatype does not allow a colon-qualified
        /// value.
        /// </summary>
        public string name {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("name", "");
                linq::XAttribute xAttr = base .Attribute(name);
                return Xml.Schema.Linq.XTypedServices.ParseValue<string>(xAttr, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.NCName).Datatype);
            }
            set {
                linq::XName name = global::System.Xml.Linq.XName.Get("name", "");
                base .SetAttribute(name, value, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.NCName).Datatype);
            }
        }

        /// <summary>
        /// Handled as an xs:QName, so the value comes back as an XmlQualifiedName holding a
        /// namespace and a local name rather than the raw prefixed text.
        /// </summary>
        public xml::XmlQualifiedName @ref {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("ref", "");
                linq::XAttribute xAttr = base .Attribute(name);
                return Xml.Schema.Linq.XTypedServices.ParseValue<xml::XmlQualifiedName>(xAttr, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.QName).Datatype);
            }
            set {
                linq::XName name = global::System.Xml.Linq.XName.Get("ref", "");
                base .SetAttribute(name, value, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.QName).Datatype);
            }
        }

        /// <summary>
        /// QName-typed like ref; it names the declared type of the element.
        /// </summary>
        public xml::XmlQualifiedName type {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("type", "");
                linq::XAttribute xAttr = base .Attribute(name);
                return Xml.Schema.Linq.XTypedServices.ParseValue<xml::XmlQualifiedName>(xAttr, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.QName).Datatype);
            }
            set {
                linq::XName name = global::System.Xml.Linq.XName.Get("type", "");
                base .SetAttribute(name, value, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.QName).Datatype);
            }
        }

        /// <summary>
        /// QName-typed like ref and type.
        /// </summary>
        public xml::XmlQualifiedName substitutionGroup {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("substitutionGroup", "");
                linq::XAttribute xAttr = base .Attribute(name);
                return Xml.Schema.Linq.XTypedServices.ParseValue<xml::XmlQualifiedName>(xAttr, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.QName).Datatype);
            }
            set {
                linq::XName name = global::System.Xml.Linq.XName.Get("substitutionGroup", "");
                base .SetAttribute(name, value, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.QName).Datatype);
            }
        }

        /// <summary>
        /// Passes minOccursDefaultValue (1) as the fallback, so a declaration without the attribute
        /// reads as 1. Writes are typed as xs:nonNegativeInteger.
        /// </summary>
        public decimal minOccurs {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("minOccurs", "");
                linq::XAttribute xAttr = base .Attribute(name);
                return Xml.Schema.Linq.XTypedServices.ParseValue<decimal>(xAttr, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.NonNegativeInteger).Datatype, elementType.minOccursDefaultValue);
            }
            set {
                linq::XName name = global::System.Xml.Linq.XName.Get("minOccurs", "");
                base .SetAttribute(name, value, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.NonNegativeInteger).Datatype);
            }
        }

        /// <summary>
        /// Typed object because allNNI is a union, so callers must check the runtime type of the
        /// result. A missing attribute is checked first and returns the boxed decimal 1 without
        /// calling ParseUnionValue. The setter goes through SetUnionAttribute, which also receives
        /// the property name and this instance.
        /// </summary>
        public object maxOccurs {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("maxOccurs", "");
                linq::XAttribute xAttr = base .Attribute(name);
                if ((xAttr == null)) {
                    return elementType.maxOccursDefaultValue;
                }
                return Xml.Schema.Linq.XTypedServices.ParseUnionValue(xAttr, allNNI.TypeDefinition);
            }
            set {
                base .SetUnionAttribute(value, "maxOccurs", this, global::System.Xml.Linq.XName.Get("maxOccurs", ""), allNNI.TypeDefinition);
            }
        }

        /// <summary>
        /// Kept as a plain xs:string; the text is not checked against the element's own type here.
        /// </summary>
        public string @default {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("default", "");
                linq::XAttribute xAttr = base .Attribute(name);
                return Xml.Schema.Linq.XTypedServices.ParseValue<string>(xAttr, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.String).Datatype);
            }
            set {
                linq::XName name = global::System.Xml.Linq.XName.Get("default", "");
                base .SetAttribute(name, value, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.String).Datatype);
            }
        }

        /// <summary>
        /// Plain string like default, with no typing against the declared type.
        /// </summary>
        public string @fixed {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("fixed", "");
                linq::XAttribute xAttr = base .Attribute(name);
                return Xml.Schema.Linq.XTypedServices.ParseValue<string>(xAttr, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.String).Datatype);
            }
            set {
                linq::XName name = global::System.Xml.Linq.XName.Get("fixed", "");
                base .SetAttribute(name, value, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.String).Datatype);
            }
        }

        /// <summary>
        /// Falls back to nillableDefaultValue (false) when the attribute is absent.
        /// </summary>
        public bool nillable {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("nillable", "");
                linq::XAttribute xAttr = base .Attribute(name);
                return Xml.Schema.Linq.XTypedServices.ParseValue<bool>(xAttr, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.Boolean).Datatype, elementType.nillableDefaultValue);
            }
            set {
                linq::XName name = global::System.Xml.Linq.XName.Get("nillable", "");
                base .SetAttribute(name, value, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.Boolean).Datatype);
            }
        }

        /// <summary>
        /// Falls back to abstractDefaultValue (false) when the attribute is absent.
        /// </summary>
        public bool @abstract {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("abstract", "");
                linq::XAttribute xAttr = base .Attribute(name);
                return Xml.Schema.Linq.XTypedServices.ParseValue<bool>(xAttr, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.Boolean).Datatype, elementType.abstractDefaultValue);
            }
            set {
                linq::XName name = global::System.Xml.Linq.XName.Get("abstract", "");
                base .SetAttribute(name, value, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.Boolean).Datatype);
            }
        }

        /// <summary>
        /// A union over derivationSet, returned as object. Unlike maxOccurs, there is no null check
        /// or default here, so a missing attribute is handled entirely by ParseUnionValue.
        /// </summary>
        public object final {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("final", "");
                linq::XAttribute xAttr = base .Attribute(name);
                return Xml.Schema.Linq.XTypedServices.ParseUnionValue(xAttr, derivationSet.TypeDefinition);
            }
            set {
                base .SetUnionAttribute(value, "final", this, global::System.Xml.Linq.XName.Get("final", ""), derivationSet.TypeDefinition);
            }
        }

        /// <summary>
        /// Same union handling as final, but validated against blockSet.
        /// </summary>
        public object block {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("block", "");
                linq::XAttribute xAttr = base .Attribute(name);
                return Xml.Schema.Linq.XTypedServices.ParseUnionValue(xAttr, blockSet.TypeDefinition);
            }
            set {
                base .SetUnionAttribute(value, "block", this, global::System.Xml.Linq.XName.Get("block", ""), blockSet.TypeDefinition);
            }
        }

        /// <summary>
        /// String typed as xs:NMTOKEN.
        /// </summary>
        public string form {
            get {
                linq::XName name = global::System.Xml.Linq.XName.Get("form", "");
                linq::XAttribute xAttr = base .Attribute(name);
                return Xml.Schema.Linq.XTypedServices.ParseValue<string>(xAttr, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.NmToken).Datatype);
            }
            set {
                linq::XName name = global::System.Xml.Linq.XName.Get("form", "");
                base .SetAttribute(name, value, schema::XmlSchemaType.GetBuiltInSimpleType(schema::XmlTypeCode.NmToken).Datatype);
            }
        }

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> Xml.Schema.Linq.IXMetaData.LocalElementsDictionary {
            get {
                return elementType.localElementDictionary;
            }
        }

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return global::System.Xml.Linq.XName.Get("element", "http://www.w3.org/2001/XMLSchema");
            }
        }

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.SchemaOrigin Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.ILinqToXsdTypeManager Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Registers six child names, including annotation, which has no property in this class.
        /// Dictionary.Add throws on a duplicate key, so each name may appear only once. The static
        /// constructor calls it exactly once.
        /// </summary>
        private static void BuildElementDictionary() {
            linq::XName name = global::System.Xml.Linq.XName.Get("annotation", "http://www.w3.org/2001/XMLSchema");
            elementType.localElementDictionary.Add(name, typeof(annotation));
            name = global::System.Xml.Linq.XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema");
            elementType.localElementDictionary.Add(name, typeof(localSimpleType));
            name = global::System.Xml.Linq.XName.Get("complexType", "http://www.w3.org/2001/XMLSchema");
            elementType.localElementDictionary.Add(name, typeof(localComplexType));
            name = global::System.Xml.Linq.XName.Get("unique", "http://www.w3.org/2001/XMLSchema");
            elementType.localElementDictionary.Add(name, typeof(unique));
            name = global::System.Xml.Linq.XName.Get("key", "http://www.w3.org/2001/XMLSchema");
            elementType.localElementDictionary.Add(name, typeof(key));
            name = global::System.Xml.Linq.XName.Get("keyref", "http://www.w3.org/2001/XMLSchema");
            elementType.localElementDictionary.Add(name, typeof(keyref));
        }

        /// <summary>
        /// Reports the default content model; the subclasses return the same value.
        /// </summary>
        Xml.Schema.Linq.ContentModelEntity Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }

    /// <summary>
    /// Concrete wrapper that inherits every accessor from elementType. It re-implements IXMetaData
    /// so that SchemaName reports "topLevelElement" while the element dictionary still comes from
    /// the base class.
    /// </summary>
    public class topLevelElement : elementType, Xml.Schema.Linq.IXMetaData {
        /// <summary>
        /// The generic ToXTypedElement overload takes the target type directly, so no cast follows,
        /// unlike the base operator.
        /// </summary>
        public static explicit operator topLevelElement (linq::XElement xe) {
            return Xml.Schema.Linq.XTypedServices.ToXTypedElement<topLevelElement>(xe, LinqToXsdTypeManager.Instance);
        }

        public topLevelElement() {
        }

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return global::System.Xml.Linq.XName.Get("topLevelElement", "http://www.w3.org/2001/XMLSchema");
            }
        }

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.SchemaOrigin Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.ILinqToXsdTypeManager Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// The generic clone helper keeps the copy's runtime type as topLevelElement.
        /// </summary>
        public override Xml.Schema.Linq.XTypedElement Clone() {
            return Xml.Schema.Linq.XTypedServices.CloneXTypedElement<topLevelElement>(this);
        }

        Xml.Schema.Linq.ContentModelEntity Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }

    /// <summary>
    /// The local counterpart of topLevelElement: same inherited accessors, but it reports
    /// "localElement" as its schema name.
    /// </summary>
    public class localElement : elementType, Xml.Schema.Linq.IXMetaData {
        public static explicit operator localElement (linq::XElement xe) {
            // Uses the generic conversion, as topLevelElement does.
            return Xml.Schema.Linq.XTypedServices.ToXTypedElement<localElement>(xe, LinqToXsdTypeManager.Instance);
        }

        public localElement() {
        }

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName Xml.Schema.Linq.IXMetaData.SchemaName {
            get {
                return global::System.Xml.Linq.XName.Get("localElement", "http://www.w3.org/2001/XMLSchema");
            }
        }

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.SchemaOrigin Xml.Schema.Linq.IXMetaData.TypeOrigin {
            get {
                return Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }

        [diagnostics::DebuggerBrowsable(diagnostics::DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.ILinqToXsdTypeManager Xml.Schema.Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Clones as localElement, keeping the concrete type of the copy.
        /// </summary>
        public override Xml.Schema.Linq.XTypedElement Clone() {
            return Xml.Schema.Linq.XTypedServices.CloneXTypedElement<localElement>(this);
        }

        Xml.Schema.Linq.ContentModelEntity Xml.Schema.Linq.IXMetaData.GetContentModel() {
            return Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
