/*
 * Wraps seven XML Schema elements (anyAttribute, complexType, element, all, choice, sequence and
 * group) as typed objects over LINQ to XML elements. Each wrapper holds one content object of a
 * schema type, and that object carries the element's attributes and children. Input comes in
 * through the explicit XElement cast, through Load or Parse, or through a constructor. Every
 * constructor passes the content to SetInnerType, which gives the content's element the wrapper's
 * name. The Untyped setter keeps the wrapper and its content on one XElement, which the Save
 * overloads write and Clone copies by way of the content.
 */
namespace www.w3.org.Item2001.XMLSchema {
    using Xml.Schema.Linq;
    
    
    /// <summary>
    /// Typed wrapper for the XSD anyAttribute element. Its data lives in a wildcard content object,
    /// and the wrapper adds the element name, the save and load entry points, and two properties
    /// that pass through to the content.
    /// </summary>
    public class anyAttribute : XTypedElement, IXMetaData {
        
        /// <summary>
        /// The single content object behind this wrapper. It is assigned only in SetInnerType and
        /// repointed by the Untyped setter. The debugger does not show it, but the same object is
        /// reachable through Content.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private wildcard ContentField;

        /// <summary>
        /// Turns a loose XElement into this wrapper, with wildcard given as the content type and
        /// the shared LinqToXsdTypeManager as the type map. The conversion is explicit, so callers
        /// must write a cast such as (anyAttribute)xe.
        /// </summary>
        public static explicit operator anyAttribute(System.Xml.Linq.XElement xe) {
            return XTypedServices.ToXTypedElement<anyAttribute, wildcard>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Starts with a new, empty wildcard, so Content is never null after construction.
        /// </summary>
        public anyAttribute() : 
                base() {
            this.SetInnerType(new wildcard());
        }
        
        /// <summary>
        /// Uses the caller's wildcard as content. If that content already sits under a parent in
        /// another tree, GetCloneIfRooted stores a copy instead, and later edits made through
        /// Content do not reach the caller's object.
        /// </summary>
        public anyAttribute(wildcard content) : 
                base() {
            this.SetInnerType(content);
        }

        public override System.Xml.Linq.XElement Untyped {
            get {
                return base.Untyped;
            }
            // The wrapper and its content must refer to the same XElement, so the base is set
            // first and then the content. If the second assignment were left out, Content,
            // @namespace and processContents would keep reading and writing the old element.
            set {
                base.Untyped = value;
                this.ContentField.Untyped = value;
            }
        }
        
        /// <summary>
        /// Returns the live content object, not a copy, so changes made through it change this
        /// element.
        /// </summary>
        public wildcard Content {
            get {
                return this.ContentField;
            }
        }

        /// <summary>
        /// The value is typed object, as in wildcard, so callers must cast what they read. Reads
        /// and writes go straight to ContentField with no check at this level.
        /// </summary>
        public object @namespace {
            get {
                return this.ContentField.@namespace;
            }
            set {
                this.ContentField.@namespace = value;
            }
        }

        /// <summary>
        /// Passes the string through to the content unchanged. Nothing here limits which values may
        /// be set.
        /// </summary>
        public string processContents {
            get {
                return this.ContentField.processContents;
            }
            set {
                this.ContentField.processContents = value;
            }
        }
        
        /// <summary>
        /// The wrapper keeps no child element map of its own. It casts Content to IXMetaData and
        /// returns that map, so child names are looked up in wildcard's table.
        /// </summary>
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                IXMetaData content = this.Content;
                return content.LocalElementsDictionary;
            }
        }
        
        /// <summary>
        /// Gives the library the same instance as Content, typed as the base class, so it can reach
        /// the content without knowing that it is a wildcard.
        /// </summary>
        XTypedElement IXMetaData.Content {
            get {
                return this.Content;
            }
        }
        
