/*
 * Wraps the XML Schema wildcard type, a class with two attributes, namespace and processContents,
 * and an optional annotation child. Unlike the group classes, it builds a content model in its
 * static constructor: a sequence holding the single name annotation, which GetContentModel
 * returns. The static constructor first sets the processContents default, then creates and fills
 * the one-entry element dictionary, and last builds the model. All of this state is static and
 * shared by every instance.
 */
#pragma warning disable 1591

namespace www.w3.org.Item2001.XMLSchema
{
    using System = global::System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Linq;
    using System.Collections.Generic;
    using Xml.Schema.Linq;
    using Xml.Schema.Linq.Extensions;
    
    
    public class wildcard : annotated, Xml.Schema.Linq.IXMetaData
    {
        
        /// <summary>
        /// Holds "strict", handed to the processContents parser as the fallback.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static string processContentsDefaultValue;
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> localElementDictionary;
        
        /// <summary>
        /// Built once and returned by reference from GetContentModel.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static Xml.Schema.Linq.ContentModelEntity contentModel;
        
        public static explicit operator wildcard(System.Xml.Linq.XElement xe)
        {
            return Xml.Schema.Linq.XTypedServices.ToXTypedElement<wildcard>(xe, LinqToXsdTypeManager.Instance);
        }
        
        static wildcard()
        {
            processContentsDefaultValue = "strict";
            // Created before BuildElementDictionary runs, since that method adds to this field.
            localElementDictionary = new System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type>();
            BuildElementDictionary();
            // The sequence has one entry, annotation, matching the only name registered in the
            // dictionary.
            contentModel = new Xml.Schema.Linq.SequenceContentModelEntity(new Xml.Schema.Linq.ContentModelEntity[] {
                        new Xml.Schema.Linq.NamedContentModelEntity(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"))});
        }
        
        public wildcard()
        {
        }
        
        public object @namespace
        {
            get
            {
                System.Xml.Linq.XAttribute attr = this.Attribute(XName.Get("namespace", ""));
                // Parses against the namespaceList union with no null check and no default, unlike
                // groupType.maxOccurs. The runtime type of the result depends on the union member
                // that parses.
                return Xml.Schema.Linq.XTypedServices.ParseUnionValue(attr, namespaceList.TypeDefinition);
            }
            set
            {
                // Passes "@namespace", the C# identifier with its escape, as the property name
                // string.
                this.SetUnionAttribute(value, "@namespace", this, XName.Get("namespace", ""), namespaceList.TypeDefinition);
            }
        }
        
        public string processContents
        {
            get
            {
                System.Xml.Linq.XAttribute attr = this.Attribute(XName.Get("processContents", ""));
                // Parses the attribute as an NMTOKEN. "strict" is supplied as the fallback when
                // the attribute is absent.
                return Xml.Schema.Linq.XTypedServices.ParseValue<string>(attr, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken).Datatype, processContentsDefaultValue);
            }
            set
            {
                // Takes any string and writes it through the NMTOKEN datatype.
                this.SetAttribute(XName.Get("processContents", ""), value, XmlSchemaType.GetBuiltInSimpleType(XmlTypeCode.NmToken).Datatype);
            }
        }

        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> Xml.Schema.Linq.IXMetaData.LocalElementsDictionary
        {
            get
            {
                // Returns the shared static dictionary itself; entries added through it are seen
                // by every wildcard.
                return wildcard.localElementDictionary;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("wildcard", "http://www.w3.org/2001/XMLSchema");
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
        
        public override Xml.Schema.Linq.XTypedElement Clone()
        {
            return Xml.Schema.Linq.XTypedServices.CloneXTypedElement<wildcard>(this);
        }
        
        private static void BuildElementDictionary()
        {
            // Registers only annotation; Dictionary.Add would throw on a second registration of
            // the same name.
            localElementDictionary.Add(XName.Get("annotation", "http://www.w3.org/2001/XMLSchema"), typeof(annotation));
        }
        
        Xml.Schema.Linq.ContentModelEntity Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            // Returns the same static sequence for every instance rather than the default used by
            // the group classes.
            return contentModel;
        }
    }
}
#pragma warning restore 1591
