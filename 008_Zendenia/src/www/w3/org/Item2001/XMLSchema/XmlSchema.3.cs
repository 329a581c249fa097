namespace www.w3.org.Item2001.XMLSchema {
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.Diagnostics;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using Xml.Schema.Linq;
    using Enumerable = System.Linq.Enumerable;
    
    /// <summary>
    /// <para>Original Schema: http://www.w3.org/2001/XMLSchema</para>
    /// <para>XSD to C# code generation was done by LINQ to XSD - http://linqtoxsd.codeplex.com/. </para>
    /// </summary>
    public class union : XTypedElement, IXMetaData {
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<localSimpleType> simpleTypeField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, global::System.Type> localElementDictionary = new Dictionary<XName, global::System.Type>();
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        /// <summary>
        /// Initializes a new instance of the union class from an existing XTypedElement element.
        /// </summary>
        /// <param name="xe">A XTypedElement object to serve as the basis for the new union instance.</param>
        public static explicit operator union(global::System.Xml.Linq.XElement xe) {
            // The element is wrapped using the shared type manager, which decides which typed
            // class is bound to it.
            return XTypedServices.ToXTypedElement<union>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// The dictionary has to be filled before any instance reads LocalElementsDictionary, and
        /// the static constructor guarantees that it runs before first use. The sequence fixes the
        /// child order as annotation first, then simpleType.
        /// </summary>
        static union() {
            // Each name is added only once; Dictionary.Add throws on a duplicate key, so this must
            // run exactly once per type, as the static constructor ensures.
            BuildElementDictionary();
            // The element names and namespace here must match those used in BuildElementDictionary
            // and in the property accessors, or children would not map to their typed classes.
            contentModel = new SequenceContentModelEntity(new ContentModelEntity[] {
                        new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema")),
                        new NamedContentModelEntity(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"))});
        }
        
        /// <summary>
        /// Initializes a new instance of the <c>union</c> class.
        /// </summary>
        public union() {}
        
        /// <summary>
        /// Gets or sets the annotation element.
        /// </summary>
        public annotation annotation {
            get {
                // At most one annotation child is expected here, in line with the content model
                // above.
                XElement e = GetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                return ((annotation)(e));
            }
            set {
                // SetElement places the child according to the sequence content model, which keeps
                // the annotation ahead of any simpleType children.
                SetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// <para>Gets or sets represented XSD element's simpleType.
        /// If you don't need the whole list you can set it to null and set the correct value afterwards.</para>
        /// <para>The list returned by the property is a read-only list. In order to add element to property list you should use union.simpleType.Add(child).</para>
        /// </summary>
        public IList<localSimpleType> simpleType {
            get {
                // The list is created lazily and bound to this element, so it stays a live view
                // over the simpleType children rather than a separate copy.
                if ((this.simpleTypeField == null)) {
                    this.simpleTypeField = new XTypedList<localSimpleType>(
                            this, LinqToXsdTypeManager.Instance, XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.simpleTypeField;
            }
            set {
                // Setting null only drops the cached wrapper; the next get builds a fresh list
                // over whatever children the element still holds.
                if ((value == null)) {
                    this.simpleTypeField = null;
                }
                else {
                    // On the first assignment the list is created from the given values. Later
                    // assignments replace the contents of the existing bound list, so earlier
                    // references to the list stay attached to this element.
                    if ((this.simpleTypeField == null)) {
                        this.simpleTypeField = XTypedList<localSimpleType>.Initialize(
                                this, LinqToXsdTypeManager.Instance, value, XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else {
                        XTypedServices.SetList(this.simpleTypeField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Gets or sets represented XSD attribute's memberTypes.
        /// </summary>
        public IList<global::System.Xml.XmlQualifiedName> memberTypes {
            get {
                XAttribute a = Attribute(XName.Get("memberTypes", ""));
                // memberTypes is stored as one whitespace-separated attribute, and each entry is
                // parsed as a QName. For example, "xs:string xs:int" yields two qualified names.
                return XTypedServices.ParseListValue<global::System.Xml.XmlQualifiedName>(a, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
            set {
                // The list is written back as a single attribute value using the QName datatype
                // for each item.
                SetListAttribute(XName.Get("memberTypes", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
        }
        
        /// <summary>
        /// Gets or sets represented XSD attribute's id.
        /// </summary>
        public string id {
            get {
                XAttribute a = Attribute(XName.Get("id", ""));
                // The value is read through the ID datatype, so it has to have the form of an
                // NCName.
                return XTypedServices.ParseValue<string>(a, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set {
                SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, global::System.Type> IXMetaData.LocalElementsDictionary {
            get {
                // This returns the shared static map, so all instances of the type see the same
                // child-name-to-type mapping.
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("union", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                // Element marks a global schema element, as opposed to the Fragment origin used by
                // openAttrs and annotated.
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
        /// Saves the content of the represented XML to the specified file.
        /// </summary>
        public void Save(string xmlFile) {
            // The untyped XElement is what gets written, so the output is the same XML this typed
            // wrapper edits.
            XTypedServices.Save(xmlFile, this.Untyped);
        }
        
        /// <summary>
        /// Saves the content of the represented XML to the specified TextWriter.
        /// </summary>
        public void Save(global::System.IO.TextWriter tw) {
            XTypedServices.Save(tw, this.Untyped);
        }
        
        /// <summary>
        /// Saves the content of the represented XML to the specified XmlWriter.
        /// </summary>
        public void Save(global::System.Xml.XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }
        
        /// <summary>
        /// Creates a new <c>union</c> instance from the specified file.
        /// </summary>
        public static union Load(string xmlFile) {
            // Parsing goes through the typed services, so the root element has to be a union in
            // the XML Schema namespace to bind to this class.
            return XTypedServices.Load<union>(xmlFile);
        }
        
        /// <summary>
        /// Creates a new <c>union</c> instance from the specified TextReader.
        /// </summary>
        public static union Load(global::System.IO.TextReader xmlFile) {
            return XTypedServices.Load<union>(xmlFile);
        }
        
        /// <summary>
        /// Creates a new <c>union</c> instance from the specified XML string.
        /// </summary>
        public static union Parse(string xml) {
            return XTypedServices.Parse<union>(xml);
        }
        
        /// <summary>
        /// Creates a new subtree representing the same content as the original.
        /// </summary>
        /// <returns>A new subtree representing the same content.</returns>
        public override XTypedElement Clone() {
            // The clone is a new subtree, so changes to it do not affect this instance.
            return XTypedServices.CloneXTypedElement<union>(this);
        }
        
        /// <summary>
        /// This maps each child element name to the typed class it is wrapped in when read through
        /// this union, and it is keyed by the namespace-qualified name.
        /// </summary>
        static void BuildElementDictionary() {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"), typeof(localSimpleType));
        }
        
        ContentModelEntity IXMetaData.GetContentModel() {
            return contentModel;
        }
    }
    
    /// <summary>
    /// <para>Original Schema: http://www.w3.org/2001/XMLSchema</para>
    /// <para>XSD to C# code generation was done by LINQ to XSD - http://linqtoxsd.codeplex.com/. </para>
    /// </summary>
    public class totalDigits : XTypedElement, IXMetaData {
        
        /// <summary>
        /// Initializes a new instance of the totalDigits class from an existing XTypedElement element.
        /// </summary>
        /// <param name="xe">A XTypedElement object to serve as the basis for the new totalDigits instance.</param>
        public static explicit operator totalDigits(global::System.Xml.Linq.XElement xe) {
            return XTypedServices.ToXTypedElement<totalDigits>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Initializes a new instance of the <c>totalDigits</c> class.
        /// </summary>
        public totalDigits() {}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("totalDigits", "http://www.w3.org/2001/XMLSchema");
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
        /// Saves the content of the represented XML to the specified file.
        /// </summary>
        public void Save(string xmlFile) {
            XTypedServices.Save(xmlFile, this.Untyped);
        }
        
        /// <summary>
        /// Saves the content of the represented XML to the specified TextWriter.
        /// </summary>
        public void Save(global::System.IO.TextWriter tw) {
            XTypedServices.Save(tw, this.Untyped);
        }
        
        /// <summary>
        /// Saves the content of the represented XML to the specified XmlWriter.
        /// </summary>
        public void Save(global::System.Xml.XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }
        
        /// <summary>
        /// Creates a new <c>totalDigits</c> instance from the specified file.
        /// </summary>
        public static totalDigits Load(string xmlFile) {
            return XTypedServices.Load<totalDigits>(xmlFile);
        }
        
        /// <summary>
        /// Creates a new <c>totalDigits</c> instance from the specified TextReader.
        /// </summary>
        public static totalDigits Load(global::System.IO.TextReader xmlFile) {
            return XTypedServices.Load<totalDigits>(xmlFile);
        }
        
        /// <summary>
        /// Creates a new <c>totalDigits</c> instance from the specified XML string.
        /// </summary>
        public static totalDigits Parse(string xml) {
            return XTypedServices.Parse<totalDigits>(xml);
        }
        
        /// <summary>
        /// Creates a new subtree representing the same content as the original.
        /// </summary>
        /// <returns>A new subtree representing the same content.</returns>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement<totalDigits>(this);
        }
        
        ContentModelEntity IXMetaData.GetContentModel() {
            // Default means no child elements are modelled, so only attributes and text are
            // handled for this element.
            return ContentModelEntity.Default;
        }
    }
    
    /// <summary>
    /// <para>Original Schema: http://www.w3.org/2001/XMLSchema</para>
    /// <para>XSD to C# code generation was done by LINQ to XSD - http://linqtoxsd.codeplex.com/. </para>
    /// </summary>
    public class whiteSpace : XTypedElement, IXMetaData {
        
        /// <summary>
        /// Initializes a new instance of the whiteSpace class from an existing XTypedElement element.
        /// </summary>
        /// <param name="xe">A XTypedElement object to serve as the basis for the new whiteSpace instance.</param>
        public static explicit operator whiteSpace(global::System.Xml.Linq.XElement xe) {
            return XTypedServices.ToXTypedElement<whiteSpace>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Initializes a new instance of the <c>whiteSpace</c> class.
        /// </summary>
        public whiteSpace() {}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("whiteSpace", "http://www.w3.org/2001/XMLSchema");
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
        /// Saves the content of the represented XML to the specified file.
        /// </summary>
        public void Save(string xmlFile) {
            XTypedServices.Save(xmlFile, this.Untyped);
        }
        
        /// <summary>
        /// Saves the content of the represented XML to the specified TextWriter.
        /// </summary>
        public void Save(global::System.IO.TextWriter tw) {
            XTypedServices.Save(tw, this.Untyped);
        }
        
        /// <summary>
        /// Saves the content of the represented XML to the specified XmlWriter.
        /// </summary>
        public void Save(global::System.Xml.XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }
        
        /// <summary>
        /// Creates a new <c>whiteSpace</c> instance from the specified file.
        /// </summary>
        public static whiteSpace Load(string xmlFile) {
            return XTypedServices.Load<whiteSpace>(xmlFile);
        }
        
        /// <summary>
        /// Creates a new <c>whiteSpace</c> instance from the specified TextReader.
        /// </summary>
        public static whiteSpace Load(global::System.IO.TextReader xmlFile) {
            return XTypedServices.Load<whiteSpace>(xmlFile);
        }
        
        /// <summary>
        /// Creates a new <c>whiteSpace</c> instance from the specified XML string.
        /// </summary>
        public static whiteSpace Parse(string xml) {
            return XTypedServices.Parse<whiteSpace>(xml);
        }
        
        /// <summary>
        /// Creates a new subtree representing the same content as the original.
        /// </summary>
        /// <returns>A new subtree representing the same content.</returns>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement<whiteSpace>(this);
        }
        
        ContentModelEntity IXMetaData.GetContentModel() {
            // Default means no child elements are modelled for this element.
            return ContentModelEntity.Default;
        }
    }
    
    /// <summary>
    /// <para>Original Schema: http://www.w3.org/2001/XMLSchema</para>
    /// <para>XSD to C# code generation was done by LINQ to XSD - http://linqtoxsd.codeplex.com/. </para>
    /// </summary>
    public class pattern : XTypedElement, IXMetaData {
        
        /// <summary>
        /// Initializes a new instance of the pattern class from an existing XTypedElement element.
        /// </summary>
        /// <param name="xe">A XTypedElement object to serve as the basis for the new pattern instance.</param>
        public static explicit operator pattern(global::System.Xml.Linq.XElement xe) {
            return XTypedServices.ToXTypedElement<pattern>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Initializes a new instance of the <c>pattern</c> class.
        /// </summary>
        public pattern() {}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("pattern", "http://www.w3.org/2001/XMLSchema");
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
        /// Saves the content of the represented XML to the specified file.
        /// </summary>
        public void Save(string xmlFile) {
            XTypedServices.Save(xmlFile, this.Untyped);
        }
        
        /// <summary>
        /// Saves the content of the represented XML to the specified TextWriter.
        /// </summary>
        public void Save(global::System.IO.TextWriter tw) {
            XTypedServices.Save(tw, this.Untyped);
        }
        
        /// <summary>
        /// Saves the content of the represented XML to the specified XmlWriter.
        /// </summary>
        public void Save(global::System.Xml.XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }
        
        /// <summary>
        /// Creates a new <c>pattern</c> instance from the specified file.
        /// </summary>
        public static pattern Load(string xmlFile) {
            return XTypedServices.Load<pattern>(xmlFile);
        }
        
        /// <summary>
        /// Creates a new <c>pattern</c> instance from the specified TextReader.
        /// </summary>
        public static pattern Load(global::System.IO.TextReader xmlFile) {
            return XTypedServices.Load<pattern>(xmlFile);
        }
        
        /// <summary>
        /// Creates a new <c>pattern</c> instance from the specified XML string.
        /// </summary>
        public static pattern Parse(string xml) {
            return XTypedServices.Parse<pattern>(xml);
        }
        
        /// <summary>
        /// Creates a new subtree representing the same content as the original.
        /// </summary>
        /// <returns>A new subtree representing the same content.</returns>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement<pattern>(this);
        }
        
        ContentModelEntity IXMetaData.GetContentModel() {
            // Default means no child elements are modelled for this element.
            return ContentModelEntity.Default;
        }
        
        /// <summary>
        /// Gets or sets represented XSD attribute's value.
        /// </summary>
        public string value {
            get {
                XAttribute a = Attribute(XName.Get("value", ""));
                return a.Value;
            }
            set {
                // The value is written as a plain xs:string, so a regular expression is stored
                // verbatim with no whitespace collapsing.
                SetAttribute(XName.Get("value", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
            }
        }
    }
    
    /// <summary>
    /// <para>Original Schema: http://www.w3.org/2001/XMLSchema</para>
    /// <para>XSD to C# code generation was done by LINQ to XSD - http://linqtoxsd.codeplex.com/. </para>
    /// </summary>
    public class openAttrs : XTypedElement, IXMetaData {
        
        /// <summary>
        /// Initializes a new instance of the openAttrs class from an existing XTypedElement element.
        /// </summary>
        /// <param name="xe">A XTypedElement object to serve as the basis for the new openAttrs instance.</param>
        public static explicit operator openAttrs(global::System.Xml.Linq.XElement xe) {
            return XTypedServices.ToXTypedElement<openAttrs>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Initializes a new instance of the <c>openAttrs</c> class.
        /// </summary>
        public openAttrs() {}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("openAttrs", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                // Fragment marks a type that other typed classes reuse as a base, not one that
                // stands as a document root element. This is why this class has no Save, Load or
                // Parse members.
                return SchemaOrigin.Fragment;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Creates a new subtree representing the same content as the original.
        /// </summary>
        /// <returns>A new subtree representing the same content.</returns>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement<openAttrs>(this);
        }
        
        ContentModelEntity IXMetaData.GetContentModel() {
            // Default means no child elements are modelled at this level.
            return ContentModelEntity.Default;
        }
    }
    
    /// <summary>
    /// <para>Original Schema: http://www.w3.org/2001/XMLSchema</para>
    /// <para>XSD to C# code generation was done by LINQ to XSD - http://linqtoxsd.codeplex.com/. </para>
    /// </summary>
    public class annotated : openAttrs, IXMetaData {
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, global::System.Type> localElementDictionary = new Dictionary<XName, global::System.Type>();

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        /// <summary>
        /// Initializes a new instance of the annotated class from an existing XTypedElement element.
        /// </summary>
        /// <param name="xe">A XTypedElement object to serve as the basis for the new annotated instance.</param>
        public static explicit operator annotated(global::System.Xml.Linq.XElement xe) {
            return XTypedServices.ToXTypedElement<annotated>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// This class keeps its own static dictionary and content model, separate from the ones in
        /// union, even though both list annotation.
        /// </summary>
        static annotated() {
            BuildElementDictionary();
            // Only annotation is declared as a child, so types derived from annotated contribute
            // the remainder of their own content models.
            contentModel = new SequenceContentModelEntity(new ContentModelEntity[] {
                        new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"))});
        }
        
        /// <summary>
        /// Initializes a new instance of the <c>annotated</c> class.
        /// </summary>
        public annotated() {}
        
        /// <summary>
        /// Gets or sets the annotation element.
        /// </summary>
        public annotation annotation {
            get {
                XElement e = GetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                return ((annotation)(e));
            }
            set {
                SetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// Gets or sets represented XSD attribute's id.
        /// </summary>
        public string id {
            get {
                XAttribute a = Attribute(XName.Get("id", ""));
                return XTypedServices.ParseValue<string>(a, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set {
                SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, global::System.Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("annotated", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Fragment;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Creates a new subtree representing the same content as the original.
        /// </summary>
        /// <returns>A new subtree representing the same content.</returns>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement<annotated>(this);
        }
        
        static void BuildElementDictionary() {
            // Add throws if the same name is added twice, so this must run only from the static
            // constructor.
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
        }
        
        ContentModelEntity IXMetaData.GetContentModel() {
            return contentModel;
        }
    }
    
    /// <summary>
    /// <para>Original Schema: http://www.w3.org/2001/XMLSchema</para>
    /// <para>XSD to C# code generation was done by LINQ to XSD - http://linqtoxsd.codeplex.com/. </para>
    /// </summary>
    public sealed class formChoice {
        
        /// <summary>
        /// The private constructor keeps this a holder for the static TypeDefinition validator, so
        /// it cannot be instantiated.
        /// </summary>
        private formChoice() {}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition =  new  AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken),  null);
    }

    /// <summary>
    /// <para>Original Schema: http://www.w3.org/2001/XMLSchema</para>
    /// <para>XSD to C# code generation was done by LINQ to XSD - http://linqtoxsd.codeplex.com/. </para>
    /// </summary>
    public sealed class reducedDerivationControl {
        
        /// <summary>
        /// This class only holds the static validator and is not meant to be instantiated.
        /// </summary>
        private reducedDerivationControl() {}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition =  new  AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken),  null);
    }

    /// <summary>
    /// <para>Original Schema: http://www.w3.org/2001/XMLSchema</para>
    /// <para>XSD to C# code generation was done by LINQ to XSD - http://linqtoxsd.codeplex.com/. </para>
    /// </summary>
    public sealed class derivationSet {
        
        /// <summary>
        /// This class only holds the static validator and is not meant to be instantiated.
        /// </summary>
        private derivationSet() {}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new UnionSimpleTypeValidator(
            XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyAtomicType), null, 
            new SimpleTypeValidator[] {
                new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Token), new RestrictionFacets(RestrictionFlags.Enumeration, new object[] { "#all" }, 0, 0, null, null, 0, null, null, 0, null, 0, XmlSchemaWhiteSpace.Collapse)),
                new ListSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken), null, new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken),  null))});
    }

    /// <summary>
    /// <para>Original Schema: http://www.w3.org/2001/XMLSchema</para>
    /// <para>XSD to C# code generation was done by LINQ to XSD - http://linqtoxsd.codeplex.com/. </para>
    /// </summary>
    public sealed class typeDerivationControl {
        
        /// <summary>
        /// This class only holds the static validator and is not meant to be instantiated.
        /// </summary>
        private typeDerivationControl() {}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition =  new  AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken),  null);
    }

    /// <summary>
    /// <para>Original Schema: http://www.w3.org/2001/XMLSchema</para>
    /// <para>XSD to C# code generation was done by LINQ to XSD - http://linqtoxsd.codeplex.com/. </para>
    /// </summary>
    public sealed class fullDerivationSet {
        
        /// <summary>
        /// This class only holds the static validator and is not meant to be instantiated.
        /// </summary>
        private fullDerivationSet() {}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new UnionSimpleTypeValidator(
            XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyAtomicType), null, 
            new SimpleTypeValidator[] {
                new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Token), new RestrictionFacets(RestrictionFlags.Enumeration, new object[] { "#all" }, 0, 0, null, null, 0, null, null, 0, null, 0, XmlSchemaWhiteSpace.Collapse)),
                new ListSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken), null, new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken),  null))});
    }

    /// <summary>
    /// <para>Original Schema: http://www.w3.org/2001/XMLSchema</para>
    /// <para>XSD to C# code generation was done by LINQ to XSD - http://linqtoxsd.codeplex.com/. </para>
    /// </summary>
    public sealed class allNNI {
        
        /// <summary>
        /// This class only holds the static validator and is not meant to be instantiated.
        /// </summary>
        private allNNI() {}
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new UnionSimpleTypeValidator(
            XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyAtomicType), null, 
            new SimpleTypeValidator[] {
                new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NonNegativeInteger),  null),
                new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken), new RestrictionFacets(RestrictionFlags.Enumeration, new object[] { "unbounded" }, 0, 0, null, null, 0, null, null, 0, null, 0, XmlSchemaWhiteSpace.Collapse))});
    }
}
