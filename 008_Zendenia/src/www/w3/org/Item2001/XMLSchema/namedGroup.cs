/*
 * Wraps the XML Schema type named namedGroup as a concrete class under realGroup. It declares no
 * members and inherits the child lists and attributes of groupType. The conversion operator, Clone
 * and the metadata members all use the shared LinqToXsdTypeManager.Instance. Only the schema name
 * separates it from its siblings groupRef and realGroup.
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
    /// Re-listing IXMetaData makes these explicit bodies, not realGroup's, answer metadata calls on
    /// a namedGroup.
    /// </summary>
    public class namedGroup : realGroup, Xml.Schema.Linq.IXMetaData
    {
        
        public static explicit operator namedGroup(System.Xml.Linq.XElement xe)
        {
            // Asks XTypedServices for a namedGroup view of the element through the shared type
            // manager.
            return Xml.Schema.Linq.XTypedServices.ToXTypedElement<namedGroup>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public namedGroup()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("namedGroup", "http://www.w3.org/2001/XMLSchema");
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
            // Supplies namedGroup as the type argument so the copy is requested at this class.
            return Xml.Schema.Linq.XTypedServices.CloneXTypedElement<namedGroup>(this);
        }
        
        Xml.Schema.Linq.ContentModelEntity Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
#pragma warning restore 1591
