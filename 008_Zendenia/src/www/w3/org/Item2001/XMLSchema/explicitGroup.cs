/*
 * Wraps the XML Schema type named explicitGroup as a concrete class over groupType. It adds no
 * members and inherits every child list and attribute. allType and simpleExplicitGroup derive from
 * it. Each of them re-implements the same metadata members with its own schema name.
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
    /// Listing IXMetaData here re-implements the interface. These explicit members hide groupType's
    /// bodies only for the members repeated below. LocalElementsDictionary still resolves to
    /// groupType's shared static dictionary.
    /// </summary>
    public class explicitGroup : groupType, Xml.Schema.Linq.IXMetaData
    {
        
        public static explicit operator explicitGroup(System.Xml.Linq.XElement xe)
        {
            // Hands the element to XTypedServices with explicitGroup as the target type and the
            // shared type manager.
            return Xml.Schema.Linq.XTypedServices.ToXTypedElement<explicitGroup>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public explicitGroup()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("explicitGroup", "http://www.w3.org/2001/XMLSchema");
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
            // The generic argument fixes which type is asked for. A subclass that skipped its own
            // override would clone through this one with explicitGroup.
            return Xml.Schema.Linq.XTypedServices.CloneXTypedElement<explicitGroup>(this);
        }
        
        Xml.Schema.Linq.ContentModelEntity Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
#pragma warning restore 1591
