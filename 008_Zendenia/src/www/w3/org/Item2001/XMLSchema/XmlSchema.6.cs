/*
 * Maps parts of the XML Schema vocabulary onto typed CLR classes that sit on top of LINQ to XML
 * elements, using the Xml.Schema.Linq runtime and the shared LinqToXsdTypeManager.Instance. Two
 * kinds of type appear. Holder classes with a private constructor expose only a static
 * TypeDefinition validator built from a built-in XSD simple type, sometimes restricted by
 * enumeration facets. Element wrappers derive from annotated and read and write child elements and
 * unqualified attributes of their underlying XElement through base helpers, creating list wrappers
 * lazily on first use. Each wrapper's static constructor fills a shared XName-to-Type dictionary,
 * which its IXMetaData implementation hands to the runtime so child elements map to the right
 * typed class.
 */
namespace www.w3.org.Item2001.XMLSchema
{
    
    
    /// <summary>
    /// Holder for a union validator; it is never instantiated and exists only for its static
    /// TypeDefinition field.
    /// </summary>
    public sealed class namespaceList
    {
     
        #region TypeDefinition Objects
        /// <summary>
        /// Union over AnyAtomicType with two alternatives. The first is a token restricted by the
        /// Enumeration flag to the two listed values, with whitespace collapsed. The second is a
        /// list whose items are each a union of anyURI and a token restricted to two other values.
        /// So "##any" alone fits the first member, while "##targetNamespace ##local" fits the list
        /// member, each item matching the second enumeration.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.UnionSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.AnyAtomicType), null, new global::Xml.Schema.Linq.SimpleTypeValidator[] {
                    new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Token), new global::Xml.Schema.Linq.RestrictionFacets(global::Xml.Schema.Linq.RestrictionFlags.Enumeration, new object[] {
                                "##any",
                                "##other"}, 0, 0, null, null, 0, null, null, 0, null, 0, global::Xml.Schema.Linq.XmlSchemaWhiteSpace.Collapse)),
                    new global::Xml.Schema.Linq.ListSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.AnyAtomicType), null, new global::Xml.Schema.Linq.UnionSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.AnyAtomicType), null, new global::Xml.Schema.Linq.SimpleTypeValidator[] {
                                    new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.AnyUri), null),
                                    new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Token), new global::Xml.Schema.Linq.RestrictionFacets(global::Xml.Schema.Linq.RestrictionFlags.Enumeration, new object[] {
                                                "##targetNamespace",
                                                "##local"}, 0, 0, null, null, 0, null, null, 0, null, 0, global::Xml.Schema.Linq.XmlSchemaWhiteSpace.Collapse))}))});
        #endregion
        
        /// <summary>
        /// Private, so no instance can be created; callers use the static validator directly.
        /// </summary>
        private namespaceList()
        {
        }
    }
    
    /// <summary>
    /// Abstract base shared by namedAttributeGroup and attributeGroupRef. It holds the attribute
    /// and attributeGroup child lists, the single anyAttribute child, and the name and ref
    /// attributes, all stored in the underlying element rather than in fields. Only the two list
    /// wrappers are cached as instance fields.
    /// </summary>
    public abstract class attributeGroupType : annotated, global::Xml.Schema.Linq.IXMetaData
    {
        
        #region Private fields
        /// <summary>
        /// Cached list view over the xs:attribute children. It stays null until the first get or a
        /// non-null set, and setting the property to null resets it.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Xml.Schema.Linq.XTypedList<attributeType> attributeField;
        
        /// <summary>
        /// Cached list view over the xs:attributeGroup children, typed as attributeGroupRef to
        /// match the dictionary entry built below.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Xml.Schema.Linq.XTypedList<attributeGroupRef> attributeGroupField;
        
        /// <summary>
        /// Shared by every instance and every subclass that keeps this type's IXMetaData members.
        /// It is filled once by the static constructor and must not be modified afterwards.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
        #endregion
        
        #region XSD to CLR object model mapping methods
        /// <summary>
        ///  Casts the specified <see cref="global::System.Xml.Linq.XElement"/> to the <see cref="attributeGroupType"/> type.
        /// </summary>
        /// <param name="xe">A <see cref="global::System.Xml.Linq.XElement"/> that contains an XSD element or a context node.</param>
        /// <returns>A <see cref="attributeGroupType"/> object mapped from the underlying XSD construct.</returns>
        public static explicit operator attributeGroupType(global::System.Xml.Linq.XElement xe)
        {
            // Uses the non-generic ToXTypedElement overload and then casts, unlike the subclasses'
            // generic calls. The cast throws InvalidCastException if the runtime returns an object
            // that is not an attributeGroupType, and a null result passes through as null.
            return ((attributeGroupType)(global::Xml.Schema.Linq.XTypedServices.ToXTypedElement(xe, LinqToXsdTypeManager.Instance)));
        }
        #endregion
        
        /// <summary>
        /// Runs once before first use of the type. The dictionary must be allocated before
        /// BuildElementDictionary adds to it, or the Add calls would throw NullReferenceException
        /// and the type would fail to initialise.
        /// </summary>
        static attributeGroupType()
        {
            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            // Any exception here, such as a duplicate key, surfaces as TypeInitializationException
            // on first use of the type and leaves it unusable.
            BuildElementDictionary();
        }
        
        #region Default Constructor
        /// <summary>
        ///  Initializes a new instance of the <see cref="attributeGroupType"/> class.
        /// </summary>
        public attributeGroupType()
        {
        }
        #endregion
        
        #region Public properties
        /// <summary>
        /// Getter builds the list wrapper on first access, bound to this element, the shared type
        /// manager and the xs:attribute name, then returns that same wrapper on later gets.
        /// </summary>
        public global::System.Collections.Generic.IList<attributeType> attribute
        {
            get
            {
                if ((this.attributeField == null))
                {
                    this.attributeField = new global::Xml.Schema.Linq.XTypedList<attributeType>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("attribute", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.attributeField;
            }
            set
            {
                // Assigning null only clears the cached wrapper. This code removes no child
                // elements itself, and the next get builds a fresh wrapper over whatever children
                // the element then has.
                if ((value == null))
                {
                    this.attributeField = null;
                }
                else
                {
                    // On the first non-null assignment the wrapper is created through Initialize
                    // with the supplied items. After that, SetList replaces the contents of the
                    // existing wrapper, so references handed out by earlier gets stay the same
                    // object.
                    if ((this.attributeField == null))
                    {
                        this.attributeField = global::Xml.Schema.Linq.XTypedList<attributeType>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("attribute", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this.attributeField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lazy and replace pattern as attribute, keyed on the xs:attributeGroup element name.
        /// Items are attributeGroupRef, the reference form, not namedAttributeGroup.
        /// </summary>
        public global::System.Collections.Generic.IList<attributeGroupRef> attributeGroup
        {
            get
            {
                if ((this.attributeGroupField == null))
                {
                    this.attributeGroupField = new global::Xml.Schema.Linq.XTypedList<attributeGroupRef>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.attributeGroupField;
            }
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
                        this.attributeGroupField = global::Xml.Schema.Linq.XTypedList<attributeGroupRef>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this.attributeGroupField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Single optional child with no cached field. Each get looks the element up again and
        /// converts it through anyAttribute's explicit XElement operator, so a fresh wrapper may
        /// come back on every read.
        /// </summary>
        public anyAttribute anyAttribute
        {
            get
            {
                global::System.Xml.Linq.XElement xe = base.GetElement(global::System.Xml.Linq.XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema"));
                return ((anyAttribute)(xe));
            }
            set
            {
                // Passing null here is handed straight to SetElement; what that does to an
                // existing child is decided by the base class.
                base.SetElement(global::System.Xml.Linq.XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// Read from the attribute named "name" with an empty namespace, so a namespace-qualified
        /// attribute of the same local name is not matched. The value is parsed with the NCName
        /// datatype.
        /// </summary>
        public string name
        {
            get
            {
                global::System.Xml.Linq.XAttribute a = base.Attribute(global::System.Xml.Linq.XName.Get("name", ""));
                return global::Xml.Schema.Linq.XTypedServices.ParseValue<string>(a, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.NCName).Datatype);
            }
            set
            {
                // The NCName datatype is passed to SetAttribute along with the value, so the same
                // type governs both reading and writing.
                base.SetAttribute(global::System.Xml.Linq.XName.Get("name", ""), value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.NCName).Datatype);
            }
        }
        
        /// <summary>
        /// Prefixed with @ because ref is a C# keyword. The unqualified "ref" attribute is parsed
        /// with the QName datatype into an XmlQualifiedName.
        /// </summary>
        public global::System.Xml.XmlQualifiedName @ref
        {
            get
            {
                global::System.Xml.Linq.XAttribute a = base.Attribute(global::System.Xml.Linq.XName.Get("ref", ""));
                return global::Xml.Schema.Linq.XTypedServices.ParseValue<System.Xml.XmlQualifiedName>(a, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.QName).Datatype);
            }
            set
            {
                base.SetAttribute(global::System.Xml.Linq.XName.Get("ref", ""), value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.QName).Datatype);
            }
        }
        #endregion
        
        #region Public & Internal methods
        /// <summary>
        /// Returns the shared static dictionary itself, not a copy, so any change made through this
        /// property would affect every instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
        {
            get
            {
                return localElementDictionary;
            }
        }
        
        /// <summary>
        /// Reports xs:attributeGroup as this type's schema name. Both subclasses re-implement this
        /// member with their own names.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                return global::System.Xml.Linq.XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        /// <summary>
        /// Marks the type as a Fragment origin; the subclasses and keybase return the same value.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        /// <summary>
        /// Returns the same LinqToXsdTypeManager.Instance that the lists and casts in this class
        /// already use, so the runtime and the properties resolve types through one manager.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        #endregion
        
        #region Private methods
        /// <summary>
        /// Maps each permitted child element name to the CLR type used to wrap it;
        /// xs:attributeGroup children map to attributeGroupRef. Dictionary.Add throws
        /// ArgumentException on a repeated key, so each name may be added only once.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("attribute", "http://www.w3.org/2001/XMLSchema"), typeof(attributeType));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"), typeof(attributeGroupRef));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema"), typeof(anyAttribute));
        }
        
        /// <summary>
        /// Returns the default content model, unlike keybase, which supplies an explicit ordered
        /// sequence.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }
        #endregion
    }
    
    /// <summary>
    /// Concrete subclass that adds only Clone and its own metadata. Because it lists IXMetaData
    /// again, it re-implements the interface. Members it does not redeclare, such as
    /// LocalElementsDictionary, still map to attributeGroupType's explicit implementations, so it
    /// shares that base dictionary.
    /// </summary>
    public class namedAttributeGroup : attributeGroupType, global::Xml.Schema.Linq.IXMetaData
    {
        
        #region XSD to CLR object model mapping methods
        /// <summary>
        ///  Casts the specified <see cref="global::System.Xml.Linq.XElement"/> to the <see cref="namedAttributeGroup"/> type.
        /// </summary>
        /// <param name="xe">A <see cref="global::System.Xml.Linq.XElement"/> that contains an XSD element or a context node.</param>
        /// <returns>A <see cref="namedAttributeGroup"/> object mapped from the underlying XSD construct.</returns>
        public static explicit operator namedAttributeGroup(global::System.Xml.Linq.XElement xe)
        {
            // The generic overload returns a namedAttributeGroup directly, so no cast is needed
            // here.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<namedAttributeGroup>(xe, LinqToXsdTypeManager.Instance);
        }
        #endregion
        
        #region Default Constructor
        /// <summary>
        ///  Initializes a new instance of the <see cref="namedAttributeGroup"/> class.
        /// </summary>
        public namedAttributeGroup()
        {
        }
        #endregion
        
        #region Public & Internal methods
        /// <summary>
        ///  Provides the implementation for the creation of new instances of the <see cref="namedAttributeGroup"/> class.
        /// </summary>
        /// <returns>A new created <see cref="Xml.Schema.Linq.XTypedElement"/> instance.</returns>
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            // Clone produces a new namedAttributeGroup, keeping the runtime type rather than
            // falling back to the abstract base.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<namedAttributeGroup>(this);
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                // Overrides the base schema name for callers that use this object through
                // IXMetaData.
                return global::System.Xml.Linq.XName.Get("namedAttributeGroup", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Default content model, the same as the base class returns.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }
        #endregion
    }
    
    /// <summary>
    /// Concrete subclass used as the item type of the attributeGroup list. It re-implements
    /// IXMetaData the same way namedAttributeGroup does and inherits the base element dictionary.
    /// </summary>
    public class attributeGroupRef : attributeGroupType, global::Xml.Schema.Linq.IXMetaData
    {
        
        #region XSD to CLR object model mapping methods
        /// <summary>
        ///  Casts the specified <see cref="global::System.Xml.Linq.XElement"/> to the <see cref="attributeGroupRef"/> type.
        /// </summary>
        /// <param name="xe">A <see cref="global::System.Xml.Linq.XElement"/> that contains an XSD element or a context node.</param>
        /// <returns>A <see cref="attributeGroupRef"/> object mapped from the underlying XSD construct.</returns>
        public static explicit operator attributeGroupRef(global::System.Xml.Linq.XElement xe)
        {
            // Generic conversion used whenever an xs:attributeGroup child is read through the base
            // class's attributeGroup list.
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<attributeGroupRef>(xe, LinqToXsdTypeManager.Instance);
        }
        #endregion
        
        #region Default Constructor
        /// <summary>
        ///  Initializes a new instance of the <see cref="attributeGroupRef"/> class.
        /// </summary>
        public attributeGroupRef()
        {
        }
        #endregion
        
        #region Public & Internal methods
        /// <summary>
        ///  Provides the implementation for the creation of new instances of the <see cref="attributeGroupRef"/> class.
        /// </summary>
        /// <returns>A new created <see cref="Xml.Schema.Linq.XTypedElement"/> instance.</returns>
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            // Clone keeps the attributeGroupRef type, so copies taken from an attributeGroup list
            // stay valid list items.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<attributeGroupRef>(this);
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                // Reports attributeGroupRef as the schema name, distinct from both the base type
                // and namedAttributeGroup.
                return global::System.Xml.Linq.XName.Get("attributeGroupRef", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Default content model, the same as its base and sibling.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return global::Xml.Schema.Linq.ContentModelEntity.Default;
        }
        #endregion
    }
    
    /// <summary>
    /// Non-abstract wrapper with one selector child, a list of field children and a name attribute.
    /// Unlike the attribute group types, it supplies an explicit ordered content model alongside
    /// its own element dictionary.
    /// </summary>
    public class keybase : annotated, global::Xml.Schema.Linq.IXMetaData
    {
        
        #region Private fields
        /// <summary>
        /// Lazily created list view over the xs:field children, reset to null when null is
        /// assigned.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private global::Xml.Schema.Linq.XTypedList<field> fieldField;
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> localElementDictionary;
        
        /// <summary>
        /// Shared sequence model built once in the static constructor and returned by
        /// GetContentModel for every instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        private static global::Xml.Schema.Linq.ContentModelEntity contentModel;
        #endregion
        
        #region XSD to CLR object model mapping methods
        /// <summary>
        ///  Casts the specified <see cref="global::System.Xml.Linq.XElement"/> to the <see cref="keybase"/> type.
        /// </summary>
        /// <param name="xe">A <see cref="global::System.Xml.Linq.XElement"/> that contains an XSD element or a context node.</param>
        /// <returns>A <see cref="keybase"/> object mapped from the underlying XSD construct.</returns>
        public static explicit operator keybase(global::System.Xml.Linq.XElement xe)
        {
            return global::Xml.Schema.Linq.XTypedServices.ToXTypedElement<keybase>(xe, LinqToXsdTypeManager.Instance);
        }
        #endregion
        
        /// <summary>
        /// Order matters: the dictionary is allocated, then filled, then the content model is
        /// built. Building the model does not read the dictionary, but the dictionary must exist
        /// before BuildElementDictionary runs.
        /// </summary>
        static keybase()
        {
            localElementDictionary = new global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type>();
            BuildElementDictionary();
            // Describes the children as the ordered sequence annotation, selector, field, using
            // the same three names that BuildElementDictionary maps to types.
            contentModel = new global::Xml.Schema.Linq.SequenceContentModelEntity(new global::Xml.Schema.Linq.ContentModelEntity[] {
                        new global::Xml.Schema.Linq.NamedContentModelEntity(global::System.Xml.Linq.XName.Get("annotation", "http://www.w3.org/2001/XMLSchema")),
                        new global::Xml.Schema.Linq.NamedContentModelEntity(global::System.Xml.Linq.XName.Get("selector", "http://www.w3.org/2001/XMLSchema")),
                        new global::Xml.Schema.Linq.NamedContentModelEntity(global::System.Xml.Linq.XName.Get("field", "http://www.w3.org/2001/XMLSchema"))});
        }
        
        #region Default Constructor
        /// <summary>
        ///  Initializes a new instance of the <see cref="keybase"/> class.
        /// </summary>
        public keybase()
        {
        }
        #endregion
        
        #region Public properties
        /// <summary>
        /// Single child with no cached field. Each get looks up xs:selector and converts it through
        /// selector's explicit operator.
        /// </summary>
        public selector selector
        {
            get
            {
                global::System.Xml.Linq.XElement xe = base.GetElement(global::System.Xml.Linq.XName.Get("selector", "http://www.w3.org/2001/XMLSchema"));
                return ((selector)(xe));
            }
            set
            {
                base.SetElement(global::System.Xml.Linq.XName.Get("selector", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }
        
        /// <summary>
        /// Same lazy-create, null-reset and replace-in-place pattern as the attribute group lists,
        /// keyed on the xs:field element name.
        /// </summary>
        public global::System.Collections.Generic.IList<field> field
        {
            get
            {
                if ((this.fieldField == null))
                {
                    this.fieldField = new global::Xml.Schema.Linq.XTypedList<field>(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, global::System.Xml.Linq.XName.Get("field", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.fieldField;
            }
            set
            {
                if ((value == null))
                {
                    this.fieldField = null;
                }
                else
                {
                    if ((this.fieldField == null))
                    {
                        this.fieldField = global::Xml.Schema.Linq.XTypedList<field>.Initialize(((global::Xml.Schema.Linq.XTypedElement)(this)), LinqToXsdTypeManager.Instance, value, global::System.Xml.Linq.XName.Get("field", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        global::Xml.Schema.Linq.XTypedServices.SetList(this.fieldField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Unqualified name attribute parsed and written with the NCName datatype, as in
        /// attributeGroupType.
        /// </summary>
        public string name
        {
            get
            {
                global::System.Xml.Linq.XAttribute a = base.Attribute(global::System.Xml.Linq.XName.Get("name", ""));
                return global::Xml.Schema.Linq.XTypedServices.ParseValue<string>(a, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.NCName).Datatype);
            }
            set
            {
                base.SetAttribute(global::System.Xml.Linq.XName.Get("name", ""), value, global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.NCName).Datatype);
            }
        }
        #endregion
        
        #region Public & Internal methods
        /// <summary>
        ///  Provides the implementation for the creation of new instances of the <see cref="keybase"/> class.
        /// </summary>
        /// <returns>A new created <see cref="Xml.Schema.Linq.XTypedElement"/> instance.</returns>
        public override global::Xml.Schema.Linq.XTypedElement Clone()
        {
            // Clone keeps the keybase type for the copy.
            return global::Xml.Schema.Linq.XTypedServices.CloneXTypedElement<keybase>(this);
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Collections.Generic.Dictionary<global::System.Xml.Linq.XName, global::System.Type> global::Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
        {
            get
            {
                // Returns keybase's own static dictionary, separate from the one in
                // attributeGroupType.
                return localElementDictionary;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::System.Xml.Linq.XName global::Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                // Reports keybase as the schema name under the XML Schema namespace.
                return global::System.Xml.Linq.XName.Get("keybase", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.SchemaOrigin global::Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                return global::Xml.Schema.Linq.SchemaOrigin.Fragment;
            }
        }
        
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        global::Xml.Schema.Linq.ILinqToXsdTypeManager global::Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        #endregion
        
        #region Private methods
        /// <summary>
        /// Registers exactly three child names; a fourth child type would need an entry here and,
        /// to be ordered, a matching entry in the sequence model.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("selector", "http://www.w3.org/2001/XMLSchema"), typeof(selector));
            localElementDictionary.Add(global::System.Xml.Linq.XName.Get("field", "http://www.w3.org/2001/XMLSchema"), typeof(field));
        }
        
        /// <summary>
        /// Returns the static sequence. It is non-null after the static constructor has finished,
        /// because that constructor assigns it last.
        /// </summary>
        global::Xml.Schema.Linq.ContentModelEntity global::Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return contentModel;
        }
        #endregion
    }
    
    /// <summary>
    ///  A public identifier, per ISO 8879  
    /// </summary>
    public sealed class @public
    {
        
        #region TypeDefinition Objects
        /// <summary>
        /// Token validator with no restriction facets, so any value the built-in token type accepts
        /// passes. The @ on the class name is needed because public is a C# keyword.
        /// </summary>
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Token), null);
        #endregion
        
        /// <summary>
        /// Private constructor keeps this a holder for the static field only.
        /// </summary>
        private @public()
        {
        }
    }
    
    /// <summary>
    /// Escaped with @ because string is a C# keyword. The validator wraps the built-in string type,
    /// and the null second argument adds no facets.
    /// </summary>
    public sealed class @string
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String), null);
        #endregion
        
        private @string()
        {
        }
    }
    
    /// <summary>
    /// No @ is needed because boolean, unlike bool, is not a C# keyword. The validator accepts what
    /// the built-in Boolean type accepts.
    /// </summary>
    public sealed class boolean
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Boolean), null);
        #endregion
        
        private boolean()
        {
        }
    }
    
    /// <summary>
    /// Escaped because float is a C# keyword. The validator wraps the built-in Float type with no
    /// added facets.
    /// </summary>
    public sealed class @float
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Float), null);
        #endregion
        
        private @float()
        {
        }
    }
    
    /// <summary>
    /// Escaped because double is a C# keyword. Like the other holders, it has a private constructor
    /// and one static validator.
    /// </summary>
    public sealed class @double
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Double), null);
        #endregion
        
        private @double()
        {
        }
    }
    
    /// <summary>
    /// Escaped because decimal is a C# keyword. The validator defers entirely to the built-in
    /// Decimal type.
    /// </summary>
    public sealed class @decimal
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Decimal), null);
        #endregion
        
        private @decimal()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in Duration type; the null facets argument means no extra restriction is
    /// layered on.
    /// </summary>
    public sealed class duration
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Duration), null);
        #endregion
        
        private duration()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in DateTime type with no facets.
    /// </summary>
    public sealed class dateTime
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.DateTime), null);
        #endregion
        
        private dateTime()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in Time type with no facets.
    /// </summary>
    public sealed class time
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Time), null);
        #endregion
        
        private time()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in Date type with no facets.
    /// </summary>
    public sealed class date
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Date), null);
        #endregion
        
        private date()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in GYearMonth type. Like every holder from here to the end, it passes null
    /// for facets.
    /// </summary>
    public sealed class gYearMonth
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.GYearMonth), null);
        #endregion
        
        private gYearMonth()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in GYear type with no facets.
    /// </summary>
    public sealed class gYear
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.GYear), null);
        #endregion
        
        private gYear()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in GMonthDay type with no facets.
    /// </summary>
    public sealed class gMonthDay
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.GMonthDay), null);
        #endregion
        
        private gMonthDay()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in GDay type with no facets.
    /// </summary>
    public sealed class gDay
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.GDay), null);
        #endregion
        
        private gDay()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in GMonth type with no facets.
    /// </summary>
    public sealed class gMonth
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.GMonth), null);
        #endregion
        
        private gMonth()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in HexBinary type. Validation is lexical through that type, and this class
    /// does no decoding itself.
    /// </summary>
    public sealed class hexBinary
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.HexBinary), null);
        #endregion
        
        private hexBinary()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in Base64Binary type, also with no facets and no decoding here.
    /// </summary>
    public sealed class base64Binary
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Base64Binary), null);
        #endregion
        
        private base64Binary()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in AnyUri type, the same type the namespaceList union uses for its list
    /// items.
    /// </summary>
    public sealed class anyURI
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.AnyUri), null);
        #endregion
        
        private anyURI()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in QName type, the datatype the ref property above parses into
    /// XmlQualifiedName.
    /// </summary>
    public sealed class QName
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.QName), null);
        #endregion
        
        private QName()
        {
        }
    }
    
    /// <summary>
    /// The class carries a Type suffix, while its validator uses XmlTypeCode.Notation with no
    /// facets.
    /// </summary>
    public sealed class NOTATIONType
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Notation), null);
        #endregion
        
        private NOTATIONType()
        {
        }
    }
    
    /// <summary>
    /// Wraps the built-in NormalizedString type with no added facets. Like every holder here, its
    /// private constructor leaves the static TypeDefinition as its only usable member.
    /// </summary>
    public sealed class normalizedString
    {
        
        #region TypeDefinition Objects
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.NormalizedString), null);
        #endregion
        
        private normalizedString()
        {
        }
    }
}
