/*
 * Typed wrappers for the XML Schema restriction content model, built on the LINQ to XSD library,
 * where each object sits over an XElement and reads or writes that element's children and
 * attributes through base class helpers. Single optional children go through GetElement and
 * SetElement by qualified name and are converted to their typed classes. Repeatable facets and
 * attribute declarations are exposed as lazily created XTypedList objects bound to this element
 * and a child name. A static, per-type dictionary maps every child name to its CLR type and is
 * exposed through IXMetaData together with the schema name, origin and type manager.
 * complexRestrictionType inherits every property and changes only its conversion, clone and
 * metadata members, most visibly the reported schema name.
 */
namespace www.w3.org.Item2001.XMLSchema
{
    using System.Diagnostics;
    using System.Xml.Linq;
    using Xml.Schema.Linq;
    
    /// <summary>
    /// Apart from the cached list objects, the class keeps no child data in fields. Every property
    /// reads or writes the underlying tree using names in the XML Schema namespace, and the
    /// attribute base uses no namespace.
    /// </summary>
    public class restrictionType : annotated, IXMetaData
    {

        /// <summary>
        /// Cache for the minExclusive list object. It stays null until the getter first runs or a
        /// non-null list is assigned. DebuggerBrowsable Never hides it from debugger views, so only
        /// the public property shows there.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<minExclusive> minExclusiveField;

        /// <summary>
        /// Cached list object for minInclusive children, filled in the same lazy way as the
        /// minExclusive cache.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<minInclusive> minInclusiveField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<maxExclusive> maxExclusiveField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<maxInclusive> maxInclusiveField;

        /// <summary>
        /// Cache for totalDigits children. Like every list cache here, it can be reset to null by
        /// assigning null to its property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<totalDigits> totalDigitsField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<fractionDigits> fractionDigitsField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<www.w3.org.Item2001.XMLSchema.length> lengthField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<minLength> minLengthField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<maxLength> maxLengthField;

        /// <summary>
        /// Cache for enumeration children, created on first read of the enumeration property.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<enumeration> enumerationField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<whiteSpace> whiteSpaceField;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<www.w3.org.Item2001.XMLSchema.pattern> patternField;

        /// <summary>
        /// The element type is attributeType, but the child name it is bound to is attribute,
        /// matching the dictionary entry for that name.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<attributeType> attributeField;

        /// <summary>
        /// Bound to the child name attributeGroup, while its items are typed as attributeGroupRef.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private XTypedList<attributeGroupRef> attributeGroupField;

        /// <summary>
        /// Shared by all instances and filled once by the static constructor. Keys are qualified
        /// child names and values are the wrapper types listed for them. Because it is static, a
        /// change made to it at run time would be seen by every restrictionType object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<XName, System.Type> localElementDictionary;

        #region Conversion Operators
        /// <summary>
        /// Converts an existing XElement through XTypedServices.ToXTypedElement with the shared
        /// LinqToXsdTypeManager instance. Because the operator is explicit, callers must write a
        /// cast such as (restrictionType)element.
        /// </summary>
        public static explicit operator restrictionType(XElement xe)
        {
            return XTypedServices.ToXTypedElement<restrictionType>(xe, LinqToXsdTypeManager.Instance);
        }

        #endregion
        /// <summary>
        /// Runs once for the type before its first use, so the dictionary is ready before any
        /// instance or IXMetaData member reads it.
        /// </summary>
        static restrictionType()
        {
            // The allocation must come before BuildElementDictionary, which only calls Add on the
            // existing dictionary and would otherwise hit a null reference.
            localElementDictionary = new System.Collections.Generic.Dictionary<XName, System.Type>();
            BuildElementDictionary();
        }

        /// <summary>
        /// Adds nothing to the base construction. All list caches start null and are built on first
        /// access.
        /// </summary>
        public restrictionType()
        {
        }

