/*
 * Wraps XML Schema declaration elements (attribute and complexType forms, in the W3C XMLSchema
 * namespace) as typed objects over an underlying XElement, using the Xml.Schema.Linq runtime. Each
 * property reads or writes a child element or an unqualified attribute of that element, and
 * converts text through a built-in XSD simple type such as NCName, QName, NMTOKEN, boolean or
 * string. Static constructors fill per-class dictionaries that map child element names to wrapper
 * types; the IXMetaData members expose those dictionaries, a schema name and a content model to
 * LinqToXsdTypeManager.Instance. Explicit XElement casts and Clone both go through XTypedServices,
 * so the cast target decides which wrapper class is produced.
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
    /// Typed view of an attribute declaration element: optional annotation and simpleType children
    /// plus name, ref, type, use, default, fixed and form attributes. Its static dictionary and
    /// content model are shared by every instance and, through interface mapping, by
    /// topLevelAttribute.
    /// </summary>
    public class attributeType : annotated, IXMetaData
    {


        /// <summary>
        /// Initializer for &lt;%BlockName%&gt; for use in object construction
        /// </summary>
        public static explicit operator attributeType(XElement xe)
        {
            // The generic overload fixes the result type to attributeType, so the element becomes
            // this wrapper whatever its own name is.
            return XTypedServices.ToXTypedElement<attributeType>(xe, LinqToXsdTypeManager.Instance);
        }


        /// <summary>
        /// Fallback for the use getter, so an element with no use attribute reads as "optional"
        /// instead of an empty value.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static string useDefaultValue = "optional";
        /// <summary>
        /// Child element name to wrapper type map, filled once by BuildElementDictionary. Its field
        /// initializer runs before the static constructor body, so the dictionary exists when the
        /// Add calls happen.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, System.Type> localElementDictionary = new Dictionary<XName, System.Type>();
        /// <summary>
        /// Null until the static constructor assigns it; GetContentModel hands out this single
        /// shared instance.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel;

        /// <summary>
        /// Runs once per AppDomain before first use of the type. The dictionary must be filled here
        /// and only here, because a second BuildElementDictionary call would throw on the duplicate
        /// keys.
        /// </summary>
        static attributeType()
        {
            BuildElementDictionary();
            // Order matters: annotation first, then simpleType, matching the two keys placed in
            // the dictionary just above.
            contentModel = new SequenceContentModelEntity(
                                new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema")),
                                new NamedContentModelEntity(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema")));
        }

        /// <summary>
        /// Starts an empty wrapper; the element it wraps is set up by the base class, not here.
        /// </summary>
        public attributeType() { }

        /// <summary>
        /// Gets and sets the XML representation of &lt;%ElementName%&gt;/@simpleType
        /// </summary>
        public localSimpleType simpleType
        {
            get
            {
                // Looks the child up by its namespace-qualified name; an unqualified "simpleType"
                // would not match an XSD child.
                XElement xe = this.GetElement(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"));
                
                // The cast runs localSimpleType's explicit operator, which turns the child
                // XElement into its typed wrapper.
                return (localSimpleType)xe;
            }
            set
            {
                this.SetElement(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of the attribute &lt;%ElementName%&gt;/@name/
        /// </summary>
        public string name
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("name", ""));
                // Attribute names are looked up with an empty namespace because XSD attributes on
                // schema elements are unqualified; the value is parsed as NCName.
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("name", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName).Datatype);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of the attribute &lt;%ElementName%&gt;/@ref/
        /// </summary>
        public System.Xml.XmlQualifiedName @ref
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("ref", ""));
                // Parsed as a QName, so the prefix in the text is resolved to a namespace and
                // returned as an XmlQualifiedName, e.g. "xs:string" yields the XMLSchema namespace
                // plus local name "string".
                return XTypedServices.ParseValue<System.Xml.XmlQualifiedName>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("ref", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of the attribute &lt;%ElementName%&gt;/@type/
        /// </summary>
        public System.Xml.XmlQualifiedName type
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("type", ""));
                // Same QName parsing as ref; a declaration would normally carry either ref or
                // type, but this getter does not check that.
                return XTypedServices.ParseValue<System.Xml.XmlQualifiedName>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("type", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of the attribute &lt;%ElementName%&gt;/@use/
        /// </summary>
        public string use
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("use", ""));
                // The third argument supplies useDefaultValue, so an absent use attribute reads as
                // "optional" while a present one is parsed as NMTOKEN.
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken).Datatype, attributeType.useDefaultValue);
            }
            set
            {
                // The setter writes whatever string it is given as NMTOKEN text; it does not
                // restrict the value to particular words.
                this.SetAttribute(XName.Get("use", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken).Datatype);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of the attribute &lt;%ElementName%&gt;/@default/
        /// </summary>
        public string @default
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("default", ""));
                // Plain string datatype: the text comes back as written, with no default when the
                // attribute is absent.
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("default", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of the attribute &lt;%ElementName%&gt;/@fixed/
        /// </summary>
        public string @fixed
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("fixed", ""));
                // Same string handling as default; both may be set at once through these setters,
                // as nothing here forbids it.
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("fixed", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of the attribute &lt;%ElementName%&gt;/@form/
        /// </summary>
        public string form
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("form", ""));
                // Parsed as NMTOKEN with no fallback, unlike use, so an absent form attribute
                // yields the parser's empty result rather than a word.
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("form", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken).Datatype);
            }
        }

        /// <summary>
        /// Lets the runtime map a child element name to the wrapper type it should build, e.g.
        /// "simpleType" to localSimpleType.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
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
                // Names the schema construct this class models; topLevelAttribute returns a
                // different name through its own reimplementation.
                return XName.Get("attribute", "http://www.w3.org/2001/XMLSchema");
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                // Returned unchanged by every class here; the enum member it maps to is not named
                // in the code.
                return (SchemaOrigin)3;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                // All wrapper classes here answer with the same singleton manager used by their
                // explicit casts.
                return LinqToXsdTypeManager.Instance;
            }
        }

        public override XTypedElement Clone()
        {
            // Copies through XTypedServices with the concrete type argument, so the copy is again
            // an attributeType.
            return XTypedServices.CloneXTypedElement<attributeType>(this);
        }

        private static void BuildElementDictionary()
        {
            // Only two keys are registered; a child named anything else is not mapped to a wrapper
            // type by this dictionary.
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"), typeof(localSimpleType));}

        ContentModelEntity IXMetaData.GetContentModel()
        {
            // Returns the annotation-then-simpleType sequence built in the static constructor.
            return contentModel;
        }
    }

    /// <summary>
    /// Reimplements IXMetaData to report its own schema name, origin, manager and content model;
    /// LocalElementsDictionary is not declared here, so the interface keeps using attributeType's
    /// dictionary and all the element and attribute properties are inherited.
    /// </summary>
    public class topLevelAttribute : attributeType, IXMetaData
    {


        /// <summary>
        /// Initializer for &lt;%BlockName%&gt; for use in object construction
        /// </summary>
        public static explicit operator topLevelAttribute(XElement xe)
        {
            // Casting an XElement to this type yields a topLevelAttribute rather than the base
            // wrapper, which changes the reported SchemaName and Clone result.
            return XTypedServices.ToXTypedElement<topLevelAttribute>(xe, LinqToXsdTypeManager.Instance);
        }

        /// <summary>
        /// Adds no state; all storage lives in the inherited element and static members.
        /// </summary>
        public topLevelAttribute() : base() { }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                // Differs from the base, which reports "attribute"; code asking the interface for
                // a name gets this value for instances of this class.
                return XName.Get("topLevelAttribute", "http://www.w3.org/2001/XMLSchema");
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return (SchemaOrigin)3;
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
        /// Overridden so a clone keeps the derived type; the base Clone would produce an
        /// attributeType.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<topLevelAttribute>(this);
        }

        /// <summary>
        /// Separate static instance from attributeType's, built by a field initializer rather than
        /// a static constructor, with the same two entries in the same order.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel = new SequenceContentModelEntity(
                                new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema")),
                                new NamedContentModelEntity(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema")));

        /// <summary>
        /// Through the interface this returns a sequence model with the same order as the one
        /// attributeType builds: at most one annotation, then at most one simpleType.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
    }

    /// <summary>
    /// Abstract typed view of a complexType element, so it is never created directly; instances
    /// come from its subclasses or from the non-generic cast. It carries the content-model
    /// children, lazily created attribute lists and the name, mixed, abstract, final and block
    /// attributes.
    /// </summary>
    public abstract class complexTypeType : annotated, IXMetaData
    {

        /// <summary>
        /// Cached list wrapper, null until the attribute getter first runs or after the setter is
        /// given null.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<attributeType> attributeField;

        /// <summary>
        /// Same lazy caching as attributeField, for attributeGroup children.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<attributeGroupRef> attributeGroupField;


        /// <summary>
        /// Initializer for &lt;%BlockName%&gt; for use in object construction
        /// </summary>
        public static explicit operator complexTypeType(XElement xe)
        {
            // The non-generic call lets the runtime choose a concrete wrapper type and then casts;
            // a result that is not a complexTypeType makes the cast throw InvalidCastException.
            return (complexTypeType)XTypedServices.ToXTypedElement(xe, LinqToXsdTypeManager.Instance);
        }


        /// <summary>
        /// XmlConvert.ToBoolean("false") is false, so mixed reads false when the attribute is
        /// absent.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static bool mixedDefaultValue = System.Xml.XmlConvert.ToBoolean("false");
        /// <summary>
        /// Also false, the fallback for the abstract getter.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static bool abstractDefaultValue = System.Xml.XmlConvert.ToBoolean("false");
        /// <summary>
        /// Holds ten entries after the static constructor: annotation, the six content-model
        /// children and the three attribute-related children.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static Dictionary<XName, System.Type> localElementDictionary = new Dictionary<XName, System.Type>();

        /// <summary>
        /// Fills the dictionary once; no content model is built here, since GetContentModel returns
        /// the shared Default entity.
        /// </summary>
        static complexTypeType()
        {
            BuildElementDictionary();
        }

        public complexTypeType() { }

        /// <summary>
        /// Gets and sets the XML representation of &lt;%ElementName%&gt;/@simpleContent
        /// </summary>
        public simpleContent simpleContent
        {
            get
            {
                // Looks up the simpleContent child by qualified name and casts it through
                // simpleContent's explicit operator.
                XElement xe = this.GetElement(XName.Get("simpleContent", "http://www.w3.org/2001/XMLSchema"));
                
                return (simpleContent)xe;
            }
            set
            {
                this.SetElement(XName.Get("simpleContent", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of &lt;%ElementName%&gt;/@complexContent
        /// </summary>
        public complexContent complexContent
        {
            get
            {
                XElement xe = this.GetElement(XName.Get("complexContent", "http://www.w3.org/2001/XMLSchema"));
                
                return (complexContent)xe;
            }
            set
            {
                this.SetElement(XName.Get("complexContent", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of &lt;%ElementName%&gt;/@group
        /// </summary>
        public groupRef group
        {
            get
            {
                // The group child maps to groupRef, not to a type named group, matching the
                // dictionary entry.
                XElement xe = this.GetElement(XName.Get("group", "http://www.w3.org/2001/XMLSchema"));
                
                return (groupRef)xe;
            }
            set
            {
                this.SetElement(XName.Get("group", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of &lt;%ElementName%&gt;/@all
        /// </summary>
        public all all
        {
            get
            {
                XElement xe = this.GetElement(XName.Get("all", "http://www.w3.org/2001/XMLSchema"));
                
                return (all)xe;
            }
            set
            {
                this.SetElement(XName.Get("all", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of &lt;%ElementName%&gt;/@choice
        /// </summary>
        public choice choice
        {
            get
            {
                XElement xe = this.GetElement(XName.Get("choice", "http://www.w3.org/2001/XMLSchema"));
                
                return (choice)xe;
            }
            set
            {
                this.SetElement(XName.Get("choice", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of &lt;%ElementName%&gt;/@sequence
        /// </summary>
        public sequence sequence
        {
            get
            {
                XElement xe = this.GetElement(XName.Get("sequence", "http://www.w3.org/2001/XMLSchema"));
                
                return (sequence)xe;
            }
            set
            {
                this.SetElement(XName.Get("sequence", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of &lt;%ElementName%&gt;/@attribute
        /// </summary>
        public IList<attributeType> attribute
        {
            get
            {
                // The list is created on first read and cached, so repeated reads return the same
                // XTypedList tied to this element and the "attribute" child name.
                if (this.attributeField == null)
                    this.attributeField = new XTypedList<attributeType>(
                        this, LinqToXsdTypeManager.Instance, XName.Get("attribute", "http://www.w3.org/2001/XMLSchema"));
                return this.attributeField;
            }
            set
            {
                // Null only drops the cached wrapper; the next get builds a new list over whatever
                // attribute children the element then holds.
                if (value == null)
                    this.attributeField = null;
                else if (this.attributeField == null)
                    this.attributeField = XTypedList<attributeType>.Initialize(
                        this, LinqToXsdTypeManager.Instance, value, XName.Get("attribute", "http://www.w3.org/2001/XMLSchema"));
                else
                    XTypedServices.SetList(this.attributeField, value);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of &lt;%ElementName%&gt;/@attributeGroup
        /// </summary>
        public IList<attributeGroupRef> attributeGroup
        {
            get
            {
                // Same lazy creation as attribute, keyed on the attributeGroup child name.
                if (this.attributeGroupField == null)
                    this.attributeGroupField = new XTypedList<attributeGroupRef>(
                        this, LinqToXsdTypeManager.Instance, XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"));
                return this.attributeGroupField;
            }
            set
            {
                // Follows the same three cases as the attribute setter: null clears the cache, no
                // cache initializes, otherwise SetList.
                if (value == null)
                    this.attributeGroupField = null;
                else if (this.attributeGroupField == null)
                    this.attributeGroupField = XTypedList<attributeGroupRef>.Initialize(
                        this, LinqToXsdTypeManager.Instance, value, XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"));
                else
                    XTypedServices.SetList(this.attributeGroupField, value);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of &lt;%ElementName%&gt;/@anyAttribute
        /// </summary>
        public anyAttribute anyAttribute
        {
            get
            {
                // Single optional child, read like the content-model children rather than as a
                // list.
                XElement xe = this.GetElement(XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema"));
                
                return (anyAttribute)xe;
            }
            set
            {
                this.SetElement(XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of the attribute &lt;%ElementName%&gt;/@name/
        /// </summary>
        public string name
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("name", ""));
                // Parsed as NCName, the same as attributeType.name; the two properties are
                // separate members on unrelated subclasses of annotated.
                return XTypedServices.ParseValue<string>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("name", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName).Datatype);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of the attribute &lt;%ElementName%&gt;/@mixed/
        /// </summary>
        public bool mixed
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("mixed", ""));
                // Absent mixed falls back to mixedDefaultValue (false); present text is parsed
                // with the XSD boolean datatype, so "true" and "1" read as true.
                return XTypedServices.ParseValue<bool>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Boolean).Datatype, complexTypeType.mixedDefaultValue);
            }
            set
            {
                // Setting false still writes a mixed attribute; it does not remove it even though
                // false is the default.
                this.SetAttribute(XName.Get("mixed", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Boolean).Datatype);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of the attribute &lt;%ElementName%&gt;/@abstract/
        /// </summary>
        public bool @abstract
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("abstract", ""));
                // Same boolean parsing and false fallback as mixed.
                return XTypedServices.ParseValue<bool>(xa, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Boolean).Datatype, complexTypeType.abstractDefaultValue);
            }
            set
            {
                this.SetAttribute(XName.Get("abstract", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Boolean).Datatype);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of the attribute &lt;%ElementName%&gt;/@final/
        /// </summary>
        public object final
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("final", ""));
                // Typed as object because derivationSet is a union; ParseUnionValue tries its
                // member types and returns the parsed value in whichever form matched.
                return XTypedServices.ParseUnionValue(xa, derivationSet.TypeDefinition);
            }
            set
            {
                // The union setter gets the attribute's text name, this element and its XName so
                // it can check the value against derivationSet before writing.
                this.SetUnionAttribute(value, @"final", this, XName.Get("final", ""), derivationSet.TypeDefinition);
            }
        }

        /// <summary>
        /// Gets and sets the XML representation of the attribute &lt;%ElementName%&gt;/@block/
        /// </summary>
        public object block
        {
            get
            {
                XAttribute xa = this.Attribute(XName.Get("block", ""));
                // Same union parsing as final, against the same derivationSet definition.
                return XTypedServices.ParseUnionValue(xa, derivationSet.TypeDefinition);
            }
            set
            {
                this.SetUnionAttribute(value, @"block", this, XName.Get("block", ""), derivationSet.TypeDefinition);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                // Shared by all subclasses: topLevelComplexType and localComplexType do not
                // declare this member, so their interface mapping falls back to it.
                return localElementDictionary;
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                // Reported for the abstract base; each subclass overrides the name through its own
                // reimplementation.
                return XName.Get("complexType", "http://www.w3.org/2001/XMLSchema");
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return (SchemaOrigin)3;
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
        /// Called once from the static constructor; any duplicate key here would make Add throw
        /// while the type is being initialized.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(XName.Get("simpleContent", "http://www.w3.org/2001/XMLSchema"), typeof(simpleContent));
            localElementDictionary.Add(XName.Get("complexContent", "http://www.w3.org/2001/XMLSchema"), typeof(complexContent));
            localElementDictionary.Add(XName.Get("group", "http://www.w3.org/2001/XMLSchema"), typeof(groupRef));
            localElementDictionary.Add(XName.Get("all", "http://www.w3.org/2001/XMLSchema"), typeof(all));
            localElementDictionary.Add(XName.Get("choice", "http://www.w3.org/2001/XMLSchema"), typeof(choice));
            localElementDictionary.Add(XName.Get("sequence", "http://www.w3.org/2001/XMLSchema"), typeof(sequence));
            localElementDictionary.Add(XName.Get("attribute", "http://www.w3.org/2001/XMLSchema"), typeof(attributeType));
            localElementDictionary.Add(XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"), typeof(attributeGroupRef));
            localElementDictionary.Add(XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema"), typeof(anyAttribute));}
        /// <summary>
        /// Returns the library's shared Default entity instead of a sequence built from the child
        /// names above.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
    /// <summary>
    /// Concrete complex type for the top-level form; adds only metadata and Clone, with all content
    /// and attribute properties inherited.
    /// </summary>
    public class topLevelComplexType : complexTypeType, IXMetaData
    {


        /// <summary>
        /// Initializer for &lt;%BlockName%&gt; for use in object construction
        /// </summary>
        public static explicit operator topLevelComplexType(XElement xe)
        {
            // Casting through this operator yields a topLevelComplexType and its SchemaName.
            return XTypedServices.ToXTypedElement<topLevelComplexType>(xe, LinqToXsdTypeManager.Instance);
        }

        public topLevelComplexType() : base() { }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                // Distinguishes this wrapper from the base's "complexType" and from
                // localComplexType.
                return XName.Get("topLevelComplexType", "http://www.w3.org/2001/XMLSchema");
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return (SchemaOrigin)3;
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
        /// Keeps the concrete type on copy; the abstract base has no Clone of its own.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<topLevelComplexType>(this);
        }

        /// <summary>
        /// Same Default entity as the base, so both forms report an identical content model.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }

    /// <summary>
    /// Concrete complex type for the local form; identical in content to topLevelComplexType and
    /// differing only in SchemaName and Clone type.
    /// </summary>
    public class localComplexType : complexTypeType, IXMetaData
    {


        /// <summary>
        /// Initializer for &lt;%BlockName%&gt; for use in object construction
        /// </summary>
        public static explicit operator localComplexType(XElement xe)
        {
            return XTypedServices.ToXTypedElement<localComplexType>(xe, LinqToXsdTypeManager.Instance);
        }

        public localComplexType() : base() { }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName
        {
            get
            {
                // The only member, besides the cast and Clone, that sets this class apart from
                // topLevelComplexType.
                return XName.Get("localComplexType", "http://www.w3.org/2001/XMLSchema");
            }
        }
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return (SchemaOrigin)3;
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

        public override XTypedElement Clone()
        {
            // The type argument keeps the clone a localComplexType instead of a top-level one.
            return XTypedServices.CloneXTypedElement<localComplexType>(this);
        }

        /// <summary>
        /// Returns ContentModelEntity.Default, as the base and topLevelComplexType do.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
}
