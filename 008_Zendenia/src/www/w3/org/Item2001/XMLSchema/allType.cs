/*
 * Wraps the schema element named all from the XML Schema namespace in a typed class that declares
 * no properties of its own. It takes its child lists and attributes from explicitGroup and
 * groupType. Conversion from an XElement, cloning and the metadata queries each go through the
 * shared LinqToXsdTypeManager.Instance.
 */
#pragma warning disable 1591

namespace www.w3.org.Item2001.XMLSchema
{
    using System = global::System;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Linq;
    using Xml.Schema.Linq;
    using Xml.Schema.Linq.Extensions;
    
    
    /// <summary>
    /// IXMetaData is listed again, so the explicit members below re-implement it. Metadata calls on
    /// an allType reach these bodies rather than explicitGroup's. Members not repeated here still
    /// come from the base classes.
    /// </summary>
    public class allType : explicitGroup, Xml.Schema.Linq.IXMetaData
    {
        
        public static explicit operator allType(System.Xml.Linq.XElement xe)
        {
            return Xml.Schema.Linq.XTypedServices.ToXTypedElement<allType>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public allType()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("all", "http://www.w3.org/2001/XMLSchema");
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
            // Passes allType as the type argument, which is why this override is repeated in each
            // subclass instead of being inherited.
            return Xml.Schema.Linq.XTypedServices.CloneXTypedElement<allType>(this);
        }
        
        Xml.Schema.Linq.ContentModelEntity Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            // Returns the library default rather than a model of its own, unlike wildcard, which
            // builds a sequence.
            return Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
#pragma warning restore 1591
