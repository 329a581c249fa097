/*
 * Wraps XML Schema global element declarations in typed objects for the LINQ to XSD runtime. Each
 * class pairs an outer element object with an inner content object of the schema type that element
 * uses, and forwards its XML, metadata and some properties to that inner object. Every constructor
 * goes through SetInnerType, which stores the content and calls XTypedServices.SetName to link the
 * two. Setting Untyped writes one XElement into both the wrapper and its content, so Save, Clone
 * and the forwarded properties all work on the same tree. unique and key share keybase, and
 * minExclusive and minInclusive share facet, so within each pair only the schema element name
 * differs.
 */
using System.Xml.Linq;
using Xml.Schema.Linq;

namespace www.w3.org.Item2001.XMLSchema {
	
	
	/// <summary>
	/// Wrapper for the attribute element with topLevelAttribute as its content type. It forwards no
	/// content properties, so callers reach the attribute's details through Content.
	/// </summary>
	public class attribute : XTypedElement, IXMetaData {
		
		/// <summary>
		/// Assigned only in SetInnerType, which both constructors call. Untyped, Content, Clone and
		/// the IXMetaData members all read it. The attribute hides it from debugger variable
		/// windows.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private topLevelAttribute ContentField;
		
		/// <summary>
		/// Cast that converts the specified <see cref="XElement"/> to
		/// <see cref="attribute"/>.
		/// </summary>
		public static explicit operator attribute(XElement xe) {
			// Builds a wrapper around an existing XElement without going through either
			// constructor. The two generic arguments tell XTypedServices which wrapper type and
			// which content type to produce, and the shared type manager is passed along.
			return XTypedServices.ToXTypedElement<attribute, topLevelAttribute>(xe, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="attribute"/> class
		/// from scratch.
		/// </summary>
		public attribute() {
			// Starts from an empty topLevelAttribute. Routing it through SetInnerType, rather than
			// assigning the field directly, makes sure SetName also runs for new objects.
			this.SetInnerType(new topLevelAttribute());
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="attribute"/> class
		/// from the specified <see cref="topLevelAttribute"/>.
		/// </summary>
		public attribute(topLevelAttribute content) {
			// The object passed in may not be the one stored, because SetInnerType keeps whatever
			// GetCloneIfRooted returns. Read Content back after construction instead of keeping
			// the argument.
			this.SetInnerType(content);
		}
		
		/// <summary>
		/// Gets or sets the XML value of this <see cref="XTypedElement"/>.
		/// </summary>
		public override XElement Untyped {
			get {
				return base.Untyped;
			}
			set {
				// The base is set first and then the content, so both end up pointing at the same
				// XElement. Without the second line, Content would keep reading the previous
				// element while Save wrote the new one.
				base.Untyped = value;
				ContentField.Untyped = value;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="Content"/> object.
		/// </summary>
		public topLevelAttribute Content {
			get {
				// Returns the stored object itself, not a copy, so changes made through it are
				// changes to what this wrapper holds.
				return this.ContentField;
			}
		}
		
		System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
			get {
				// The explicit cast throws InvalidCastException if the content type does not
				// implement IXMetaData. The wrapper has no element table of its own and reports
				// the content's table.
				IXMetaData m = (IXMetaData)(Content);
				return m.LocalElementsDictionary;
			}
		}
		
		XTypedElement IXMetaData.Content {
			get {
				// Gives the runtime the same instance that the public Content property returns,
				// typed as the base class.
				return Content;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		XName IXMetaData.SchemaName {
			get {
				// Combines the local name with the XML Schema namespace. XName.Get returns the
				// same atomized instance for equal pairs, so comparisons with other XName values
				// for this element match.
				return System.Xml.Linq.XName.Get("attribute", "http://www.w3.org/2001/XMLSchema");
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		SchemaOrigin IXMetaData.TypeOrigin {
			get {
				// Reports the Element origin; every wrapper in this file returns this same value.
				return SchemaOrigin.Element;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		ILinqToXsdTypeManager IXMetaData.TypeManager {
			get {
				// Returns the single shared manager instance, which is the same one the cast, Load
				// and Parse pass to XTypedServices.
				return LinqToXsdTypeManager.Instance;
			}
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to a file 
		/// on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// Path to the file on disk where this XML element will be saved.
		/// </param>
		public void Save(string xmlFile) {
			// Serializes Untyped, the element shared with Content, so edits made through either
			// object are what gets written to the file.
			XTypedServices.Save(xmlFile, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> 
		/// to a <see cref="TextWriter"/>.
		/// </summary>
		/// <param name="tw">
		/// The <see cref="TextWriter"/> where the content of this 
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.IO.TextWriter tw) {
			// Same element as the file overload, written to a caller-supplied TextWriter instead
			// of a path.
			XTypedServices.Save(tw, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to
		/// an <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="xmlWriter">
		/// The <see cref="XmlWriter"/> where the XML in this
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.Xml.XmlWriter xmlWriter) {
			// Same shared element again, this time written to an XmlWriter, which applies that
			// writer's own settings.
			XTypedServices.Save(xmlWriter, this.Untyped);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="attribute"/> class 
		/// from the specified file on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// The file on disk to be used to create the <see cref="XTypedElement"/>.
		/// </param>
		public static attribute Load(string xmlFile) {
			// Reads the file and returns a new wrapper. The second generic argument selects
			// topLevelAttribute as the content type.
			return XTypedServices.Load<attribute, topLevelAttribute>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="attribute"/> class 
		/// using the specified <see cref="TextReader"/>.
		/// </summary>
		/// <param name="xmlFile">
		/// A <see cref="TextReader"/> that will be used to create 
		/// the <see cref="XTypedElement"/>.
		/// </param>
		public static attribute Load(System.IO.TextReader xmlFile) {
			// Reads from an already open TextReader instead of a path, using the same wrapper and
			// content type pairing as the file overload.
			return XTypedServices.Load<attribute, topLevelAttribute>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="attribute"/> class 
		/// from an XML string.
		/// </summary>
		/// <param name="xml">
		/// A string that contains XML that will be used to initialize the 
		/// <see cref="XTypedElement"/>.
		/// </param>
		public static attribute Parse(string xml) {
			// Takes the XML text itself, not a file path, and returns a new wrapper around the
			// parsed element.
			return XTypedServices.Parse<attribute, topLevelAttribute>(xml, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Returns a clone of this <see cref="XTypedElement"/> instance.
		/// </summary>
		public override XTypedElement Clone() {
			// Clones the content first and then passes the copy through the constructor, so
			// SetInnerType and SetName run for the new wrapper. The clone holds its own content
			// object, not this wrapper's Content.
			return new attribute(((topLevelAttribute)(Content.Clone())));
		}
		
		private void SetInnerType(topLevelAttribute ContentField) {
			// The parameter shadows the field, so this.ContentField is needed to reach the field.
			// The stored value is whatever GetCloneIfRooted returns, which may differ from the
			// argument.
			this.ContentField = ((topLevelAttribute)(XTypedServices.GetCloneIfRooted(ContentField)));
			// Runs after the field is assigned, so SetName links this wrapper to the stored
			// content rather than to the original argument.
			XTypedServices.SetName(this, this.ContentField);
		}

		ContentModelEntity IXMetaData.GetContentModel() {
			// Returns ContentModelEntity.Default, like every wrapper here, so this class adds no
			// child ordering of its own.
			return ContentModelEntity.Default;
		}
	}
	
	/// <summary>
	/// Wrapper for the attributeGroup element with namedAttributeGroup as its content type. It has
	/// the same layout as attribute and also forwards no content properties.
	/// </summary>
	public class attributeGroup : XTypedElement, IXMetaData {
		
		/// <summary>
		/// Holds the namedAttributeGroup. It is set only through SetInnerType and is never null
		/// after either constructor has run.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private namedAttributeGroup ContentField;
		
		/// <summary>
		/// Cast that converts the specified <see cref="XElement"/> to
		/// <see cref="attributeGroup"/>.
		/// </summary>
		public static explicit operator attributeGroup(XElement xe) {
			// Wraps an XElement directly, with namedAttributeGroup named as the content type.
			// Neither constructor runs on this path.
			return XTypedServices.ToXTypedElement<attributeGroup, namedAttributeGroup>(xe, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="attributeGroup"/> class
		/// from scratch.
		/// </summary>
		public attributeGroup() {
			// A new namedAttributeGroup gives the wrapper empty content. SetInnerType then stores
			// it and links names.
			this.SetInnerType(new namedAttributeGroup());
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="attributeGroup"/> class
		/// from the specified <see cref="namedAttributeGroup"/>.
		/// </summary>
		public attributeGroup(namedAttributeGroup content) {
			// The caller's object may be replaced by a copy inside SetInnerType, so use Content
			// afterwards.
			this.SetInnerType(content);
		}
		
		/// <summary>
		/// Gets or sets the XML value of this <see cref="XTypedElement"/>.
		/// </summary>
		public override XElement Untyped {
			get {
				return base.Untyped;
			}
			set {
				// Keep this order, base first and then content, so the wrapper and its content
				// share one XElement.
				base.Untyped = value;
				ContentField.Untyped = value;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="Content"/> object.
		/// </summary>
		public namedAttributeGroup Content {
			get {
				// Returns the live content object without copying it.
				return this.ContentField;
			}
		}
		
		System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
			get {
				// The cast requires namedAttributeGroup to implement IXMetaData and throws
				// InvalidCastException otherwise.
				IXMetaData m = (IXMetaData)(Content);
				return m.LocalElementsDictionary;
			}
		}
		
		XTypedElement IXMetaData.Content {
			get {
				return Content;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		XName IXMetaData.SchemaName {
			get {
				// The local name attributeGroup is paired with the XML Schema namespace. This is
				// the only member that ties the class to that element name.
				return System.Xml.Linq.XName.Get("attributeGroup", "http://www.w3.org/2001/XMLSchema");
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		SchemaOrigin IXMetaData.TypeOrigin {
			get {
				return SchemaOrigin.Element;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		ILinqToXsdTypeManager IXMetaData.TypeManager {
			get {
				return LinqToXsdTypeManager.Instance;
			}
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to a file 
		/// on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// Path to the file on disk where this XML element will be saved.
		/// </param>
		public void Save(string xmlFile) {
			// Saves the shared Untyped element, including any edits made through Content.
			XTypedServices.Save(xmlFile, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> 
		/// to a <see cref="TextWriter"/>.
		/// </summary>
		/// <param name="tw">
		/// The <see cref="TextWriter"/> where the content of this 
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.IO.TextWriter tw) {
			// Writes the shared element to the given TextWriter.
			XTypedServices.Save(tw, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to
		/// an <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="xmlWriter">
		/// The <see cref="XmlWriter"/> where the XML in this
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.Xml.XmlWriter xmlWriter) {
			// Writes the shared element to the given XmlWriter.
			XTypedServices.Save(xmlWriter, this.Untyped);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="attributeGroup"/> class 
		/// from the specified file on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// The file on disk to be used to create the <see cref="XTypedElement"/>.
		/// </param>
		public static attributeGroup Load(string xmlFile) {
			// Loads from a path, with namedAttributeGroup as the content type.
			return XTypedServices.Load<attributeGroup, namedAttributeGroup>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="attributeGroup"/> class 
		/// using the specified <see cref="TextReader"/>.
		/// </summary>
		/// <param name="xmlFile">
		/// A <see cref="TextReader"/> that will be used to create 
		/// the <see cref="XTypedElement"/>.
		/// </param>
		public static attributeGroup Load(System.IO.TextReader xmlFile) {
			// Loads from a TextReader with the same type pairing.
			return XTypedServices.Load<attributeGroup, namedAttributeGroup>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="attributeGroup"/> class 
		/// from an XML string.
		/// </summary>
		/// <param name="xml">
		/// A string that contains XML that will be used to initialize the 
		/// <see cref="XTypedElement"/>.
		/// </param>
		public static attributeGroup Parse(string xml) {
			// Parses XML text rather than reading a path.
			return XTypedServices.Parse<attributeGroup, namedAttributeGroup>(xml, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Returns a clone of this <see cref="XTypedElement"/> instance.
		/// </summary>
		public override XTypedElement Clone() {
			// Copies the content and wraps the copy through the normal constructor path.
			return new attributeGroup(((namedAttributeGroup)(Content.Clone())));
		}
		
		private void SetInnerType(namedAttributeGroup ContentField) {
			// Same pattern as in attribute: the field receives GetCloneIfRooted's result, and
			// this. disambiguates it from the parameter of the same name.
			this.ContentField = ((namedAttributeGroup)(XTypedServices.GetCloneIfRooted(ContentField)));
			// Must follow the assignment so that the name link targets the stored content.
			XTypedServices.SetName(this, this.ContentField);
		}

		ContentModelEntity IXMetaData.GetContentModel() {
			// Returns the default content model, the same as the other wrappers here.
			return ContentModelEntity.Default;
		}
	}
	
	/// <summary>
	/// Wrapper for the unique element with keybase as its content type. key below uses the same
	/// content type and the same forwarded members, so only the wrapper type and SchemaName
	/// distinguish the two.
	/// </summary>
	public class unique : XTypedElement, IXMetaData {
		
		/// <summary>
		/// Holds the keybase. All three forwarded properties read and write through it rather than
		/// keeping their own copies.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private keybase ContentField;
		
		/// <summary>
		/// Cast that converts the specified <see cref="XElement"/> to
		/// <see cref="unique"/>.
		/// </summary>
		public static explicit operator unique(XElement xe) {
			// Wraps an XElement as unique with keybase content. The same XElement could also be
			// cast to key, because both use keybase.
			return XTypedServices.ToXTypedElement<unique, keybase>(xe, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="unique"/> class
		/// from scratch.
		/// </summary>
		public unique() {
			// A fresh keybase starts with whatever defaults keybase's constructor gives selector,
			// field and name.
			this.SetInnerType(new keybase());
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="unique"/> class
		/// from the specified <see cref="keybase"/>.
		/// </summary>
		public unique(keybase content) {
			// The stored content may be a copy of the argument, so read selector, field and name
			// back through this wrapper.
			this.SetInnerType(content);
		}
		
		/// <summary>
		/// Gets or sets the XML value of this <see cref="XTypedElement"/>.
		/// </summary>
		public override XElement Untyped {
			get {
				return base.Untyped;
			}
			set {
				base.Untyped = value;
				// Keeps the content on the same XElement, so the forwarded selector, field and
				// name reflect the new element.
				ContentField.Untyped = value;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="Content"/> object.
		/// </summary>
		public keybase Content {
			get {
				// Returns the same keybase that the forwarded properties use.
				return this.ContentField;
			}
		}
		
		public selector selector {
			get {
				// The property shares its name with its type, which C# allows. The get and set
				// both go straight to Content, so there is no separate state to keep in sync.
				return Content.selector;
			} set {
				Content.selector = value;
			}
		}
		
		public System.Collections.Generic.IList<field> field {
			get {
				// Returns whatever list Content.field gives, without copying it, so callers change
				// it under keybase's own rules. The setter replaces the list on Content.
				return Content.field;
			} set {
				Content.field = value;
			}
		}
		
		public string name {
			get {
				// Forwards name to keybase in both directions. Nothing here checks it or requires
				// it to be unique.
				return Content.name;
			} set {
				Content.name = value;
			}
		}
		
		System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
			get {
				// The cast requires keybase to implement IXMetaData; the wrapper reports keybase's
				// element table.
				IXMetaData m = (IXMetaData)(Content);
				return m.LocalElementsDictionary;
			}
		}
		
		XTypedElement IXMetaData.Content {
			get {
				return Content;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		XName IXMetaData.SchemaName {
			get {
				// The name unique in the XML Schema namespace is what distinguishes this wrapper
				// from key.
				return System.Xml.Linq.XName.Get("unique", "http://www.w3.org/2001/XMLSchema");
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		SchemaOrigin IXMetaData.TypeOrigin {
			get {
				return SchemaOrigin.Element;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		ILinqToXsdTypeManager IXMetaData.TypeManager {
			get {
				return LinqToXsdTypeManager.Instance;
			}
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to a file 
		/// on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// Path to the file on disk where this XML element will be saved.
		/// </param>
		public void Save(string xmlFile) {
			// Saves the shared element, so selector, field and name changes made through this
			// wrapper are included.
			XTypedServices.Save(xmlFile, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> 
		/// to a <see cref="TextWriter"/>.
		/// </summary>
		/// <param name="tw">
		/// The <see cref="TextWriter"/> where the content of this 
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.IO.TextWriter tw) {
			XTypedServices.Save(tw, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to
		/// an <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="xmlWriter">
		/// The <see cref="XmlWriter"/> where the XML in this
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.Xml.XmlWriter xmlWriter) {
			XTypedServices.Save(xmlWriter, this.Untyped);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="unique"/> class 
		/// from the specified file on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// The file on disk to be used to create the <see cref="XTypedElement"/>.
		/// </param>
		public static unique Load(string xmlFile) {
			// Loads from a path and pairs unique with keybase.
			return XTypedServices.Load<unique, keybase>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="unique"/> class 
		/// using the specified <see cref="TextReader"/>.
		/// </summary>
		/// <param name="xmlFile">
		/// A <see cref="TextReader"/> that will be used to create 
		/// the <see cref="XTypedElement"/>.
		/// </param>
		public static unique Load(System.IO.TextReader xmlFile) {
			// Loads from a TextReader with the same pairing.
			return XTypedServices.Load<unique, keybase>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="unique"/> class 
		/// from an XML string.
		/// </summary>
		/// <param name="xml">
		/// A string that contains XML that will be used to initialize the 
		/// <see cref="XTypedElement"/>.
		/// </param>
		public static unique Parse(string xml) {
			// Parses XML text into a unique wrapper.
			return XTypedServices.Parse<unique, keybase>(xml, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Returns a clone of this <see cref="XTypedElement"/> instance.
		/// </summary>
		public override XTypedElement Clone() {
			// Clones the keybase and wraps the copy as unique. The result stays a unique, not a
			// key, even though the content type is shared.
			return new unique(((keybase)(Content.Clone())));
		}
		
		private void SetInnerType(keybase ContentField) {
			// Stores GetCloneIfRooted's result in the field; this. is needed because the parameter
			// hides the field.
			this.ContentField = ((keybase)(XTypedServices.GetCloneIfRooted(ContentField)));
			// Links the wrapper's name to the stored keybase after the assignment.
			XTypedServices.SetName(this, this.ContentField);
		}

		ContentModelEntity IXMetaData.GetContentModel() {
			return ContentModelEntity.Default;
		}
	}
	
	/// <summary>
	/// Wrapper for the key element. It is identical to unique apart from SchemaName, and it shares
	/// the keybase content type and forwarded members.
	/// </summary>
	public class key : XTypedElement, IXMetaData {
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private keybase ContentField;
		
		/// <summary>
		/// Cast that converts the specified <see cref="XElement"/> to
		/// <see cref="key"/>.
		/// </summary>
		public static explicit operator key(XElement xe) {
			// Wraps an XElement as key with keybase content.
			return XTypedServices.ToXTypedElement<key, keybase>(xe, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="key"/> class
		/// from scratch.
		/// </summary>
		public key() {
			// Starts with an empty keybase and links it through SetInnerType.
			this.SetInnerType(new keybase());
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="key"/> class
		/// from the specified <see cref="keybase"/>.
		/// </summary>
		public key(keybase content) {
			// The object passed in may be swapped for a copy, so read the forwarded properties
			// back from this wrapper.
			this.SetInnerType(content);
		}
		
		/// <summary>
		/// Gets or sets the XML value of this <see cref="XTypedElement"/>.
		/// </summary>
		public override XElement Untyped {
			get {
				return base.Untyped;
			}
			set {
				base.Untyped = value;
				// Points the content at the same element as the wrapper.
				ContentField.Untyped = value;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="Content"/> object.
		/// </summary>
		public keybase Content {
			get {
				return this.ContentField;
			}
		}
		
		public selector selector {
			get {
				// Forwards selector to the shared keybase in both directions.
				return Content.selector;
			} set {
				Content.selector = value;
			}
		}
		
		public System.Collections.Generic.IList<field> field {
			get {
				// Passes the content's field list through without copying it.
				return Content.field;
			} set {
				Content.field = value;
			}
		}
		
		public string name {
			get {
				// Forwards name to keybase.
				return Content.name;
			} set {
				Content.name = value;
			}
		}
		
		System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
			get {
				// The cast requires keybase to implement IXMetaData.
				IXMetaData m = (IXMetaData)(Content);
				return m.LocalElementsDictionary;
			}
		}
		
		XTypedElement IXMetaData.Content {
			get {
				return Content;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		XName IXMetaData.SchemaName {
			get {
				// The name key in the XML Schema namespace is the only thing that separates this
				// class from unique.
				return System.Xml.Linq.XName.Get("key", "http://www.w3.org/2001/XMLSchema");
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		SchemaOrigin IXMetaData.TypeOrigin {
			get {
				return SchemaOrigin.Element;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		ILinqToXsdTypeManager IXMetaData.TypeManager {
			get {
				return LinqToXsdTypeManager.Instance;
			}
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to a file 
		/// on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// Path to the file on disk where this XML element will be saved.
		/// </param>
		public void Save(string xmlFile) {
			// Writes the shared element, including any forwarded edits.
			XTypedServices.Save(xmlFile, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> 
		/// to a <see cref="TextWriter"/>.
		/// </summary>
		/// <param name="tw">
		/// The <see cref="TextWriter"/> where the content of this 
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.IO.TextWriter tw) {
			XTypedServices.Save(tw, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to
		/// an <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="xmlWriter">
		/// The <see cref="XmlWriter"/> where the XML in this
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.Xml.XmlWriter xmlWriter) {
			XTypedServices.Save(xmlWriter, this.Untyped);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="key"/> class 
		/// from the specified file on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// The file on disk to be used to create the <see cref="XTypedElement"/>.
		/// </param>
		public static key Load(string xmlFile) {
			// Loads a key wrapper from a path, with keybase content.
			return XTypedServices.Load<key, keybase>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="key"/> class 
		/// using the specified <see cref="TextReader"/>.
		/// </summary>
		/// <param name="xmlFile">
		/// A <see cref="TextReader"/> that will be used to create 
		/// the <see cref="XTypedElement"/>.
		/// </param>
		public static key Load(System.IO.TextReader xmlFile) {
			return XTypedServices.Load<key, keybase>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="key"/> class 
		/// from an XML string.
		/// </summary>
		/// <param name="xml">
		/// A string that contains XML that will be used to initialize the 
		/// <see cref="XTypedElement"/>.
		/// </param>
		public static key Parse(string xml) {
			// Parses XML text into a key wrapper.
			return XTypedServices.Parse<key, keybase>(xml, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Returns a clone of this <see cref="XTypedElement"/> instance.
		/// </summary>
		public override XTypedElement Clone() {
			// Clones the content and wraps it as a new key.
			return new key(((keybase)(Content.Clone())));
		}
		
		private void SetInnerType(keybase ContentField) {
			// Stores the possibly cloned keybase in the field.
			this.ContentField = ((keybase)(XTypedServices.GetCloneIfRooted(ContentField)));
			// Links names after the field is set.
			XTypedServices.SetName(this, this.ContentField);
		}

		ContentModelEntity IXMetaData.GetContentModel() {
			return ContentModelEntity.Default;
		}
	}
	
	/// <summary>
	/// Wrapper for the simpleType element with topLevelSimpleType content. Like attribute, it
	/// forwards no properties, so its details are reached through Content.
	/// </summary>
	public class simpleType : XTypedElement, IXMetaData {
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private topLevelSimpleType ContentField;
		
		/// <summary>
		/// Cast that converts the specified <see cref="XElement"/> to
		/// <see cref="simpleType"/>.
		/// </summary>
		public static explicit operator simpleType(XElement xe) {
			// Wraps an XElement with topLevelSimpleType as the content type.
			return XTypedServices.ToXTypedElement<simpleType, topLevelSimpleType>(xe, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="simpleType"/> class
		/// from scratch.
		/// </summary>
		public simpleType() {
			// Starts from an empty topLevelSimpleType.
			this.SetInnerType(new topLevelSimpleType());
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="simpleType"/> class
		/// from the specified <see cref="topLevelSimpleType"/>.
		/// </summary>
		public simpleType(topLevelSimpleType content) {
			// The argument may be replaced by a copy in SetInnerType.
			this.SetInnerType(content);
		}
		
		/// <summary>
		/// Gets or sets the XML value of this <see cref="XTypedElement"/>.
		/// </summary>
		public override XElement Untyped {
			get {
				return base.Untyped;
			}
			set {
				base.Untyped = value;
				// Gives the content the same XElement as the wrapper.
				ContentField.Untyped = value;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="Content"/> object.
		/// </summary>
		public topLevelSimpleType Content {
			get {
				return this.ContentField;
			}
		}
		
		System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
			get {
				IXMetaData m = (IXMetaData)(Content);
				// The cast requires topLevelSimpleType to implement IXMetaData.
				return m.LocalElementsDictionary;
			}
		}
		
		XTypedElement IXMetaData.Content {
			get {
				return Content;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		XName IXMetaData.SchemaName {
			get {
				// Pairs simpleType with the XML Schema namespace.
				return System.Xml.Linq.XName.Get("simpleType", "http://www.w3.org/2001/XMLSchema");
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		SchemaOrigin IXMetaData.TypeOrigin {
			get {
				return SchemaOrigin.Element;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		ILinqToXsdTypeManager IXMetaData.TypeManager {
			get {
				return LinqToXsdTypeManager.Instance;
			}
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to a file 
		/// on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// Path to the file on disk where this XML element will be saved.
		/// </param>
		public void Save(string xmlFile) {
			// Saves the shared element.
			XTypedServices.Save(xmlFile, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> 
		/// to a <see cref="TextWriter"/>.
		/// </summary>
		/// <param name="tw">
		/// The <see cref="TextWriter"/> where the content of this 
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.IO.TextWriter tw) {
			XTypedServices.Save(tw, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to
		/// an <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="xmlWriter">
		/// The <see cref="XmlWriter"/> where the XML in this
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.Xml.XmlWriter xmlWriter) {
			XTypedServices.Save(xmlWriter, this.Untyped);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="simpleType"/> class 
		/// from the specified file on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// The file on disk to be used to create the <see cref="XTypedElement"/>.
		/// </param>
		public static simpleType Load(string xmlFile) {
			// Loads from a path with topLevelSimpleType content.
			return XTypedServices.Load<simpleType, topLevelSimpleType>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="simpleType"/> class 
		/// using the specified <see cref="TextReader"/>.
		/// </summary>
		/// <param name="xmlFile">
		/// A <see cref="TextReader"/> that will be used to create 
		/// the <see cref="XTypedElement"/>.
		/// </param>
		public static simpleType Load(System.IO.TextReader xmlFile) {
			return XTypedServices.Load<simpleType, topLevelSimpleType>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="simpleType"/> class 
		/// from an XML string.
		/// </summary>
		/// <param name="xml">
		/// A string that contains XML that will be used to initialize the 
		/// <see cref="XTypedElement"/>.
		/// </param>
		public static simpleType Parse(string xml) {
			// Parses XML text into a simpleType wrapper.
			return XTypedServices.Parse<simpleType, topLevelSimpleType>(xml, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Returns a clone of this <see cref="XTypedElement"/> instance.
		/// </summary>
		public override XTypedElement Clone() {
			// Clones the content and wraps the copy in a new simpleType.
			return new simpleType(((topLevelSimpleType)(Content.Clone())));
		}
		
		private void SetInnerType(topLevelSimpleType ContentField) {
			// Stores GetCloneIfRooted's result in the field.
			this.ContentField = ((topLevelSimpleType)(XTypedServices.GetCloneIfRooted(ContentField)));
			// Runs after the assignment so SetName sees the stored content.
			XTypedServices.SetName(this, this.ContentField);
		}

		ContentModelEntity IXMetaData.GetContentModel() {
			return ContentModelEntity.Default;
		}
	}
	
	/// <summary>
	/// Wrapper for the minExclusive element with facet content, forwarding value and fixed.
	/// minInclusive below is the same apart from its element name.
	/// </summary>
	public class minExclusive : XTypedElement, IXMetaData {
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private facet ContentField;
		
		/// <summary>
		/// Cast that converts the specified <see cref="XElement"/> to
		/// <see cref="minExclusive"/>.
		/// </summary>
		public static explicit operator minExclusive(XElement xe) {
			// Wraps an XElement with facet as the content type. The same element could also be
			// cast to minInclusive.
			return XTypedServices.ToXTypedElement<minExclusive, facet>(xe, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="minExclusive"/> class
		/// from scratch.
		/// </summary>
		public minExclusive() {
			// Starts from an empty facet, so value and fixed hold whatever facet's constructor
			// leaves in them.
			this.SetInnerType(new facet());
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="minExclusive"/> class
		/// from the specified <see cref="facet"/>.
		/// </summary>
		public minExclusive(facet content) {
			// The stored facet may be a copy of the argument.
			this.SetInnerType(content);
		}
		
		/// <summary>
		/// Gets or sets the XML value of this <see cref="XTypedElement"/>.
		/// </summary>
		public override XElement Untyped {
			get {
				return base.Untyped;
			}
			set {
				base.Untyped = value;
				// Keeps the facet on the same element, so value and fixed read from the new
				// XElement.
				ContentField.Untyped = value;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="Content"/> object.
		/// </summary>
		public facet Content {
			get {
				return this.ContentField;
			}
		}
		
		public string value {
			get {
				// Inside the setter, the bare value on the right is the setter's implicit
				// parameter, not this property. So Content.value = value stores the incoming
				// string instead of reading the current one.
				return Content.value;
			} set {
				Content.value = value;
			}
		}
		
		public bool @fixed {
			get {
				// The @ prefix lets the C# keyword fixed be used as a member name. The value is
				// forwarded to Content.@fixed in both directions.
				return Content.@fixed;
			} set {
				Content.@fixed = value;
			}
		}
		
		System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
			get {
				// The cast requires facet to implement IXMetaData.
				IXMetaData m = (IXMetaData)(Content);
				return m.LocalElementsDictionary;
			}
		}
		
		XTypedElement IXMetaData.Content {
			get {
				return Content;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		XName IXMetaData.SchemaName {
			get {
				// The name minExclusive in the XML Schema namespace is what distinguishes this
				// wrapper from minInclusive.
				return System.Xml.Linq.XName.Get("minExclusive", "http://www.w3.org/2001/XMLSchema");
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		SchemaOrigin IXMetaData.TypeOrigin {
			get {
				return SchemaOrigin.Element;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		ILinqToXsdTypeManager IXMetaData.TypeManager {
			get {
				return LinqToXsdTypeManager.Instance;
			}
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to a file 
		/// on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// Path to the file on disk where this XML element will be saved.
		/// </param>
		public void Save(string xmlFile) {
			// Saves the shared element, including value and fixed edits.
			XTypedServices.Save(xmlFile, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> 
		/// to a <see cref="TextWriter"/>.
		/// </summary>
		/// <param name="tw">
		/// The <see cref="TextWriter"/> where the content of this 
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.IO.TextWriter tw) {
			XTypedServices.Save(tw, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to
		/// an <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="xmlWriter">
		/// The <see cref="XmlWriter"/> where the XML in this
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.Xml.XmlWriter xmlWriter) {
			XTypedServices.Save(xmlWriter, this.Untyped);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="minExclusive"/> class 
		/// from the specified file on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// The file on disk to be used to create the <see cref="XTypedElement"/>.
		/// </param>
		public static minExclusive Load(string xmlFile) {
			// Loads from a path, pairing minExclusive with facet.
			return XTypedServices.Load<minExclusive, facet>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="minExclusive"/> class 
		/// using the specified <see cref="TextReader"/>.
		/// </summary>
		/// <param name="xmlFile">
		/// A <see cref="TextReader"/> that will be used to create 
		/// the <see cref="XTypedElement"/>.
		/// </param>
		public static minExclusive Load(System.IO.TextReader xmlFile) {
			return XTypedServices.Load<minExclusive, facet>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="minExclusive"/> class 
		/// from an XML string.
		/// </summary>
		/// <param name="xml">
		/// A string that contains XML that will be used to initialize the 
		/// <see cref="XTypedElement"/>.
		/// </param>
		public static minExclusive Parse(string xml) {
			// Parses XML text into a minExclusive wrapper.
			return XTypedServices.Parse<minExclusive, facet>(xml, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Returns a clone of this <see cref="XTypedElement"/> instance.
		/// </summary>
		public override XTypedElement Clone() {
			// Clones the facet and wraps it as a new minExclusive.
			return new minExclusive(((facet)(Content.Clone())));
		}
		
		private void SetInnerType(facet ContentField) {
			// Stores GetCloneIfRooted's result in the field; this. is needed because the parameter
			// hides the field.
			this.ContentField = ((facet)(XTypedServices.GetCloneIfRooted(ContentField)));
			// Links names after the field is assigned.
			XTypedServices.SetName(this, this.ContentField);
		}

		ContentModelEntity IXMetaData.GetContentModel() {
			return ContentModelEntity.Default;
		}
	}

	/// <summary>
	/// Wrapper for the minInclusive element. It is identical to minExclusive except for SchemaName
	/// and shares the facet content type.
	/// </summary>
	public class minInclusive : XTypedElement, IXMetaData {
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		private facet ContentField;
		
		/// <summary>
		/// Cast that converts the specified <see cref="XElement"/> to
		/// <see cref="minInclusive"/>.
		/// </summary>
		public static explicit operator minInclusive(XElement xe) {
			// Wraps an XElement as minInclusive with facet content.
			return XTypedServices.ToXTypedElement<minInclusive, facet>(xe, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="minInclusive"/> class
		/// from scratch.
		/// </summary>
		public minInclusive() {
			// Starts from an empty facet.
			this.SetInnerType(new facet());
		}
		
		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="minInclusive"/> class
		/// from the specified <see cref="facet"/>.
		/// </summary>
		public minInclusive(facet content) {
			// The argument may be replaced by a copy in SetInnerType.
			this.SetInnerType(content);
		}
		
		/// <summary>
		/// Gets or sets the XML value of this <see cref="XTypedElement"/>.
		/// </summary>
		public override XElement Untyped {
			get {
				return base.Untyped;
			}
			set {
				base.Untyped = value;
				// Shares one XElement between the wrapper and the facet.
				ContentField.Untyped = value;
			}
		}
		
		/// <summary>
		/// Gets the <see cref="Content"/> object.
		/// </summary>
		public facet Content {
			get {
				return this.ContentField;
			}
		}
		
		public string value {
			get {
				// As in minExclusive, the setter's value on the right is the implicit parameter,
				// not this property.
				return Content.value;
			} set {
				Content.value = value;
			}
		}
		
		public bool @fixed {
			get {
				// The verbatim identifier maps fixed to the facet's own @fixed.
				return Content.@fixed;
			} set {
				Content.@fixed = value;
			}
		}
		
		System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
			get {
				// The cast requires facet to implement IXMetaData.
				IXMetaData m = (IXMetaData)(Content);
				return m.LocalElementsDictionary;
			}
		}
		
		XTypedElement IXMetaData.Content {
			get {
				return Content;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		XName IXMetaData.SchemaName {
			get {
				// The name minInclusive separates this class from minExclusive, which uses the
				// same facet content.
				return System.Xml.Linq.XName.Get("minInclusive", "http://www.w3.org/2001/XMLSchema");
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		SchemaOrigin IXMetaData.TypeOrigin {
			get {
				return SchemaOrigin.Element;
			}
		}
		
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		ILinqToXsdTypeManager IXMetaData.TypeManager {
			get {
				return LinqToXsdTypeManager.Instance;
			}
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to a file 
		/// on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// Path to the file on disk where this XML element will be saved.
		/// </param>
		public void Save(string xmlFile) {
			// Saves the shared element.
			XTypedServices.Save(xmlFile, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> 
		/// to a <see cref="TextWriter"/>.
		/// </summary>
		/// <param name="tw">
		/// The <see cref="TextWriter"/> where the content of this 
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.IO.TextWriter tw) {
			XTypedServices.Save(tw, this.Untyped);
		}
		
		/// <summary>
		/// Saves the underlying XML of this <see cref="XTypedElement"/> to
		/// an <see cref="XmlWriter"/>.
		/// </summary>
		/// <param name="xmlWriter">
		/// The <see cref="XmlWriter"/> where the XML in this
		/// <see cref="XTypedElement"/> will be written.
		/// </param>
		public void Save(System.Xml.XmlWriter xmlWriter) {
			XTypedServices.Save(xmlWriter, this.Untyped);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="minInclusive"/> class 
		/// from the specified file on disk.
		/// </summary>
		/// <param name="xmlFile">
		/// The file on disk to be used to create the <see cref="XTypedElement"/>.
		/// </param>
		public static minInclusive Load(string xmlFile) {
			// Loads from a path with facet content.
			return XTypedServices.Load<minInclusive, facet>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="minInclusive"/> class 
		/// using the specified <see cref="TextReader"/>.
		/// </summary>
		/// <param name="xmlFile">
		/// A <see cref="TextReader"/> that will be used to create 
		/// the <see cref="XTypedElement"/>.
		/// </param>
		public static minInclusive Load(System.IO.TextReader xmlFile) {
			return XTypedServices.Load<minInclusive, facet>(xmlFile, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Creates a new instance of the <see cref="minInclusive"/> class 
		/// from an XML string.
		/// </summary>
		/// <param name="xml">
		/// A string that contains XML that will be used to initialize the 
		/// <see cref="XTypedElement"/>.
		/// </param>
		public static minInclusive Parse(string xml) {
			// Parses XML text into a minInclusive wrapper.
			return XTypedServices.Parse<minInclusive, facet>(xml, LinqToXsdTypeManager.Instance);
		}
		
		/// <summary>
		/// Returns a clone of this <see cref="XTypedElement"/> instance.
		/// </summary>
		public override XTypedElement Clone() {
			// Clones the facet and wraps it as a new minInclusive.
			return new minInclusive(((facet)(Content.Clone())));
		}
		
		private void SetInnerType(facet ContentField) {
			// Stores GetCloneIfRooted's result in the field.
			this.ContentField = ((facet)(XTypedServices.GetCloneIfRooted(ContentField)));
			// Runs last, so SetName links this wrapper to the stored facet.
			XTypedServices.SetName(this, this.ContentField);
		}

		ContentModelEntity IXMetaData.GetContentModel() {
			// Returns the default content model, like every wrapper in this file.
			return ContentModelEntity.Default;
		}
	}
}
