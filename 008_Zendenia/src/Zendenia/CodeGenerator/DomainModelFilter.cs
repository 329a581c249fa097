/*
 * Collects the options for filtering a domain model: a flag for parent relations, property
 * mappings, excluded objects, and excluded and included properties. Each collection getter creates
 * its collection on first read, so callers never receive null and can add entries directly without
 * setting anything up.
 */
using Zendenia.CodeGenerator.Xml;

namespace Zendenia.CodeGenerator
{
	public class DomainModelFilter
	{
		#region Properties

		public bool ExcludePropertiesWithParentRelations { get; set; }

		public DomainObjectPropertyMappingCollection DomainObjectPropertyMappings
		{
			get
			{
				if (_DomainObjectPropertyMappings == null)
					_DomainObjectPropertyMappings = new DomainObjectPropertyMappingCollection();
				return _DomainObjectPropertyMappings;
			}
		}

		public NameCollection ExcludedDomainObjects
		{
			get
			{
				if (_ExcludedDomainObjects == null)
					_ExcludedDomainObjects = new NameCollection();
				return _ExcludedDomainObjects;
			}
		}

		public NameCollection ExcludedDomainObjectProperties
		{
			get
			{
				if (_ExcludedDomainObjectProperties == null)
					_ExcludedDomainObjectProperties = new NameCollection();
				return _ExcludedDomainObjectProperties;
			}
		}

		public NameCollection IncludedDomainObjectProperties
		{
			get
			{
				if (_IncludedDomainObjectProperties == null)
					_IncludedDomainObjectProperties = new NameCollection();
				return _IncludedDomainObjectProperties;
			}
		}

		#endregion

		#region Private

		/// <summary>
		/// These backing fields stay null until the matching property is first read. Code in this
		/// class must go through the getters rather than the fields.
		/// </summary>
		private DomainObjectPropertyMappingCollection _DomainObjectPropertyMappings;
		private NameCollection _ExcludedDomainObjects;
		private NameCollection _ExcludedDomainObjectProperties;
		private NameCollection _IncludedDomainObjectProperties;

		#endregion
	}
}
