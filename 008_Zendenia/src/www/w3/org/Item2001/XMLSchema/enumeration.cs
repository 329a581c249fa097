/*
 * Wraps an XML Schema enumeration element as a typed object whose data is held in a noFixedFacet
 * content instance. Instances come from the explicit XElement conversion, Load, Parse, Clone or
 * the constructors, and every constructor routes its content through SetInnerType, which stores it
 * and names it after this element. The Untyped setter keeps this wrapper and its content on the
 * same XElement, and the Save overloads write that element out. The IXMetaData members report the
 * schema name, origin and type manager, and pass element lookups on to the content.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml;
using System.IO;
using Xml.Schema.Linq;
namespace www.w3.org.Item2001.XMLSchema
{
    public class enumeration : XTypedElement, IXMetaData
    {
        /// <summary>
        /// Assigned only in SetInnerType; the Untyped setter changes the element it reads but does
        /// not replace the object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private noFixedFacet ContentField;
        /// <summary>
        /// Pairs the wrapper with noFixedFacet as its content type through the shared type manager.
        /// </summary>
        public static explicit operator enumeration(XElement xe)
        {
            return XTypedServices.ToXTypedElement<enumeration,noFixedFacet>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public enumeration () 
        {
            // A fresh noFixedFacet means Content is never null, which Untyped and the IXMetaData
            // members rely on.
            SetInnerType(new noFixedFacet ());
        }
        
        public enumeration (noFixedFacet content) 
        {
            // The stored content is whatever GetCloneIfRooted returns, so callers should read
            // Content back rather than keep the object they passed.
            SetInnerType(content);
        }
        
        public override global::System.Xml.Linq.XElement Untyped
        {
            get
            {
                return base.Untyped;
            }
            set
            {
                base.Untyped = value;
                // Both assignments are needed so the wrapper and its content share one XElement;
                // setting only the base would leave Content on its old element.
                ContentField.Untyped = value;
            }
        }
        
        public noFixedFacet Content
        {
            get
            {
                return ContentField;
            }
        }
        
        Dictionary<XName, Type> IXMetaData.LocalElementsDictionary 
        {
            get
            {
                // This wrapper declares no local elements of its own, so lookups come from the
                // content type.
                return ((IXMetaData) Content).LocalElementsDictionary;
            }
        }
        
        XTypedElement IXMetaData.Content 
        {
            get
            {
                return Content;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName IXMetaData.SchemaName 
        {
            get
            {
                // Local name enumeration in the XML Schema namespace, the same for every instance.
                return XName.Get("enumeration","http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin 
        {
            get
            {
                return SchemaOrigin.Element;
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
        
        public void Save(string xmlFile)
        {
            // Each Save overload writes the current Untyped element, so edits made through Content
            // are saved when both share that element.
            XTypedServices.Save(xmlFile, Untyped);
        }
        
        public void Save(TextWriter tw)
        {
            XTypedServices.Save(tw, Untyped);
        }
        
        public void Save(XmlWriter xmlWriter)
        {
            XTypedServices.Save(xmlWriter, Untyped);
        }
        
        public static enumeration Load(string xmlFile)
        {
            // Load and Parse use the same type and content pairing as the explicit conversion.
            return XTypedServices.Load<enumeration,noFixedFacet>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static enumeration Load(TextReader xmlFile)
        {
            return XTypedServices.Load<enumeration,noFixedFacet>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static enumeration Parse (string xml)
        {
            return XTypedServices.Parse<enumeration,noFixedFacet>(xml, LinqToXsdTypeManager.Instance);
        }
        
        public override XTypedElement Clone()
        {
            // Only the content is cloned; the new wrapper sends it through SetInnerType like any
            // other constructor argument.
            return new enumeration ((noFixedFacet) Content.Clone()); ;
        }
        void SetInnerType(noFixedFacet ContentField)
        {
            // The parameter shadows the field, so this. is required; the field must be set before
            // SetName, which reads the field.
            this.ContentField = (noFixedFacet) XTypedServices.GetCloneIfRooted(ContentField);
            XTypedServices.SetName(this, this.ContentField);
        }
        
        ContentModelEntity IXMetaData.GetContentModel ()
        {
            return ContentModelEntity.Default;
        }
    }
}
