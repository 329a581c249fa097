/*
 * Holds the settings for an EDMX import: an entity mapping collection that starts with
 * "sysdiagrams" marked as ignored, property type mappings for the two Entity Framework spatial
 * types, and a flag for automatic keys. The constructor fills the type mappings from the chosen
 * SpatialMode. Each mapping pairs a source and target type with two conversion expression
 * templates holding a {0} placeholder. The parameterless constructor uses auto keys with Binary
 * mode.
 */
using System;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// Implements a <see cref="EdmxImportSettings"/> class.
	/// </summary>
	public class EdmxImportSettings
	{
		#region PROPERTIES

		/// <summary>
		/// Gets a collection of <see cref="EntityMapping"/>s.
		/// </summary>
		public EntityMappingCollection EntityMappings
		{
			get { return _EntityMappings; }
			private set { _EntityMappings = value; }
		}

		/// <summary>
		/// Gets a collection of property type mappings.
		/// </summary>
		public TypeMappingCollection PropertyTypeMappings
		{
			get { return _PropertyTypeMappings; }
			private set { _PropertyTypeMappings = value; }
		}

		/// <summary>
		/// Gets or sets if a <see cref="DomainObject"/> is to use an automatically generated key.
		/// </summary>
		public Boolean UseAutoKeys
		{
			get { return _UseAutoKeys; }
			set { _UseAutoKeys = value; }
		}

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Implements a default EdmxImportSettings constructor logic.
		/// </summary>
		public EdmxImportSettings() : this (true, SpatialMode.Binary)
		{
		}

		/// <summary>
		/// Implements an EdmxImportSettings constructor logic.
		/// </summary>
		public EdmxImportSettings(bool useAutoKeys, SpatialMode spatialMode)
		{
			EntityMappings = new EntityMappingCollection();
			// Entity names are keyed in lowercase with a case-insensitive comparer, so this entry
			// matches "SysDiagrams" as well; adding another mapping under that name afterwards
			// throws, because KeyedCollection rejects duplicate keys.
			EntityMappings.Ignore("sysdiagrams");

			PropertyTypeMappings = new TypeMappingCollection();
			// Across the cases only the SpatialMode named inside the two GetGeography/GetGeometry
			// templates changes; target types and the reverse GetEntity templates are identical.
			// For example, Gml yields "...GetGeography({0},
			// Zendenia.Data.Entity.SpatialMode.Gml)".
			switch (spatialMode)
			{
                case SpatialMode.Gml:
				PropertyTypeMappings.Add("System.Data.Entity.Spatial.DbGeography", "Zendenia.Data.Geography", "Zendenia.Data.Entity.SpatialManager.GetGeography({0}, Zendenia.Data.Entity.SpatialMode.Gml)", "Zendenia.Data.Entity.SpatialManager.GetEntityGeography({0})");
				PropertyTypeMappings.Add("System.Data.Entity.Spatial.DbGeometry", "Zendenia.Data.Geometry", "Zendenia.Data.Entity.SpatialManager.GetGeometry({0}, Zendenia.Data.Entity.SpatialMode.Gml)", "Zendenia.Data.Entity.SpatialManager.GetEntityGeometry({0})");
					break;
                case SpatialMode.Text:
				PropertyTypeMappings.Add("System.Data.Entity.Spatial.DbGeography", "Zendenia.Data.Geography", "Zendenia.Data.Entity.SpatialManager.GetGeography({0}, Zendenia.Data.Entity.SpatialMode.Text)", "Zendenia.Data.Entity.SpatialManager.GetEntityGeography({0})");
				PropertyTypeMappings.Add("System.Data.Entity.Spatial.DbGeometry", "Zendenia.Data.Geometry", "Zendenia.Data.Entity.SpatialManager.GetGeometry({0}, Zendenia.Data.Entity.SpatialMode.Text)", "Zendenia.Data.Entity.SpatialManager.GetEntityGeometry({0})");
					break;
				// Any value other than Gml or Text, including Binary itself, lands here.
				default:
				// Binary mode
				PropertyTypeMappings.Add("System.Data.Entity.Spatial.DbGeography", "Zendenia.Data.Geography", "Zendenia.Data.Entity.SpatialManager.GetGeography({0}, Zendenia.Data.Entity.SpatialMode.Binary)", "Zendenia.Data.Entity.SpatialManager.GetEntityGeography({0})");
				PropertyTypeMappings.Add("System.Data.Entity.Spatial.DbGeometry", "Zendenia.Data.Geometry", "Zendenia.Data.Entity.SpatialManager.GetGeometry({0}, Zendenia.Data.Entity.SpatialMode.Binary)", "Zendenia.Data.Entity.SpatialManager.GetEntityGeometry({0})");
					break;
			}

			UseAutoKeys = useAutoKeys;
		}

		#endregion

		#region PRIVATE

		#region FIELDS

		/// <summary>
		/// The two collections are created only in the constructor; their private setters keep
		/// callers from replacing them, though their contents can still be edited.
		/// </summary>
		private EntityMappingCollection _EntityMappings;
		private TypeMappingCollection _PropertyTypeMappings;
		private Boolean _UseAutoKeys;

		#endregion

		#endregion
	}
}
