using System;
using System.Linq;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// An object of the domain (e.g. an entity, an enum or a resource class) with its properties, values, indexes and constraints.
	/// </summary>
	public class DomainObject
	{
		#region Properties

		public string Name { get; set; }

		public string NameInDataStore { get; set; }

		public string Namespace { get; set; }

		public string NamespaceInDataStore { get; set; }

		/// <summary>
		/// Gets the name qualified by the namespace; the key of the object in <see cref="DomainObjectCollection"/>.
		/// </summary>
		public string FullName
		{
			get { return GetFullName(this.Namespace, this.Name); }
		}

		public DomainModel DomainModel { get; internal set; }

		public DomainObjectPropertyCollection Properties { get; private set; }

		public DomainObjectRelationPropertyCollection RelationProperties { get; private set; }

		/// <summary>
		/// Gets the values, e.g. the members of an enum or the entries of a resource file.
		/// </summary>
		public DomainObjectValueCollection Values { get; private set; }

		public DomainObjectIndexCollection Indexes { get; private set; }

		public ConstraintCollection Constraints { get; private set; }

		#endregion

		#region Methods

		/// <summary>
		/// Returns the name prefixed by the namespace and a dot, or the name alone when the namespace is blank.
		/// </summary>
		public static string GetFullName(string @namespace, string name)
		{
			if (string.IsNullOrWhiteSpace(@namespace))
				return name;
			return @namespace + "." + name;
		}

		public DomainObjectIndex AddIndex(string indexName, bool isUnique, string propertyName1)
		{
			return this.NewIndex(indexName, isUnique, propertyName1);
		}
		public DomainObjectIndex AddIndex(string indexName, bool isUnique, string propertyName1, string propertyName2)
		{
			return this.NewIndex(indexName, isUnique, propertyName1, propertyName2);
		}
		public DomainObjectIndex AddIndex(string indexName, bool isUnique, string propertyName1, string propertyName2, string propertyName3)
		{
			return this.NewIndex(indexName, isUnique, propertyName1, propertyName2, propertyName3);
		}
		public DomainObjectIndex AddIndex(string indexName, bool isUnique, string propertyName1, string propertyName2, string propertyName3, string propertyName4)
		{
			return this.NewIndex(indexName, isUnique, propertyName1, propertyName2, propertyName3, propertyName4);
		}

		/// <summary>
		/// Adds a new property whose type name and value type flag follow from the property type; a nullable value type gets a '?'.
		/// </summary>
		public DomainObjectProperty AddProperty(string name, bool isNullable, string defaultValue, int? maxLength, string stringFormat, string valueFormat, PropertyType type)
		{
			var isValueType = TypeMapper.IsValueType(type);
			var typeName = TypeMapper.GetTypeName(type);
			if (isNullable && isValueType)
				typeName = typeName + "?";
			return this.AddProperty(name, isNullable, defaultValue, maxLength, stringFormat, valueFormat, typeName, isValueType);
		}

		/// <summary>
		/// Adds a new property; its data store name, type and nullability are the same as in the domain.
		/// </summary>
		public DomainObjectProperty AddProperty(string name, bool isNullable, string defaultValue, int? maxLength, string stringFormat, string valueFormat, string typeName, bool isValueType)
		{
			var item = new DomainObjectProperty()
			{
				Name = name,
				NameInDataStore = name,
				IsNullable = isNullable,
				IsNullableInDataStore = isNullable,
				DefaultValue = defaultValue,
				MaxLength = maxLength,
				StringFormat = stringFormat,
				ValueFormat = valueFormat,
				TypeName = typeName,
				TypeNameInDataStore = typeName,
				IsValueType = isValueType,
				IsValueTypeInDataStore = isValueType,
			};
			this.Properties.Add(item);
			return item;
		}

		public DomainObjectProperty AddStringProperty(string name, string defaultValue, int? maxLength, string valueFormat)
		{
			return this.AddProperty(name, true, defaultValue, maxLength, null, valueFormat, PropertyType.String);
		}

		public void ClearCache()
		{
			foreach (var item in this.Properties)
				item.ClearCache();
			this.RelationProperties.ClearCache();
		}

		/// <summary>
		/// Merges the other object into this one: data store names that it sets, then its properties, values, indexes,
		/// constraints and relation properties.
		/// </summary>
		public void Import(DomainObject item)
		{
			if (item == null)
				return;
			if (item.NameInDataStore != null)
				this.NameInDataStore = item.NameInDataStore;
			if (item.NamespaceInDataStore != null)
				this.NamespaceInDataStore = item.NamespaceInDataStore;
			this.Properties.Import(item.Properties);
			foreach (var value in item.Values.Where(o => !this.Values.Any(p => p.Name == o.Name)))
				this.Values.Add(value);
			this.Indexes.Import(item.Indexes);
			this.Constraints.Import(item.Constraints);
			this.RelationProperties.Import(item.RelationProperties);
		}

		/// <summary>
		/// Makes an existing property an enum: its type becomes the enum; null for isNullable keeps its nullability.
		/// Returns null when the object has no such property.
		/// </summary>
		public DomainObjectProperty SetPropertyAsEnum(string propertyName, string enumName, string defaultValue, bool? isNullable)
		{
			if (!this.Properties.Contains(propertyName))
				return null;
			var item = this.Properties[propertyName];
			if (isNullable.HasValue)
				item.IsNullable = isNullable.Value;
			item.TypeName = item.IsNullable ? enumName + "?" : enumName;
			item.IsValueType = true;
			item.DefaultValue = defaultValue;
			item.ClearCache();
			return item;
		}

		private DomainObjectIndex NewIndex(string indexName, bool isUnique, params string[] propertyNames)
		{
			var item = new DomainObjectIndex()
			{
				Name = indexName,
				IsUnique = isUnique
			};
			item.Properties.AddRange(propertyNames.Select(o => this.Properties.Contains(o) ? this.Properties[o] : new DomainObjectProperty() { Name = o }));
			this.Indexes.Add(item);
			return item;
		}

		#endregion

		#region Constructors

		public DomainObject()
		{
			this.Properties = new DomainObjectPropertyCollection();
			this.Properties.SetDomainObject(this);
			this.RelationProperties = new DomainObjectRelationPropertyCollection();
			this.RelationProperties.SetDomainObject(this);
			this.Values = new DomainObjectValueCollection();
			this.Indexes = new DomainObjectIndexCollection();
			this.Constraints = new ConstraintCollection();
		}

		#endregion
	}
}
