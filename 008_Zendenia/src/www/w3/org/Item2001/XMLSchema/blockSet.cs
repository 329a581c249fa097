/*
 * Defines a validator for the XML Schema blockSet simple type. A value passes if it is the single
 * token "#all", or if it is a whitespace-separated list whose items are each "extension",
 * "restriction" or "substitution". The class only holds this static validator and cannot be
 * instantiated, so callers read TypeDefinition directly.
 */
namespace www.w3.org.Item2001.XMLSchema {
    using System.Xml.Schema;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using Linq = Xml.Schema.Linq;

    
    public sealed class blockSet {

        /// <summary>
        /// A union over anyAtomicType with two members: an atomic token enumerated to "#all", and a
        /// list of NMTOKEN items each enumerated to the three derivation words. Both members
        /// collapse whitespace first, so " #all " is read as "#all". Only the Enumeration flag is
        /// set, so the zero and null arguments fill facets that are not in use.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.UnionSimpleTypeValidator(
		    global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.AnyAtomicType), 
				null, 
				new Linq.SimpleTypeValidator[] {
				new Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.Token), 
					new Linq.RestrictionFacets(global::Xml.Schema.Linq.RestrictionFlags.Enumeration, 
									new object[] {
									"#all"},
									0,
									0,
									null,
									null,
									0,
									null,
									null,
									0,
									null,
									0,
									global::Xml.Schema.Linq.XmlSchemaWhiteSpace.Collapse)),
				new Linq.ListSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.NmToken), 
						null, 
						new Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(System.Xml.Schema.XmlTypeCode.NmToken), 
							new Linq.RestrictionFacets(global::Xml.Schema.Linq.RestrictionFlags.Enumeration, 
									new object[] {
									"extension",
									"restriction",
									"substitution"},
									0,
									0,
									null,
									null,
									0,
									null,
									null,
									0,
									null,
									0,
									global::Xml.Schema.Linq.XmlSchemaWhiteSpace.Collapse)))});

        private blockSet() {
        }
    }
}
