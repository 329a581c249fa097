/*
 * Specialises restrictionType for simpleRestrictionType elements, inheriting its accessors and
 * re-implementing IXMetaData so the schema name, origin, type manager and content model report
 * this type.
 */
namespace www.w3.org.Item2001.XMLSchema {
    using System.Xml.Schema;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using Linq = Xml.Schema.Linq;
    using System.Xml.Linq;

    
    /// <summary>
    /// LocalElementsDictionary is not re-implemented here, so that interface member maps to
    /// restrictionType's implementation.
    /// </summary>
    public class simpleRestrictionType : restrictionType, Linq.IXMetaData {
        
        /// <summary>
        /// Converts an XElement into this type through the type manager, which enables
        /// (simpleRestrictionType)element.
        /// </summary>
        public static explicit operator simpleRestrictionType(XElement xe) {
            return Linq.XTypedServices.ToXTypedElement<simpleRestrictionType>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public simpleRestrictionType() {
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        XName Linq.IXMetaData.SchemaName {
            get {
                return XName.Get("simpleRestrictionType", "http://www.w3.org/2001/XMLSchema");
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
        /// Uses this type as the clone's type argument, so copies are simpleRestrictionType rather
        /// than restrictionType.
        /// </summary>
        public override Linq.XTypedElement Clone() {
            return Linq.XTypedServices.CloneXTypedElement<simpleRestrictionType>(this);
        }

        Linq.ContentModelEntity Linq.IXMetaData.GetContentModel() {
            return Linq.ContentModelEntity.Default;
        }
    }
}
