/*
 * Typed wrappers over LINQ to XML elements for five XML Schema elements: keyref, notation,
 * appinfo, documentation and annotation. Each class derives from XTypedElement and reads and
 * writes its children and attributes through base-class helpers. Each class also has an explicit
 * operator that turns a raw XElement into its own type by passing it to XTypedServices with the
 * shared LinqToXsdTypeManager instance. Static constructors build metadata once per class: a map
 * from child element names to wrapper types, a content model or a finite-state machine, in
 * whatever mix that class needs. The explicit IXMetaData members expose this metadata. keyref and
 * notation hold an annotation child, and annotation holds lists of appinfo and documentation
 * children, which links the classes into one tree.
 */
namespace www.w3.org.Item2001.XMLSchema {
    using System.Diagnostics;
    using System.IO;
    using System.Xml.Linq;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Schema;
    using System.Xml;
    using Xml.Schema.Linq;
    
    
    /// <summary>
    /// Wraps a keyref element whose children are declared in the order annotation, selector, field,
    /// and whose unqualified attributes are refer, name and id.
    /// </summary>
    public class keyref : XTypedElement, IXMetaData {
        
        /// <summary>
        /// Cached typed list over the field children; it is built on the first read of the field
        /// property and dropped when null is assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<field> fieldField;
        
