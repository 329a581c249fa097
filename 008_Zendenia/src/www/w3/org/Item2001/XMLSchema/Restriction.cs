/*
 * Wraps an XML Schema restriction element as a typed object over an underlying XElement. It
 * exposes an optional annotation and simpleType child, twelve facet child lists such as
 * minInclusive, length, enumeration and pattern, and the base and id attributes. Each facet list
 * is an XTypedList bound to this element and one child name, cached in its own instance field, so
 * the first access builds it and later gets reuse it. A static constructor fills the shared
 * child-name-to-type map once, and the IXMetaData members expose it to the LINQ to XSD runtime
 * along with the schema name and type manager.
 */
namespace www.w3.org.Item2001.XMLSchema {
    using System.Xml.Schema;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using System;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Linq;
    using System.IO;
    using Xml.Schema.Linq;
    
    
    public class restriction : XTypedElement, IXMetaData {
        
        /// <summary>
        /// These fields cache the facet list wrappers, one per facet name. Each stays null until
        /// its property is first read or assigned, and only ever holds a list bound to this
        /// instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<minExclusive> minExclusiveField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<minInclusive> minInclusiveField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<maxExclusive> maxExclusiveField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<maxInclusive> maxInclusiveField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<totalDigits> totalDigitsField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<fractionDigits> fractionDigitsField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<length> lengthField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<minLength> minLengthField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<maxLength> maxLengthField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<enumeration> enumerationField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<whiteSpace> whiteSpaceField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<pattern> patternField;
        
        /// <summary>
        /// Static and shared by all instances. BuildElementDictionary puts fourteen entries in it
        /// once, from the static constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
        
