/*
 * Maps names in the XML Schema namespace to typed classes, and pairs one typed root element with
 * the XDocument that holds it. LinqToXsdTypeManager fills three static dictionaries once, in its
 * static constructor: schema type names to content classes, global element names to element
 * classes, and element classes to the content classes they wrap. One shared instance exposes these
 * dictionaries, plus a lazily created schema set, through the ILinqToXsdTypeManager interface.
 * XRootNamespace either builds a document around a typed element, or loads or parses XML and
 * passes the document root and that shared manager to XTypedServices.ToXTypedElement to get the
 * typed root. Each typed property casts that single root, so a property returns null unless the
 * root is an instance of its class.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Diagnostics;
using System.Xml.Schema;
using Xml.Schema.Linq;
using System.IO;
using System.Xml;

namespace www.w3.org.Item2001.XMLSchema
{
	/// <summary>
	/// Every member reads the same static state, so the singleton and any other instance see
	/// identical dictionaries and one schema set. The interface members are implemented explicitly,
	/// so they are reached only through an ILinqToXsdTypeManager reference.
	/// </summary>
	public class LinqToXsdTypeManager : ILinqToXsdTypeManager
	{
		/// <summary>
		/// The getter creates the schema set on first use, and the setter replaces the static field
		/// shared by every instance.
		/// </summary>
		XmlSchemaSet ILinqToXsdTypeManager.Schemas
		{
			get
			{
				// Two threads can both see null and both build a set. CompareExchange stores a set
				// only while the field is still null, so just one set is kept and both threads
				// return that one.
				if (schemaSet == null)  
					System.Threading.Interlocked.CompareExchange(ref schemaSet, new XmlSchemaSet(), null);
				return schemaSet;
			}
			// Assigning null clears the shared set, and the next get creates a fresh, empty one.
			// Assigning a set makes every user of the manager see it.
			set { schemaSet = value; }
		}

		/// <summary>
		/// Static field initializers have already created the three empty dictionaries and the
		/// singleton before this body runs. The dictionaries are therefore filled before any static
		/// member or the instance can be used. Dictionary.Add throws on a duplicate key, so a
		/// repeated entry would make the type initializer fail and leave the whole class unusable.
		/// </summary>
		static LinqToXsdTypeManager()
		{
			BuildTypeDictionary();
			BuildElementDictionary();
			BuildWrapperDictionary();
		}

		/// <summary>
		/// Returns the live static dictionary, not a copy, so a caller that adds or removes entries
		/// changes the lookups for every user.
		/// </summary>
		Dictionary<XName, Type> ILinqToXsdTypeManager.GlobalTypeDictionary
		{ get { return typeDictionary; } }

		Dictionary<XName, Type> ILinqToXsdTypeManager.GlobalElementDictionary
		{ get { return elementDictionary; } }

		/// <summary>
		/// Backed by wrapperDictionary, which is keyed by element class rather than by name.
		/// </summary>
		Dictionary<Type, Type> ILinqToXsdTypeManager.RootContentTypeMapping
		{ get { return wrapperDictionary; } }

		/// <summary>
		/// Keys are qualified names of schema types; values are the classes that hold that type's
		/// content.
		/// </summary>
		static private Dictionary<XName, Type> typeDictionary = new Dictionary<XName, Type>();

		/// <summary>
		/// Keys are qualified names of global elements; values are the element classes. GetRootType
		/// reads this dictionary.
		/// </summary>
		static private Dictionary<XName, Type> elementDictionary = new Dictionary<XName, Type>();

		/// <summary>
		/// Several keys can share one value, because more than one element class can wrap the same
		/// content class.
		/// </summary>
		static private Dictionary<Type, Type> wrapperDictionary = new Dictionary<Type, Type>();

		/// <summary>
		/// Created by its field initializer, before the static constructor body runs. It holds no
		/// copies of the dictionaries, so it sees the entries added after it is built.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		static LinqToXsdTypeManager typeManagerSingleton = new LinqToXsdTypeManager();

		/// <summary>
		/// The same object for the whole process; XRootNamespace passes it on every Load and Parse.
		/// </summary>
		public static LinqToXsdTypeManager Instance
		{
			get { return typeManagerSingleton; }
		}

		/// <summary>
		/// Each call pairs a local name in the XML Schema namespace with a content class. Names
		/// such as "attribute" map to classes with a Type suffix (attributeType), keeping them
		/// apart from the element classes of the same local name.
		/// </summary>
		private static void BuildTypeDictionary()
		{
			
			typeDictionary.Add(XName.Get("openAttrs", @"http://www.w3.org/2001/XMLSchema"), typeof(openAttrs));
			typeDictionary.Add(XName.Get("annotated", @"http://www.w3.org/2001/XMLSchema"), typeof(annotated));
			typeDictionary.Add(XName.Get("attribute", @"http://www.w3.org/2001/XMLSchema"), typeof(attributeType));
			typeDictionary.Add(XName.Get("topLevelAttribute", @"http://www.w3.org/2001/XMLSchema"), typeof(topLevelAttribute));
			typeDictionary.Add(XName.Get("complexType", @"http://www.w3.org/2001/XMLSchema"), typeof(complexTypeType));
			typeDictionary.Add(XName.Get("topLevelComplexType", @"http://www.w3.org/2001/XMLSchema"), typeof(topLevelComplexType));
			typeDictionary.Add(XName.Get("localComplexType", @"http://www.w3.org/2001/XMLSchema"), typeof(localComplexType));
			typeDictionary.Add(XName.Get("restrictionType", @"http://www.w3.org/2001/XMLSchema"), typeof(restrictionType));
			typeDictionary.Add(XName.Get("complexRestrictionType", @"http://www.w3.org/2001/XMLSchema"), typeof(complexRestrictionType));
			typeDictionary.Add(XName.Get("extensionType", @"http://www.w3.org/2001/XMLSchema"), typeof(extensionType));
			typeDictionary.Add(XName.Get("simpleRestrictionType", @"http://www.w3.org/2001/XMLSchema"), typeof(simpleRestrictionType));
			typeDictionary.Add(XName.Get("simpleExtensionType", @"http://www.w3.org/2001/XMLSchema"), typeof(simpleExtensionType));
			// For example, the type name "element" resolves to elementType here, while the element
			// name "element" resolves to element in the element dictionary.
			typeDictionary.Add(XName.Get("element", @"http://www.w3.org/2001/XMLSchema"), typeof(elementType));
			typeDictionary.Add(XName.Get("topLevelElement", @"http://www.w3.org/2001/XMLSchema"), typeof(topLevelElement));
			typeDictionary.Add(XName.Get("localElement", @"http://www.w3.org/2001/XMLSchema"), typeof(localElement));
			typeDictionary.Add(XName.Get("group", @"http://www.w3.org/2001/XMLSchema"), typeof(groupType));
			typeDictionary.Add(XName.Get("realGroup", @"http://www.w3.org/2001/XMLSchema"), typeof(realGroup));
			typeDictionary.Add(XName.Get("namedGroup", @"http://www.w3.org/2001/XMLSchema"), typeof(namedGroup));
			typeDictionary.Add(XName.Get("groupRef", @"http://www.w3.org/2001/XMLSchema"), typeof(groupRef));
			typeDictionary.Add(XName.Get("explicitGroup", @"http://www.w3.org/2001/XMLSchema"), typeof(explicitGroup));
			typeDictionary.Add(XName.Get("simpleExplicitGroup", @"http://www.w3.org/2001/XMLSchema"), typeof(simpleExplicitGroup));
			typeDictionary.Add(XName.Get("narrowMaxMin", @"http://www.w3.org/2001/XMLSchema"), typeof(narrowMaxMin));
			typeDictionary.Add(XName.Get("all", @"http://www.w3.org/2001/XMLSchema"), typeof(allType));
			typeDictionary.Add(XName.Get("wildcard", @"http://www.w3.org/2001/XMLSchema"), typeof(wildcard));
			typeDictionary.Add(XName.Get("attributeGroup", @"http://www.w3.org/2001/XMLSchema"), typeof(attributeGroupType));
			typeDictionary.Add(XName.Get("namedAttributeGroup", @"http://www.w3.org/2001/XMLSchema"), typeof(namedAttributeGroup));
			typeDictionary.Add(XName.Get("attributeGroupRef", @"http://www.w3.org/2001/XMLSchema"), typeof(attributeGroupRef));
			typeDictionary.Add(XName.Get("keybase", @"http://www.w3.org/2001/XMLSchema"), typeof(keybase));
			typeDictionary.Add(XName.Get("simpleType", @"http://www.w3.org/2001/XMLSchema"), typeof(simpleTypeType));
			typeDictionary.Add(XName.Get("topLevelSimpleType", @"http://www.w3.org/2001/XMLSchema"), typeof(topLevelSimpleType));
			typeDictionary.Add(XName.Get("localSimpleType", @"http://www.w3.org/2001/XMLSchema"), typeof(localSimpleType));
			typeDictionary.Add(XName.Get("facet", @"http://www.w3.org/2001/XMLSchema"), typeof(facet));
			typeDictionary.Add(XName.Get("noFixedFacet", @"http://www.w3.org/2001/XMLSchema"), typeof(noFixedFacet));
			typeDictionary.Add(XName.Get("numFacet", @"http://www.w3.org/2001/XMLSchema"), typeof(numFacet));
		}

		/// <summary>
		/// Lists every global element name that ToXTypedElement can turn into a typed root. Load
		/// and Parse can return only documents whose root element is listed here.
		/// </summary>
		private static void BuildElementDictionary()
		{
			
			elementDictionary.Add(XName.Get("schema", @"http://www.w3.org/2001/XMLSchema"), typeof(schema));
			elementDictionary.Add(XName.Get("complexContent", @"http://www.w3.org/2001/XMLSchema"), typeof(complexContent));
			elementDictionary.Add(XName.Get("simpleContent", @"http://www.w3.org/2001/XMLSchema"), typeof(simpleContent));
			elementDictionary.Add(XName.Get("any", @"http://www.w3.org/2001/XMLSchema"), typeof(any));
			elementDictionary.Add(XName.Get("include", @"http://www.w3.org/2001/XMLSchema"), typeof(include));
			elementDictionary.Add(XName.Get("redefine", @"http://www.w3.org/2001/XMLSchema"), typeof(redefine));
			elementDictionary.Add(XName.Get("import", @"http://www.w3.org/2001/XMLSchema"), typeof(import));
			elementDictionary.Add(XName.Get("selector", @"http://www.w3.org/2001/XMLSchema"), typeof(selector));
			elementDictionary.Add(XName.Get("field", @"http://www.w3.org/2001/XMLSchema"), typeof(field));
			elementDictionary.Add(XName.Get("keyref", @"http://www.w3.org/2001/XMLSchema"), typeof(keyref));
			elementDictionary.Add(XName.Get("notation", @"http://www.w3.org/2001/XMLSchema"), typeof(notation));
			elementDictionary.Add(XName.Get("appinfo", @"http://www.w3.org/2001/XMLSchema"), typeof(appinfo));
			elementDictionary.Add(XName.Get("documentation", @"http://www.w3.org/2001/XMLSchema"), typeof(documentation));
			elementDictionary.Add(XName.Get("annotation", @"http://www.w3.org/2001/XMLSchema"), typeof(annotation));
			elementDictionary.Add(XName.Get("restriction", @"http://www.w3.org/2001/XMLSchema"), typeof(restriction));
			elementDictionary.Add(XName.Get("list", @"http://www.w3.org/2001/XMLSchema"), typeof(list));
			elementDictionary.Add(XName.Get("union", @"http://www.w3.org/2001/XMLSchema"), typeof(union));
			elementDictionary.Add(XName.Get("totalDigits", @"http://www.w3.org/2001/XMLSchema"), typeof(totalDigits));
			elementDictionary.Add(XName.Get("whiteSpace", @"http://www.w3.org/2001/XMLSchema"), typeof(whiteSpace));
			elementDictionary.Add(XName.Get("pattern", @"http://www.w3.org/2001/XMLSchema"), typeof(pattern));
			elementDictionary.Add(XName.Get("anyAttribute", @"http://www.w3.org/2001/XMLSchema"), typeof(anyAttribute));
			// "complexType" also appears in the type dictionary, but the two dictionaries are
			// separate, so the key is not a duplicate. Here it maps to the element class
			// complexType.
			elementDictionary.Add(XName.Get("complexType", @"http://www.w3.org/2001/XMLSchema"), typeof(complexType));
			elementDictionary.Add(XName.Get("element", @"http://www.w3.org/2001/XMLSchema"), typeof(element));
			elementDictionary.Add(XName.Get("all", @"http://www.w3.org/2001/XMLSchema"), typeof(all));
			elementDictionary.Add(XName.Get("choice", @"http://www.w3.org/2001/XMLSchema"), typeof(choice));
			elementDictionary.Add(XName.Get("sequence", @"http://www.w3.org/2001/XMLSchema"), typeof(sequence));
			elementDictionary.Add(XName.Get("group", @"http://www.w3.org/2001/XMLSchema"), typeof(group));
			elementDictionary.Add(XName.Get("attribute", @"http://www.w3.org/2001/XMLSchema"), typeof(attribute));
			elementDictionary.Add(XName.Get("attributeGroup", @"http://www.w3.org/2001/XMLSchema"), typeof(attributeGroup));
			elementDictionary.Add(XName.Get("unique", @"http://www.w3.org/2001/XMLSchema"), typeof(unique));
			elementDictionary.Add(XName.Get("key", @"http://www.w3.org/2001/XMLSchema"), typeof(key));
			elementDictionary.Add(XName.Get("simpleType", @"http://www.w3.org/2001/XMLSchema"), typeof(simpleType));
			elementDictionary.Add(XName.Get("minExclusive", @"http://www.w3.org/2001/XMLSchema"), typeof(minExclusive));
			elementDictionary.Add(XName.Get("minInclusive", @"http://www.w3.org/2001/XMLSchema"), typeof(minInclusive));
			elementDictionary.Add(XName.Get("maxExclusive", @"http://www.w3.org/2001/XMLSchema"), typeof(maxExclusive));
			elementDictionary.Add(XName.Get("maxInclusive", @"http://www.w3.org/2001/XMLSchema"), typeof(maxInclusive));
			elementDictionary.Add(XName.Get("fractionDigits", @"http://www.w3.org/2001/XMLSchema"), typeof(fractionDigits));
			elementDictionary.Add(XName.Get("length", @"http://www.w3.org/2001/XMLSchema"), typeof(length));
			elementDictionary.Add(XName.Get("minLength", @"http://www.w3.org/2001/XMLSchema"), typeof(minLength));
			elementDictionary.Add(XName.Get("maxLength", @"http://www.w3.org/2001/XMLSchema"), typeof(maxLength));
			elementDictionary.Add(XName.Get("enumeration", @"http://www.w3.org/2001/XMLSchema"), typeof(enumeration));
		}

		/// <summary>
		/// Each key is an element class and its value is the content class that element wraps. The
		/// keys are unique, while the values repeat.
		/// </summary>
		private static void BuildWrapperDictionary()
		{
						wrapperDictionary.Add(typeof(anyAttribute), typeof(wildcard));
			wrapperDictionary.Add(typeof(complexType), typeof(topLevelComplexType));
			wrapperDictionary.Add(typeof(element), typeof(topLevelElement));
			wrapperDictionary.Add(typeof(all), typeof(allType));
			// choice and sequence both wrap explicitGroup, so a lookup from either gives the same
			// content class.
			wrapperDictionary.Add(typeof(choice), typeof(explicitGroup));
			wrapperDictionary.Add(typeof(sequence), typeof(explicitGroup));
			wrapperDictionary.Add(typeof(group), typeof(namedGroup));
			wrapperDictionary.Add(typeof(attribute), typeof(topLevelAttribute));
			wrapperDictionary.Add(typeof(attributeGroup), typeof(namedAttributeGroup));
			wrapperDictionary.Add(typeof(unique), typeof(keybase));
			wrapperDictionary.Add(typeof(key), typeof(keybase));
			wrapperDictionary.Add(typeof(simpleType), typeof(topLevelSimpleType));
			// The four bound facets share facet, the four length and digit facets below share
			// numFacet, and enumeration alone maps to noFixedFacet.
			wrapperDictionary.Add(typeof(minExclusive), typeof(facet));
			wrapperDictionary.Add(typeof(minInclusive), typeof(facet));
			wrapperDictionary.Add(typeof(maxExclusive), typeof(facet));
			wrapperDictionary.Add(typeof(maxInclusive), typeof(facet));
			wrapperDictionary.Add(typeof(fractionDigits), typeof(numFacet));
			wrapperDictionary.Add(typeof(length), typeof(numFacet));
			wrapperDictionary.Add(typeof(minLength), typeof(numFacet));
			wrapperDictionary.Add(typeof(maxLength), typeof(numFacet));
			wrapperDictionary.Add(typeof(enumeration), typeof(noFixedFacet));
		}

		/// <summary>
		/// Reads the static field directly rather than through the lazily creating Schemas getter.
		/// The given set receives whatever set is current at the time of the call.
		/// </summary>
		protected internal static void AddSchemas(XmlSchemaSet schemas)
		{
			schemas.Add(schemaSet);
		}

		/// <summary>
		/// Looks up the "schema" element name, which BuildElementDictionary always adds, so this
		/// returns typeof(schema).
		/// </summary>
		public static Type GetRootType()
		{
			return elementDictionary[XName.Get("schema", @"http://www.w3.org/2001/XMLSchema")];
		}

		/// <summary>
		/// The single schema set shared by every instance. It is created by the Schemas getter or
		/// replaced by its setter.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		static XmlSchemaSet schemaSet;
	}

	/// <summary>
	/// Holds one document and the typed wrapper of its root element. Instances come only from the
	/// public constructors, or from Load and Parse through the private constructor.
	/// </summary>
	public class XRootNamespace
	{
		/// <summary>
		/// Set by every public constructor and by Load and Parse; the Save methods write this
		/// document.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		XDocument doc;

		/// <summary>
		/// The typed root. The cast properties below test it against their own class.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		XTypedElement rootObject;

		
		/// <summary>
		/// Returns null unless the root is a schema. The same holds for each property below with
		/// its own class.
		/// </summary>
		public schema schema
		{
			get {return rootObject as schema;}
		}

		public complexContent complexContent
		{
			get {return rootObject as complexContent;}
		}

		public simpleContent simpleContent
		{
			get {return rootObject as simpleContent;}
		}

		public any any
		{
			get {return rootObject as any;}
		}

		public include include
		{
			get {return rootObject as include;}
		}

		public redefine redefine
		{
			get {return rootObject as redefine;}
		}

		public import import
		{
			get {return rootObject as import;}
		}

		public selector selector
		{
			get {return rootObject as selector;}
		}

		public field field
		{
			get {return rootObject as field;}
		}

		public keyref keyref
		{
			get {return rootObject as keyref;}
		}

		public notation notation
		{
			get {return rootObject as notation;}
		}

		public appinfo appinfo
		{
			get {return rootObject as appinfo;}
		}

		public documentation documentation
		{
			get {return rootObject as documentation;}
		}

		public annotation annotation
		{
			get {return rootObject as annotation;}
		}

		public restriction restriction
		{
			get {return rootObject as restriction;}
		}

		public list list
		{
			get {return rootObject as list;}
		}

		public union union
		{
			get {return rootObject as union;}
		}

		public totalDigits totalDigits
		{
			get {return rootObject as totalDigits;}
		}

		public whiteSpace whiteSpace
		{
			get {return rootObject as whiteSpace;}
		}

		public pattern pattern
		{
			get {return rootObject as pattern;}
		}

		public anyAttribute anyAttribute
		{
			get {return rootObject as anyAttribute;}
		}

		public complexType complexType
		{
			get {return rootObject as complexType;}
		}

		public element element
		{
			get {return rootObject as element;}
		}

		public all all
		{
			get {return rootObject as all;}
		}

		public choice choice
		{
			get {return rootObject as choice;}
		}

		public sequence sequence
		{
			get {return rootObject as sequence;}
		}

		public group group
		{
			get {return rootObject as group;}
		}

		public attribute attribute
		{
			get {return rootObject as attribute;}
		}

		public attributeGroup attributeGroup
		{
			get {return rootObject as attributeGroup;}
		}

		public unique unique
		{
			get {return rootObject as unique;}
		}

		public key key
		{
			get {return rootObject as key;}
		}

		public simpleType simpleType
		{
			get {return rootObject as simpleType;}
		}

		public minExclusive minExclusive
		{
			get {return rootObject as minExclusive;}
		}

		public minInclusive minInclusive
		{
			get {return rootObject as minInclusive;}
		}

		public maxExclusive maxExclusive
		{
			get {return rootObject as maxExclusive;}
		}

		public maxInclusive maxInclusive
		{
			get {return rootObject as maxInclusive;}
		}

		public fractionDigits fractionDigits
		{
			get {return rootObject as fractionDigits;}
		}

		public length length
		{
			get {return rootObject as length;}
		}

		public minLength minLength
		{
			get {return rootObject as minLength;}
		}

		public maxLength maxLength
		{
			get {return rootObject as maxLength;}
		}

		public enumeration enumeration
		{
			get {return rootObject as enumeration;}
		}

		/// <summary>
		/// Used only by Load and Parse, which set doc and rootObject themselves before returning
		/// the instance.
		/// </summary>
		private XRootNamespace()
		{
		}

		
		/// <summary>
		/// Builds a document whose root is the element's untyped XElement, and stores the typed
		/// object as given. No name check is needed, because the parameter type already fixes the
		/// kind of root.
		/// </summary>
		public XRootNamespace(schema root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(complexContent root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(simpleContent root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(any root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(include root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(redefine root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(import root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(selector root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(field root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(keyref root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(notation root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(appinfo root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(documentation root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(annotation root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(restriction root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(list root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(union root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(totalDigits root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(whiteSpace root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(pattern root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(anyAttribute root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(complexType root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(element root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(all root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(choice root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(sequence root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(group root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(attribute root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(attributeGroup root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(unique root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(key root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(simpleType root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(minExclusive root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(minInclusive root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(maxExclusive root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(maxInclusive root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(fractionDigits root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(length root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(minLength root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(maxLength root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		public XRootNamespace(enumeration root)
		{
			this.doc = new XDocument(root.Untyped);
			rootObject = root;
		}

		/// <summary>
		/// Returns the document set at construction or load. Changes made through its nodes are
		/// what the Save methods write.
		/// </summary>
		public XDocument XDocument
		{
			get { return this.doc; }
		}

		
		/// <summary>
		/// Parses the file, then converts its root element into a typed object using the shared
		/// manager.
		/// </summary>
		public static XRootNamespace Load(string xmlFile)
		{
			XRootNamespace e = new XRootNamespace();
			// The document is assigned first, because the conversion reads its Root.
			e.doc = XDocument.Load(xmlFile);
			XTypedElement o = XTypedServices.ToXTypedElement(e.doc.Root, LinqToXsdTypeManager.Instance);
			// A null result means the root element could not be mapped to a typed class, for
			// example a root name missing from the element dictionary. The half-built instance is
			// then dropped and an exception is thrown instead of returning an object whose
			// properties are all null.
			if (o == null)
				throw new LinqToXsdException("Invalid root element in xml document.");
			// Assigned only after the check, so a returned instance always has a non-null root
			// object.
			e.rootObject = o;
			return e;
		}

		/// <summary>
		/// The options go to XDocument.Load unchanged. PreserveWhitespace, for example, keeps
		/// insignificant whitespace nodes, which Save later writes back.
		/// </summary>
		public static XRootNamespace Load(string xmlFile, LoadOptions options)
		{
			XRootNamespace e = new XRootNamespace();
			e.doc = XDocument.Load(xmlFile, options);
			XTypedElement o = XTypedServices.ToXTypedElement(e.doc.Root, LinqToXsdTypeManager.Instance);
			if (o == null)
				throw new LinqToXsdException("Invalid root element in xml document.");
			e.rootObject = o;
			return e;
		}

		/// <summary>
		/// Same steps as the file overload, with the XML read from the given reader.
		/// </summary>
		public static XRootNamespace Load(TextReader textReader)
		{
			XRootNamespace e = new XRootNamespace();
			e.doc = XDocument.Load(textReader);
			XTypedElement o = XTypedServices.ToXTypedElement(e.doc.Root, LinqToXsdTypeManager.Instance);
			if (o == null)
				throw new LinqToXsdException("Invalid root element in xml document.");
			e.rootObject = o;
			return e;
		}

		/// <summary>
		/// Combines a reader source with load options; the conversion and the null check are the
		/// same as above.
		/// </summary>
		public static XRootNamespace Load(TextReader textReader, LoadOptions options)
		{
			XRootNamespace e = new XRootNamespace();
			e.doc = XDocument.Load(textReader, options);
			XTypedElement o = XTypedServices.ToXTypedElement(e.doc.Root, LinqToXsdTypeManager.Instance);
			if (o == null)
				throw new LinqToXsdException("Invalid root element in xml document.");
			e.rootObject = o;
			return e;
		}

		/// <summary>
		/// There is no options overload for XmlReader here; the reader's own settings decide how
		/// the input is read.
		/// </summary>
		public static XRootNamespace Load(XmlReader xmlReader)
		{
			XRootNamespace e = new XRootNamespace();
			e.doc = XDocument.Load(xmlReader);
			XTypedElement o = XTypedServices.ToXTypedElement(e.doc.Root, LinqToXsdTypeManager.Instance);
			if (o == null)
				throw new LinqToXsdException("Invalid root element in xml document.");
			e.rootObject = o;
			return e;
		}

		/// <summary>
		/// Parses XML held in a string. It fails the same way as Load when the root cannot be
		/// typed.
		/// </summary>
		public static XRootNamespace Parse(string text)
		{
			XRootNamespace e = new XRootNamespace();
			e.doc = XDocument.Parse(text);
			XTypedElement o = XTypedServices.ToXTypedElement(e.doc.Root, LinqToXsdTypeManager.Instance);
			if (o == null)
				throw new LinqToXsdException("Invalid root element in xml document.");
			e.rootObject = o;
			return e;
		}

		/// <summary>
		/// Same as Parse(string), with the options passed straight to XDocument.Parse.
		/// </summary>
		public static XRootNamespace Parse(string text, LoadOptions options)
		{
			XRootNamespace e = new XRootNamespace();
			e.doc = XDocument.Parse(text, options);
			XTypedElement o = XTypedServices.ToXTypedElement(e.doc.Root, LinqToXsdTypeManager.Instance);
			if (o == null)
				throw new LinqToXsdException("Invalid root element in xml document.");
			e.rootObject = o;
			return e;
		}

		/// <summary>
		/// Writes the held document as it stands, without checking it against any schema.
		/// </summary>
		public virtual void Save(string fileName)
		{
			doc.Save(fileName);
		}

		public virtual void Save(TextWriter textWriter)
		{
			doc.Save(textWriter);
		}

		public virtual void Save(XmlWriter writer)
		{
			doc.Save(writer);
		}

		/// <summary>
		/// SaveOptions such as DisableFormatting control indentation of the output, and the second
		/// overload below takes the same options.
		/// </summary>
		public virtual void Save(TextWriter textWriter, SaveOptions options)
		{
			doc.Save(textWriter, options);
		}

		/// <summary>
		/// The file variant of the options overload. Like the other Save methods, it uses the
		/// document set at construction or load.
		/// </summary>
		public virtual void Save(string fileName, SaveOptions options)
		{
			doc.Save(fileName, options);
		}
	}
}
