/*
 * Models the abstract XML Schema group type. It holds six lazily created child lists, for element,
 * group, all, choice, sequence and any, plus the name, ref, minOccurs and maxOccurs attributes.
 * Each list is an XTypedList bound to this element and to one child name in the XML Schema
 * namespace. The static constructor fills shared defaults and a name-to-type dictionary before any
 * instance exists. Subclasses that re-list IXMetaData without their own LocalElementsDictionary
 * fall back to this shared dictionary, so changes to it affect every group kind.
 */
#pragma warning disable 1591

namespace www.w3.org.Item2001.XMLSchema
{
    using System = global::System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Linq;
    using System.Collections;
    using System.Collections.Generic;
    using Xml.Schema.Linq;
    using Xml.Schema.Linq.Extensions;
    
    
    /// <summary>
    /// Abstract, so instances come only from subclasses such as explicitGroup and realGroup or from
    /// the conversion operator below.
    /// </summary>
    public abstract class groupType : annotated, Xml.Schema.Linq.IXMetaData
    {
        
        /// <summary>
        /// Stays null until its property is first read or assigned, so an untouched group allocates
        /// no list wrappers; the five fields below follow the same rule.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Xml.Schema.Linq.XTypedList<localElement> elementField;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Xml.Schema.Linq.XTypedList<groupRef> groupField;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Xml.Schema.Linq.XTypedList<all> allField;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Xml.Schema.Linq.XTypedList<choice> choiceField;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Xml.Schema.Linq.XTypedList<sequence> sequenceField;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private Xml.Schema.Linq.XTypedList<any> anyField;
        
        /// <summary>
        /// Holds 1 and is handed to the minOccurs parser as the fallback value.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static decimal minOccursDefaultValue;
        
        /// <summary>
        /// Holds 1 and is returned boxed by maxOccurs when the attribute is absent.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static decimal maxOccursDefaultValue;
        
        /// <summary>
        /// Maps each child element name to the class that wraps it; one instance is shared by all
        /// groupType objects.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
        
        public static explicit operator groupType(System.Xml.Linq.XElement xe)
        {
            // Uses the non-generic overload because the abstract type cannot be the target. The C#
            // cast throws InvalidCastException if the library returns an object that is not a
            // groupType.
            return (groupType)Xml.Schema.Linq.XTypedServices.ToXTypedElement(xe, LinqToXsdTypeManager.Instance);
        }
        
        static groupType()
        {
            // XmlConvert parses the text "1" into 1m for both defaults.
            minOccursDefaultValue = System.Xml.XmlConvert.ToDecimal("1");
            maxOccursDefaultValue = System.Xml.XmlConvert.ToDecimal("1");
            // The dictionary must exist before BuildElementDictionary adds to it, or the static
            // constructor would throw a NullReferenceException and the type would fail to
            // initialise.
            localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            BuildElementDictionary();
        }
        
        public groupType()
        {
        }
        
