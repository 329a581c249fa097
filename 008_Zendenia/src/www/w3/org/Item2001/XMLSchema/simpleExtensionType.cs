/*
 * Specialises extensionType for simpleExtensionType elements, keeping all child and attribute
 * accessors from the base and re-implementing IXMetaData so the schema name reports
 * simpleExtensionType.
 */
namespace www.w3.org.Item2001.XMLSchema {
    using System.Xml.Schema;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using Linq = Xml.Schema.Linq;
    using System.Xml.Linq;

    
    /// <summary>
    /// LocalElementsDictionary is not re-implemented here, so that interface member still maps to
    /// extensionType's implementation and its shared table.
    /// </summary>
    public class simpleExtensionType : extensionType, Linq.IXMetaData {
        
        /// <summary>
        /// Converts an XElement to this type through the type manager.
        /// </summary>
        public static explicit operator simpleExtensionType(XElement xe) {
            return Linq.XTypedServices.ToXTypedElement<simpleExtensionType>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public simpleExtensionType() {
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName Linq.IXMetaData.SchemaName {
            get {
                return XName.Get("simpleExtensionType", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Linq.SchemaOrigin Linq.IXMetaData.TypeOrigin {
            get {
                return Linq.SchemaOrigin.Fragment;
            }
        }
        
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        Linq.ILinqToXsdTypeManager Linq.IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// Passes simpleExtensionType as the type argument, so a clone keeps this type rather than
        /// the base's.
        /// </summary>
        public override Linq.XTypedElement Clone() {
            return Linq.XTypedServices.CloneXTypedElement<simpleExtensionType>(this);
        }

        Linq.ContentModelEntity Linq.IXMetaData.GetContentModel() {
            return Linq.ContentModelEntity.Default;
        }
    }
}
