/*
 * Binds the XML Schema built-in datatypes and a few element types from the schema for schemas to
 * typed .NET classes for the LinqToXsd runtime. The sealed holder classes at the top expose only a
 * static TypeDefinition validator built from a built-in XmlSchemaType. simpleDerivationSet
 * combines such validators into a union, which simpleTypeType.final uses to parse and write its
 * attribute. simpleTypeType, facet and their subclasses wrap an XElement: getters find a child
 * element or attribute by qualified name and convert it, setters write it back through the base
 * class, and the explicit IXMetaData members tell the runtime which schema name, child element
 * map, type manager and content model apply. Each static element map is filled once by a static
 * constructor before any instance uses it.
 */
namespace www.w3.org.Item2001.XMLSchema
{
    using Xml.Schema.Linq;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using System.Diagnostics;
    
    
    /// <summary>
    /// Holder for the built-in xs:token validator. Its private constructor means no instance can
    /// exist, so the static TypeDefinition field is the class's only use.
    /// </summary>
    public sealed class token
    {
        
        /// <summary>
        /// Private, so callers can reach only the static field and never build an instance.
        /// </summary>
        private token()
        {
        }
        
        /// <summary>
        /// Initialized when the class is first touched. The null second argument adds no
        /// restriction facets on top of the built-in type, unlike the enumerations that
        /// simpleDerivationSet passes in that position. DebuggerBrowsable Never hides the field
        /// from debugger variable windows.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Token), null);
    }
    
    /// <summary>
    /// <para>This type is used to represent the  xml:lang attribute.</para>
    /// </summary>
    public sealed class language
    {
        
        private language()
        {
        }
        