        /// <summary>
        /// The qualified name of this element: local name anyAttribute in the XML Schema namespace.
        /// SetInnerType applies this name to the content's element through SetName.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName {
            get {
                return System.Xml.Linq.XName.Get("anyAttribute", "http://www.w3.org/2001/XMLSchema");
            }
        }
        
        /// <summary>
        /// Marks this type as standing for an element declaration. Every wrapper in this namespace
        /// answers the same way.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        SchemaOrigin IXMetaData.TypeOrigin {
            get {
                return SchemaOrigin.Element;
            }
        }
        
        /// <summary>
        /// Uses the same singleton type manager as the cast, Load and Parse, so types found through
        /// the metadata match the types used to build the element.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        ILinqToXsdTypeManager IXMetaData.TypeManager {
            get {
                return LinqToXsdTypeManager.Instance;
            }
        }

        /// <summary>
        /// All three Save overloads write only Untyped. Because the content shares that element,
        /// values set through Content or the pass-through properties are included in the output.
        /// </summary>
        public void Save(string xmlFile) {
            XTypedServices.Save(xmlFile, this.Untyped);
        }
        
        public void Save(System.IO.TextWriter tw) {
            XTypedServices.Save(tw, this.Untyped);
        }
        
        public void Save(System.Xml.XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }

        /// <summary>
        /// Reads a file and builds the wrapper with wildcard as its content type, through the same
        /// type manager as the cast. The TextReader overload differs only in where the text comes
        /// from.
        /// </summary>
        public static anyAttribute Load(string xmlFile) {
            return XTypedServices.Load<anyAttribute, wildcard>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static anyAttribute Load(System.IO.TextReader xmlFile) {
            return XTypedServices.Load<anyAttribute, wildcard>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Builds the wrapper from XML text held in a string instead of from a file or reader.
        /// </summary>
        public static anyAttribute Parse(string xml) {
            return XTypedServices.Parse<anyAttribute, wildcard>(xml, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Clones the content first and passes the copy to the content constructor, so the new
        /// wrapper runs SetInnerType on its own content.
        /// </summary>
        public override XTypedElement Clone() {
            return new anyAttribute(((wildcard)(this.Content.Clone())));
        }
        
        /// <summary>
        /// Both constructors end here. The parameter has the same name as the field, so the field
        /// must be written as this.ContentField. The content is stored first (copied if rooted) and
        /// then renamed. Because SetName is given the stored field, a copy made by GetCloneIfRooted
        /// is the object that gets renamed, not the caller's original.
        /// </summary>
        private void SetInnerType(wildcard ContentField) {
            this.ContentField = ((wildcard)(XTypedServices.GetCloneIfRooted(ContentField)));
            XTypedServices.SetName(this, this.ContentField);
        }

        /// <summary>
        /// Declares no content model of its own. Any ordering of children is left to the content
        /// type reached through Content.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel() {
            return ContentModelEntity.Default;
        }
    }
}

namespace www.w3.org.Item2001.XMLSchema {
    using Xml.Schema.Linq;
    
    
    /// <summary>
    /// Typed wrapper for the XSD complexType element, with topLevelComplexType as content. It has
    /// no pass-through properties, so every attribute and child is read and written through
    /// Content.
    /// </summary>
    public class complexType : XTypedElement, IXMetaData {
        
        /// <summary>
        /// The single topLevelComplexType content. It is replaced only in SetInnerType and
        /// repointed in the Untyped setter.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private topLevelComplexType ContentField;
        
        /// <summary>
        /// Explicit cast from an XElement. topLevelComplexType is named as the content type for the
        /// conversion.
        /// </summary>
        public static explicit operator complexType(System.Xml.Linq.XElement xe) {
            return XTypedServices.ToXTypedElement<complexType, topLevelComplexType>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// A new wrapper gets an empty topLevelComplexType, renamed to complexType by SetInnerType.
        /// </summary>
        public complexType() : 
                base() {
            this.SetInnerType(new topLevelComplexType());
        }
        
        /// <summary>
        /// A content object that is already rooted elsewhere is copied rather than shared, so the
        /// caller's tree keeps its element.
        /// </summary>
        public complexType(topLevelComplexType content) : 
                base() {
            this.SetInnerType(content);
        }

        public override System.Xml.Linq.XElement Untyped {
            get {
                return base.Untyped;
            }
            // Order matters here: the base takes the element first, then the content is pointed at
            // the same node, so reads through Content see the new element.
            set {
                base.Untyped = value;
                this.ContentField.Untyped = value;
            }
        }
        
        /// <summary>
        /// The only route to this element's data, because complexType forwards no individual
        /// properties.
        /// </summary>
        public topLevelComplexType Content {
            get {
                return this.ContentField;
            }
        }
        
        /// <summary>
        /// Forwards the child map lookup to topLevelComplexType through its IXMetaData view.
        /// </summary>
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                IXMetaData content = this.Content;
                return content.LocalElementsDictionary;
            }
        }
        
        XTypedElement IXMetaData.Content {
            get {
                return this.Content;
            }
        }
        
        /// <summary>
        /// Names the element complexType in the XML Schema namespace. This is the name its content
        /// element receives.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName {
            get {
                return System.Xml.Linq.XName.Get("complexType", "http://www.w3.org/2001/XMLSchema");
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
        /// The written element includes whatever was set on Content, because the two share Untyped.
        /// </summary>
        public void Save(string xmlFile) {
            XTypedServices.Save(xmlFile, this.Untyped);
        }
        
        public void Save(System.IO.TextWriter tw) {
            XTypedServices.Save(tw, this.Untyped);
        }
        
        public void Save(System.Xml.XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }

        /// <summary>
        /// Load and Parse here produce complexType wrappers over topLevelComplexType content, using
        /// the same type manager as the cast.
        /// </summary>
        public static complexType Load(string xmlFile) {
            return XTypedServices.Load<complexType, topLevelComplexType>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static complexType Load(System.IO.TextReader xmlFile) {
            return XTypedServices.Load<complexType, topLevelComplexType>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static complexType Parse(string xml) {
            return XTypedServices.Parse<complexType, topLevelComplexType>(xml, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// The cloned topLevelComplexType goes through the public content constructor, so the copy
        /// is renamed to complexType again.
        /// </summary>
        public override XTypedElement Clone() {
            return new complexType(((topLevelComplexType)(this.Content.Clone())));
        }
        
        /// <summary>
        /// Same two-step order as the other wrappers. The rooted check and any copy come first,
        /// then SetName renames the stored object.
        /// </summary>
        private void SetInnerType(topLevelComplexType ContentField) {
            this.ContentField = ((topLevelComplexType)(XTypedServices.GetCloneIfRooted(ContentField)));
            XTypedServices.SetName(this, this.ContentField);
        }

        ContentModelEntity IXMetaData.GetContentModel() {
            return ContentModelEntity.Default;
        }
    }
}

namespace www.w3.org.Item2001.XMLSchema {
    using Xml.Schema.Linq;
    
    
    /// <summary>
    /// Typed wrapper for the XSD element element, holding a topLevelElement as content. It follows
    /// the same construction, sync and save pattern as complexType.
    /// </summary>
    public class element : XTypedElement, IXMetaData {
        
        /// <summary>
        /// The topLevelElement that holds the attributes and children; Content exposes this same
        /// object.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private topLevelElement ContentField;
        
        /// <summary>
        /// Explicit cast from an XElement, with topLevelElement as the content type.
        /// </summary>
        public static explicit operator element(System.Xml.Linq.XElement xe) {
            return XTypedServices.ToXTypedElement<element, topLevelElement>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Starts from an empty topLevelElement, so Content is usable right away.
        /// </summary>
        public element() : 
                base() {
            this.SetInnerType(new topLevelElement());
        }
        
        public element(topLevelElement content) : 
                base() {
            this.SetInnerType(content);
        }

        public override System.Xml.Linq.XElement Untyped {
            get {
                return base.Untyped;
            }
            // The content is updated after the base so that both point at the new XElement.
            // Without that, edits through Content would land on the previous element.
            set {
                base.Untyped = value;
                this.ContentField.Untyped = value;
            }
        }
        
        public topLevelElement Content {
            get {
                return this.ContentField;
            }
        }
        
        /// <summary>
        /// Child element names are resolved by topLevelElement's table, not by one kept here.
        /// </summary>
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                IXMetaData content = this.Content;
                return content.LocalElementsDictionary;
            }
        }
        
        XTypedElement IXMetaData.Content {
            get {
                return this.Content;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName {
            // Local name element in the XML Schema namespace. Because the class and the XSD
            // element share this name, the class appears as element in code.
            get {
                return System.Xml.Linq.XName.Get("element", "http://www.w3.org/2001/XMLSchema");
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

        public void Save(string xmlFile) {
            XTypedServices.Save(xmlFile, this.Untyped);
        }
        
        public void Save(System.IO.TextWriter tw) {
            XTypedServices.Save(tw, this.Untyped);
        }
        
        public void Save(System.Xml.XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }

        /// <summary>
        /// Builds an element wrapper from a file, with topLevelElement as the content type through
        /// the shared type manager.
        /// </summary>
        public static element Load(string xmlFile) {
            return XTypedServices.Load<element, topLevelElement>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static element Load(System.IO.TextReader xmlFile) {
            return XTypedServices.Load<element, topLevelElement>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static element Parse(string xml) {
            return XTypedServices.Parse<element, topLevelElement>(xml, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Copies the topLevelElement and wraps it, so the clone's content is a separate object
        /// from this one's.
        /// </summary>
        public override XTypedElement Clone() {
            return new element(((topLevelElement)(this.Content.Clone())));
        }
        
        /// <summary>
        /// Stores the content, copying it if it is already rooted, then gives its XElement the name
        /// element.
        /// </summary>
        private void SetInnerType(topLevelElement ContentField) {
            this.ContentField = ((topLevelElement)(XTypedServices.GetCloneIfRooted(ContentField)));
            XTypedServices.SetName(this, this.ContentField);
        }

        ContentModelEntity IXMetaData.GetContentModel() {
            return ContentModelEntity.Default;
        }
    }
}

namespace www.w3.org.Item2001.XMLSchema {
    using Xml.Schema.Linq;
    
    
    /// <summary>
    /// Typed wrapper for the XSD all element, with allType as content. It has the same members as
    /// the other wrappers and no pass-through properties.
    /// </summary>
    public class all : XTypedElement, IXMetaData {
        
        /// <summary>
        /// The allType content object; both constructors set it through SetInnerType.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private allType ContentField;
        
        /// <summary>
        /// Explicit cast from an XElement, choosing allType as the content type.
        /// </summary>
        public static explicit operator all(System.Xml.Linq.XElement xe) {
            return XTypedServices.ToXTypedElement<all, allType>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public all() : 
                base() {
            this.SetInnerType(new allType());
        }
        
        public all(allType content) : 
                base() {
            this.SetInnerType(content);
        }

        public override System.Xml.Linq.XElement Untyped {
            get {
                return base.Untyped;
            }
            // Keeps the allType content on the same element as the wrapper, so values set through
            // either one are saved together.
            set {
                base.Untyped = value;
                this.ContentField.Untyped = value;
            }
        }
        
        public allType Content {
            get {
                return this.ContentField;
            }
        }
        
        /// <summary>
        /// The map of allowed child elements comes from allType.
        /// </summary>
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                IXMetaData content = this.Content;
                return content.LocalElementsDictionary;
            }
        }
        
        XTypedElement IXMetaData.Content {
            get {
                return this.Content;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName {
            get {
                // Local name all in the XML Schema namespace, applied to the content's element
                // when the content is set.
                return System.Xml.Linq.XName.Get("all", "http://www.w3.org/2001/XMLSchema");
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

        public void Save(string xmlFile) {
            XTypedServices.Save(xmlFile, this.Untyped);
        }
        
        public void Save(System.IO.TextWriter tw) {
            XTypedServices.Save(tw, this.Untyped);
        }
        
        public void Save(System.Xml.XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }

        public static all Load(string xmlFile) {
            return XTypedServices.Load<all, allType>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static all Load(System.IO.TextReader xmlFile) {
            return XTypedServices.Load<all, allType>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static all Parse(string xml) {
            return XTypedServices.Parse<all, allType>(xml, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Clones the allType content and passes it to the content constructor, which renames the
        /// copy to all.
        /// </summary>
        public override XTypedElement Clone() {
            return new all(((allType)(this.Content.Clone())));
        }
        
        /// <summary>
        /// SetName runs after the assignment so that it renames the stored object, which may be a
        /// fresh copy.
        /// </summary>
        private void SetInnerType(allType ContentField) {
            this.ContentField = ((allType)(XTypedServices.GetCloneIfRooted(ContentField)));
            XTypedServices.SetName(this, this.ContentField);
        }

        ContentModelEntity IXMetaData.GetContentModel() {
            return ContentModelEntity.Default;
        }
    }
}

namespace www.w3.org.Item2001.XMLSchema {
    using Xml.Schema.Linq;
    
    
    /// <summary>
    /// Typed wrapper for the XSD choice element. Its content type, explicitGroup, is the same one
    /// sequence uses, so the two classes differ only in the name they report and apply.
    /// </summary>
    public class choice : XTypedElement, IXMetaData {
        
        /// <summary>
        /// The explicitGroup that holds this choice's children and attributes.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private explicitGroup ContentField;
        
        /// <summary>
        /// Explicit cast from an XElement, with explicitGroup as content. The target type choice,
        /// not the content type, decides which wrapper is produced.
        /// </summary>
        public static explicit operator choice(System.Xml.Linq.XElement xe) {
            return XTypedServices.ToXTypedElement<choice, explicitGroup>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public choice() : 
                base() {
            this.SetInnerType(new explicitGroup());
        }
        
        /// <summary>
        /// An explicitGroup taken from a sequence is accepted too. After SetInnerType its element
        /// carries the name choice.
        /// </summary>
        public choice(explicitGroup content) : 
                base() {
            this.SetInnerType(content);
        }

        public override System.Xml.Linq.XElement Untyped {
            get {
                return base.Untyped;
            }
            // Both the base and the explicitGroup receive the new element; otherwise Content would
            // still read the old one.
            set {
                base.Untyped = value;
                this.ContentField.Untyped = value;
            }
        }
        
        public explicitGroup Content {
            get {
                return this.ContentField;
            }
        }
        
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                IXMetaData content = this.Content;
                return content.LocalElementsDictionary;
            }
        }
        
        XTypedElement IXMetaData.Content {
            get {
                return this.Content;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName {
            get {
                // Local name choice in the XML Schema namespace. This is the only metadata in
                // which choice differs from sequence.
                return System.Xml.Linq.XName.Get("choice", "http://www.w3.org/2001/XMLSchema");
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

        public void Save(string xmlFile) {
            XTypedServices.Save(xmlFile, this.Untyped);
        }
        
        public void Save(System.IO.TextWriter tw) {
            XTypedServices.Save(tw, this.Untyped);
        }
        
        public void Save(System.Xml.XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }

        public static choice Load(string xmlFile) {
            return XTypedServices.Load<choice, explicitGroup>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static choice Load(System.IO.TextReader xmlFile) {
            return XTypedServices.Load<choice, explicitGroup>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Parses text into a choice wrapper; explicitGroup is the content type, as for sequence.
        /// </summary>
        public static choice Parse(string xml) {
            return XTypedServices.Parse<choice, explicitGroup>(xml, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// The copied explicitGroup is wrapped as a choice again, so the clone keeps the name
        /// choice.
        /// </summary>
        public override XTypedElement Clone() {
            return new choice(((explicitGroup)(this.Content.Clone())));
        }
        
        private void SetInnerType(explicitGroup ContentField) {
            this.ContentField = ((explicitGroup)(XTypedServices.GetCloneIfRooted(ContentField)));
            XTypedServices.SetName(this, this.ContentField);
        }

        ContentModelEntity IXMetaData.GetContentModel() {
            return ContentModelEntity.Default;
        }
    }
}

namespace www.w3.org.Item2001.XMLSchema {
    using Xml.Schema.Linq;
    
    
    /// <summary>
    /// Typed wrapper for the XSD sequence element over explicitGroup content. It mirrors choice
    /// member for member, apart from the element name.
    /// </summary>
    public class sequence : XTypedElement, IXMetaData {
        
        /// <summary>
        /// The explicitGroup content. It is an instance of the same type that choice holds, but
        /// each wrapper has its own object.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private explicitGroup ContentField;
        
        /// <summary>
        /// Explicit cast from an XElement, with explicitGroup content. Casting to sequence rather
        /// than choice is what selects this wrapper.
        /// </summary>
        public static explicit operator sequence(System.Xml.Linq.XElement xe) {
            return XTypedServices.ToXTypedElement<sequence, explicitGroup>(xe, LinqToXsdTypeManager.Instance);
        }
        
        public sequence() : 
                base() {
            this.SetInnerType(new explicitGroup());
        }
        
        /// <summary>
        /// Content passed in is renamed to sequence by SetInnerType, whatever name its element had
        /// before.
        /// </summary>
        public sequence(explicitGroup content) : 
                base() {
            this.SetInnerType(content);
        }

        public override System.Xml.Linq.XElement Untyped {
            get {
                return base.Untyped;
            }
            // Updates the base and then the content, so both keep the same XElement.
            set {
                base.Untyped = value;
                this.ContentField.Untyped = value;
            }
        }
        
        public explicitGroup Content {
            get {
                return this.ContentField;
            }
        }
        
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                IXMetaData content = this.Content;
                return content.LocalElementsDictionary;
            }
        }
        
        XTypedElement IXMetaData.Content {
            get {
                return this.Content;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName {
            get {
                // Local name sequence in the XML Schema namespace. Content moved here from a
                // choice is renamed to this.
                return System.Xml.Linq.XName.Get("sequence", "http://www.w3.org/2001/XMLSchema");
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

        public void Save(string xmlFile) {
            XTypedServices.Save(xmlFile, this.Untyped);
        }
        
        public void Save(System.IO.TextWriter tw) {
            XTypedServices.Save(tw, this.Untyped);
        }
        
        public void Save(System.Xml.XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }

        public static sequence Load(string xmlFile) {
            return XTypedServices.Load<sequence, explicitGroup>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static sequence Load(System.IO.TextReader xmlFile) {
            return XTypedServices.Load<sequence, explicitGroup>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static sequence Parse(string xml) {
            return XTypedServices.Parse<sequence, explicitGroup>(xml, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Wraps a clone of the explicitGroup, so the new wrapper is again named sequence.
        /// </summary>
        public override XTypedElement Clone() {
            return new sequence(((explicitGroup)(this.Content.Clone())));
        }
        
        private void SetInnerType(explicitGroup ContentField) {
            this.ContentField = ((explicitGroup)(XTypedServices.GetCloneIfRooted(ContentField)));
            XTypedServices.SetName(this, this.ContentField);
        }

        ContentModelEntity IXMetaData.GetContentModel() {
            return ContentModelEntity.Default;
        }
    }
}

namespace www.w3.org.Item2001.XMLSchema {
    using Xml.Schema.Linq;
    
    
    /// <summary>
    /// Typed wrapper for the XSD group element, with namedGroup as content. It follows the same
    /// pattern as the other six wrappers.
    /// </summary>
    public class group : XTypedElement, IXMetaData {
        
        /// <summary>
        /// The namedGroup content. Content, the metadata and saving all go through this object.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private namedGroup ContentField;
        
        /// <summary>
        /// Explicit cast from an XElement into a group, with namedGroup as the content type.
        /// </summary>
        public static explicit operator group(System.Xml.Linq.XElement xe) {
            return XTypedServices.ToXTypedElement<group, namedGroup>(xe, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// Starts with an empty namedGroup so the wrapper always has content.
        /// </summary>
        public group() : 
                base() {
            this.SetInnerType(new namedGroup());
        }
        
        public group(namedGroup content) : 
                base() {
            this.SetInnerType(content);
        }

        public override System.Xml.Linq.XElement Untyped {
            get {
                return base.Untyped;
            }
            // Keeps the namedGroup on the same XElement as the wrapper after the element is
            // replaced.
            set {
                base.Untyped = value;
                this.ContentField.Untyped = value;
            }
        }
        
        public namedGroup Content {
            get {
                return this.ContentField;
            }
        }
        
        /// <summary>
        /// Child element names for group are looked up in namedGroup's table.
        /// </summary>
        System.Collections.Generic.Dictionary<System.Xml.Linq.XName, System.Type> IXMetaData.LocalElementsDictionary {
            get {
                IXMetaData content = this.Content;
                return content.LocalElementsDictionary;
            }
        }
        
        XTypedElement IXMetaData.Content {
            get {
                return this.Content;
            }
        }
        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        System.Xml.Linq.XName IXMetaData.SchemaName {
            get {
                // Local name group in the XML Schema namespace, applied to the namedGroup's
                // element through SetName.
                return System.Xml.Linq.XName.Get("group", "http://www.w3.org/2001/XMLSchema");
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
        /// The Save overloads write the shared element, so anything set on the namedGroup is
        /// written too.
        /// </summary>
        public void Save(string xmlFile) {
            XTypedServices.Save(xmlFile, this.Untyped);
        }
        
        public void Save(System.IO.TextWriter tw) {
            XTypedServices.Save(tw, this.Untyped);
        }
        
        public void Save(System.Xml.XmlWriter xmlWriter) {
            XTypedServices.Save(xmlWriter, this.Untyped);
        }

        /// <summary>
        /// Load and Parse build a group over namedGroup content using the shared type manager.
        /// </summary>
        public static group Load(string xmlFile) {
            return XTypedServices.Load<group, namedGroup>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static group Load(System.IO.TextReader xmlFile) {
            return XTypedServices.Load<group, namedGroup>(xmlFile, LinqToXsdTypeManager.Instance);
        }
        
        public static group Parse(string xml) {
            return XTypedServices.Parse<group, namedGroup>(xml, LinqToXsdTypeManager.Instance);
        }
        
        /// <summary>
        /// The namedGroup is cloned, then passed to the content constructor, which renames the copy
        /// to group.
        /// </summary>
        public override XTypedElement Clone() {
            return new group(((namedGroup)(this.Content.Clone())));
        }
        
        /// <summary>
        /// Stores the namedGroup, copying it if it is already rooted, then renames the stored
        /// object to group.
        /// </summary>
        private void SetInnerType(namedGroup ContentField) {
            this.ContentField = ((namedGroup)(XTypedServices.GetCloneIfRooted(ContentField)));
            XTypedServices.SetName(this, this.ContentField);
        }

        /// <summary>
        /// No content model of group's own. Child rules, if any, come from namedGroup.
        /// </summary>
        ContentModelEntity IXMetaData.GetContentModel() {
            return ContentModelEntity.Default;
        }
    }
}
