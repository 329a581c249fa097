/*
 * LinqToXsd typed wrapper for the numFacet schema type, derived from facet. It adds an explicit
 * conversion from XElement, a clone method and the IXMetaData members that name the type and
 * return its type manager.
 */
namespace www.w3.org.Item2001.XMLSchema
{
    using Xml.Schema.Linq;
    using System.Xml.Linq;
    
    
    /// <summary>
    /// <para>Facet type whose value is a non-negative integer (length, minLength, maxLength, fractionDigits)</para>
    /// </summary>
    public class numFacet : facet, IXMetaData
    {
        
        public static explicit operator numFacet(XElement xe)
        {
            // Converts through XTypedServices with the shared LinqToXsdTypeManager instance, the
            // same manager that the TypeManager member reports.
            return XTypedServices.ToXTypedElement<numFacet>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public numFacet()
        {
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName
        {
            get
            {
                // The schema name is numFacet in the XML Schema namespace.
                return XName.Get("numFacet", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin
        {
            get
            {
                // Reports the type's origin as a schema fragment.
                return SchemaOrigin.Fragment;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsableAttribute(System.Diagnostics.DebuggerBrowsableState.Never)]
        Xml.Schema.Linq.ILinqToXsdTypeManager IXMetaData.TypeManager
        {
            get
            {
                return LinqToXsdTypeManager.Instance;
            }
        }
        
        public override XTypedElement Clone()
        {
            // Produces a numFacet-typed copy through XTypedServices rather than the base facet
            // type.
            return XTypedServices.CloneXTypedElement<numFacet>(this);
        }
    }
}
