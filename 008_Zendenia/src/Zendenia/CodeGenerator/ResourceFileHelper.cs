using Zendenia.CodeGenerator.Xml;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// A helper class for importing resource files.
	/// </summary>
	public class ResourceFileHelper
	{
		#region METHODS

		/// <summary>
		/// Builds a domain model based on the specified resource file.
		/// </summary>
		/// <param name="fileName">The source file name.</param>
		/// <param name="domainObjectName">The name of a <see cref="DomainObject"/> that the import will create.</param>
		/// <returns>If succefully executed, a <see cref="DomainModel"/> with a <see cref="DomainObject"/>; otherwise <see cref="null"/>.</returns>
		public static DomainModel NewDomainModel(string fileName, string domainObjectName)
		{
			// The collection initializer adds one entry to the read-only ResourceFiles collection
			// rather than replacing it, which is why its setter can stay private.
			return NewDomainModel(new ResourceFileImportSettings
			{
				ResourceFiles = { { fileName, domainObjectName } }
			});
		}

		/// <summary>
		/// Builds a domain model based on the specified resource file import settings.
		/// </summary>
		/// <param name="settings">A <see cref="ResourceFileImportSettings"/> object.</param>
		/// <returns>If succefully executed, a <see cref="DomainModel"/> with <see cref="DomainObject"/>s; otherwise <see cref="null"/>.</returns>
		public static DomainModel NewDomainModel(ResourceFileImportSettings settings)
		{
			if (settings == null)
				return null;
			// With no files there is nothing to import, so null is returned instead of an empty
			// model.
			if (settings.ResourceFiles.Count == 0)
				return null;

			// <domain>
			var domainModel = new DomainModel();

			foreach (var resourceFile in settings.ResourceFiles)
			{
				// <domain-object>
				var domainObject = new DomainObject
				{
					Name = resourceFile.DomainObjectName,
				};
				// The domain object is added before its file is loaded, so a load failure throws
				// out of the whole import and no partial model is returned.
				domainModel.DomainObjects.Add(domainObject);

				// Data rows
				var xdoc = System.Xml.Linq.XDocument.Load(resourceFile.FileName);
				var xdataArray = xdoc.Root.GetElements("data");
				foreach (var xdata in xdataArray)
				{
					var domainObjectValue = new DomainObjectValue
					{
						Name = xdata.GetAttributeValue("name"),
						Value = xdata.GetElementValue("value"),
					};
					// The value is built before the exclusion test because the test needs its
					// name; excluded entries are simply dropped, leaving the object with fewer
					// values.
					if (!settings.IsExcluded(domainObjectValue.Name))
						domainObject.Values.Add(domainObjectValue);
				}
			}
			return domainModel;
		}

		#endregion

		#region CONSTRUCTORS

		private ResourceFileHelper()
		{
		}

		#endregion
	}
}
