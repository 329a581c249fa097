/*
 * Wraps an XML Schema document, or a single schema component, as a pair: the XDocument holding the
 * XML and a typed Xml.Schema.Linq object for its root element. An XRoot is filled either by a
 * public constructor taking one typed component, which builds a new XDocument around that
 * component's Untyped element, or by the static Load and Parse methods. Load and Parse read the
 * XML first, then ask XTypedServices.ToXTypedElement, with LinqToXsdTypeManager.Instance, for the
 * typed root, and throw LinqToXsdException when none maps. Every typed getter applies an as-cast
 * to the one stored root, so a caller learns the root's kind by checking which getter is non-null.
 * The Save methods write doc out without further processing.
 */
namespace www.w3.org.Item2001.XMLSchema
{
  using System.Diagnostics;

	/// <summary>
	/// This class encapsulates the root XML element and the underlying <see cref="System.Xml.Linq.XDocument"/>.
	/// </summary>
  public class XRoot
  {
    /// <summary>
    /// Holds the XML behind this XRoot. Every public constructor and every Load or Parse sets it
    /// before the instance reaches a caller, so XDocument and Save always find it non-null.
    /// DebuggerBrowsable Never hides it from debugger variable windows.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private global::System.Xml.Linq.XDocument doc;
    /// <summary>
    /// Typed object for doc's root element, kept as the common base type. Each typed getter applies
    /// an as-cast to it: the getter whose type matches its runtime type, or a base of it, returns
    /// it, and the rest return null.
    /// </summary>
    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private global::Xml.Schema.Linq.XTypedElement rootObject;

    /// <summary>Gets the root element if the element type is schema, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.schema schema { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.schema; } }
    /// <summary>Gets the root element if the element type is complexContent, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.complexContent complexContent { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.complexContent; } }
    /// <summary>Gets the root element if the element type is simpleContent, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.simpleContent simpleContent { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.simpleContent; } }
    /// <summary>Gets the root element if the element type is any, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.any any { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.any; } }
    /// <summary>Gets the root element if the element type is include, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.include include { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.include; } }
    /// <summary>Gets the root element if the element type is redefine, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.redefine redefine { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.redefine; } }
    /// <summary>Gets the root element if the element type is import, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.import import { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.import; } }
    /// <summary>Gets the root element if the element type is selector, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.selector selector { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.selector; } }
    /// <summary>Gets the root element if the element type is field, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.@field @field { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.@field; } }
    /// <summary>Gets the root element if the element type is keyref, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.keyref keyref { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.keyref; } }
    /// <summary>Gets the root element if the element type is notation, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.notation notation { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.notation; } }
    /// <summary>Gets the root element if the element type is appinfo, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.appinfo appinfo { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.appinfo; } }
    /// <summary>Gets the root element if the element type is documentation, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.documentation documentation { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.documentation; } }
    /// <summary>Gets the root element if the element type is annotation, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.annotation annotation { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.annotation; } }
    /// <summary>Gets the root element if the element type is restriction, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.restriction restriction { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.restriction; } }
    /// <summary>Gets the root element if the element type is list, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.list list { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.list; } }
    /// <summary>Gets the root element if the element type is union, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.union union { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.union; } }
    /// <summary>Gets the root element if the element type is totalDigits, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.totalDigits totalDigits { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.totalDigits; } }
    /// <summary>Gets the root element if the element type is whiteSpace, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.whiteSpace whiteSpace { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.whiteSpace; } }
    /// <summary>Gets the root element if the element type is pattern, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.pattern pattern { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.pattern; } }
    /// <summary>Gets the root element if the element type is anyAttribute, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.anyAttribute anyAttribute { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.anyAttribute; } }
    /// <summary>Gets the root element if the element type is complexType, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.complexType complexType { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.complexType; } }
    /// <summary>Gets the root element if the element type is element, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.element element { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.element; } }
    /// <summary>Gets the root element if the element type is all, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.all all { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.all; } }
    /// <summary>Gets the root element if the element type is choice, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.choice choice { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.choice; } }
    /// <summary>Gets the root element if the element type is sequence, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.sequence sequence { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.sequence; } }
    /// <summary>Gets the root element if the element type is group, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.group group { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.group; } }
    /// <summary>Gets the root element if the element type is attribute, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.attribute attribute { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.attribute; } }
    /// <summary>Gets the root element if the element type is attributeGroup, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.attributeGroup attributeGroup { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.attributeGroup; } }
    /// <summary>Gets the root element if the element type is unique, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.unique unique { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.unique; } }
    /// <summary>Gets the root element if the element type is key, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.key key { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.key; } }
    /// <summary>Gets the root element if the element type is simpleType, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.simpleType simpleType { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.simpleType; } }
    /// <summary>Gets the root element if the element type is minExclusive, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.minExclusive minExclusive { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.minExclusive; } }
    /// <summary>Gets the root element if the element type is minInclusive, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.minInclusive minInclusive { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.minInclusive; } }
    /// <summary>Gets the root element if the element type is maxExclusive, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.maxExclusive maxExclusive { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.maxExclusive; } }
    /// <summary>Gets the root element if the element type is maxInclusive, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.maxInclusive maxInclusive { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.maxInclusive; } }
    /// <summary>Gets the root element if the element type is fractionDigits, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.fractionDigits fractionDigits { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.fractionDigits; } }
    /// <summary>Gets the root element if the element type is length, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.length length { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.length; } }
    /// <summary>Gets the root element if the element type is minLength, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.minLength minLength { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.minLength; } }
    /// <summary>Gets the root element if the element type is maxLength, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.maxLength maxLength { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.maxLength; } }
    /// <summary>Gets the root element if the element type is enumeration, otherwise null.</summary>
    public global::www.w3.org.Item2001.XMLSchema.enumeration enumeration { get { return rootObject as global::www.w3.org.Item2001.XMLSchema.enumeration; } }

