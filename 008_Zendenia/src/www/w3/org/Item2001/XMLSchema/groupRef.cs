/*
 * Wraps the XML Schema type named groupRef as a concrete class under realGroup, with no members of
 * its own. It gets its child lists, name, ref and occurrence attributes from groupType. It is also
 * the item type of groupType's group list, so every group child read through that list surfaces as
 * a groupRef.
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
    /// Re-listing IXMetaData lets the explicit members below replace realGroup's for SchemaName,
    /// TypeOrigin, TypeManager and GetContentModel.
    /// </summary>
    public class groupRef : realGroup, Xml.Schema.Linq.IXMetaData
    {
        
        public static explicit operator groupRef(System.Xml.Linq.XElement xe)
        {
            return Xml.Schema.Linq.XTypedServices.ToXTypedElement<groupRef>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public groupRef()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                // Reports groupRef as the schema name, although the element it stands for in
                // groupType's lists is named group.
                return XName.Get("groupRef", "http://www.w3.org/2001/XMLSchema");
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
            // Clones with groupRef as the type argument, keeping the copy at this class rather
            // than realGroup.
            return Xml.Schema.Linq.XTypedServices.CloneXTypedElement<groupRef>(this);
        }
        
        Xml.Schema.Linq.ContentModelEntity Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
#pragma warning restore 1591