        /// <summary>
        /// Shared by every keyref instance; maps each allowed child element name to the wrapper
        /// type that represents it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Shared sequence model naming the three child elements in declared order; GetContentModel
        /// returns it.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        /// <summary>
        /// Lets a plain XElement be cast to keyref. The getters below use the same kind of cast to
        /// turn a child XElement into its typed wrapper.
        /// </summary>
        public static explicit operator keyref(XElement xe) {
            return XTypedServices.ToXTypedElement<keyref>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once, before keyref is first used, and fills both static fields.
        /// </summary>
        static keyref() {
            // The dictionary must exist before BuildElementDictionary runs, because that method
            // calls Add on it and would fail on a null reference.
            localElementDictionary = new Dictionary<XName, System.Type>();
            BuildElementDictionary();
            // The entities are listed in document order, so the sequence records that annotation
            // comes before selector and selector comes before field.
            contentModel = new SequenceContentModelEntity(new ContentModelEntity[] {
                        new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema")),
                        new NamedContentModelEntity(XName.Get("selector", "http://www.w3.org/2001/XMLSchema")),
                        new NamedContentModelEntity(XName.Get("field", "http://www.w3.org/2001/XMLSchema"))});
        }
        
        /// <summary>
        ///						A reference to an annotation.
        /// </summary>
        public annotation annotation {
            // Looks up the annotation child by its qualified name in the XML Schema namespace,
            // then casts it through the annotation explicit operator.
            get {
                XElement xe = GetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                return ((annotation)(xe));
            }
            set {
                // Stores the given wrapper as the annotation child element under the same
                // qualified name the getter reads.
                SetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// Follows the same pattern as annotation: the single selector child, read by name and cast
        /// to the selector wrapper.
        /// </summary>
        public selector selector {
            get {
                XElement xe = GetElement(XName.Get("selector", "http://www.w3.org/2001/XMLSchema"));
                return ((selector)(xe));
            }
            set {
                SetElement(XName.Get("selector", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// Typed list over the field children, bound to this element and the field element name in
        /// the XML Schema namespace.
        /// </summary>
        public IList<field> field {
            get {
                // Built lazily, and after that the same list object is returned on every read
                // until null is assigned.
                if ((this.fieldField == null)) {
                    this.fieldField = new XTypedList<field>(this, LinqToXsdTypeManager.Instance, XName.Get("field", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.fieldField;
            }
            set {
                // Assigning null drops only the cached list object; a later read constructs a new
                // list bound to the field name.
                if ((value == null)) {
                    this.fieldField = null;
                }
                else {
                    // With no cached list yet, Initialize builds one from the supplied items;
                    // otherwise SetList applies them to the existing list, so the cached object
                    // stays the same.
                    if ((this.fieldField == null)) {
                        this.fieldField = XTypedList<field>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("field", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.fieldField, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///						The name of the key being referenced.
        /// </summary>
        public XmlQualifiedName refer {
            // Reads the unqualified refer attribute and parses its text with the built-in QName
            // datatype, which yields an XmlQualifiedName.
            get {
                XAttribute attr = Attribute(XName.Get("refer", ""));
                return XTypedServices.ParseValue<System.Xml.XmlQualifiedName>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
            set {
                // Writes refer with the same QName datatype the getter parses with, so both
                // directions agree on the format.
                SetAttribute(XName.Get("refer", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
        }
        
        /// <summary>
        ///						Gives the name of this key reference.
        ///						It is an NCName.
        /// </summary>
        public string name {
            get {
                XAttribute attr = Attribute(XName.Get("name", ""));
                // The name attribute is parsed with the built-in NCName datatype and returned as a
                // string.
                return XTypedServices.ParseValue<string>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName).Datatype);
            }
            set {
                // Written back with the NCName datatype, the same one the getter uses.
                SetAttribute(XName.Get("name", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName).Datatype);
            }
        }
        
        /// <summary>
        ///						Unique id value for this element.  Used for various notational purposes.
        /// </summary>
        public string id {
            get {
                XAttribute attr = Attribute(XName.Get("id", ""));
                // The id attribute uses the built-in ID datatype in both the getter and the
                // setter.
                return XTypedServices.ParseValue<string>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set {
                SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }
        
        /// <summary>
        /// Hands the shared child-name map to the library through the interface only, so it stays
        /// off the public surface of keyref.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                // The qualified name this wrapper stands for: keyref in the XML Schema namespace.
                return XName.Get("keyref", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                // Reports that this wrapper comes from an element declaration.
                return SchemaOrigin.Element;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                // Every class in this namespace returns the same LinqToXsdTypeManager instance,
                // which is also the one passed to the casts and lists.
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Each Save overload writes Untyped, the underlying XElement, to its target: a file path,
        /// a TextWriter or an XmlWriter.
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
        /// Load and Parse read XML from a file path, a reader or a string and return it typed as
        /// keyref.
        /// </summary>
        public static keyref Load(string xmlFile) {
            return XTypedServices.Load<keyref>(xmlFile);
        }
        
        public static keyref Load(TextReader xmlFile) {
            return XTypedServices.Load<keyref>(xmlFile);
        }
        
        public static keyref Parse(string xml) {
            return XTypedServices.Parse<keyref>(xml);
        }
        
        /// <summary>
        /// Clone delegates the copy to XTypedServices; the result is typed as XTypedElement and
        /// needs a cast back to keyref.
        /// </summary>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        /// Called only from the static constructor, after the dictionary exists. Adding a name
        /// twice would make Dictionary.Add throw, so each child name is registered once.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(XName.Get("selector", "http://www.w3.org/2001/XMLSchema"), typeof(selector));
            localElementDictionary.Add(XName.Get("field", "http://www.w3.org/2001/XMLSchema"), typeof(field));
        }
        
        /// <summary>
        /// Returns the shared sequence model built in the static constructor.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel() {
            return contentModel;
        }
    }
    
    /// <summary>
    ///						This type is used for elements that constitute a notation
    ///						declaration.  Such element information items have a target
    ///						namespace, a {name}, an optional {system identifier} and an
    ///						optional {public identifier}.  They may have an 'id'
    ///						attribute, optionally
    ///						an element information item among their [children] and
    ///						optionally attribute information items in their [attributes]
    ///						in namespaces other than the schema namespace.
    /// </summary>
    public class notation : XTypedElement, IXMetaData {
        
        /// <summary>
        /// Maps the one allowed child name, annotation, to its wrapper type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// A sequence that holds only the annotation entity.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        /// <summary>
        /// Casts an XElement to notation through XTypedServices, in the same way as the other
        /// wrappers.
        /// </summary>
        public static explicit operator notation(XElement xe) {
            return XTypedServices.ToXTypedElement<notation>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Creates the dictionary before filling it, then builds the one-entry sequence model.
        /// </summary>
        static notation() {
            localElementDictionary = new Dictionary<XName, System.Type>();
            BuildElementDictionary();
            contentModel = new SequenceContentModelEntity(new ContentModelEntity[] {
                        new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"))});
        }
        
        public annotation annotation {
            get {
                // Reads the annotation child by qualified name and casts it through the annotation
                // explicit operator.
                XElement xe = GetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                return ((annotation)(xe));
            }
            set {
                SetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        ///						The name by which you will refer to this notation, of type
        ///						NCName.
        /// </summary>
        public string name {
            get {
                XAttribute attr = Attribute(XName.Get("name", ""));
                // Parsed with the built-in NCName datatype.
                return XTypedServices.ParseValue<string>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName).Datatype);
            }
            set {
                SetAttribute(XName.Get("name", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName).Datatype);
            }
        }
        
        /// <summary>
        ///						The public identifier of the notation.
        /// </summary>
        public string @public {
            // public is a C# keyword, so the property needs the @ prefix; the attribute itself is
            // named public and is parsed with the token datatype.
            get {
                XAttribute attr = Attribute(XName.Get("public", ""));
                return XTypedServices.ParseValue<string>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Token).Datatype);
            }
            set {
                SetAttribute(XName.Get("public", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Token).Datatype);
            }
        }
        
        /// <summary>
        ///						The system identifier of the notation, if any. Unless other
        ///						informaton is available, the value of this attribute should be
        ///						used by a processor to identify the notation.
        /// </summary>
        public System.Uri system {
            get {
                XAttribute attr = Attribute(XName.Get("system", ""));
                // Parses the system attribute with the anyURI datatype into a System.Uri; the
                // setter writes it with the same datatype.
                return XTypedServices.ParseValue<System.Uri>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
            set {
                SetAttribute(XName.Get("system", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
        }
        
        /// <summary>
        ///						Unique id value for this element.  Used for various notational purposes.
        /// </summary>
        public string id {
            get {
                XAttribute attr = Attribute(XName.Get("id", ""));
                // The id attribute uses the built-in ID datatype, as in keyref.
                return XTypedServices.ParseValue<string>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set {
                SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                // The qualified name this wrapper stands for: notation in the XML Schema
                // namespace.
                return XName.Get("notation", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Element;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Writes the underlying XElement to the given file path; the two overloads after it take a
        /// TextWriter or an XmlWriter.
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
        /// Load and Parse return the document root typed as notation.
        /// </summary>
        public static notation Load(string xmlFile) {
            return XTypedServices.Load<notation>(xmlFile);
        }
        
        public static notation Load(TextReader xmlFile) {
            return XTypedServices.Load<notation>(xmlFile);
        }
        
        public static notation Parse(string xml) {
            return XTypedServices.Parse<notation>(xml);
        }
        
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        /// Registers annotation as the only known child of notation.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
        }
        
        /// <summary>
        /// Returns the one-entry sequence built in the static constructor.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel() {
            return contentModel;
        }
    }
    
    /// <summary>
    ///						This type is used to represent the contents of an 'appinfo'
    ///						element: a fragment of arbitrary XML intended for use by
    ///						automated processes involved
    ///						in the processing of the schema itself.  They have a
    ///						'source' attribute, and arbitrary contents.
    /// </summary>
    public class appinfo : XTypedElement, IXMetaData {
        
        /// <summary>
        /// State machine that validates the children of appinfo; this class has no child-name
        /// dictionary or content model. InitFSM builds it once.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static FSM validationStates;
        
        /// <summary>
        /// Casts an XElement to appinfo through XTypedServices with the shared type manager.
        /// </summary>
        public static explicit operator appinfo(XElement xe) {
            return XTypedServices.ToXTypedElement<appinfo>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// The static constructor only builds the validation states.
        /// </summary>
        static appinfo() {
            InitFSM();
        }
        
        /// <summary>
        ///						Unconstrained markup goes here.
        /// </summary>
        public IEnumerable<XElement> Any {
            get {
                // Returns the children matched by the default wildcard; no setter is declared, so
                // this property is read-only.
                return GetWildCards(WildCard.DefaultWildCard);
            }
        }
        
        /// <summary>
        ///						Specifies the URI of the annotation.
        /// </summary>
        public System.Uri source {
            get {
                XAttribute attr = Attribute(XName.Get("source", ""));
                // Parses the unqualified source attribute with the anyURI datatype into a
                // System.Uri.
                return XTypedServices.ParseValue<System.Uri>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
            set {
                SetAttribute(XName.Get("source", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                // The qualified name this wrapper stands for: appinfo in the XML Schema namespace.
                return XName.Get("appinfo", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Element;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Each Save overload writes the underlying XElement.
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
        /// Load and Parse return the document root typed as appinfo.
        /// </summary>
        public static appinfo Load(string xmlFile) {
            return XTypedServices.Load<appinfo>(xmlFile);
        }
        
        public static appinfo Load(TextReader xmlFile) {
            return XTypedServices.Load<appinfo>(xmlFile);
        }
        
        public static appinfo Parse(string xml) {
            return XTypedServices.Parse<appinfo>(xml);
        }
        
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        /// Returns the shared FSM built by InitFSM.
        /// </summary>
        FSM IXMetaData.GetValidationStates() {
            return validationStates;
        }
        
        /// <summary>
        /// Builds a one-state machine: state 1 is both the start state and the only accepting
        /// state, and it loops back to itself on any element matched by the ##any wildcard. For
        /// example, zero children end in state 1 and are accepted, and three elements take three
        /// loops from 1 back to 1 and are also accepted.
        /// </summary>
        private static void InitFSM() {
            Dictionary<int, Transitions> transitions = new Dictionary<int, Transitions>();
            // Key 1 is the state the transitions leave from; the target 1 in SingleTransition
            // keeps the machine in that same state.
            transitions.Add(1, new Transitions(new SingleTransition[] {
                        new SingleTransition(new WildCard("##any", "http://www.w3.org/2001/XMLSchema"), 1)}));
            // The first argument is the start state, and the set containing 1 lists the accepting
            // states.
            validationStates = new FSM(1, new Set<int>(1), transitions);
        }
    }
    
    /// <summary>
    ///						This type is used to represent the contents of a documentation
    ///						element.  The element allows for
    ///						a mixture of text and elements from outside the XML Schema
    ///						namespace.  In addition to the 'source' attribute for
    ///						providing an Internet locator for the intended source of the
    ///						information, it has the standard 'xml:lang' attribute.
    /// </summary>
    public class documentation : XTypedElement, IXMetaData {
        
        /// <summary>
        /// The validation state machine for documentation children, shared by all instances and
        /// built by InitFSM.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static FSM validationStates;
        
        /// <summary>
        /// Casts an XElement to documentation through XTypedServices with the shared type manager.
        /// </summary>
        public static explicit operator documentation(XElement xe) {
            return XTypedServices.ToXTypedElement<documentation>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// As with appinfo, only the validation states are built here.
        /// </summary>
        static documentation() {
            InitFSM();
        }
        
        /// <summary>
        ///						Unconstrained markup goes here.
        /// </summary>
        public IEnumerable<XElement> Any {
            get {
                // Returns the children matched by the default wildcard; the property is read-only.
                return GetWildCards(WildCard.DefaultWildCard);
            }
        }
        
        /// <summary>
        ///						Specifies the URI of the intended source of the documentation.
        /// </summary>
        public System.Uri source {
            get {
                XAttribute attr = Attribute(XName.Get("source", ""));
                // Parses the unqualified source attribute with the anyURI datatype.
                return XTypedServices.ParseValue<System.Uri>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
            set {
                SetAttribute(XName.Get("source", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
        }
        
        /// <summary>
        ///						This specifies the national language for the documentation.
        /// </summary>
        public object lang {
            get {
                // lang lives in the XML namespace, that is, it is xml:lang. Its type is a union,
                // so ParseUnionValue returns an object, using the lang type definition from the
                // generated xml namespace classes.
                XAttribute attr = Attribute(XName.Get("lang", "http://www.w3.org/XML/1998/namespace"));
                return XTypedServices.ParseUnionValue(attr, www.w3.org.XML.Item1998.@namespace.lang.TypeDefinition);
            }
            set {
                // SetUnionAttribute receives the value, the local name, this element, the
                // qualified name and the union type definition.
                SetUnionAttribute(value, "lang", this, XName.Get("lang", "http://www.w3.org/XML/1998/namespace"), www.w3.org.XML.Item1998.@namespace.lang.TypeDefinition);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                // The qualified name this wrapper stands for: documentation in the XML Schema
                // namespace.
                return XName.Get("documentation", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Element;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Each Save overload writes the underlying XElement.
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
        /// Load and Parse return the document root typed as documentation.
        /// </summary>
        public static documentation Load(string xmlFile) {
            return XTypedServices.Load<documentation>(xmlFile);
        }
        
        public static documentation Load(TextReader xmlFile) {
            return XTypedServices.Load<documentation>(xmlFile);
        }
        
        public static documentation Parse(string xml) {
            return XTypedServices.Parse<documentation>(xml);
        }
        
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        /// Returns the shared FSM built by InitFSM.
        /// </summary>
        FSM IXMetaData.GetValidationStates() {
            return validationStates;
        }
        
        /// <summary>
        /// The same one-state wildcard loop as in appinfo: any run of elements, including none,
        /// ends in the accepting state 1.
        /// </summary>
        private static void InitFSM() {
            Dictionary<int, Transitions> transitions = new Dictionary<int, Transitions>();
            transitions.Add(1, new Transitions(new SingleTransition[] {
                        new SingleTransition(new WildCard("##any", "http://www.w3.org/2001/XMLSchema"), 1)}));
            validationStates = new FSM(1, new Set<int>(1), transitions);
        }
    }
    
    /// <summary>
    ///						This type is used for annotating schemas, 
    ///						schema components and attribute groups.
    ///						It may have an attribute of 'id', and
    ///						allows any number of 'documentation' and 'appinfo' elements.
    /// </summary>
    public class annotation : XTypedElement, IXMetaData {
        
        /// <summary>
        /// Cached list over the appinfo children, created on first read and dropped when null is
        /// assigned.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<appinfo> appinfoField;
        
        /// <summary>
        /// Cached list over the documentation children, with the same lazy lifecycle as the appinfo
        /// list.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<documentation> documentationField;
        
        /// <summary>
        /// Maps appinfo and documentation to their wrapper types for the library.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Casts an XElement to annotation through XTypedServices; the annotation getters in keyref
        /// and notation go through this operator.
        /// </summary>
        public static explicit operator annotation(XElement xe) {
            return XTypedServices.ToXTypedElement<annotation>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Only the child-name map is built here; no content model or FSM is stored.
        /// </summary>
        static annotation() {
            localElementDictionary = new Dictionary<XName, System.Type>();
            BuildElementDictionary();
        }
        
        /// <summary>
        /// Lazy list over the appinfo children; null clears the cache, and other values go through
        /// Initialize or SetList, as with keyref.field.
        /// </summary>
        public IList<appinfo> appinfo {
            get {
                if ((this.appinfoField == null)) {
                    this.appinfoField = new XTypedList<appinfo>(this, LinqToXsdTypeManager.Instance, XName.Get("appinfo", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.appinfoField;
            }
            set {
                if ((value == null)) {
                    this.appinfoField = null;
                }
                else {
                    if ((this.appinfoField == null)) {
                        this.appinfoField = XTypedList<appinfo>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("appinfo", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.appinfoField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lazy pattern for the documentation children, bound to the documentation element
        /// name.
        /// </summary>
        public IList<documentation> documentation {
            get {
                if ((this.documentationField == null)) {
                    this.documentationField = new XTypedList<documentation>(this, LinqToXsdTypeManager.Instance, XName.Get("documentation", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.documentationField;
            }
            set {
                if ((value == null)) {
                    this.documentationField = null;
                }
                else {
                    if ((this.documentationField == null)) {
                        this.documentationField = XTypedList<documentation>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("documentation", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.documentationField, value);
                    }
                }
            }
        }
        
        /// <summary>
        ///						Unique id value for this element.  Used for various notational purposes.
        /// </summary>
        public string id {
            get {
                XAttribute attr = Attribute(XName.Get("id", ""));
                // The id attribute uses the built-in ID datatype.
                return XTypedServices.ParseValue<string>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set {
                SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                // The qualified name this wrapper stands for: annotation in the XML Schema
                // namespace.
                return XName.Get("annotation", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Element;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Each Save overload writes the underlying XElement.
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
        /// Load and Parse return the document root typed as annotation.
        /// </summary>
        public static annotation Load(string xmlFile) {
            return XTypedServices.Load<annotation>(xmlFile);
        }
        
        public static annotation Load(TextReader xmlFile) {
            return XTypedServices.Load<annotation>(xmlFile);
        }
        
        public static annotation Parse(string xml) {
            return XTypedServices.Parse<annotation>(xml);
        }
        
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement(this);
        }
        
        /// <summary>
        /// Registers appinfo and documentation, each under its qualified name in the XML Schema
        /// namespace.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(XName.Get("appinfo", "http://www.w3.org/2001/XMLSchema"), typeof(appinfo));
            localElementDictionary.Add(XName.Get("documentation", "http://www.w3.org/2001/XMLSchema"), typeof(documentation));
        }
        
        /// <summary>
        /// annotation stores no sequence of its own, so ContentModelEntity.Default is returned.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel() {
            return ContentModelEntity.Default;
        }
    }
}