        /// <summary>
        /// Optional single child named group. The getter fetches it with GetElement and converts it
        /// with the groupRef explicit conversion, and the setter passes the value to SetElement
        /// under the same name. That name must stay in step with the dictionary entry for group.
        /// </summary>
        public groupRef group
        {
            get
            {
                XElement tempElement = this.GetElement(XName.Get("group", "http://www.w3.org/2001/XMLSchema"));
                return ((groupRef)(tempElement));
            }
            set
            {
                this.SetElement(XName.Get("group", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// Same single-child pattern as group, here for the child named all, converted to the all
        /// type.
        /// </summary>
        public all all
        {
            get
            {
                XElement tempElement = this.GetElement(XName.Get("all", "http://www.w3.org/2001/XMLSchema"));
                return ((all)(tempElement));
            }
            set
            {
                this.SetElement(XName.Get("all", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// The choice child is read and written by name through GetElement and SetElement, like the
        /// other single-child properties.
        /// </summary>
        public choice choice
        {
            get
            {
                XElement tempElement = this.GetElement(XName.Get("choice", "http://www.w3.org/2001/XMLSchema"));
                return ((choice)(tempElement));
            }
            set
            {
                this.SetElement(XName.Get("choice", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// The sequence child uses the same GetElement and SetElement pattern under the name
        /// sequence.
        /// </summary>
        public sequence sequence
        {
            get
            {
                XElement tempElement = this.GetElement(XName.Get("sequence", "http://www.w3.org/2001/XMLSchema"));
                return ((sequence)(tempElement));
            }
            set
            {
                this.SetElement(XName.Get("sequence", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// The property type is localSimpleType, while the child name is simpleType. The cast and
        /// the dictionary entry both use localSimpleType.
        /// </summary>
        public localSimpleType simpleType
        {
            get
            {
                XElement tempElement = this.GetElement(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"));
                return ((localSimpleType)(tempElement));
            }
            set
            {
                this.SetElement(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// Exposes the minExclusive children as an IList. The getter creates an XTypedList on first
        /// use, tied to this element, the type manager and the child name, and then returns that
        /// same cached object on later reads.
        /// </summary>
        public System.Collections.Generic.IList<minExclusive> minExclusive
        {
            get
            {
                // A null cache means either that nothing has read the list yet or that null was
                // last assigned. Both cases lead to a new XTypedList here.
                if ((this.minExclusiveField == null))
                {
                    this.minExclusiveField = new XTypedList<minExclusive>(this, LinqToXsdTypeManager.Instance, XName.Get("minExclusive", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.minExclusiveField;
            }
            // The setter handles three cases. Null only clears the cached field, so the next get
            // constructs a new list object. With no cache yet, Initialize builds the list from the
            // given items. Otherwise SetList puts the given items into the existing list.
            set
            {
                if ((value == null))
                {
                    this.minExclusiveField = null;
                }
                else
                {
                    // Initialize is used only when no list object exists yet. It receives the same
                    // parent, type manager and child name as the getter's constructor, so both
                    // paths bind to the same children.
                    if ((this.minExclusiveField == null))
                    {
                        this.minExclusiveField = XTypedList<minExclusive>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("minExclusive", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        // Keeps the existing XTypedList object, so references already returned by
                        // the getter still point to the list that now holds the new items. For
                        // example, assigning a two-item list when a cache exists leaves the same
                        // object in the field and passes both items to SetList.
                        XTypedServices.SetList<minExclusive>(this.minExclusiveField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Same lazy list pattern as minExclusive, bound to the minInclusive child name.
        /// </summary>
        public System.Collections.Generic.IList<minInclusive> minInclusive
        {
            get
            {
                if ((this.minInclusiveField == null))
                {
                    this.minInclusiveField = new XTypedList<minInclusive>(this, LinqToXsdTypeManager.Instance, XName.Get("minInclusive", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.minInclusiveField;
            }
            // Null clears the cache, the first assignment goes through Initialize, and later
            // assignments go through SetList on the existing object.
            set
            {
                if ((value == null))
                {
                    this.minInclusiveField = null;
                }
                else
                {
                    if ((this.minInclusiveField == null))
                    {
                        this.minInclusiveField = XTypedList<minInclusive>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("minInclusive", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<minInclusive>(this.minInclusiveField, value);
                    }
                }
            }
        }

        /// <summary>
        /// List of maxExclusive children, built on first read and reused afterwards.
        /// </summary>
        public System.Collections.Generic.IList<maxExclusive> maxExclusive
        {
            get
            {
                if ((this.maxExclusiveField == null))
                {
                    this.maxExclusiveField = new XTypedList<maxExclusive>(this, LinqToXsdTypeManager.Instance, XName.Get("maxExclusive", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.maxExclusiveField;
            }
            set
            {
                if ((value == null))
                {
                    this.maxExclusiveField = null;
                }
                else
                {
                    if ((this.maxExclusiveField == null))
                    {
                        this.maxExclusiveField = XTypedList<maxExclusive>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("maxExclusive", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<maxExclusive>(this.maxExclusiveField, value);
                    }
                }
            }
        }

        /// <summary>
        /// maxInclusive children follow the same get and set rules as the other facet lists.
        /// </summary>
        public System.Collections.Generic.IList<maxInclusive> maxInclusive
        {
            get
            {
                if ((this.maxInclusiveField == null))
                {
                    this.maxInclusiveField = new XTypedList<maxInclusive>(this, LinqToXsdTypeManager.Instance, XName.Get("maxInclusive", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.maxInclusiveField;
            }
            set
            {
                if ((value == null))
                {
                    this.maxInclusiveField = null;
                }
                else
                {
                    if ((this.maxInclusiveField == null))
                    {
                        this.maxInclusiveField = XTypedList<maxInclusive>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("maxInclusive", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<maxInclusive>(this.maxInclusiveField, value);
                    }
                }
            }
        }

        /// <summary>
        /// List view of totalDigits children. It is created lazily and reset to null when null is
        /// assigned.
        /// </summary>
        public System.Collections.Generic.IList<totalDigits> totalDigits
        {
            get
            {
                if ((this.totalDigitsField == null))
                {
                    this.totalDigitsField = new XTypedList<totalDigits>(this, LinqToXsdTypeManager.Instance, XName.Get("totalDigits", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.totalDigitsField;
            }
            set
            {
                if ((value == null))
                {
                    this.totalDigitsField = null;
                }
                else
                {
                    if ((this.totalDigitsField == null))
                    {
                        this.totalDigitsField = XTypedList<totalDigits>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("totalDigits", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<totalDigits>(this.totalDigitsField, value);
                    }
                }
            }
        }

        /// <summary>
        /// fractionDigits children use the identical cache, Initialize and SetList sequence.
        /// </summary>
        public System.Collections.Generic.IList<fractionDigits> fractionDigits
        {
            get
            {
                if ((this.fractionDigitsField == null))
                {
                    this.fractionDigitsField = new XTypedList<fractionDigits>(this, LinqToXsdTypeManager.Instance, XName.Get("fractionDigits", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.fractionDigitsField;
            }
            set
            {
                if ((value == null))
                {
                    this.fractionDigitsField = null;
                }
                else
                {
                    if ((this.fractionDigitsField == null))
                    {
                        this.fractionDigitsField = XTypedList<fractionDigits>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("fractionDigits", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<fractionDigits>(this.fractionDigitsField, value);
                    }
                }
            }
        }

        /// <summary>
        /// List of length children. The element type is written with its full namespace name, and
        /// that name is used here in the field, getter, setter and dictionary entry alike.
        /// </summary>
        public System.Collections.Generic.IList<www.w3.org.Item2001.XMLSchema.length> length
        {
            get
            {
                if ((this.lengthField == null))
                {
                    this.lengthField = new XTypedList<www.w3.org.Item2001.XMLSchema.length>(this, LinqToXsdTypeManager.Instance, XName.Get("length", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.lengthField;
            }
            set
            {
                if ((value == null))
                {
                    this.lengthField = null;
                }
                else
                {
                    if ((this.lengthField == null))
                    {
                        this.lengthField = XTypedList<www.w3.org.Item2001.XMLSchema.length>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("length", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<www.w3.org.Item2001.XMLSchema.length>(this.lengthField, value);
                    }
                }
            }
        }

        /// <summary>
        /// minLength children, exposed through the same lazily created XTypedList.
        /// </summary>
        public System.Collections.Generic.IList<minLength> minLength
        {
            get
            {
                if ((this.minLengthField == null))
                {
                    this.minLengthField = new XTypedList<minLength>(this, LinqToXsdTypeManager.Instance, XName.Get("minLength", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.minLengthField;
            }
            set
            {
                if ((value == null))
                {
                    this.minLengthField = null;
                }
                else
                {
                    if ((this.minLengthField == null))
                    {
                        this.minLengthField = XTypedList<minLength>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("minLength", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<minLength>(this.minLengthField, value);
                    }
                }
            }
        }

        /// <summary>
        /// maxLength children, following the same three-way setter as the other lists.
        /// </summary>
        public System.Collections.Generic.IList<maxLength> maxLength
        {
            get
            {
                if ((this.maxLengthField == null))
                {
                    this.maxLengthField = new XTypedList<maxLength>(this, LinqToXsdTypeManager.Instance, XName.Get("maxLength", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.maxLengthField;
            }
            set
            {
                if ((value == null))
                {
                    this.maxLengthField = null;
                }
                else
                {
                    if ((this.maxLengthField == null))
                    {
                        this.maxLengthField = XTypedList<maxLength>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("maxLength", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<maxLength>(this.maxLengthField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Enumeration children. On every access, including after a reset with null, the getter
        /// binds a new list to the enumeration child name.
        /// </summary>
        public System.Collections.Generic.IList<enumeration> enumeration
        {
            get
            {
                if ((this.enumerationField == null))
                {
                    this.enumerationField = new XTypedList<enumeration>(this, LinqToXsdTypeManager.Instance, XName.Get("enumeration", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.enumerationField;
            }
            set
            {
                if ((value == null))
                {
                    this.enumerationField = null;
                }
                else
                {
                    if ((this.enumerationField == null))
                    {
                        this.enumerationField = XTypedList<enumeration>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("enumeration", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<enumeration>(this.enumerationField, value);
                    }
                }
            }
        }

        /// <summary>
        /// whiteSpace children, using the common lazy list pattern.
        /// </summary>
        public System.Collections.Generic.IList<whiteSpace> whiteSpace
        {
            get
            {
                if ((this.whiteSpaceField == null))
                {
                    this.whiteSpaceField = new XTypedList<whiteSpace>(this, LinqToXsdTypeManager.Instance, XName.Get("whiteSpace", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.whiteSpaceField;
            }
            set
            {
                if ((value == null))
                {
                    this.whiteSpaceField = null;
                }
                else
                {
                    if ((this.whiteSpaceField == null))
                    {
                        this.whiteSpaceField = XTypedList<whiteSpace>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("whiteSpace", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<whiteSpace>(this.whiteSpaceField, value);
                    }
                }
            }
        }

        /// <summary>
        /// List of pattern children, written with the fully qualified type name, like length.
        /// </summary>
        public System.Collections.Generic.IList<www.w3.org.Item2001.XMLSchema.pattern> pattern
        {
            get
            {
                if ((this.patternField == null))
                {
                    this.patternField = new XTypedList<www.w3.org.Item2001.XMLSchema.pattern>(this, LinqToXsdTypeManager.Instance, XName.Get("pattern", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.patternField;
            }
            set
            {
                if ((value == null))
                {
                    this.patternField = null;
                }
                else
                {
                    if ((this.patternField == null))
                    {
                        this.patternField = XTypedList<www.w3.org.Item2001.XMLSchema.pattern>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("pattern", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<www.w3.org.Item2001.XMLSchema.pattern>(this.patternField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Attribute declarations held as attributeType items under the child name attribute. Apart
        /// from the type, the getter and setter behave like the facet lists.
        /// </summary>
        public System.Collections.Generic.IList<attributeType> attribute
        {
            get
            {
                if ((this.attributeField == null))
                {
                    this.attributeField = new XTypedList<attributeType>(this, LinqToXsdTypeManager.Instance, XName.Get("attribute", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.attributeField;
            }
            set
            {
                if ((value == null))
                {
                    this.attributeField = null;
                }
                else
                {
                    if ((this.attributeField == null))
                    {
                        this.attributeField = XTypedList<attributeType>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("attribute", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<attributeType>(this.attributeField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Attribute group references held as attributeGroupRef items under the child name
        /// attributeGroup.
        /// </summary>
        public System.Collections.Generic.IList<attributeGroupRef> attributeGroup
        {
            get
            {
                if ((this.attributeGroupField == null))
                {
                    this.attributeGroupField = new XTypedList<attributeGroupRef>(this, LinqToXsdTypeManager.Instance, XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"));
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
                        this.attributeGroupField = XTypedList<attributeGroupRef>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        XTypedServices.SetList<attributeGroupRef>(this.attributeGroupField, value);
                    }
                }
            }
        }

        /// <summary>
        /// Optional single anyAttribute child, read with GetElement and the anyAttribute conversion
        /// and written with SetElement.
        /// </summary>
        public anyAttribute anyAttribute
        {
            get
            {
                XElement tempElement = this.GetElement(XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema"));
                return ((anyAttribute)(tempElement));
            }
            set
            {
                this.SetElement(XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema"), value);
            }
        }

        /// <summary>
        /// Maps the base attribute to an XmlQualifiedName. The empty namespace in XName.Get makes
        /// it an unprefixed attribute on this element.
        /// </summary>
        public System.Xml.XmlQualifiedName @base
        {
            get
            {
                XAttribute tempAttribute = this.Attribute(XName.Get("base", ""));
                // The attribute text is parsed through the built-in QName datatype from
                // XmlSchemaType, so the value is handled as an XML qualified name rather than as a
                // plain string.
                return XTypedServices.ParseValue<System.Xml.XmlQualifiedName>(tempAttribute, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.QName).Datatype);
            }
            set
            {
                // The write uses the same QName datatype as the read, so a value that is set and
                // then read back goes through matching conversions.
                this.SetAttribute(XName.Get("base", ""), value, System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.QName).Datatype);
            }
        }

        /// <summary>
        /// Returns the shared static dictionary itself, not a copy. complexRestrictionType
        /// implements IXMetaData again but gives no version of this member, so C# interface mapping
        /// uses this base implementation for it as well.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<XName, System.Type> IXMetaData.LocalElementsDictionary
        {
            get
            {
                return restrictionType.localElementDictionary;
            }
        }

        /// <summary>
        /// Reports restrictionType in the XML Schema namespace. The subclass provides its own
        /// explicit implementation, so a complexRestrictionType accessed through IXMetaData reports
        /// its own name instead.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("restrictionType", "http://www.w3.org/2001/XMLSchema");
            }
        }

        /// <summary>
        /// Returns SchemaOrigin.Text for this type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Text;
            }
        }

        /// <summary>
        /// Returns the same LinqToXsdTypeManager singleton that the conversion operator and every
        /// list constructor receive.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>Create a copy of the current element.</summary>
        public override XTypedElement Clone()
        {
            // Delegates to XTypedServices.CloneXTypedElement. Because this is an override, a call
            // made through an XTypedElement reference reaches this method for a restrictionType.
            return XTypedServices.CloneXTypedElement(this);
        }
        /// <summary>
        /// Adds 21 entries, one per child name listed, including annotation, for which this class
        /// declares no property. Dictionary.Add throws on a duplicate key, so each name can appear
        /// only once. Because this runs inside the static constructor, such an exception would
        /// surface as a TypeInitializationException and leave the type unusable.
        /// </summary>
        private static void BuildElementDictionary()
        {
            // Each key pairs the local name with the XML Schema namespace, the same pair that the
            // matching property passes to XName.Get.
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(XName.Get("group", "http://www.w3.org/2001/XMLSchema"), typeof(groupRef));
            localElementDictionary.Add(XName.Get("all", "http://www.w3.org/2001/XMLSchema"), typeof(all));
            localElementDictionary.Add(XName.Get("choice", "http://www.w3.org/2001/XMLSchema"), typeof(choice));
            localElementDictionary.Add(XName.Get("sequence", "http://www.w3.org/2001/XMLSchema"), typeof(sequence));
            localElementDictionary.Add(XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema"), typeof(localSimpleType));
            localElementDictionary.Add(XName.Get("minExclusive", "http://www.w3.org/2001/XMLSchema"), typeof(minExclusive));
            localElementDictionary.Add(XName.Get("minInclusive", "http://www.w3.org/2001/XMLSchema"), typeof(minInclusive));
            localElementDictionary.Add(XName.Get("maxExclusive", "http://www.w3.org/2001/XMLSchema"), typeof(maxExclusive));
            localElementDictionary.Add(XName.Get("maxInclusive", "http://www.w3.org/2001/XMLSchema"), typeof(maxInclusive));
            localElementDictionary.Add(XName.Get("totalDigits", "http://www.w3.org/2001/XMLSchema"), typeof(totalDigits));
            localElementDictionary.Add(XName.Get("fractionDigits", "http://www.w3.org/2001/XMLSchema"), typeof(fractionDigits));
            localElementDictionary.Add(XName.Get("length", "http://www.w3.org/2001/XMLSchema"), typeof(www.w3.org.Item2001.XMLSchema.length));
            localElementDictionary.Add(XName.Get("minLength", "http://www.w3.org/2001/XMLSchema"), typeof(minLength));
            localElementDictionary.Add(XName.Get("maxLength", "http://www.w3.org/2001/XMLSchema"), typeof(maxLength));
            localElementDictionary.Add(XName.Get("enumeration", "http://www.w3.org/2001/XMLSchema"), typeof(enumeration));
            localElementDictionary.Add(XName.Get("whiteSpace", "http://www.w3.org/2001/XMLSchema"), typeof(whiteSpace));
            localElementDictionary.Add(XName.Get("pattern", "http://www.w3.org/2001/XMLSchema"), typeof(www.w3.org.Item2001.XMLSchema.pattern));
            // The type for attribute is attributeType, and the next entry maps attributeGroup to
            // attributeGroupRef. Both match the item types of the list properties.
            localElementDictionary.Add(XName.Get("attribute", "http://www.w3.org/2001/XMLSchema"), typeof(attributeType));
            localElementDictionary.Add(XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema"), typeof(attributeGroupRef));
            localElementDictionary.Add(XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema"), typeof(anyAttribute));
        }
        /// <summary>
        /// Returns ContentModelEntity.Default, the same value the subclass returns.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }


    }

    /// <summary>Object representation of //complexType[@name='complexRestrictionType'] element.</summary>
    public class complexRestrictionType : restrictionType, IXMetaData
    {

        #region Conversion Operators
        /// <summary>
        /// Same conversion as the base operator, but the generic argument makes the library produce
        /// a complexRestrictionType wrapper for the element.
        /// </summary>
        public static explicit operator complexRestrictionType(XElement xe)
        {
            return XTypedServices.ToXTypedElement<complexRestrictionType>(xe, LinqToXsdTypeManager.Instance);
        }

        #endregion
        /// <summary>
        /// Adds nothing beyond the restrictionType constructor. All facet and attribute list caches
        /// start null, as in the base class.
        /// </summary>
        public complexRestrictionType()
        {
        }

        /// <summary>
        /// Overrides only the schema name reported through IXMetaData. All element and attribute
        /// properties come unchanged from restrictionType.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("complexRestrictionType", "http://www.w3.org/2001/XMLSchema");
            }
        }

        /// <summary>
        /// Returns the same SchemaOrigin.Text value as the base class.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Text;
            }
        }

        /// <summary>
        /// Returns the same type manager singleton as the base class, so conversions and lists
        /// share one manager across both types.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>Create a copy of the current element.</summary>
        public override XTypedElement Clone()
        {
            // Overrides Clone again so that copying a complexRestrictionType goes through
            // CloneXTypedElement with the derived object.
            return XTypedServices.CloneXTypedElement(this);
        }
        /// <summary>
        /// Returns the Default content model, like restrictionType.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel()
        {
            return ContentModelEntity.Default;
        }


    }
}
