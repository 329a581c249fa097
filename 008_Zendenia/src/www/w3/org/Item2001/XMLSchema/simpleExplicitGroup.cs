/*
 * Wraps the XML Schema type named simpleExplicitGroup as a class under explicitGroup. It declares
 * no members, so it exposes the same six child lists and four attributes as every groupType. The
 * conversion operator and Clone name simpleExplicitGroup as the target type. The metadata members
 * return its schema name, the Fragment origin, the shared type manager and the default content
 * model.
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
    /// IXMetaData is re-listed so these explicit members take effect for this class instead of
    /// explicitGroup's.
    /// </summary>
    public class simpleExplicitGroup : explicitGroup, Xml.Schema.Linq.IXMetaData
    {
        
        public static explicit operator simpleExplicitGroup(System.Xml.Linq.XElement xe)
        {
            // Hands the element to XTypedServices with simpleExplicitGroup as the target and the
            // shared type manager.
            return Xml.Schema.Linq.XTypedServices.ToXTypedElement<simpleExplicitGroup>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public simpleExplicitGroup()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("simpleExplicitGroup", "http://www.w3.org/2001/XMLSchema");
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
            // Requests the copy at simpleExplicitGroup, not explicitGroup.
            return Xml.Schema.Linq.XTypedServices.CloneXTypedElement<simpleExplicitGroup>(this);
        }
        
        Xml.Schema.Linq.ContentModelEntity Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
#pragma warning restore 1591
