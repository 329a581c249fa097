/*
 * Wraps an XML Schema extension element as a typed object over its XElement, extending annotated.
 * Single child particles (group, all, choice, sequence, anyAttribute) are read and written by
 * qualified name in the XML Schema namespace through GetElement and SetElement. Repeated attribute
 * and attributeGroup children go through lazily built typed lists tied to this element, and the
 * base attribute is handled as a QName. A static constructor fills one shared name-to-type table,
 * which the IXMetaData members expose along with the schema name and type manager so the typed-XML
 * runtime can map child elements to their wrapper classes.
 */
namespace www.w3.org.Item2001.XMLSchema {
    using System.Xml.Schema;
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using Linq = Xml.Schema.Linq;
    using System.Xml;
    using System.Collections;
    using System.Collections.Generic;
    using System.Xml.Linq;

    
    public class extensionType : annotated, Linq.IXMetaData {
        
        /// <summary>
        /// Cached list view over the attribute children; it is null until the getter first builds
        /// it, and again after the setter is given null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Linq.XTypedList<attributeType> attributeField;
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private Linq.XTypedList<attributeGroupRef> attributeGroupField;
        
        /// <summary>
        /// Shared by all instances; it is filled once in the static constructor and handed out
        /// through LocalElementsDictionary.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;

        /// <summary>
        /// Turns a raw XElement into an extensionType using this assembly's type manager, which
        /// lets callers write (extensionType)someElement.
        /// </summary>
        public static explicit operator extensionType(XElement xe) {
            return Linq.XTypedServices.ToXTypedElement<extensionType>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Runs before the type is first used, so the table exists before any instance's metadata
        /// is read; the dictionary must be created before BuildElementDictionary adds to it.
        /// </summary>
        static extensionType() {
            localElementDictionary = new Dictionary<XName, Type>();
            BuildElementDictionary();
        }
        
        public extensionType() {
        }
        
        /// <summary>
        /// Each particle property looks up the child by name and converts it through the child
        /// type's explicit operator; the setter passes the value to SetElement under the same name.
        /// </summary>
        public groupRef group {
            get {
                XElement xe = this.GetElement(XName.Get("group", "http://www.w3.org/2001/XMLSchema"));
                return ((groupRef)(xe));
            }
            set {
                this.SetElement(XName.Get("group", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        public all all {
            get {
                XElement xe = this.GetElement(XName.Get("all", "http://www.w3.org/2001/XMLSchema"));
                return ((all)(xe));
            }
            set {
                this.SetElement(XName.Get("all", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        public choice choice {
            get {
                XElement xe = this.GetElement(XName.Get("choice", "http://www.w3.org/2001/XMLSchema"));
                return ((choice)(xe));
            }
            set {
                this.SetElement(XName.Get("choice", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        public sequence sequence {
            get {
                XElement xe = this.GetElement(XName.Get("sequence", "http://www.w3.org/2001/XMLSchema"));
                return ((sequence)(xe));
            }
            set {
                this.SetElement(XName.Get("sequence", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// Once created, the same list object is returned on every read, so changes made to it act
        /// on this element's attribute children.
        /// </summary>
        public IList<attributeType> attribute {
            get {
                if ((this.attributeField == null)) {
                    this.attributeField = new Linq.XTypedList<attributeType>(
                        this, LinqToXsdTypeManager.Instance, XName.Get("attribute", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.attributeField;
            }
            // A null value only drops the cached list. Otherwise, the first assignment builds a
            // list from the value with Initialize, and later assignments replace the existing
            // list's contents through SetList.
            set {
				if (value == null) {
					this.attributeField = null;
				}
				else {
                	if ((this.attributeField == null)) {
                    this.attributeField = Linq.XTypedList<attributeType>.Initialize(
                        this, LinqToXsdTypeManager.Instance, value, XName.Get("attribute", "http://www.w3.org/2001/XMLSchema"));
                	}
                	else {
                    Linq.XTypedServices.SetList<attributeType>(this.attributeField, value);
					}
				}
            }
        }
        
        public IList<attributeGroupRef> attributeGroup {
            get {
                if ((this.attributeGroupField == null)) {
                    this.attributeGroupField = new Linq.XTypedList<attributeGroupRef>(
                        this, LinqToXsdTypeManager.Instance, XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.attributeGroupField;
            }
            set {
				if (value == null) {
					this.attributeGroupField = null;
				}
				else {
                	if ((this.attributeGroupField == null)) {
                    this.attributeGroupField = Linq.XTypedList<attributeGroupRef>.Initialize(
                        this, LinqToXsdTypeManager.Instance, value, XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"));
                	}
                	else {
                    Linq.XTypedServices.SetList<attributeGroupRef>(this.attributeGroupField, value);
					}
				}
            }
        }
        
        public anyAttribute anyAttribute {
            get {
                XElement xe = this.GetElement(XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema"));
                return ((anyAttribute)(xe));
            }
            set {
                this.SetElement(XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// Reads the unqualified base attribute and parses it with the built-in QName datatype; the
        /// setter writes it back using the same datatype.
        /// </summary>
        public System.Xml.XmlQualifiedName @base {
            get {
                XAttribute attr = this.Attribute(XName.Get("base", ""));
                return Linq.XTypedServices.ParseValue<System.Xml.XmlQualifiedName>(attr, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.QName).Datatype);
            }
            set {
                this.SetAttribute(XName.Get("base", ""), value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.QName).Datatype);
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> Linq.IXMetaData.LocalElementsDictionary {
            get {
                return localElementDictionary;
            }
        }

        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName Linq.IXMetaData.SchemaName {
            get {
                return XName.Get("extensionType", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Linq.SchemaOrigin Linq.IXMetaData.TypeOrigin {
            get {
                return Linq.SchemaOrigin.Fragment;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Linq.ILinqToXsdTypeManager Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Clones through the generic helper with extensionType as the type argument, so the copy
        /// has this concrete type; subclasses override this method to keep their own type.
        /// </summary>
        public override Linq.XTypedElement Clone() {
            return Linq.XTypedServices.CloneXTypedElement<extensionType>(this);
        }
        
        /// <summary>
        /// Maps each child element name to the wrapper type that reading it should produce, with
        /// annotation listed alongside the content children. Dictionary.Add throws on a repeated
        /// key, so each name may appear only once.
        /// </summary>
        private static void BuildElementDictionary() {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(XName.Get("group", "http://www.w3.org/2001/XMLSchema"), typeof(groupRef));
            localElementDictionary.Add(XName.Get("all", "http://www.w3.org/2001/XMLSchema"), typeof(all));
            localElementDictionary.Add(XName.Get("choice", "http://www.w3.org/2001/XMLSchema"), typeof(choice));
            localElementDictionary.Add(XName.Get("sequence", "http://www.w3.org/2001/XMLSchema"), typeof(sequence));
            localElementDictionary.Add(XName.Get("attribute", "http://www.w3.org/2001/XMLSchema"), typeof(attributeType));
            localElementDictionary.Add(XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"), typeof(attributeGroupRef));
            localElementDictionary.Add(XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema"), typeof(anyAttribute));
        }

        Linq.ContentModelEntity Linq.IXMetaData.GetContentModel() {
            return Linq.ContentModelEntity.Default;
        }
    }
}
