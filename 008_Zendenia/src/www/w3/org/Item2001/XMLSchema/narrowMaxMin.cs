/*
 * Wraps the XML Schema type named narrowMaxMin as a class derived from localElement, the item type
 * of groupType's element list. It adds no members, and its metadata members report its own schema
 * name. Conversion and cloning pass narrowMaxMin as the type argument together with the shared
 * LinqToXsdTypeManager.Instance.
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
    /// IXMetaData is listed again so that SchemaName, TypeOrigin, TypeManager and GetContentModel
    /// resolve here rather than in localElement.
    /// </summary>
    public class narrowMaxMin : localElement, Xml.Schema.Linq.IXMetaData
    {
        
        public static explicit operator narrowMaxMin(System.Xml.Linq.XElement xe)
        {
            // Returns the element viewed as a narrowMaxMin through the shared type manager.
            return Xml.Schema.Linq.XTypedServices.ToXTypedElement<narrowMaxMin>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public narrowMaxMin()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName Xml.Schema.Linq.IXMetaData.SchemaName
        {
            get
            {
                return XName.Get("narrowMaxMin", "http://www.w3.org/2001/XMLSchema");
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
            // Requests the copy at narrowMaxMin rather than localElement.
            return Xml.Schema.Linq.XTypedServices.CloneXTypedElement<narrowMaxMin>(this);
        }
        
        Xml.Schema.Linq.ContentModelEntity Xml.Schema.Linq.IXMetaData.GetContentModel()
        {
            // Returns the library default model.
            return Xml.Schema.Linq.ContentModelEntity.Default;
        }
    }
}
#pragma warning restore 1591
