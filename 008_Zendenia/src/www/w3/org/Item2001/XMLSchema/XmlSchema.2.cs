/*
 * Wraps four XML Schema elements (redefine, import, selector and field) as typed classes over an
 * untyped XElement, so callers read and change children and attributes through properties while
 * the XML tree stays the only storage. Each class builds, once in its static constructor, a
 * dictionary from child element name to typed class, and hands it to the LinqToXsd runtime through
 * IXMetaData together with its content model, schema name and the shared type manager. Attribute
 * properties convert values through built-in XSD datatypes (anyURI, ID, token). Load, Parse, Save
 * and Clone all pass the underlying element to XTypedServices.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using Xml.Schema.Linq;

namespace www.w3.org.Item2001.XMLSchema
{
    /// <summary>
    /// Typed view of an XSD redefine element, which may hold any number of annotation, simpleType,
    /// complexType, group and attributeGroup children, each exposed as a list property. Unlike the
    /// other three classes here it keeps no content model field and reports
    /// ContentModelEntity.Default.
    /// </summary>
    public class redefine : XTypedElement, IXMetaData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<annotation> annotationField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<simpleType> simpleTypeField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<complexType> complexTypeField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<group> groupField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<attributeGroup> attributeGroupField;

        /// <summary>
        /// Shared by every redefine instance and filled once by the static constructor. The
        /// capacity of 1 is only a starting size, and the dictionary grows to hold the five entries
        /// added.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;

        /// <summary>
        /// Turns a plain XElement into a redefine by way of ToXTypedElement and the shared type
        /// manager. Getters in other classes use casts of this kind, as import.annotation does with
        /// (annotation)(xe).
        /// </summary>
        public static explicit operator redefine(XElement xe)
        {
            return XTypedServices.ToXTypedElement<redefine>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// The dictionary must be created before BuildElementDictionary runs, because that method
        /// calls Add on it and would fail on a null field. The runtime runs this constructor once,
        /// before the class is first used.
        /// </summary>
        static redefine()
        {
            localElementDictionary = new Dictionary<XName, Type>(1);
            BuildElementDictionary();
        }

        public redefine()
        {
        }

        /// <summary>
        /// Getter creates the list on first access, bound to this element and the qualified child
        /// name annotation in the XSD namespace, so the list works against children of that name.
        /// Later reads return the same cached list object.
        /// </summary>
        public IList<annotation> annotation
        {
            get
            {
                if ((this.annotationField == null))
                {
                    this.annotationField = new XTypedList<annotation>(this, LinqToXsdTypeManager.Instance, XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.annotationField;
            }
            // Setter has three cases. Null only clears the cached field. A first non-null value
            // builds the list with Initialize. Any later value goes through SetList on the
            // existing list. For example, assigning a two-item list while the field is null takes
            // the Initialize path, and assigning another list afterwards reuses that same object
            // through SetList.
            set
            {
                if ((value == null))
                {
                    this.annotationField = null;
                }
                else
                {
                    if ((this.annotationField == null))
                    {
                        this.annotationField = XTypedList<annotation>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList(this.annotationField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy-list pattern as annotation, keyed on the XSD simpleType child name.
        /// </summary>
        public IList<simpleType> simpleType
        {
            get
            {
                if ((this.simpleTypeField == null))
                {
                    this.simpleTypeField = new XTypedList<simpleType>(this, LinqToXsdTypeManager.Instance, XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.simpleTypeField;
            }
            // Null clears the cache, a first value goes through Initialize, and later values go
            // through SetList, as in the annotation setter.
            set
            {
                if ((value == null))
                {
                    this.simpleTypeField = null;
                }
                else
                {
                    if ((this.simpleTypeField == null))
                    {
                        this.simpleTypeField = XTypedList<simpleType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList(this.simpleTypeField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy-list pattern, keyed on the XSD complexType child name.
        /// </summary>
        public IList<complexType> complexType
        {
            get
            {
                if ((this.complexTypeField == null))
                {
                    this.complexTypeField = new XTypedList<complexType>(this, LinqToXsdTypeManager.Instance, XName.Get("complexType", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.complexTypeField;
            }
            // Same three-way assignment as the other list setters: null clears, Initialize on
            // first use, SetList afterwards.
            set
            {
                if ((value == null))
                {
                    this.complexTypeField = null;
                }
                else
                {
                    if ((this.complexTypeField == null))
                    {
                        this.complexTypeField = XTypedList<complexType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("complexType", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList(this.complexTypeField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy-list pattern, keyed on the XSD group child name.
        /// </summary>
        public IList<group> group
        {
            get
            {
                if ((this.groupField == null))
                {
                    this.groupField = new XTypedList<group>(this, LinqToXsdTypeManager.Instance, XName.Get("group", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.groupField;
            }
            // Same three-way assignment as the other list setters.
            set
            {
                if ((value == null))
                {
                    this.groupField = null;
                }
                else
                {
                    if ((this.groupField == null))
                    {
                        this.groupField = XTypedList<group>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("group", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList(this.groupField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy-list pattern, keyed on the XSD attributeGroup child name.
        /// </summary>
        public IList<attributeGroup> attributeGroup
        {
            get
            {
                if ((this.attributeGroupField == null))
                {
                    this.attributeGroupField = new XTypedList<attributeGroup>(this, LinqToXsdTypeManager.Instance, XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.attributeGroupField;
            }
            // Same three-way assignment as the other list setters.
            set
            {
                if ((value == null))
                {
                    this.attributeGroupField = null;
                }
                else
                {
                    if ((this.attributeGroupField == null))
                    {
                        this.attributeGroupField = XTypedList<attributeGroup>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList(this.attributeGroupField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the schemaLocation attribute. Its name has an empty namespace, so it matches the
        /// unqualified attribute and not one in the XSD namespace.
        /// </summary>
        public Uri schemaLocation
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("schemaLocation", ""));
                // The anyURI datatype tells ParseValue how to turn the attribute text into a Uri.
                return XTypedServices.ParseValue<Uri>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
            set
            {
                // Passing the anyURI datatype lets SetAttribute format the Uri under the same
                // rules that the getter uses to parse it.
                this.SetAttribute(XName.Get("schemaLocation", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
        }

        /// <summary>
        /// The id attribute is stored and read as a string, converted with the built-in XSD ID
        /// datatype.
        /// </summary>
        public string id
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("id", ""));
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }

        /// <summary>
        /// Returns the static dictionary, so every instance hands the runtime the same object. It
        /// maps the qualified name of each allowed child to its typed class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }

        /// <summary>
        /// Qualified name of the element this class stands for: redefine in the XSD namespace.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("redefine", "http://www.w3.org/2001/XMLSchema");
            }
        }

        /// <summary>
        /// Marks the class as generated from an element declaration.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Element;
            }
        }

        /// <summary>
        /// All four classes here report the same singleton manager that their casts and lists use.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Untyped is the underlying XElement. Saving writes that tree, so any change made through
        /// the properties is already in it.
        /// </summary>
        public void Save(string xmlFile)
        {
            XTypedServices.Save(xmlFile, this.Untyped);
        }

        public void Save(TextWriter tw)
        {
            XTypedServices.Save(tw, this.Untyped);
        }

        public void Save(XmlWriter xmlWriter)
        {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }

        /// <summary>
        /// Static factory that reads a file and returns the root as a redefine.
        /// </summary>
        public static redefine Load(string xmlFile)
        {
            return XTypedServices.Load<redefine>(xmlFile);
        }

        /// <summary>
        /// Same as the file overload, reading from a TextReader.
        /// </summary>
        public static redefine Load(TextReader xmlFile)
        {
            return XTypedServices.Load<redefine>(xmlFile);
        }

        /// <summary>
        /// Builds a redefine from XML text held in a string.
        /// </summary>
        public static redefine Parse(string xml)
        {
            return XTypedServices.Parse<redefine>(xml);
        }

        /// <summary>
        /// Declared to return XTypedElement, so callers cast the copy back to redefine.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement(this);
        }

        /// <summary>
        /// Fills the map that the runtime uses to pick a typed class for each child name.
        /// Dictionary.Add throws on a duplicate key, so each of the five names may be listed only
        /// once. The static constructor is its only caller.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"), typeof(simpleType));
            localElementDictionary.Add(XName.Get("complexType", "http://www.w3.org/2001/XMLSchema"), typeof(complexType));
            localElementDictionary.Add(XName.Get("group", "http://www.w3.org/2001/XMLSchema"), typeof(group));
            localElementDictionary.Add(XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"), typeof(attributeGroup));
        }

        /// <summary>
        /// Returns the library's default content model, not a sequence like the other three
        /// classes.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }

    /// <summary>
    /// Typed view of an XSD import element: an optional single annotation child plus the namespace,
    /// schemaLocation and id attributes.
    /// </summary>
    public class import : XTypedElement, IXMetaData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;

        /// <summary>
        /// Static content model shared by every import instance, built once in the static
        /// constructor.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;

        /// <summary>
        /// Converts a plain XElement into an import through the shared type manager.
        /// </summary>
        public static explicit operator import(XElement xe)
        {
            return XTypedServices.ToXTypedElement<import>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Order matters: the dictionary is created, then filled, and only then the content model
        /// is built. The model is a sequence with one named entry for the annotation child.
        /// </summary>
        static import()
        {
            localElementDictionary = new Dictionary<XName, Type>(1);
            BuildElementDictionary();
            contentModel = new SequenceContentModelEntity(new ContentModelEntity[] {
                        new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"))});
        }

        public import()
        {
        }

        /// <summary>
        /// A single child, not a list. The getter fetches the element by qualified name and the
        /// explicit cast wraps it as an annotation.
        /// </summary>
        public annotation annotation
        {
            get
            {
                XElement xe = this.GetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                return ((annotation)(xe));
            }
            set
            {
                // SetElement writes the given annotation under the XSD annotation name on this
                // element.
                this.SetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// The @ prefix allows the C# keyword namespace as a property name. The XML attribute
        /// itself is named namespace, with no namespace of its own, and its text is parsed with the
        /// anyURI datatype.
        /// </summary>
        public Uri @namespace
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("namespace", ""));
                return XTypedServices.ParseValue<Uri>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
            set
            {
                // Formats the Uri with the anyURI datatype when writing the attribute.
                this.SetAttribute(XName.Get("namespace", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
        }

        /// <summary>
        /// Same unqualified schemaLocation attribute and anyURI conversion as in redefine.
        /// </summary>
        public Uri schemaLocation
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("schemaLocation", ""));
                return XTypedServices.ParseValue<Uri>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("schemaLocation", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyUri).Datatype);
            }
        }

        /// <summary>
        /// id attribute read and written through the XSD ID datatype.
        /// </summary>
        public string id
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("id", ""));
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }

        /// <summary>
        /// Returns the one shared dictionary, which holds only the annotation mapping.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }

        /// <summary>
        /// Qualified name import in the XSD namespace.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("import", "http://www.w3.org/2001/XMLSchema");
            }
        }

        /// <summary>
        /// Element-origin class, as with redefine.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Element;
            }
        }

        /// <summary>
        /// Same singleton manager used throughout this namespace.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Writes the underlying XElement held in Untyped.
        /// </summary>
        public void Save(string xmlFile)
        {
            XTypedServices.Save(xmlFile, this.Untyped);
        }

        public void Save(TextWriter tw)
        {
            XTypedServices.Save(tw, this.Untyped);
        }

        public void Save(XmlWriter xmlWriter)
        {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }

        /// <summary>
        /// Reads a file and returns the root as an import.
        /// </summary>
        public static import Load(string xmlFile)
        {
            return XTypedServices.Load<import>(xmlFile);
        }

        /// <summary>
        /// TextReader overload of Load.
        /// </summary>
        public static import Load(TextReader xmlFile)
        {
            return XTypedServices.Load<import>(xmlFile);
        }

        /// <summary>
        /// Parses XML text into an import.
        /// </summary>
        public static import Parse(string xml)
        {
            return XTypedServices.Parse<import>(xml);
        }

        /// <summary>
        /// The copy comes back as XTypedElement and must be cast to import.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement(this);
        }

        /// <summary>
        /// One entry only, matching the one-entry content model built in the static constructor.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
        }

        /// <summary>
        /// Returns the sequence model built once in the static constructor, the same object for
        /// every instance.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
    }

    /// <summary>
    /// Typed view of an XSD selector element: an optional annotation child plus the xpath and id
    /// attributes.
    /// </summary>
    public class selector : XTypedElement, IXMetaData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;

        /// <summary>
        /// Converts a plain XElement into a selector through the shared type manager.
        /// </summary>
        public static explicit operator selector(XElement xe)
        {
            return XTypedServices.ToXTypedElement<selector>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// The dictionary is created and filled before the one-entry annotation sequence is
        /// assigned to contentModel.
        /// </summary>
        static selector()
        {
            localElementDictionary = new Dictionary<XName, Type>(1);
            BuildElementDictionary();
            contentModel = new SequenceContentModelEntity(new ContentModelEntity[] {
                        new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"))});
        }

        public selector()
        {
        }

        /// <summary>
        /// Single annotation child, fetched by qualified name and wrapped through the explicit
        /// cast.
        /// </summary>
        public annotation annotation
        {
            get
            {
                XElement xe = this.GetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                return ((annotation)(xe));
            }
            set
            {
                this.SetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// The xpath attribute is handled as plain text under the XSD token datatype. Nothing here
        /// evaluates or checks it as an XPath expression.
        /// </summary>
        public string xpath
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("xpath", ""));
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Token).Datatype);
            }
            set
            {
                // Writes the string through the token datatype, the same one the getter reads
                // with.
                this.SetAttribute(XName.Get("xpath", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Token).Datatype);
            }
        }

        /// <summary>
        /// id attribute converted with the XSD ID datatype.
        /// </summary>
        public string id
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("id", ""));
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }

        /// <summary>
        /// Shared static map holding only the annotation entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }

        /// <summary>
        /// Qualified name selector in the XSD namespace.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("selector", "http://www.w3.org/2001/XMLSchema");
            }
        }

        /// <summary>
        /// Element-origin class, as with the others here.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Element;
            }
        }

        /// <summary>
        /// Same singleton manager.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Writes the underlying XElement.
        /// </summary>
        public void Save(string xmlFile)
        {
            XTypedServices.Save(xmlFile, this.Untyped);
        }

        public void Save(TextWriter tw)
        {
            XTypedServices.Save(tw, this.Untyped);
        }

        public void Save(XmlWriter xmlWriter)
        {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }

        /// <summary>
        /// Reads a file and returns the root as a selector.
        /// </summary>
        public static selector Load(string xmlFile)
        {
            return XTypedServices.Load<selector>(xmlFile);
        }

        /// <summary>
        /// TextReader overload of Load.
        /// </summary>
        public static selector Load(TextReader xmlFile)
        {
            return XTypedServices.Load<selector>(xmlFile);
        }

        /// <summary>
        /// Parses XML text into a selector.
        /// </summary>
        public static selector Parse(string xml)
        {
            return XTypedServices.Parse<selector>(xml);
        }

        /// <summary>
        /// The result must be cast back to selector.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement(this);
        }

        /// <summary>
        /// Registers the one allowed child type.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
        }

        /// <summary>
        /// Returns the shared one-entry sequence model.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
    }

    /// <summary>
    /// Typed view of an XSD field element. Its members match selector in shape, differing only in
    /// class name and in the name returned by SchemaName.
    /// </summary>
    public class field : XTypedElement, IXMetaData
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, Type> localElementDictionary;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;

        /// <summary>
        /// Converts a plain XElement into a field through the shared type manager.
        /// </summary>
        public static explicit operator field(XElement xe)
        {
            return XTypedServices.ToXTypedElement<field>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Same order as the other static constructors: create the dictionary, fill it, then build
        /// the annotation sequence model.
        /// </summary>
        static field()
        {
            localElementDictionary = new Dictionary<XName, Type>(1);
            BuildElementDictionary();
            contentModel = new SequenceContentModelEntity(new ContentModelEntity[] {
                        new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"))});
        }

        public field()
        {
        }

        /// <summary>
        /// Single annotation child, fetched by qualified name and wrapped through the explicit
        /// cast.
        /// </summary>
        public annotation annotation
        {
            get
            {
                XElement xe = this.GetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"));
                return ((annotation)(xe));
            }
            set
            {
                this.SetElement(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// xpath read as token-typed text, not evaluated here.
        /// </summary>
        public string xpath
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("xpath", ""));
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Token).Datatype);
            }
            set
            {
                // Written through the same token datatype the getter uses.
                this.SetAttribute(XName.Get("xpath", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Token).Datatype);
            }
        }

        /// <summary>
        /// id attribute converted with the XSD ID datatype.
        /// </summary>
        public string id
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("id", ""));
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("id", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id).Datatype);
            }
        }

        /// <summary>
        /// Shared static map with only the annotation entry.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }

        /// <summary>
        /// Qualified name field in the XSD namespace, which is what sets this class apart from
        /// selector.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("field", "http://www.w3.org/2001/XMLSchema");
            }
        }

        /// <summary>
        /// Element-origin class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Element;
            }
        }

        /// <summary>
        /// Same singleton manager.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Writes the underlying XElement.
        /// </summary>
        public void Save(string xmlFile)
        {
            XTypedServices.Save(xmlFile, this.Untyped);
        }

        public void Save(TextWriter tw)
        {
            XTypedServices.Save(tw, this.Untyped);
        }

        public void Save(XmlWriter xmlWriter)
        {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }

        /// <summary>
        /// Reads a file and returns the root as a field.
        /// </summary>
        public static field Load(string xmlFile)
        {
            return XTypedServices.Load<field>(xmlFile);
        }

        /// <summary>
        /// TextReader overload of Load.
        /// </summary>
        public static field Load(TextReader xmlFile)
        {
            return XTypedServices.Load<field>(xmlFile);
        }

        /// <summary>
        /// Parses XML text into a field.
        /// </summary>
        public static field Parse(string xml)
        {
            return XTypedServices.Parse<field>(xml);
        }

        /// <summary>
        /// The result must be cast back to field.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement(this);
        }

        /// <summary>
        /// Registers the one allowed child type.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
        }

        /// <summary>
        /// Returns the shared one-entry sequence model.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
    }
}