        /// <summary>
        /// Wraps the given XElement in place through the shared type manager instead of copying it
        /// into a new element.
        /// </summary>
        public static explicit operator restriction(XElement xe) {
            return XTypedServices.ToXTypedElement<restriction>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once, before first use of the type, so the map is complete before any instance or
        /// the runtime reads it.
        /// </summary>
        static restriction() {
            BuildElementDictionary();
        }
        
        /// <summary>
        /// Finds the child by its qualified name in the XML Schema namespace, and the cast converts
        /// it to the annotation wrapper type.
        /// </summary>
        public annotation annotation {
            get {
                XElement xe = GetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                return ((annotation)(xe));
            }
            set {
                this.SetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// simpleType maps to localSimpleType both here and in BuildElementDictionary, so the
        /// property cast and the runtime map agree on the wrapper type.
        /// </summary>
        public localSimpleType simpleType {
            get {
                XElement xe = GetElement(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"));
                return ((localSimpleType)(xe));
            }
            set {
                this.SetElement(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// Every facet list below follows the same pattern. Get builds a new XTypedList over this
        /// element for the xs:minExclusive name when the cache is null, then returns the cache. Set
        /// has three branches: null resets the cache; non-null with an empty cache goes through
        /// Initialize; non-null with a cache present passes the items to SetList. For example, a
        /// get followed by assigning a two-item list takes the SetList branch because the get
        /// filled the cache, while an assignment with no prior get takes Initialize.
        /// </summary>
        public IList<minExclusive> minExclusive {
            get {
                if ((this.minExclusiveField == null)) {
                    this.minExclusiveField = new XTypedList<minExclusive>(this, LinqToXsdTypeManager.Instance, XName.Get("minExclusive", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.minExclusiveField;
            }
            set {
                // Only the cached field is reset here. The next get constructs a fresh wrapper
                // over the same element and name.
                if ((value == null)) {
                    this.minExclusiveField = null;
                }
                else {
                    // This branch runs when no get has happened yet or after a null assignment,
                    // and Initialize creates the wrapper together with the given items.
                    if ((this.minExclusiveField == null)) {
                        this.minExclusiveField = XTypedList<minExclusive>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("minExclusive", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        // The field is not reassigned here, so a list reference returned earlier
                        // by the getter is still the same object as the cache.
                        XTypedServices.SetList(this.minExclusiveField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lazy cache and three-way setter as minExclusive, bound to xs:minInclusive children.
        /// </summary>
        public IList<minInclusive> minInclusive {
            get {
                if ((this.minInclusiveField == null)) {
                    this.minInclusiveField = new XTypedList<minInclusive>(this, LinqToXsdTypeManager.Instance, XName.Get("minInclusive", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.minInclusiveField;
            }
            set {
                if ((value == null)) {
                    this.minInclusiveField = null;
                }
                else {
                    if ((this.minInclusiveField == null)) {
                        this.minInclusiveField = XTypedList<minInclusive>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("minInclusive", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.minInclusiveField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern, bound to xs:maxExclusive children.
        /// </summary>
        public IList<maxExclusive> maxExclusive {
            get {
                if ((this.maxExclusiveField == null)) {
                    this.maxExclusiveField = new XTypedList<maxExclusive>(this, LinqToXsdTypeManager.Instance, XName.Get("maxExclusive", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.maxExclusiveField;
            }
            set {
                if ((value == null)) {
                    this.maxExclusiveField = null;
                }
                else {
                    if ((this.maxExclusiveField == null)) {
                        this.maxExclusiveField = XTypedList<maxExclusive>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("maxExclusive", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.maxExclusiveField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern, bound to xs:maxInclusive children.
        /// </summary>
        public IList<maxInclusive> maxInclusive {
            get {
                if ((this.maxInclusiveField == null)) {
                    this.maxInclusiveField = new XTypedList<maxInclusive>(this, LinqToXsdTypeManager.Instance, XName.Get("maxInclusive", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.maxInclusiveField;
            }
            set {
                if ((value == null)) {
                    this.maxInclusiveField = null;
                }
                else {
                    if ((this.maxInclusiveField == null)) {
                        this.maxInclusiveField = XTypedList<maxInclusive>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("maxInclusive", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.maxInclusiveField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern, bound to xs:totalDigits children. Each facet keeps its own cache field, so
        /// reading one list never builds another.
        /// </summary>
        public IList<totalDigits> totalDigits {
            get {
                if ((this.totalDigitsField == null)) {
                    this.totalDigitsField = new XTypedList<totalDigits>(this, LinqToXsdTypeManager.Instance, XName.Get("totalDigits", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.totalDigitsField;
            }
            set {
                if ((value == null)) {
                    this.totalDigitsField = null;
                }
                else {
                    if ((this.totalDigitsField == null)) {
                        this.totalDigitsField = XTypedList<totalDigits>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("totalDigits", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.totalDigitsField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern, bound to xs:fractionDigits children.
        /// </summary>
        public IList<fractionDigits> fractionDigits {
            get {
                if ((this.fractionDigitsField == null)) {
                    this.fractionDigitsField = new XTypedList<fractionDigits>(this, LinqToXsdTypeManager.Instance, XName.Get("fractionDigits", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.fractionDigitsField;
            }
            set {
                if ((value == null)) {
                    this.fractionDigitsField = null;
                }
                else {
                    if ((this.fractionDigitsField == null)) {
                        this.fractionDigitsField = XTypedList<fractionDigits>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("fractionDigits", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.fractionDigitsField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern, bound to xs:length children. The property name matches the facet element
        /// and its wrapper type, not a count.
        /// </summary>
        public IList<length> length {
            get {
                if ((this.lengthField == null)) {
                    this.lengthField = new XTypedList<length>(this, LinqToXsdTypeManager.Instance, XName.Get("length", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.lengthField;
            }
            set {
                if ((value == null)) {
                    this.lengthField = null;
                }
                else {
                    if ((this.lengthField == null)) {
                        this.lengthField = XTypedList<length>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("length", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.lengthField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern, bound to xs:minLength children.
        /// </summary>
        public IList<minLength> minLength {
            get {
                if ((this.minLengthField == null)) {
                    this.minLengthField = new XTypedList<minLength>(this, LinqToXsdTypeManager.Instance, XName.Get("minLength", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.minLengthField;
            }
            set {
                if ((value == null)) {
                    this.minLengthField = null;
                }
                else {
                    if ((this.minLengthField == null)) {
                        this.minLengthField = XTypedList<minLength>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("minLength", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.minLengthField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern, bound to xs:maxLength children.
        /// </summary>
        public IList<maxLength> maxLength {
            get {
                if ((this.maxLengthField == null)) {
                    this.maxLengthField = new XTypedList<maxLength>(this, LinqToXsdTypeManager.Instance, XName.Get("maxLength", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.maxLengthField;
            }
            set {
                if ((value == null)) {
                    this.maxLengthField = null;
                }
                else {
                    if ((this.maxLengthField == null)) {
                        this.maxLengthField = XTypedList<maxLength>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("maxLength", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.maxLengthField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern, bound to xs:enumeration children.
        /// </summary>
        public IList<enumeration> enumeration {
            get {
                if ((this.enumerationField == null)) {
                    this.enumerationField = new XTypedList<enumeration>(this, LinqToXsdTypeManager.Instance, XName.Get("enumeration", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.enumerationField;
            }
            set {
                if ((value == null)) {
                    this.enumerationField = null;
                }
                else {
                    if ((this.enumerationField == null)) {
                        this.enumerationField = XTypedList<enumeration>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("enumeration", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.enumerationField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern, bound to xs:whiteSpace children.
        /// </summary>
        public IList<whiteSpace> whiteSpace {
            get {
                if ((this.whiteSpaceField == null)) {
                    this.whiteSpaceField = new XTypedList<whiteSpace>(this, LinqToXsdTypeManager.Instance, XName.Get("whiteSpace", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.whiteSpaceField;
            }
            set {
                if ((value == null)) {
                    this.whiteSpaceField = null;
                }
                else {
                    if ((this.whiteSpaceField == null)) {
                        this.whiteSpaceField = XTypedList<whiteSpace>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("whiteSpace", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.whiteSpaceField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern, bound to xs:pattern children. This is the last of the twelve cached facet
        /// lists.
        /// </summary>
        public IList<pattern> pattern {
            get {
                if ((this.patternField == null)) {
                    this.patternField = new XTypedList<pattern>(this, LinqToXsdTypeManager.Instance, XName.Get("pattern", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.patternField;
            }
            set {
                if ((value == null)) {
                    this.patternField = null;
                }
                else {
                    if ((this.patternField == null)) {
                        this.patternField = XTypedList<pattern>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("pattern", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.patternField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// The @ prefix escapes the C# keyword. In XML the attribute is named base, has no
        /// namespace, and is read and written through the built-in xs:QName datatype.
        /// </summary>
        public System.Xml.XmlQualifiedName @base {
            get {
                XAttribute xa = Attribute(XName.Get("base", ""));
                return XTypedServices.ParseValue<System.Xml.XmlQualifiedName>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
            set {
                SetAttribute(XName.Get("base", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
        }
        
        /// <summary>
        /// Unqualified id attribute, converted both ways through the built-in xs:ID datatype.
        /// </summary>
        public string id {
            get {
                XAttribute xa = Attribute(XName.Get("id", ""));
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set {
                SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }
        
        /// <summary>
        /// Hands the runtime the shared static map, so every instance reports the same fourteen
        /// name-to-type entries.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// The qualified element name this class stands for: restriction in the XML Schema
        /// namespace.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("restriction", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        /// <summary>
        /// Marks this type as coming from an element declaration, the same origin the list class
        /// reports.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Element;
            }
        }
        
        /// <summary>
        /// Always the singleton type manager, the same one the conversion operator and the facet
        /// lists use.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Each overload writes Untyped, the wrapped XElement, including any changes made through
        /// the properties.
        /// </summary>
        public void Save(string xmlFile) {
            XTypedServices.Save(xmlFile, Untyped);
        }
        
        public void Save(TextWriter tw) {
            XTypedServices.Save(tw, Untyped);
        }
        
        public void Save(XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, Untyped);
        }
        
        /// <summary>
        /// Static factories that read a file, a reader or a string and return the root as a
        /// restriction wrapper.
        /// </summary>
        public static restriction Load(string xmlFile) {
            return XTypedServices.Load<restriction>(xmlFile);
        }
        
        public static restriction Load(TextReader xmlFile) {
            return XTypedServices.Load<restriction>(xmlFile);
        }
        
        public static restriction Parse(string xml) {
            return XTypedServices.Parse<restriction>(xml);
        }
        
        /// <summary>
        /// Copies through the library helper and returns the copy as the base type, so callers cast
        /// it back to restriction.
        /// </summary>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement<restriction>(this);
        }
        
        /// <summary>
        /// Registers one entry per typed child property. Each name must appear only once, since
        /// Dictionary.Add throws on a repeated key.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"), typeof(localSimpleType));
            localElementDictionary.Add(XName.Get("minExclusive", "http://www.w3.org/2001/XMLSchema"), typeof(minExclusive));
            localElementDictionary.Add(XName.Get("minInclusive", "http://www.w3.org/2001/XMLSchema"), typeof(minInclusive));
            localElementDictionary.Add(XName.Get("maxExclusive", "http://www.w3.org/2001/XMLSchema"), typeof(maxExclusive));
            localElementDictionary.Add(XName.Get("maxInclusive", "http://www.w3.org/2001/XMLSchema"), typeof(maxInclusive));
            localElementDictionary.Add(XName.Get("totalDigits", "http://www.w3.org/2001/XMLSchema"), typeof(totalDigits));
            localElementDictionary.Add(XName.Get("fractionDigits", "http://www.w3.org/2001/XMLSchema"), typeof(fractionDigits));
            localElementDictionary.Add(XName.Get("length", "http://www.w3.org/2001/XMLSchema"), typeof(length));
            localElementDictionary.Add(XName.Get("minLength", "http://www.w3.org/2001/XMLSchema"), typeof(minLength));
            localElementDictionary.Add(XName.Get("maxLength", "http://www.w3.org/2001/XMLSchema"), typeof(maxLength));
            localElementDictionary.Add(XName.Get("enumeration", "http://www.w3.org/2001/XMLSchema"), typeof(enumeration));
            localElementDictionary.Add(XName.Get("whiteSpace", "http://www.w3.org/2001/XMLSchema"), typeof(whiteSpace));
            localElementDictionary.Add(XName.Get("pattern", "http://www.w3.org/2001/XMLSchema"), typeof(pattern));
        }
        
        /// <summary>
        /// Returns the library's Default content model. Unlike list, this class builds no sequence
        /// of its children.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel() {
            return ContentModelEntity.Default;
        }
    }
}
#pragma warning restore 1591