    /// <summary>
    /// Leaves doc and rootObject null. Only Load and Parse call it, and they set doc and then
    /// rootObject before returning the instance, so callers never see this half-built state.
    /// </summary>
    private XRoot()
    {
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="schema"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.schema root)
    {
      // root.Untyped is read before either field is assigned, so a null root throws
      // NullReferenceException and no XRoot is produced. Otherwise the new document's single
      // top-level element is built from that untyped element.
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // With the schema object stored, the schema getter returns it; complexContent, element and
      // the other getters return null unless their type is a base of schema.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="complexContent"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.complexContent root)
    {
      // The argument's compile-time type picks this overload, so a value typed only as
      // XTypedElement matches no constructor; XML of unknown kind must go through Load or Parse.
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // Afterwards complexContent returns this object, while schema, casting the same field,
      // returns null unless complexContent derives from schema.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="simpleContent"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.simpleContent root)
    {
      // Unlike Load and Parse, this path runs no ToXTypedElement mapping and no null check on a
      // mapping result; the typed object passed in is stored as given.
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="any"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.any root)
    {
      // After this, the any getter returns root; anyAttribute is a separate property and returns
      // null unless its type is a base of any.
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="include"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.include root)
    {
      // Once built, XDocument exposes a document whose top-level element comes from root.Untyped,
      // and the include getter returns root.
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="redefine"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.redefine root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // rootObject is never reassigned after construction, so the redefine getter keeps returning
      // this root for the instance's whole lifetime.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="import"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.import root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The import getter returns root from here on; include, a similar-looking getter, returns
      // null unless its type is a base of import.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="selector"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.selector root)
    {
      // A caller holding only the XRoot can test selector != null to find out that it was built
      // from a selector.
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="field"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.@field root)
    {
      // The @ prefix marks field as a verbatim identifier, so the type and the getter are both
      // still named field; that getter returns root afterwards.
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="keyref"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.keyref root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // Stores root so keyref returns it; key and unique return null unless their types are bases
      // of keyref.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="notation"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.notation root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The notation getter now returns root, and Save writes a document whose top-level element
      // is notation's untyped element.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="appinfo"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.appinfo root)
    {
      // The appinfo getter returns root after this; documentation and annotation return null
      // unless their types are bases of appinfo.
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="documentation"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.documentation root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The documentation getter returns root from now on; this instance holds no other state
      // beyond doc and this field.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="annotation"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.annotation root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // Afterwards the annotation getter returns root; appinfo and documentation return null
      // unless their types are bases of annotation.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="restriction"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.restriction root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // Stores root so the restriction getter returns it; simpleContent and complexContent return
      // null unless their types are bases of restriction.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="list"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.list root)
    {
      // The list getter returns root after this; union returns null unless union is a base of
      // list.
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="union"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.union root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The union getter returns this root; list and restriction return null unless their types
      // are bases of union.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="totalDigits"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.totalDigits root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The totalDigits getter returns root; fractionDigits returns null unless it is a base of
      // totalDigits.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="whiteSpace"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.whiteSpace root)
    {
      // As in every overload, a null whiteSpace argument fails on Untyped before doc or rootObject
      // is touched.
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="pattern"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.pattern root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The pattern getter returns root from here on; enumeration returns null unless enumeration
      // is a base of pattern.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="anyAttribute"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.anyAttribute root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The anyAttribute getter returns root; any, despite the similar name, returns null unless
      // its type is a base of anyAttribute.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="complexType"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.complexType root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // Stores root so complexType returns it; simpleType returns null unless simpleType is a base
      // of complexType.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="element"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.element root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The element getter returns root; attribute returns null unless attribute is a base of
      // element.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="all"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.all root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The all getter returns root; choice and sequence return null unless their types are bases
      // of all.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="choice"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.choice root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The choice getter returns root; all and sequence return null unless their types are bases
      // of choice.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="sequence"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.sequence root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The sequence getter returns root; choice returns null unless choice is a base of sequence.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="group"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.group root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The group getter returns root; attributeGroup returns null unless it is a base of group.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="attribute"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.attribute root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The attribute getter returns root; element and attributeGroup return null unless their
      // types are bases of attribute.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="attributeGroup"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.attributeGroup root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The attributeGroup getter returns root; group and attribute return null unless their types
      // are bases of attributeGroup.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="unique"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.unique root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The unique getter returns root; key and keyref return null unless their types are bases of
      // unique.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="key"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.key root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The key getter returns root; keyref returns null unless keyref is a base of key.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="simpleType"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.simpleType root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The simpleType getter returns root; complexType returns null unless complexType is a base
      // of simpleType.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="minExclusive"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.minExclusive root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The minExclusive getter returns root; minInclusive returns null unless it is a base of
      // minExclusive.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="minInclusive"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.minInclusive root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The minInclusive getter returns root; minExclusive returns null unless it is a base of
      // minInclusive.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="maxExclusive"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.maxExclusive root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The maxExclusive getter returns root; maxInclusive returns null unless it is a base of
      // maxExclusive.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="maxInclusive"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.maxInclusive root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The maxInclusive getter returns root; maxExclusive returns null unless it is a base of
      // maxInclusive.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="fractionDigits"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.fractionDigits root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The fractionDigits getter returns root; totalDigits returns null unless it is a base of
      // fractionDigits.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="length"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.length root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The length getter returns root; minLength and maxLength return null unless their types are
      // bases of length.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="minLength"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.minLength root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The minLength getter returns root; length and maxLength return null unless their types are
      // bases of minLength.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="maxLength"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.maxLength root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // The maxLength getter returns root; length and minLength return null unless their types are
      // bases of maxLength.
      this.rootObject = root;
    }

    /// <summary>
		/// Initializes a new instance of the <see cref="XRoot"/> class with the specified <see cref="enumeration"/> instance as the root element.
		/// </summary>
		/// <param name="root">The root element to use. (Mandatory)</param>
    public XRoot(global::www.w3.org.Item2001.XMLSchema.enumeration root)
    {
      this.doc = new global::System.Xml.Linq.XDocument(root.Untyped);
      // For an enumeration root, enumeration returns root while pattern, casting the same field,
      // returns null unless pattern is a base of enumeration.
      this.rootObject = root;
    }

    /// <summary>
		/// Gets the underlying <see cref="System.Xml.Linq.XDocument"/>.
		/// </summary>
    public global::System.Xml.Linq.XDocument XDocument { get { return this.doc; } }

    #region Load methods

    /// <overloads>Creates a new <see cref="XRoot"/> instance using the specified file or URI.</overloads>
    /// <summary>
    /// Creates a new <see cref="XRoot"/> instance using the specified file or URI.
    /// </summary>
    /// <param name="xmlFile">A URI string referencing the file to load into a new <see cref="XRoot"/> instance.</param>
    /// <returns>An <see cref="XRoot"/> instance that contains the contents of the specified file.</returns>
    public static global::www.w3.org.Item2001.XMLSchema.XRoot Load(string xmlFile)
    {
      // Creates a fresh instance for each call; loaded XRoot objects share nothing except
      // LinqToXsdTypeManager.Instance.
      global::www.w3.org.Item2001.XMLSchema.XRoot root = new global::www.w3.org.Item2001.XMLSchema.XRoot();
      // xmlFile may be a local path or a URI. A missing file, malformed XML or a document without
      // a root element throws from XDocument.Load before any typed mapping is tried, so doc.Root
      // is non-null on the next line.
      root.doc = global::System.Xml.Linq.XDocument.Load(xmlFile);
      // Converts doc.Root into a typed object using the mappings that
      // LinqToXsdTypeManager.Instance supplies; the result is typed only as XTypedElement, and the
      // getters sort out its kind later.
      global::Xml.Schema.Linq.XTypedElement rootObject = global::Xml.Schema.Linq.XTypedServices.ToXTypedElement(root.doc.Root, LinqToXsdTypeManager.Instance);
      // A null result means the root element mapped to no typed class; well-formed XML alone does
      // not pass this check.
      if (rootObject == null)
      {
        // The half-filled instance, with doc set and rootObject still null, is dropped along with
        // the exception and never reaches the caller.
        throw new global::Xml.Schema.Linq.LinqToXsdException("Invalid root element in xml document.");
      }

      // Stored only after the null check, so every XRoot returned here has both fields set.
      root.rootObject = rootObject;
      return root;
    }

    /// <summary>
    /// Creates a new <see cref="XRoot"/> instance using the specified file or URI.
    /// </summary>
    /// <param name="xmlFile">A URI string referencing the file to load into a new <see cref="XRoot"/> instance.</param>
    /// <param name="options">A <see cref="System.Xml.Linq.LoadOptions"/> instance.</param>
    /// <returns>An <see cref="XRoot"/> instance that contains the contents of the specified file.</returns>
    public static global::www.w3.org.Item2001.XMLSchema.XRoot Load(string xmlFile, global::System.Xml.Linq.LoadOptions options)
    {
      global::www.w3.org.Item2001.XMLSchema.XRoot root = new global::www.w3.org.Item2001.XMLSchema.XRoot();
      // options go straight to XDocument.Load: SetLineInfo and SetBaseUri add data to doc's nodes,
      // and PreserveWhitespace keeps whitespace text nodes that Save later writes back.
      root.doc = global::System.Xml.Linq.XDocument.Load(xmlFile, options);
      // Same mapping as the single-argument Load; load options change what doc's nodes carry, not
      // the root element's name that the mapping looks at.
      global::Xml.Schema.Linq.XTypedElement rootObject = global::Xml.Schema.Linq.XTypedServices.ToXTypedElement(root.doc.Root, LinqToXsdTypeManager.Instance);
      if (rootObject == null)
      {
        // Fails the same way as without options: XML that parses but whose root maps to no typed
        // class still throws.
        throw new global::Xml.Schema.Linq.LinqToXsdException("Invalid root element in xml document.");
      }

      root.rootObject = rootObject;
      return root;
    }

    /// <overloads>Loads a new instance of the <see cref="XRoot"/> class from a <see cref="System.IO.TextReader"/>  or <see cref="System.Xml.XmlReader"/></overloads>
    /// <summary>
    /// Loads a new instance of the <see cref="XRoot"/> class from a <see cref="System.IO.TextReader"/>
    /// </summary>
		/// <param name="textReader">The TextReader used to create the XDocument.</param>
    /// <returns>An <see cref="XRoot"/> instance that contains the contents of the specified <see cref="System.IO.TextReader"/>.</returns>
    public static global::www.w3.org.Item2001.XMLSchema.XRoot Load(global::System.IO.TextReader textReader)
    {
      global::www.w3.org.Item2001.XMLSchema.XRoot root = new global::www.w3.org.Item2001.XMLSchema.XRoot();
      // Reads XML from textReader's current position. No code here disposes textReader, so the
      // caller owns it and should dispose it whether Load returns or throws.
      root.doc = global::System.Xml.Linq.XDocument.Load(textReader);
      global::Xml.Schema.Linq.XTypedElement rootObject = global::Xml.Schema.Linq.XTypedServices.ToXTypedElement(root.doc.Root, LinqToXsdTypeManager.Instance);
      if (rootObject == null)
      {
        // By this point textReader has been read past the document, so retrying Load on the same
        // reader will not start again from the beginning.
        throw new global::Xml.Schema.Linq.LinqToXsdException("Invalid root element in xml document.");
      }

      root.rootObject = rootObject;
      return root;
    }

    /// <summary>
    /// Loads a new instance of the <see cref="XRoot"/> class from a <see cref="System.IO.TextReader"/>
    /// </summary>
		/// <param name="textReader">The TextReader used to create the XDocument.</param>
    /// <param name="options">A <see cref="System.Xml.Linq.LoadOptions"/> instance.</param>
    /// <returns>An <see cref="XRoot"/> instance that contains the contents of the specified <see cref="System.IO.TextReader"/>.</returns>
    public static global::www.w3.org.Item2001.XMLSchema.XRoot Load(global::System.IO.TextReader textReader, global::System.Xml.Linq.LoadOptions options)
    {
      global::www.w3.org.Item2001.XMLSchema.XRoot root = new global::www.w3.org.Item2001.XMLSchema.XRoot();
      // Combines the TextReader source with LoadOptions, so line info, base URI or preserved
      // whitespace apply just as in the file overload.
      root.doc = global::System.Xml.Linq.XDocument.Load(textReader, options);
      global::Xml.Schema.Linq.XTypedElement rootObject = global::Xml.Schema.Linq.XTypedServices.ToXTypedElement(root.doc.Root, LinqToXsdTypeManager.Instance);
      if (rootObject == null)
      {
        throw new global::Xml.Schema.Linq.LinqToXsdException("Invalid root element in xml document.");
      }

      root.rootObject = rootObject;
      return root;
    }

    /// <summary>
    /// Loads a new instance of the <see cref="XRoot"/> class from a <see cref="System.Xml.XmlReader"/>
    /// </summary>
		/// <param name="xmlReader">The XmlReader used to create the XDocument.</param>
    /// <returns>An <see cref="XRoot"/> instance that contains the contents of the specified <see cref="System.Xml.XmlReader"/>.</returns>
    public static global::www.w3.org.Item2001.XMLSchema.XRoot Load(global::System.Xml.XmlReader xmlReader)
    {
      global::www.w3.org.Item2001.XMLSchema.XRoot root = new global::www.w3.org.Item2001.XMLSchema.XRoot();
      // No LoadOptions are passed, so the caller's XmlReader settings, such as DTD processing and
      // whitespace handling, govern parsing; the caller also owns and disposes xmlReader.
      root.doc = global::System.Xml.Linq.XDocument.Load(xmlReader);
      global::Xml.Schema.Linq.XTypedElement rootObject = global::Xml.Schema.Linq.XTypedServices.ToXTypedElement(root.doc.Root, LinqToXsdTypeManager.Instance);
      if (rootObject == null)
      {
        throw new global::Xml.Schema.Linq.LinqToXsdException("Invalid root element in xml document.");
      }

      root.rootObject = rootObject;
      return root;
    }

    #endregion


    #region Parse methods

    /// <summary>
    /// Parses an <see cref="XRoot"/> instance from a <see cref="System.String"/>
    /// </summary>
    /// <param name="text">A string that contains XML.</param>
    /// <returns>An <see cref="XRoot"/> instance that contains the contents of the specified <see cref="System.String"/>.</returns>
    public static global::www.w3.org.Item2001.XMLSchema.XRoot Parse(string text)
    {
      global::www.w3.org.Item2001.XMLSchema.XRoot root = new global::www.w3.org.Item2001.XMLSchema.XRoot();
      // text must hold a complete document with one root element; a fragment with several
      // top-level elements throws XmlException here, before the typed mapping runs.
      root.doc = global::System.Xml.Linq.XDocument.Parse(text);
      global::Xml.Schema.Linq.XTypedElement rootObject = global::Xml.Schema.Linq.XTypedServices.ToXTypedElement(root.doc.Root, LinqToXsdTypeManager.Instance);
      if (rootObject == null)
      {
        // Raised when the string parses but its root maps to no typed class, exactly as in the
        // Load overloads.
        throw new global::Xml.Schema.Linq.LinqToXsdException("Invalid root element in xml document.");
      }

      root.rootObject = rootObject;
      return root;
    }

    /// <summary>
    /// Parses an <see cref="XRoot"/> instance from a <see cref="System.String"/>
    /// </summary>
    /// <param name="text">A string that contains XML.</param>
    /// <param name="options">A <see cref="System.Xml.Linq.LoadOptions"/> instance</param>
    /// <returns>An <see cref="XRoot"/> instance that contains the contents of the specified <see cref="System.String"/>.</returns>
    public static global::www.w3.org.Item2001.XMLSchema.XRoot Parse(string text, global::System.Xml.Linq.LoadOptions options)
    {
      global::www.w3.org.Item2001.XMLSchema.XRoot root = new global::www.w3.org.Item2001.XMLSchema.XRoot();
      // options act as in the Load overloads; for example, PreserveWhitespace keeps the whitespace
      // between elements of text as nodes in doc.
      root.doc = global::System.Xml.Linq.XDocument.Parse(text, options);
      global::Xml.Schema.Linq.XTypedElement rootObject = global::Xml.Schema.Linq.XTypedServices.ToXTypedElement(root.doc.Root, LinqToXsdTypeManager.Instance);
      if (rootObject == null)
      {
        throw new global::Xml.Schema.Linq.LinqToXsdException("Invalid root element in xml document.");
      }

      root.rootObject = rootObject;
      return root;
    }

    #endregion


    #region Save methods

    /// <overloads>Save to a <see cref="System.IO"/> destination.</overloads>
    /// <summary>
    /// Outputs the <see cref="System.Xml.Linq.XDocument"/> to the specified file. If the file exists, it will be overwritten. 
    /// </summary>
    /// <param name="fileName">A URI string referencing the file to output the <see cref="System.Xml.Linq.XDocument"/> to.</param>
		public virtual void Save(string fileName)
    {
      // Writes doc as it stands, with no validation first, and replaces any existing file at
      // fileName.
      this.doc.Save(fileName);
    }

    /// <summary>
    /// Outputs the <see cref="System.Xml.Linq.XDocument"/> to the specified <see cref="System.IO.TextWriter"/>.
    /// </summary>
    /// <param name="textWriter">The TextWriter used to create the XDocument.</param>
		public virtual void Save(global::System.IO.TextWriter textWriter)
    {
      // textWriter is not closed here, so more output may follow on it and the caller remains
      // responsible for disposing it.
      this.doc.Save(textWriter);
    }

    /// <summary>
    /// Outputs the <see cref="System.Xml.Linq.XDocument"/> to the specified <see cref="System.Xml.XmlWriter"/>.
    /// </summary>
    /// <param name="writer">The XmlWriter used to create the XDocument.</param>
		public virtual void Save(global::System.Xml.XmlWriter writer)
    {
      // The caller's XmlWriter settings, such as indentation, encoding and the XML declaration,
      // decide the output format; the caller must flush or dispose the writer for the output to be
      // complete.
      this.doc.Save(writer);
    }

    /// <overloads>Save to a <see cref="System.IO"/> destination with <see cref="System.Xml.Linq.SaveOptions"/></overloads>
    /// <summary>
    /// Outputs the <see cref="System.Xml.Linq.XDocument"/> to the specified <see cref="System.IO.TextWriter"/>, optionally specifying formatting behavior.
    /// </summary>
    /// <param name="textWriter">The TextWriter used to create the XDocument.</param>
    /// <param name="options">A <see cref="System.Xml.Linq.SaveOptions"/> instance.</param>
		public virtual void Save(global::System.IO.TextWriter textWriter, global::System.Xml.Linq.SaveOptions options)
    {
      // SaveOptions.DisableFormatting writes doc without added indentation, while SaveOptions.None
      // indents the output.
      this.doc.Save(textWriter, options);
    }

    /// <summary>
    /// Outputs this <see cref="System.Xml.Linq.XDocument"/> to the specified file, optionally specifying formatting behavior. If the file exists, it will be overwritten. 
    /// </summary>
    /// <param name="fileName">A URI string referencing the file to output the <see cref="System.Xml.Linq.XDocument"/> to.</param>
    /// <param name="options">A <see cref="System.Xml.Linq.SaveOptions"/> instance.</param>
		public virtual void Save(string fileName, global::System.Xml.Linq.SaveOptions options)
    {
      // Same formatting choices as the TextWriter overload, but written to fileName, replacing any
      // existing file.
      this.doc.Save(fileName, options);
    }

    #endregion
   
	}
}
