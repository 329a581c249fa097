/*
 * Holds the settings that drive code generation for one domain: the names and namespaces for each
 * generated layer, flags that pick which layers are produced, and the collections of domain
 * objects and domain commands. Both collections are created in the constructor and linked back to
 * this model, and they cannot be replaced from outside. The AddIndex, AddProperty,
 * AddStringProperty and SetPropertyAsEnum helpers find a domain object by name, ignoring case, and
 * forward the call to it, returning null when no object matches. The CompareTypes overloads sort
 * two type names into equal, not equal, or a nullable/not-nullable pair, and the remaining helpers
 * change casing or delegate to TypeMapper.
 */
#region Using Directives

using System;
using System.Linq;

#endregion

namespace Zendenia.CodeGenerator
{
	/// <summary>
	///		This class represents a domain.
	/// </summary>
	public class DomainModel
	{
		#region Constructors

		/// <summary>
		///		This default constructor creates a new instance of the DomainModel class.
		/// </summary>
		public DomainModel()
		{
			// The default turns a domain object name into its collection type name by putting the
			// name at format item 0; formatting "Customer" with "{0}Collection" gives
			// "CustomerCollection".
			CollectionTypeNameFormat = "{0}Collection";

			// Each collection receives a reference back to this model right after it is created,
			// so its contents are tied to this model from the start. The private setter keeps that
			// link from being broken by swapping in another collection later.
			DomainObjects = new DomainObjectCollection();
			DomainObjects.SetDomainModel(this);

			// The commands collection is linked back to the model in the same way as the objects
			// collection above.
			DomainCommands = new DomainCommandCollection();
			DomainCommands.SetDomainModel(this);

			// The default flags select the data layer, a local data portal and the desktop UI
			// layer. Because HasLocalDataPortal starts as true, HasDataPortal is also true by
			// default.
			HasDataLayer = true;
			HasSqliteDataLayer = false;
			HasLocalDataPortal = true;
			HasRemoteDataPortal = false;
			HasUILayer = true;
			HasWebLayer = false;
			HasWebApiLayer = false;
		}

		#endregion

		#region Properties

		/// <summary>
		///		Gets or sets the name of the domain.
		/// </summary>
		public string DomainName { get; set; }

		/// <summary>
		///		Gets or sets the .NET framework root namespace.
		/// </summary>
		public string RootFrameworkNamespace { get; set; }

