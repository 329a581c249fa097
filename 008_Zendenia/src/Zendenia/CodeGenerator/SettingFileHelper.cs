/*
 * Builds a domain model with exactly one domain object from Visual Studio settings XML files.
 * Every Setting element in the settings namespace becomes a property. Its Name attribute supplies
 * both names, Type supplies both type names, Scope supplies the comment and the Value child
 * supplies the default. Files are read in list order. The first property with a given name is
 * kept, and names matching an exclude prefix are dropped.
 */
using Zendenia.Collections;
using Zendenia.CodeGenerator.Xml;
using System.Xml.Linq;

namespace Zendenia.CodeGenerator
{
	public class SettingFileHelper
	{
		#region Methods

		public static DomainModel NewDomainModel(string filePath, string domainObjectName)
		{
			// The SettingFiles initializer calls SettingFileCollection.Add(string), so this single
			// path becomes the only file read.
			return NewDomainModel(new SettingFileImportSettings()
			{
				DomainObjectName = domainObjectName,
				SettingFiles =
				{
					filePath
				}
			});
		}

		public static DomainModel NewDomainModel(SettingFileImportSettings settings)
		{
			DomainObject domainObject;
			DomainModel domainItem;
			DomainObjectProperty domainProperty;

			if (settings == null)
				return null;

			domainItem = new DomainModel();

			domainObject = new DomainObject() { Name = settings.DomainObjectName };
			domainItem.DomainObjects.Add(domainObject);

			// Each file is loaded in full. Load errors such as a missing file propagate out of
			// this method.
			foreach (var iFile in settings.SettingFiles)
			{
				var document = XDocument.Load(iFile.FilePath);
				foreach (var iSetting in document.Root.Descendants(XName.Get("Setting", "http://schemas.microsoft.com/VisualStudio/2004/01/settings")))
				{
					domainProperty = new DomainObjectProperty()
					{
						Comment = iSetting.GetAttributeValue("Scope"),
						DefaultValue = iSetting.Element(iSetting.Name.Namespace + "Value").GetElementValue(),
						IsComputed = false,
						IsComputedInDataStore = false,
						IsIdentity = false,
						IsIdentityInDataStore = false,
						IsKey = false,
						IsNullable = false,
						IsNullableInDataStore = false,
						MaxLength = null,
						MaxDecimalCount = null,
						Name = iSetting.GetAttributeValue("Name"),
						NameInDataStore = iSetting.GetAttributeValue("Name"),
						TypeName = iSetting.GetAttributeValue("Type"),
						TypeNameInDataStore = iSetting.GetAttributeValue("Type"),
						ValueFormat = null,
						ValueFormatInDataStore = null,
						ConcurrencyMode = ConcurrencyMode.None,
					};
					// Value-type status is derived after construction because it depends on
					// PropertyType from the finished property.
					domainProperty.IsValueType = TypeMapper.IsValueType(domainProperty.PropertyType);
					domainProperty.IsValueTypeInDataStore = domainProperty.IsValueType;

					// The duplicate check runs across all files, so a later file cannot replace a
					// setting that an earlier file already defined.
					if (!domainObject.Properties.Contains(domainProperty.Name) && !settings.IsExcluded(domainProperty.Name))
						domainObject.Properties.Add(domainProperty);
				}
			}

			return domainItem;
		}

		#endregion

		#region Private

		/// <summary>
		/// The private constructor stops instances from being created; callers use only the static
		/// methods.
		/// </summary>
		private SettingFileHelper()
		{
		}

		#endregion
	}



}
