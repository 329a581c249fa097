/*
 * Provides a validator for lang values as one static field. The validator is a union over
 * AnyAtomicType whose members are the built-in language type and a string type narrowed by an
 * enumeration facet listing a single value.
 */
namespace www.w3.org.XML.Item1998.@namespace
{
  using System.Diagnostics;

	public sealed class lang
  {
    /// <summary>
    /// Together with sealed, the private constructor leaves no way to create or subclass lang; the
    /// class exists only to hold TypeDefinition.
    /// </summary>
    private lang()
    {
    }

    /// <summary>The <see cref="TypeDefinition"/> of the <see cref="lang"/> type.</summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public static global::Xml.Schema.Linq.SimpleTypeValidator TypeDefinition = new global::Xml.Schema.Linq.UnionSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.AnyAtomicType),  null ,new global::Xml.Schema.Linq.SimpleTypeValidator[] {
        new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.Language),  null ), 
        new global::Xml.Schema.Linq.AtomicSimpleTypeValidator(global::System.Xml.Schema.XmlSchemaType.GetBuiltInSimpleType(global::System.Xml.Schema.XmlTypeCode.String), 
        new global::Xml.Schema.Linq.RestrictionFacets(global::Xml.Schema.Linq.RestrictionFlags.Enumeration, 
          new object[] {
            @"",
          }
          , 
          0, 
          0, 
           null , 
           null , 
          0, 
           null , 
           null , 
          0,  null , 
          0, 
          0)), 
      });
  }
}