        /// <summary>
        /// Never returns null: the first read creates an empty XTypedList keyed to the element
        /// child name, and later reads reuse that same object.
        /// </summary>
        public System.Collections.Generic.IList<localElement> element
        {
            get
            {
                if ((elementField == null))
                {
                    elementField = new Xml.Schema.Linq.XTypedList<localElement>(this, LinqToXsdTypeManager.Instance, XName.Get("element", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.elementField;
            }
            set
            {
                // Null only drops the cached wrapper; the next read builds a fresh one.
                if ((value == null))
                {
                    this.elementField = null;
                }
                else
                {
                    // With no cached list, Initialize builds one from the given values. Otherwise
                    // SetList loads them into the existing wrapper, so earlier references to that
                    // list object stay in use.
                    if ((this.elementField == null))
                    {
                        this.elementField = Xml.Schema.Linq.XTypedList<localElement>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("element", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        Xml.Schema.Linq.XTypedServices.SetList(this.elementField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lazy pattern as element; items are groupRef, and the child name is group.
        /// </summary>
        public System.Collections.Generic.IList<groupRef> group
        {
            get
            {
                if ((groupField == null))
                {
                    groupField = new Xml.Schema.Linq.XTypedList<groupRef>(this, LinqToXsdTypeManager.Instance, XName.Get("group", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.groupField;
            }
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
                        this.groupField = Xml.Schema.Linq.XTypedList<groupRef>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("group", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        Xml.Schema.Linq.XTypedServices.SetList(this.groupField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same pattern for children named all, wrapped by the all class rather than allType.
        /// </summary>
        public System.Collections.Generic.IList<all> all
        {
            get
            {
                if ((allField == null))
                {
                    allField = new Xml.Schema.Linq.XTypedList<all>(this, LinqToXsdTypeManager.Instance, XName.Get("all", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.allField;
            }
            set
            {
                if ((value == null))
                {
                    this.allField = null;
                }
                else
                {
                    if ((this.allField == null))
                    {
                        this.allField = Xml.Schema.Linq.XTypedList<all>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("all", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        Xml.Schema.Linq.XTypedServices.SetList(this.allField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lazy get and three-way set as element, for choice children.
        /// </summary>
        public System.Collections.Generic.IList<choice> choice
        {
            get
            {
                if ((choiceField == null))
                {
                    choiceField = new Xml.Schema.Linq.XTypedList<choice>(this, LinqToXsdTypeManager.Instance, XName.Get("choice", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.choiceField;
            }
            set
            {
                if ((value == null))
                {
                    this.choiceField = null;
                }
                else
                {
                    if ((this.choiceField == null))
                    {
                        this.choiceField = Xml.Schema.Linq.XTypedList<choice>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("choice", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        Xml.Schema.Linq.XTypedServices.SetList(this.choiceField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lazy get and three-way set as element, for sequence children.
        /// </summary>
        public System.Collections.Generic.IList<sequence> sequence
        {
            get
            {
                if ((sequenceField == null))
                {
                    sequenceField = new Xml.Schema.Linq.XTypedList<sequence>(this, LinqToXsdTypeManager.Instance, XName.Get("sequence", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.sequenceField;
            }
            set
            {
                if ((value == null))
                {
                    this.sequenceField = null;
                }
                else
                {
                    if ((this.sequenceField == null))
                    {
                        this.sequenceField = Xml.Schema.Linq.XTypedList<sequence>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("sequence", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        Xml.Schema.Linq.XTypedServices.SetList(this.sequenceField, value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same lazy get and three-way set as element, for any children.
        /// </summary>
        public System.Collections.Generic.IList<any> any
        {
            get
            {
                if ((anyField == null))
                {
                    anyField = new Xml.Schema.Linq.XTypedList<any>(this, LinqToXsdTypeManager.Instance, XName.Get("any", "http://www.w3.org/2001/XMLSchema"));
                }
                return this.anyField;
            }
            set
            {
                if ((value == null))
                {
                    this.anyField = null;
                }
                else
                {
                    if ((this.anyField == null))
                    {
                        this.anyField = Xml.Schema.Linq.XTypedList<any>.Initialize(this, LinqToXsdTypeManager.Instance, value, XName.Get("any", "http://www.w3.org/2001/XMLSchema"));
                    }
                    else
                    {
                        Xml.Schema.Linq.XTypedServices.SetList(this.anyField, value);
                    }
                }
            }
        }
        
        public string name
        {
            get
            {
                System.Xml.Linq.XAttribute attr = this.Attribute(XName.Get("name", ""));
                // Parses the unqualified name attribute as an NCName. Unlike minOccurs, no default
                // value is passed.
                return Xml.Schema.Linq.XTypedServices.ParseValue<string>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("name", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NCName).Datatype);
            }
        }
        
        public System.Xml.XmlQualifiedName @ref
        {
            get
            {
                System.Xml.Linq.XAttribute attr = this.Attribute(XName.Get("ref", ""));
                // Parses ref as a QName into an XmlQualifiedName. It is also read with no default.
                return Xml.Schema.Linq.XTypedServices.ParseValue<System.Xml.XmlQualifiedName>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
            set
            {
                this.SetAttribute(XName.Get("ref", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.QName).Datatype);
            }
        }
        
        public decimal minOccurs
        {
            get
            {
                System.Xml.Linq.XAttribute attr = this.Attribute(XName.Get("minOccurs", ""));
                // With no minOccurs attribute the fallback 1 is passed. For example, an element
                // without the attribute is expected to read as 1m, while minOccurs="0" parses as
                // 0m.
                return Xml.Schema.Linq.XTypedServices.ParseValue<decimal>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NonNegativeInteger).Datatype, minOccursDefaultValue);
            }
            set
            {
                // Writes through the nonNegativeInteger datatype; decimal allows values beyond the
                // int range.
                this.SetAttribute(XName.Get("minOccurs", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NonNegativeInteger).Datatype);
            }
        }
        
        /// <summary>
        /// Typed as object because the value comes from the allNNI union, so callers must check the
        /// runtime type rather than assume decimal.
        /// </summary>
        public object maxOccurs
        {
            get
            {
                System.Xml.Linq.XAttribute attr = this.Attribute(XName.Get("maxOccurs", ""));
                // This null check, not the parser, supplies the default: a missing attribute
                // returns boxed 1m.
                if ((attr == null))
                {
                    return maxOccursDefaultValue;
                }
                // The runtime type of the result depends on which member of allNNI accepts the
                // attribute text.
                return Xml.Schema.Linq.XTypedServices.ParseUnionValue(attr, allNNI.TypeDefinition);
            }
            set
            {
                // Passes the property name as a string together with the union definition, so any
                // allowed union member can be written.
                this.SetUnionAttribute(value, "maxOccurs", this, XName.Get("maxOccurs", ""), allNNI.TypeDefinition);
            }
        }

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
        {
            get
            {
                // Returns the static dictionary itself, not a copy, so adding to it changes
                // lookups for every groupType.
                return groupType.localElementDictionary;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("group", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.SchemaOrigin Xml.Schema.Linq.IXMetaData.TypeOrigin
        {
            get
            {
                return SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.ILinqToXsdTypeManager Xml.Schema.Linq.IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        /// <summary>
        /// Registers annotation plus the six child kinds that have list properties. Dictionary.Add
        /// throws on a repeated name, which would fail the static constructor.
        /// </summary>
        private static void BuildElementDictionary()
        {
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
            localElementDictionary.Add(XName.Get("element", "http://www.w3.org/2001/XMLSchema"), typeof(localElement));
            localElementDictionary.Add(XName.Get("group", "http://www.w3.org/2001/XMLSchema"), typeof(groupRef));
            localElementDictionary.Add(XName.Get("all", "http://www.w3.org/2001/XMLSchema"), typeof(all));
            localElementDictionary.Add(XName.Get("choice", "http://www.w3.org/2001/XMLSchema"), typeof(choice));
            localElementDictionary.Add(XName.Get("sequence", "http://www.w3.org/2001/XMLSchema"), typeof(sequence));
            localElementDictionary.Add(XName.Get("any", "http://www.w3.org/2001/XMLSchema"), typeof(any));
        }
        
        /// <summary>
        /// Returns the default model; the seven names above come from the dictionary, not from a
        /// content model built here.
        /// </summary>
        Xml.Schema.Linq.ContentModelEntity Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
#pragma warning restore 1591
