namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// A property of a domain object with its twin in the data store (e.g. a column).
	/// </summary>
	public class DomainObjectProperty
	{
		#region Fields

		private PropertyType? _PropertyType;
		private string _NotNullableTypeName;
		private string _NotNullableTypeNameInDataStore;

		#endregion

		#region Properties

		public string Name { get; set; }
		public string NameInDataStore { get; set; }

		public string Comment { get; set; }
		public string DefaultValue { get; set; }

		/// <summary>
		/// Gets or sets the .NET type name, e.g. "int?", "System.String" or the name of an enum.
		/// </summary>
		public string TypeName { get; set; }
		public string TypeNameInDataStore { get; set; }

		/// <summary>
		/// Gets or sets the format string used to display the value as a string.
		/// </summary>
		public string StringFormat { get; set; }
		/// <summary>
		/// Gets or sets the format of the expression that converts a data store value (format item 0) to the property's value.
		/// </summary>
		public string ValueFormat { get; set; }
		public string ValueFormatInDataStore { get; set; }

		public int? MaxLength { get; set; }
		public int? MaxDecimalCount { get; set; }

		public bool IsComputed { get; set; }
		public bool IsComputedInDataStore { get; set; }
		public bool IsIdentity { get; set; }
		public bool IsIdentityInDataStore { get; set; }
		public bool IsKey { get; set; }
		public bool IsNullable { get; set; }
		public bool IsNullableInDataStore { get; set; }
		public bool IsValueType { get; set; }
		public bool IsValueTypeInDataStore { get; set; }

		public ConcurrencyMode ConcurrencyMode { get; set; }

		public DomainObject DomainObject { get; internal set; }

		/// <summary>
		/// Gets the type of the property read from its type name (cached until <see cref="ClearCache"/>).
		/// </summary>
		public PropertyType PropertyType
		{
			get
			{
				if (!_PropertyType.HasValue)
					_PropertyType = TypeMapper.GetPropertyType(this.NotNullableTypeName);
				return _PropertyType.Value;
			}
		}

		/// <summary>
		/// Gets the type name without its nullable form, e.g. "int" for "int?" (cached until <see cref="ClearCache"/>).
		/// </summary>
		public string NotNullableTypeName
		{
			get
			{
				if (_NotNullableTypeName == null)
					_NotNullableTypeName = TypeMapper.GetNotNullableTypeName(this.TypeName);
				return _NotNullableTypeName;
			}
		}

		public string NotNullableTypeNameInDataStore
		{
			get
			{
				if (_NotNullableTypeNameInDataStore == null)
					_NotNullableTypeNameInDataStore = TypeMapper.GetNotNullableTypeName(this.TypeNameInDataStore);
				return _NotNullableTypeNameInDataStore;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Clears the values computed from the type names.
		/// </summary>
		public void ClearCache()
		{
			_PropertyType = null;
			_NotNullableTypeName = null;
			_NotNullableTypeNameInDataStore = null;
		}

		#endregion
	}
}