		/// <summary>
		///		Gets or sets the name of the .NET assembly containing business classes for remote clients e.g. ISomeDomain.dll.
		/// </summary>
		public string BusinessRemoteLayerAssemblyName { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the business layer.
		/// </summary>
		public string BusinessLayerNamespace { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the framework component of the business layer.
		/// </summary>
		public string BusinessLayerFrameworkNamespace { get; set; }

		/// <summary>
		///		Gets or sets the .NET namespace of the resource layer.
		/// </summary>
		public string ResourceLayerNamespace { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the framework component of the resource layer.
		/// </summary>
		public string ResourceLayerFrameworkNamespace { get; set; }

		/// <summary>
		///		Gets or sets the name of the .NET assembly containing data layer classes e.g. SomeDomain.dll.
		/// </summary>
		public string DataLayerAssemblyName { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the data layer.
		/// </summary>
		public string DataLayerNamespace { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the framework component of the data layer.
		/// </summary>
		public string DataLayerFrameworkNamespace { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the Entity Framework containers part of the data layer.
		/// </summary>
		public string DataLayerContainerNamespace { get; set; }

		/// <summary>
		///		Gets or sets the name of the .NET assembly containing SQLite data layer classes e.g. Sqlite.SomeDomain.dll.
		/// </summary>
		public string SqliteDataLayerAssemblyName { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the SQLite data layer.
		/// </summary>
		public string SqliteDataLayerNamespace { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the framework component of the SQLite data layer.
		/// </summary>
		public string SqliteDataLayerFrameworkNamespace { get; set; }
		/// <summary>
		///		Gets or sets the path of the SQLite database.
		/// </summary>
		public string SqliteDataBasePath { get; set; }

		/// <summary>
		///		Gets or sets the .NET namespace of the service layer.
		/// </summary>
		public string ServiceLayerNamespace { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the framework component of the service layer.
		/// </summary>
		public string ServiceLayerFrameworkNamespace { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the model component of the service layer.
		/// </summary>
		public string ServiceLayerModelNamespace { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the controller component of the service layer.
		/// </summary>
		public string ServiceLayerControllerNamespace { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the client component of the service layer.
		/// </summary>
		public string ServiceLayerClientNamespace { get; set; }
		/// <summary>
		///		Gets or sets the name of the service e.g. Some.Name.Service.
		/// </summary>
		public string ServiceName { get; set; }
		/// <summary>
		///		Gets or sets the name of the service web API endpoint e.g. Some.Name.Service/api.
		/// </summary>
		public string ServiceApiName { get; set; }

		/// <summary>
		///		Gets or sets the .NET namespace of the user interface layer.
		/// </summary>
		public string UILayerNamespace { get; set; }
		/// <summary>
		///		Gets or sets the .NET framework of the user interface layer.
		/// </summary>
		public string UILayerFrameworkNamespace { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the model component of the user interface layer.
		/// </summary>
		public string UILayerModelNamespace { get; set; }
		/// <summary>
		///		Gets or sets the .NET namespace of the view model component of the user interface layer.
		/// </summary>
		public string UILayerViewModelNamespace { get; set; }

		/// <summary>
		///		Gets or sets the .NET namespace of the web layer.
		/// </summary>
		public string WebLayerNamespace { get; set; }

		/// <summary>
		///		Gets or sets the format used to create the name of the collection type of a domain object.
		///		Format item 0 is the name of the domain object.
		///		Default value is 'Format item 0 + "Collection"'.
		/// </summary>
		public string CollectionTypeNameFormat { get; set; }

		/// <summary>
		///		Gets the collection of domain objects.
		/// </summary>
		public DomainObjectCollection DomainObjects { get; private set; }

		/// <summary>
		///		Gets the collection of domain commands.
		/// </summary>
		public DomainCommandCollection DomainCommands { get; private set; }

		/// <summary>
		///		Gets or sets if a data access layer will be created.
		///		Default value is 'true'.
		/// </summary>
		public bool HasDataLayer { get; set; }
		/// <summary>
		///		Gets or sets if a SQLite data access layer will be created.
		///		Default value is 'false'.
		/// </summary>
		public bool HasSqliteDataLayer { get; set; }
		/// <summary>
		///		Gets or sets if a local data portal will be created.
		///		Default value is 'true'.
		/// </summary>
		public bool HasLocalDataPortal { get; set; }
		/// <summary>
		///		Gets or sets if a remote data portal will be created.
		///		Default value is 'false'.
		/// </summary>
		public bool HasRemoteDataPortal { get; set; }
		/// <summary>
		///		Gets or sets if a UI layer for desktop e.g. WPF will be created.
		///		Default value is 'true'.
		/// </summary>
		public bool HasUILayer { get; set; }
		/// <summary>
		///		Gets or sets if a web layer e.g. ASP.NET MVC will be created.
		///		Default value is 'false'.
		/// </summary>
		public bool HasWebLayer { get; set; }

		/// <summary>
		///		Gets or sets if a web API layer e.g. ASP.NET Web API will be created.
		///		Default value is 'false'.
		/// </summary>
		public bool HasWebApiLayer { get; set; }

		/// <summary>
		///		Gets or sets the name of the data layer container as the .NET interface to use in data layer classes for the domain.
		/// </summary>
		public string DataLayerContainerName
		{
			// This returns null until the setter has run once, because the backing field starts
			// unassigned.
			get
			{
				return _DataLayerContainerName;
			}
			set
			{
				// A null value is stored as an empty string, so after any assignment the getter
				// never returns null.
				if (value == null)
					value = string.Empty;
				// DomainName is derived from the container name only while DomainName is still
				// blank. Every case-sensitive "Entities" substring is removed, so "ShopEntities"
				// becomes "Shop". Setting DomainName before this property keeps that value, while
				// setting it afterwards overwrites the derived one. Assigning null while
				// DomainName is blank sets DomainName to an empty string.
				if (string.IsNullOrWhiteSpace(DomainName))
					DomainName = value.Replace("Entities", "");
				_DataLayerContainerName = value;
			}
		}
		/// <summary>
		/// This field backs DataLayerContainerName and is written only through that setter.
		/// </summary>
		private string _DataLayerContainerName;

		/// <summary>
		///		Gets whether a local or remote data portal exists.
		/// </summary>
		public bool HasDataPortal
		{
			get
			{
				// The result is true when either the local or the remote data portal flag is set,
				// and false only when both are off.
				if (HasLocalDataPortal)
					return true;
				else if (HasRemoteDataPortal)
					return true;
				return false;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		///		Adds an index.
		/// </summary>
		/// <param name="domainObjectName">The name of the domain object.</param>
		/// <param name="indexName">The name of the new index.</param>
		/// <param name="isUnique">If a value is assigned to the index it must be unique.</param>
		/// <param name="propertyName1">The name of the property 1.</param>
		public DomainObjectIndex AddIndex(string domainObjectName, string indexName, bool isUnique, string propertyName1)
		{
			// The first domain object whose Name matches, by ordinal comparison ignoring case, is
			// chosen. If several objects share a name, only the earliest one in the collection is
			// used, and a null domainObjectName never matches.
			var tempDomainObject = DomainObjects.Where(o => (o.Name.Equals(domainObjectName, StringComparison.OrdinalIgnoreCase))).FirstOrDefault();
			// When no object matches, nothing is added and null is returned, so callers must check
			// the result before using it.
			if (tempDomainObject != null)
				return tempDomainObject.AddIndex(indexName, isUnique, propertyName1);
			return null;
		}
		/// <summary>
		///		Adds an index.
		/// </summary>
		/// <param name="domainObjectName">The name of the domain object.</param>
		/// <param name="indexName">The name of the new index.</param>
		/// <param name="isUnique">If a value is assigned to the index it must be unique.</param>
		/// <param name="propertyName1">The name of the property 1.</param>
		/// <param name="propertyName2">The name of the property 2.</param>
		public DomainObjectIndex AddIndex(string domainObjectName, string indexName, bool isUnique, string propertyName1, string propertyName2)
		{
			// This performs the same lookup and null-on-miss rule as the one-property overload,
			// then forwards two property names for a composite index.
			var tempDomainObject = DomainObjects.Where(o => (o.Name.Equals(domainObjectName, StringComparison.OrdinalIgnoreCase))).FirstOrDefault();
			if (tempDomainObject != null)
				return tempDomainObject.AddIndex(indexName, isUnique, propertyName1, propertyName2);
			return null;
		}
		/// <summary>
		///		Adds an index.
		/// </summary>
		/// <param name="domainObjectName">The name of the domain object.</param>
		/// <param name="indexName">The name of the new index.</param>
		/// <param name="isUnique">If a value is assigned to the index it must be unique.</param>
		/// <param name="propertyName1">The name of the property 1.</param>
		/// <param name="propertyName2">The name of the property 2.</param>
		/// <param name="propertyName3">The name of the property 3.</param>
		public DomainObjectIndex AddIndex(string domainObjectName, string indexName, bool isUnique, string propertyName1, string propertyName2, string propertyName3)
		{
			// This is the three-property variant. The lookup and the null return for an unknown
			// object name are the same as above.
			var tempDomainObject = DomainObjects.Where(o => (o.Name.Equals(domainObjectName, StringComparison.OrdinalIgnoreCase))).FirstOrDefault();
			if (tempDomainObject != null)
				return tempDomainObject.AddIndex(indexName, isUnique, propertyName1, propertyName2, propertyName3);
			return null;
		}
		/// <summary>
		///		Adds an index.
		/// </summary>
		/// <param name="domainObjectName">The name of the domain object.</param>
		/// <param name="indexName">The name of the new index.</param>
		/// <param name="isUnique">If a value is assigned to the index it must be unique.</param>
		/// <param name="propertyName1">The name of the property 1.</param>
		/// <param name="propertyName2">The name of the property 2.</param>
		/// <param name="propertyName3">The name of the property 3.</param>
		/// <param name="propertyName4">The name of the property 4.</param>
		public DomainObjectIndex AddIndex(string domainObjectName, string indexName, bool isUnique, string propertyName1, string propertyName2, string propertyName3, string propertyName4)
		{
			// This is the four-property variant. The first object matching the name, ignoring
			// case, receives the call, and null is returned if none matches.
			var tempDomainObject = DomainObjects.Where(o => (o.Name.Equals(domainObjectName, StringComparison.OrdinalIgnoreCase))).FirstOrDefault();
			if (tempDomainObject != null)
				return tempDomainObject.AddIndex(indexName, isUnique, propertyName1, propertyName2, propertyName3, propertyName4);
			return null;
		}

		/// <summary>
		///		Adds a new property.
		/// </summary>
		/// <param name="domainObjectName">The name of the domain object.</param>
		/// <param name="propertyName">Name of the new property.</param>
		/// <param name="isNullable">True if the property may contain a null reference.</param>
		/// <param name="defaultValue">Default input parameter value - null reference if no default value is required.</param>
		/// <param name="maxLength">Maximum length of the property - applies to string properties only.</param>
		/// <param name="stringFormat">The format string used to display a value as a string. Only valid for Enum, Byte, Int16, Int32, Int64, Decimal, Single, Double, Char, DateTime and Boolean properties. Same as for String.Format() or StreamReader.WriteLine().</param>
		/// <param name="valueFormat">The format string used to display a <seealso cref="System.Int32"/> value as a string on the data store. Only valid for Int32 properties. Same as for String.Format() or StreamReader.WriteLine().</param>
		/// <param name="type">The type of the new property.</param>
		public DomainObjectProperty AddProperty(string domainObjectName, string propertyName, bool isNullable, string defaultValue, int? maxLength, string stringFormat, string valueFormat, PropertyType type)
		{
			// This forwards a property whose type is given as a PropertyType value. All arguments
			// reach the matched domain object unchanged, and null is returned if the name matches
			// no object.
			var tempDomainObject = DomainObjects.Where(o => (o.Name.Equals(domainObjectName, StringComparison.OrdinalIgnoreCase))).FirstOrDefault();
			if (tempDomainObject != null)
				return tempDomainObject.AddProperty(propertyName, isNullable, defaultValue, maxLength, stringFormat, valueFormat, type);
			return null;
		}
		/// <summary>
		///		Adds a new property.
		/// </summary>
		/// <param name="domainObjectName">The name of the domain object.</param>
		/// <param name="propertyName">Name of the new property.</param>
		/// <param name="isNullable">True if the property may contain a null reference.</param>
		/// <param name="defaultValue">Default input parameter value - null reference if no default value is required.</param>
		/// <param name="maxLength">Maximum length of the property - applies to string properties only.</param>
		/// <param name="stringFormat">The format string used to display a value as a string. Only valid for Enum, Byte, Int16, Int32, Int64, Decimal, Single, Double, Char, DateTime and Boolean properties. Same as for String.Format() or StreamReader.WriteLine().</param>
		/// <param name="valueFormat">The format string used to display a <seealso cref="System.Int32"/> value as a string on the data store. Only valid for Int32 properties. Same as for String.Format() or StreamReader.WriteLine().</param>
		/// <param name="typeName">The .NET type name of the new property.</param>
		/// <param name="isValueType">True if the type is a .NET value type.</param>
		public DomainObjectProperty AddProperty(string domainObjectName, string propertyName, bool isNullable, string defaultValue, int? maxLength, string stringFormat, string valueFormat, string typeName, bool isValueType)
		{
			// This forwards a property whose type is given by a .NET type name plus a value-type
			// flag, instead of a PropertyType value. The lookup and null return are the same as
			// the other helpers.
			var tempDomainObject = DomainObjects.Where(o => (o.Name.Equals(domainObjectName, StringComparison.OrdinalIgnoreCase))).FirstOrDefault();
			if (tempDomainObject != null)
				return tempDomainObject.AddProperty(propertyName, isNullable, defaultValue, maxLength, stringFormat, valueFormat, typeName, isValueType);
			return null;
		}
		/// <summary>
		///		Adds a new property of the type System.String.
		/// </summary>
		/// <param name="domainObjectName">The name of the domain object.</param>
		/// <param name="propertyName">Name of the new property.</param>
		/// <param name="defaultValue">Default input parameter value - null reference if no default value is required.</param>
		/// <param name="maxLength">Maximum length of the property - applies to string properties only.</param>
		/// <param name="valueFormat">The format string used to display a <seealso cref="System.Int32"/> value as a string on the data store. Only valid for Int32 properties. Same as for String.Format() or StreamReader.WriteLine().</param>
		public DomainObjectProperty AddStringProperty(string domainObjectName, string propertyName, string defaultValue, int? maxLength, string valueFormat)
		{
			// This forwards to the matched object's string-property helper, which takes no
			// nullable flag or display format. It returns null if no object has that name.
			var tempDomainObject = DomainObjects.Where(o => (o.Name.Equals(domainObjectName, StringComparison.OrdinalIgnoreCase))).FirstOrDefault();
			if (tempDomainObject != null)
				return tempDomainObject.AddStringProperty(propertyName, defaultValue, maxLength, valueFormat);
			return null;
		}
		/// <summary>
		///		Clears all items in cache.
		/// </summary>
		public void ClearCache()
		{
			// Only the domain objects collection is asked to clear its cache; the domain commands
			// collection is not touched here.
			DomainObjects.ClearCache();
		}
		/// <summary>
		///		Compares the type of propery A with the type of property B.
		/// </summary>
		/// <param name="propertyA">The first property to compare.</param>
		/// <param name="propertyB">The second property to compare.</param>
		/// <param name="typeComparison">Determines what types will be compared.</param>
		/// <exception cref="System.ArgumentNullException">Raised when propertyA is null.</exception>
		/// <exception cref="System.ArgumentNullException">Raised when propertyB is null.</exception>
		public TypeComparisonResult CompareTypes(DomainObjectProperty propertyA, DomainObjectProperty propertyB, TypeComparison typeComparison)
		{
			// Both properties are checked before the switch, so the four-string overload is never
			// reached with a missing property.
			if (propertyA == null)
				throw new ArgumentNullException("propertyA");
			if (propertyB == null)
				throw new ArgumentNullException("propertyB");

			// CompareDomainProperty compares the domain types of both properties, and
			// CompareDataStoreProperty compares their data-store types. Any other TypeComparison
			// value compares A's domain type with B's data-store type, which lets a domain
			// property be checked against a stored column.
			switch (typeComparison)
			{
				case TypeComparison.CompareDomainProperty:
					return CompareTypes(propertyA.TypeName, propertyB.TypeName, propertyA.NotNullableTypeName, propertyB.NotNullableTypeName);
				case TypeComparison.CompareDataStoreProperty:
					return CompareTypes(propertyA.TypeNameInDataStore, propertyB.TypeNameInDataStore, propertyA.NotNullableTypeNameInDataStore, propertyB.NotNullableTypeNameInDataStore);
				default:
					return CompareTypes(propertyA.TypeName, propertyB.TypeNameInDataStore, propertyA.NotNullableTypeName, propertyB.NotNullableTypeNameInDataStore);
			}
		}
		/// <summary>
		///		Compares types A and B.
		///		Types will match if type A is nullable or not nullable while type B is the other type.
		/// </summary>
		/// <param name="typeNameA">The first type to compare.</param>
		/// <param name="typeNameB">The second type to compare.</param>
		/// <param name="notNullableTypeNameA">The not-nullable type of typeA.</param>
		public TypeComparisonResult CompareTypes(string typeNameA, string typeNameB, string notNullableTypeNameA)
		{
			// When both names are blank they count as equal, and when only one is blank they are
			// not equal.
			if (string.IsNullOrWhiteSpace(typeNameA))
			{
				if (string.IsNullOrWhiteSpace(typeNameB))
					return TypeComparisonResult.Equal;
				else
					return TypeComparisonResult.NotEqual;
			}
			else if (string.IsNullOrWhiteSpace(typeNameB))
				return TypeComparisonResult.NotEqual;
			else if (typeNameA.Equals(typeNameB, StringComparison.OrdinalIgnoreCase))
				return TypeComparisonResult.Equal;
			else if (string.IsNullOrWhiteSpace(notNullableTypeNameA))
				return TypeComparisonResult.NotEqual;
			else
			{
				// This overload detects only the case where A is the nullable side. For A "int?"
				// with a not-nullable name of "int", B "int" yields NullableAndNotNullable, while
				// B "long" yields NotEqual. The reverse case, where A is "int" and B is "int?", is
				// reported as NotEqual here.
				if (typeNameB.Equals(notNullableTypeNameA, StringComparison.OrdinalIgnoreCase))
					return TypeComparisonResult.NullableAndNotNullable;
				else
					return TypeComparisonResult.NotEqual;
			}
		}
		/// <summary>
		///		Compares types A and B.
		///		Types will match if type A and type B are the same or if type A is nullable or not nullable while type B is the other type.
		/// </summary>
		/// <param name="typeNameA">The first type to compare.</param>
		/// <param name="typeNameB">The second type to compare.</param>
		/// <param name="notNullableTypeNameA">The not-nullable type of typeA.</param>
		/// <param name="notNullableTypeNameB">The not-nullable type of typeB.</param>
		public TypeComparisonResult CompareTypes(string typeNameA, string typeNameB, string notNullableTypeNameA, string notNullableTypeNameB)
		{
			// Blank names are handled first: two blanks are Equal and one blank is NotEqual.
			// Identical names, ignoring case, return Equal before any nullable logic runs, so
			// every branch below deals with two differing names.
			if (string.IsNullOrWhiteSpace(typeNameA))
			{
				if (string.IsNullOrWhiteSpace(typeNameB))
					return TypeComparisonResult.Equal;
				else
					return TypeComparisonResult.NotEqual;
			}
			else if (string.IsNullOrWhiteSpace(typeNameB))
				return TypeComparisonResult.NotEqual;
			else if (typeNameA.Equals(typeNameB, StringComparison.OrdinalIgnoreCase))
				return TypeComparisonResult.Equal;
			else
			{
				// If A has no not-nullable form, A can only be the non-nullable side. For A "int",
				// B "int?" and a not-nullable B of "int", the result is NotNullableAndNullable. If
				// A does not match B's not-nullable form, control falls through to NotEqual at the
				// end.
				if (string.IsNullOrWhiteSpace(notNullableTypeNameA))
				{
					if (string.IsNullOrWhiteSpace(notNullableTypeNameB))
						return TypeComparisonResult.NotEqual;
					else if (typeNameA.Equals(notNullableTypeNameB, StringComparison.OrdinalIgnoreCase))
						return TypeComparisonResult.NotNullableAndNullable;
				}
				else if (string.IsNullOrWhiteSpace(notNullableTypeNameB))
				{
					// If only B lacks a not-nullable form, B must equal A's not-nullable form for
					// a match. For example, A "int?" with a not-nullable A of "int" against B
					// "int" gives NullableAndNotNullable.
					if (typeNameB.Equals(notNullableTypeNameA, StringComparison.OrdinalIgnoreCase))
						return TypeComparisonResult.NullableAndNotNullable;
					else
						return TypeComparisonResult.NotEqual;
				}
				else if (notNullableTypeNameA.Equals(notNullableTypeNameB, StringComparison.OrdinalIgnoreCase))
				{
					// Both types share the same not-nullable form and their full names differ, so
					// exactly one of them is nullable. If A equals its own not-nullable form, A is
					// the plain type. For example, A "int" and B "int?", both with a not-nullable
					// form of "int", give NotNullableAndNullable.
					if (typeNameA.Equals(notNullableTypeNameA, StringComparison.OrdinalIgnoreCase))
						return TypeComparisonResult.NotNullableAndNullable;
					else
						return TypeComparisonResult.NullableAndNotNullable;
				}

				// This is reached when the not-nullable forms differ, or when a not-nullable A is
				// missing and A does not match B's not-nullable form.
				return TypeComparisonResult.NotEqual;
			}
		}
		/// <summary>
		///		Converts the specified value to the specified casing.
		/// </summary>
		/// <param name="value">The string value to convert.</param>
		/// <param name="caseType">The case type.</param>
		public string ConvertCaseString(string value, CaseType caseType)
		{
			// Null, empty and whitespace-only values are returned exactly as given, so "  " stays
			// unchanged instead of being cased.
			if (string.IsNullOrWhiteSpace(value))
				return value;
			else
			{
				switch (caseType)
				{
					// Only the first character is lowercased, using invariant culture, and the
					// rest is kept as is. So "CustomerName" becomes "customerName" and "URL"
					// becomes "uRL".
					case CaseType.CamelCase:
						return value.Substring(0, 1).ToLower(System.Globalization.CultureInfo.InvariantCulture) + value.Substring(1);
					// Every CaseType other than CamelCase uppercases the first character, turning
					// "customerName" into "CustomerName".
					default:
						return value.Substring(0, 1).ToUpper(System.Globalization.CultureInfo.InvariantCulture) + value.Substring(1);
				}
			}
		}
		/// <summary>
		///		Gets the plural name for the specified name.
		/// </summary>
		/// <param name="name">The name for which to return the plural name.</param>
		public string GetPluralName(string name)
		{
			// The plural is produced entirely by TypeMapper; no setting of this model affects the
			// result.
			return TypeMapper.GetPluralName(name);
		}

		/// <summary>
		///		Gets the value as a fomatted string.
		/// </summary>
		/// <param name="value">The value to format.</param>
		public string GetValueAsString(object value)
		{
			// Formatting is delegated to TypeMapper, so the result does not depend on this model's
			// settings.
			return TypeMapper.GetValueAsString(value);
		}

		/// <summary>
		///		Sets the specified property as an enum.
		/// </summary>
		/// <param name="domainObjectName">The name of the domain object.</param>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="enumName">The .NET type name for the enum.</param>
		/// <param name="defaultValue">Default input paramater value - null reference if no default value is required.</param>
		/// <param name="isNullable">True if the property should be nullable. Null reference to let value resolver resolve.</param>
		public DomainObjectProperty SetPropertyAsEnum(string domainObjectName, string propertyName, string enumName, string defaultValue, bool? isNullable)
		{
			// The matched domain object receives the call. A null isNullable is passed through
			// unchanged so that the object decides nullability itself, and null is returned when
			// the name matches no domain object.
			var tempDomainObject = DomainObjects.Where(o => (o.Name.Equals(domainObjectName, StringComparison.OrdinalIgnoreCase))).FirstOrDefault();
			if (tempDomainObject != null)
				return tempDomainObject.SetPropertyAsEnum(propertyName, enumName, defaultValue, isNullable);
			return null;
		}
		#endregion
	}
}
