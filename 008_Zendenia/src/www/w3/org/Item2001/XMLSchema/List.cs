/*
 * Wraps an XML Schema list element as a typed object over an underlying XElement. Callers read and
 * write its optional annotation and simpleType children, and its itemType and id attributes,
 * through properties instead of raw XML. A static constructor fills a shared name-to-type map and
 * a content model once per type. The IXMetaData members hand these to the LINQ to XSD runtime.
 * Instances come from the explicit XElement conversion or from Load and Parse, and Save writes the
 * wrapped element back out.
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
    
    
    public class list : XTypedElement, IXMetaData {
        
        /// <summary>
        /// Shared by every instance. It maps each child element name handled here to the CLR type
        /// that child is wrapped as, and the static constructor fills it exactly once.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary = new Dictionary<XName, Type>();
        
        /// <summary>
        /// Sequence model built in the static constructor, with annotation first and then
        /// simpleType. It is returned to the runtime through GetContentModel and shared by all
        /// instances.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;
        
        /// <summary>
        /// Wraps the given XElement rather than building a new element, using the shared type
        /// manager singleton for type lookups.
        /// </summary>
        public static explicit operator list(XElement xe) {
            return XTypedServices.ToXTypedElement<list>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs once, before the type is first used, so the map and the model are ready before any
        /// instance or the runtime asks for them. BuildElementDictionary uses Add, so running it a
        /// second time would throw on the duplicate keys.
        /// </summary>
        static list() {
            BuildElementDictionary();
            contentModel = new SequenceContentModelEntity(new ContentModelEntity[] {
                        new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema")),
                        new NamedContentModelEntity(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"))});
        }
        
        /// <summary>
        /// Looks the child up by its namespace-qualified name, and the cast turns the found element
        /// into the annotation wrapper type.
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
        /// This attribute has no namespace. It is parsed and written through the built-in xs:QName
        /// datatype, so the value is a qualified name rather than plain text.
        /// </summary>
        public System.Xml.XmlQualifiedName itemType {
            get {
                XAttribute xa = Attribute(XName.Get("itemType", ""));
                return XTypedServices.ParseValue<System.Xml.XmlQualifiedName>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
            set {
                SetAttribute(XName.Get("itemType", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
        }
        
        /// <summary>
        /// Both directions go through the built-in xs:ID datatype.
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
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName {
            get {
                return XName.Get("list", "http://www.w3.org/2001/XMLSchema");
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
        /// Each Save overload writes Untyped, the XElement this wrapper sits on, so the output is
        /// the current state of that element.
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
        
        public static list Load(string xmlFile) {
            return XTypedServices.Load<list>(xmlFile);
        }
        
        public static list Load(TextReader xmlFile) {
            return XTypedServices.Load<list>(xmlFile);
        }
        
        public static list Parse(string xml) {
            return XTypedServices.Parse<list>(xml);
        }
        
        /// <summary>
        /// Copies through the library helper and returns the copy typed as the base class, so
        /// callers cast it back to list.
        /// </summary>
        public override XTypedElement Clone() {
            return XTypedServices.CloneXTypedElement<list>(this);
        }
        
        private static void BuildElementDictionary() {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"), typeof(localSimpleType));
        }
        
        /// <summary>
        /// Returns the single static sequence model, not a copy per instance.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel() {
            return contentModel;
        }
    }
}
#pragma warning restore 1591
