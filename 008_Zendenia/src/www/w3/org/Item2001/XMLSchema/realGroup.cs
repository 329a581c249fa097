/*
 * Wraps the XML Schema type named realGroup as the concrete middle layer between groupType and
 * both groupRef and namedGroup. It adds no members. Because it is not abstract, it offers a
 * generic conversion operator, where groupType has to cast. It re-implements the metadata members
 * with its own schema name.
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
    /// Listing IXMetaData again gives realGroup its own explicit members; LocalElementsDictionary
    /// still comes from groupType.
    /// </summary>
    public class realGroup : groupType, Xml.Schema.Linq.IXMetaData
    {
        
        public static explicit operator realGroup(System.Xml.Linq.XElement xe)
        {
            // The generic overload works here because realGroup, unlike groupType, can be
            // instantiated.
            return Xml.Schema.Linq.XTypedServices.ToXTypedElement<realGroup>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public realGroup()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("realGroup", "http://www.w3.org/2001/XMLSchema");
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
            // groupRef and namedGroup each override this again with their own type argument.
            return Xml.Schema.Linq.XTypedServices.CloneXTypedElement<realGroup>(this);
        }
        
        Xml.Schema.Linq.ContentModelEntity Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            return Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
#pragma warning restore 1591
