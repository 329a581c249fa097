using www.w3.org.Item2001.XMLSchema;
using Zendenia.CodeGenerator.DataObjects;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// Specifies how an Xml Schema is imported settings properties.
	/// </summary>
	public class XsdImportSettings
	{
		private TypeMappingCollection _PropertyTypeMappings;
		private NamespaceMappingCollection _NamespaceMappings;
		private bool _SetLocalSchemaLocation;

		/// <summary>
		/// Gets a collection of <see cref="TypeMapping">TypeMapping</see> objects related to the 
		/// <see cref="XsdImportSettings">XsdImportSettings</see> instance.
		/// </summary>
		public TypeMappingCollection PropertyTypeMappings
		{ 
			get { return _PropertyTypeMappings; }
			private set { _PropertyTypeMappings = value; }
		}

		/// <summary>
		/// Gets a collection of <see cref="NamespaceMapping">NamespaceMapping</see> objects related to the
		/// <see cref="XsdImportSettings">XsdImportSettings</see> instance.
		/// </summary>
		public NamespaceMappingCollection NamespaceMappings
		{
			get { return _NamespaceMappings; }
			private set { _NamespaceMappings = value; }
		}
		/// <summary>
		/// Gets or sets whether the schema location of imported schemas should be set to local file paths or retain the
		/// existing schema locations.
		/// </summary> 
		public bool SetLocalSchemaLocation
		{
			get { return _SetLocalSchemaLocation; }
			set { _SetLocalSchemaLocation = value; }
		}

		/// <summary>
		/// Creates an instance of the <see cref="XsdImportSettings">XsdImportSettings</see> class.
		/// </summary>
		public XsdImportSettings() : this(false)
		{
		}
		/// <summary>
		/// Creates an instance of the <see cref="XsdImportSettings">XsdImportSettings</see> class.
		/// </summary>
		/// <param name="setLocalSchemaLocation">Whether the schema location of imported schemas should be set to
		/// local file paths or retain the existing schema locations.</param>
		public XsdImportSettings(bool setLocalSchemaLocation)
		{
			this.PropertyTypeMappings = new TypeMappingCollection();
			this.NamespaceMappings = new NamespaceMappingCollection();
			this.SetLocalSchemaLocation = setLocalSchemaLocation;
		}
	}
}