        /// <summary>
        /// Checks values against the built-in xs:language datatype, whose lexical space is language
        /// tags such as en or en-US. No facets are added.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Language), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class IDREFS
    {
        
        private IDREFS()
        {
        }
        
        /// <summary>
        /// List type. The outer validator carries the IDREF built-in type, while the nested atomic
        /// validator checks each whitespace-separated item. A value such as "a b c" is therefore
        /// checked as three separate IDREF items.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new ListSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Idref), null, 
                    new  AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Idref), null));
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class ENTITIES
    {
        
        private ENTITIES()
        {
        }
        
        /// <summary>
        /// Same list shape as IDREFS, with xs:ENTITY as both the carried type and the per-item
        /// type.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new ListSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Entity), null, 
                    new  AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Entity), null));
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class NMTOKEN
    {
        
        private NMTOKEN()
        {
        }
        
        /// <summary>
        /// Single NMTOKEN with no facets; NMTOKENS below uses the same built-in type for each list
        /// item.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class NMTOKENS
    {
        
        private NMTOKENS()
        {
        }
        
        /// <summary>
        /// List of NMTOKEN items. simpleDerivationSet builds the same list shape but puts an
        /// enumeration on the item validator, which this one lacks.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new ListSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken), null, 
                    new  AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken), null));
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class Name
    {
        
        private Name()
        {
        }
        
        /// <summary>
        /// xs:Name permits a colon, which separates it from NCName below.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Name), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class NCName
    {
        
        private NCName()
        {
        }
        
        /// <summary>
        /// NCName is the name form without a colon. simpleTypeType.name parses its attribute with
        /// this same built-in datatype, but it fetches the datatype directly instead of going
        /// through this field.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class ID
    {
        
        private ID()
        {
        }
        
        /// <summary>
        /// Atomic ID validator; uniqueness of ID values is a document-level rule and is not part of
        /// this atomic datatype.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Id), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class IDREF
    {
        
        private IDREF()
        {
        }
        
        /// <summary>
        /// Atomic counterpart of the per-item validator that IDREFS nests inside its list
        /// validator.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Idref), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class ENTITY
    {
        
        private ENTITY()
        {
        }
        
        /// <summary>
        /// Atomic counterpart of the per-item validator inside ENTITIES.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Entity), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class integer
    {
        
        private integer()
        {
        }
        
        /// <summary>
        /// Unbounded xs:integer. The narrower classes that follow each select a derived built-in
        /// code, and that built-in type enforces its own range, so no facets are needed here.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Integer), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class nonPositiveInteger
    {
        
        private nonPositiveInteger()
        {
        }
        
        /// <summary>
        /// Accepts 0 and every negative integer.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NonPositiveInteger), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class negativeInteger
    {
        
        private negativeInteger()
        {
        }
        
        /// <summary>
        /// Accepts only -1 and below. For example, 0 fails here but passes nonPositiveInteger.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NegativeInteger), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class @long
    {
        
        private @long()
        {
        }
        
        /// <summary>
        /// Range of a signed 64-bit value, matching the xs:long built-in.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Long), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class @int
    {
        
        private @int()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Int), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class @short
    {
        
        private @short()
        {
        }
        
        /// <summary>
        /// Signed 16-bit range, -32768 to 32767.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Short), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class @byte
    {
        
        private @byte()
        {
        }
        
        /// <summary>
        /// Signed 8-bit range. For example, 127 passes, while 128 and 200 fail because xs:byte
        /// stops at 127.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Byte), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class nonNegativeInteger
    {
        
        private nonNegativeInteger()
        {
        }
        
        /// <summary>
        /// Accepts 0 and every positive integer.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NonNegativeInteger), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class unsignedLong
    {
        
        private unsignedLong()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.UnsignedLong), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class unsignedInt
    {
        
        private unsignedInt()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.UnsignedInt), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class unsignedShort
    {
        
        private unsignedShort()
        {
        }
        
        /// <summary>
        /// Unsigned 16-bit range, 0 to 65535.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.UnsignedShort), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class unsignedByte
    {
        
        private unsignedByte()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.UnsignedByte), null);
    }
    
    /// <summary>
    /// <para>This is a placeholder</para>
    /// </summary>
    public sealed class positiveInteger
    {
        
        private positiveInteger()
        {
        }
        
        /// <summary>
        /// Accepts only 1 and above. For example, 0 fails here but passes nonNegativeInteger.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.PositiveInteger), null);
    }
    
    /// <summary>
    /// <para>A utility type, not for public use</para>
    /// </summary>
    public sealed class derivationControl
    {
        
        private derivationControl()
        {
        }
        
        /// <summary>
        /// Plain NMTOKEN built-in with no facets, so any NMTOKEN value passes here. The enumerated
        /// derivation keywords are applied only inside simpleDerivationSet.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition = new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken), null);
    }
    
    /// <summary>
    /// <para>This type represents the value of the  final attribute on xs:simpleType.</para>
    /// </summary>
    public sealed class simpleDerivationSet
    {
        
        private simpleDerivationSet()
        {
        }
        
        /// <summary>
        /// Runs once, before the first access to TypeDefinition. As a result, simpleTypeType.final
        /// always reads the assigned union validator rather than a null field.
        /// </summary>
        static simpleDerivationSet()
        {
            // Two union members, both collapsing whitespace and both with only the Enumeration
            // flag set. The first is an atomic token limited to the single keyword #all. The
            // second is a list whose NMTOKEN items are limited to list, union and restriction.
            // Example trace: "#all" fits the first member; "list  union" collapses and splits into
            // two allowed items, so it fits the second; "#all list" fits neither, because #all is
            // not an allowed list item; "extension" also fits neither.
            SimpleTypeValidator[] stv = new SimpleTypeValidator[] {
                    new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Token), new RestrictionFacets(RestrictionFlags.Enumeration, new object[] {
                                "#all"}, 0, 0, null, null, 0, null, null, 0, null, 0, XmlSchemaWhiteSpace.Collapse)),
                    new ListSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken), null, new AtomicSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken), new RestrictionFacets(RestrictionFlags.Enumeration, new object[] {
                                        "list",
                                        "union",
                                        "restriction"}, 0, 0, null, null, 0, null, null, 0, null, 0, XmlSchemaWhiteSpace.Collapse)))};
            // The union adds no facets of its own (null). A value is accepted when it fits one of
            // the stv members, and the parsed result can be an atomic token or a list.
            TypeDefinition = new UnionSimpleTypeValidator(XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.AnyAtomicType), null, stv);
        }
        
        /// <summary>
        /// Has no initializer, so the static constructor above is its only assignment.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        public static SimpleTypeValidator TypeDefinition;
    }
    
    /// <summary>
    /// <para>This type is used to express constraints on values as part of the derivation mechanism in schema.</para>
    /// <para>&lt;simpleType name= "SKU"&gt;</para>
    /// <para>    &lt;annotation&gt;</para>
    /// <para>      &lt;documentation&gt;Stock Keeping Unit, a code for identifying products&lt;/documentation&gt;</para>
    /// <para>    &lt;/annotation&gt;</para>
    /// <para>    &lt;simpleType&gt;</para>
    /// <para>        &lt;restriction base="byte"&gt;</para>
    /// <para>            &lt;minInclusive value="2"&gt;</para>
    /// <para>                &lt;fixed&gt;true&lt;/fixed&gt;</para>
    /// <para>                &lt;documentation&gt;200 codes are special&lt;/documentation&gt;</para>
    /// <para>            &lt;/minInclusive&gt;</para>
    /// <para>            &lt;maxInclusive value="18"&gt;</para>
    /// <para>                &lt;fixed&gt;true&lt;/fixed&gt;</para>
    /// <para>                &lt;documentation&gt;top of the line of products&lt;/documentation&gt;</para>
    /// <para>            &lt;/maxInclusive&gt;</para>
    /// <para>        &lt;/restriction&gt;</para>
    /// <para>    &lt;/simpleType&gt;</para>
    /// <para>&lt;/simpleType&gt;</para>
    /// </summary>
    public abstract class simpleTypeType : annotated, IXMetaData
    {
        
        /// <summary>
        /// Maps each allowed child element name to its typed class. Being static, one map is shared
        /// by every instance, including topLevelSimpleType and localSimpleType, which do not supply
        /// their own.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
        
        /// <summary>
        /// Converts an untyped XElement through the library's non-generic lookup and then casts the
        /// result. If the lookup yields a typed element of an unrelated class, the cast throws
        /// InvalidCastException; a null result passes through as null.
        /// </summary>
        public static explicit operator simpleTypeType(XElement xe)
        {
            return (simpleTypeType)XTypedServices.ToXTypedElement(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Fills localElementDictionary once. Dictionary.Add throws on a repeated key, so
        /// BuildElementDictionary must run only from here.
        /// </summary>
        static simpleTypeType()
        {
            BuildElementDictionary();
        }
        
        public simpleTypeType()
        {
        }
        
        /// <summary>
        /// Child restriction element in the XML Schema namespace. The getter converts the found
        /// XElement through the restriction type's explicit conversion from XElement. The setter
        /// hands the typed value to SetElement under the same qualified name.
        /// </summary>
        public restriction restriction
        {
            get
            {
                XElement Temp = base.GetElement(XName.Get("restriction", "http://www.w3.org/2001/XMLSchema"));
                return ((restriction)(Temp));
            }
            set
            {
                base.SetElement(XName.Get("restriction", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// Same get/set pattern as restriction, applied to the list child.
        /// </summary>
        public list list
        {
            get
            {
                XElement Temp = base.GetElement(XName.Get("list", "http://www.w3.org/2001/XMLSchema"));
                return ((list)(Temp));
            }
            set
            {
                base.SetElement(XName.Get("list", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// Same get/set pattern as restriction, applied to the union child.
        /// </summary>
        public union union
        {
            get
            {
                XElement Temp = base.GetElement(XName.Get("union", "http://www.w3.org/2001/XMLSchema"));
                return ((union)(Temp));
            }
            set
            {
                base.SetElement(XName.Get("union", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// Typed as object because the attribute is parsed against the simpleDerivationSet union,
        /// which can yield either the #all token or a keyword list. The empty namespace string
        /// makes this an unqualified attribute. Reading it is one way simpleDerivationSet's static
        /// constructor gets triggered.
        /// </summary>
        public object final
        {
            get
            {
                XAttribute Temp = base.Attribute(XName.Get("final", ""));
                return XTypedServices.ParseUnionValue(Temp, simpleDerivationSet.TypeDefinition);
            }
            set
            {
                // Writing uses the same union definition as reading, so getter and setter agree on
                // the accepted forms.
                base.SetUnionAttribute(value, "final",
                    this, XName.Get("final", ""), simpleDerivationSet.TypeDefinition);
            }
        }
        
        /// <summary>
        /// Unqualified name attribute, parsed and written with the built-in xs:NCName datatype.
        /// Under that datatype, "SKU" is a valid name and "xs:SKU" is not, because NCName forbids
        /// the colon.
        /// </summary>
        public string name
        {
            get
            {
                XAttribute Temp = base.Attribute(XName.Get("name", ""));
                return XTypedServices.ParseValue<string>(Temp, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName).Datatype);
            }
            set
            {
                base.SetAttribute(XName.Get("name", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName).Datatype);
            }
        }
        
        /// <summary>
        /// Returns the shared static map itself rather than a copy, so the same object is seen for
        /// every simpleTypeType instance.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// XSD name reported for this class. Both subclasses re-implement IXMetaData and report
        /// their own names instead.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        /// <summary>
        /// Every IXMetaData class in this namespace reports SchemaOrigin.Fragment.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// The same LinqToXsdTypeManager.Instance singleton that the explicit conversions pass to
        /// ToXTypedElement.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Registers four child names. restriction, list and union map to the same classes their
        /// properties convert to, and annotation is registered here as well.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(XName.Get("restriction", "http://www.w3.org/2001/XMLSchema"), typeof(restriction));
            localElementDictionary.Add(XName.Get("list", "http://www.w3.org/2001/XMLSchema"), typeof(list));
            localElementDictionary.Add(XName.Get("union", "http://www.w3.org/2001/XMLSchema"), typeof(union));
        }
        
        /// <summary>
        /// Returns ContentModelEntity.Default rather than a declared sequence like facet's
        /// contentModel, so no child ordering is described for this type.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
    
    /// <summary>
    /// <para>Top level items can have final attributes</para>
    /// </summary>
    public class topLevelSimpleType : simpleTypeType, IXMetaData
    {
        
        /// <summary>
        /// Uses the generic ToXTypedElement, so the result is already a topLevelSimpleType and
        /// needs no cast. The class adds no properties, inheriting restriction, list, union, final
        /// and name from simpleTypeType.
        /// </summary>
        public static explicit operator topLevelSimpleType(XElement xe)
        {
            return XTypedServices.ToXTypedElement<topLevelSimpleType>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public topLevelSimpleType()
        {
        }
        
        /// <summary>
        /// Re-listing IXMetaData on this class lets these explicit members replace simpleTypeType's
        /// for it. LocalElementsDictionary is not redeclared, so interface mapping still resolves
        /// it to the base implementation and its four-entry map.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("topLevelSimpleType", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Clones with the concrete type argument, so the copy is a topLevelSimpleType rather than
        /// the abstract base, which declares no Clone.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<topLevelSimpleType>(this);
        }
        
        /// <summary>
        /// Same default content model as the base class.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
    
    /// <summary>
    /// <para>Local items cannot have final attributes</para>
    /// </summary>
    public class localSimpleType : simpleTypeType, IXMetaData
    {
        
        /// <summary>
        /// Mirrors topLevelSimpleType member for member, differing only in its schema name and
        /// Clone type. It still inherits the final property from simpleTypeType.
        /// </summary>
        public static explicit operator localSimpleType(XElement xe)
        {
            return XTypedServices.ToXTypedElement<localSimpleType>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public localSimpleType()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName
        {
            get
            {
                // Apart from the Clone type argument, this name is the only thing distinguishing
                // the class from topLevelSimpleType.
                return XName.Get("localSimpleType", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        public override XTypedElement Clone()
        {
            // Copy keeps the localSimpleType type, so IXMetaData queries on it still report
            // localSimpleType.
            return XTypedServices.CloneXTypedElement<localSimpleType>(this);
        }
        
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
    
    /// <summary>
    /// <para>facet type with a fixed attribute that has default "false"</para>
    /// </summary>
    public class facet : annotated, IXMetaData
    {
        
        /// <summary>
        /// XmlConvert.ToBoolean("false") evaluates to false. The fixed getter uses this value as
        /// its fallback.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static bool fixedDefaultValue = System.Xml.XmlConvert.ToBoolean("false");
        
        /// <summary>
        /// Per-class static map, separate from simpleTypeType's. noFixedFacet shares this one
        /// through inheritance.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
        
        /// <summary>
        /// Declared content is a sequence holding one named annotation entry, matching the single
        /// entry BuildElementDictionary registers. The same instance is returned for every facet.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static ContentModelEntity contentModel = new SequenceContentModelEntity(new ContentModelEntity[] {
                        new NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"))});
        
        /// <summary>
        /// Generic conversion, so a successful result is already typed as facet.
        /// </summary>
        public static explicit operator facet(XElement xe)
        {
            return XTypedServices.ToXTypedElement<facet>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Fills the annotation entry once, before the first instance or conversion.
        /// </summary>
        static facet()
        {
            BuildElementDictionary();
        }
        
        public facet()
        {
        }
        
        /// <summary>
        /// The getter returns the raw attribute text with no datatype parsing, unlike fixed. The
        /// setter writes through the built-in xs:string datatype.
        /// </summary>
        public string value
        {
            get
            {
                return base.Attribute(XName.Get("value", "")).Value;
            }
            set
            {
                base.SetAttribute(XName.Get("value", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.String).Datatype);
            }
        }
        
        /// <summary>
        /// The @ escapes the C# keyword fixed. The getter parses with xs:boolean and passes
        /// fixedDefaultValue as the fallback, so a facet without the attribute reads false. Under
        /// xs:boolean lexical rules, fixed="1" and fixed="true" both read true.
        /// </summary>
        public bool @fixed
        {
            get
            {
                XAttribute Temp = base.Attribute(XName.Get("fixed", ""));
                return XTypedServices.ParseValue<bool>(Temp, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Boolean).Datatype, fixedDefaultValue);
            }
            set
            {
                base.SetAttribute(XName.Get("fixed", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.Boolean).Datatype);
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("facet", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Copy is typed as facet. noFixedFacet overrides this so its copies keep their own type.
        /// </summary>
        public override XTypedElement Clone()
        {
            return XTypedServices.CloneXTypedElement<facet>(this);
        }
        
        /// <summary>
        /// Registers only annotation, the one child the content model names.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
        }
        
        /// <summary>
        /// Returns the static sequence built above rather than the default model.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return contentModel;
        }
    }
    
    /// <summary>
    /// <para>Facet type with no fixed attribute</para>
    /// </summary>
    public class noFixedFacet : facet, IXMetaData
    {
        
        /// <summary>
        /// Derives from facet, so it keeps the value and fixed properties and facet's annotation
        /// map. Only the schema name, the Clone type and the content model are replaced, through
        /// IXMetaData re-implementation and the Clone override.
        /// </summary>
        public static explicit operator noFixedFacet(XElement xe)
        {
            return XTypedServices.ToXTypedElement<noFixedFacet>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public noFixedFacet()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName
        {
            get
            {
                // Name reported by this class; facet's own IXMetaData members keep reporting facet
                // for plain facet instances.
                return XName.Get("noFixedFacet", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        public override XTypedElement Clone()
        {
            // Copy keeps the noFixedFacet type instead of falling back to facet's Clone.
            return XTypedServices.CloneXTypedElement<noFixedFacet>(this);
        }
        
        /// <summary>
        /// Returns ContentModelEntity.Default, so the annotation sequence that facet declares is
        /// not reported for this subclass.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }
    }
}
