using System;
using System.Threading.Tasks;
using System.Xml;
using Zendenia.AuthorizationManager.Data;
using Zendenia.Data;
using Zendenia.Serialization;

namespace Zendenia.AuthorizationManager.Workflow
{
	/// <summary>
	/// Exports a scope as the JSON of its web service form, with or without its resource items and
	/// users: as text, as a whole file, or as the value of a node of an XML file, such as a
	/// setting of a configuration file, from which a program loads the scope.
	/// </summary>
	public static class ExportWorkItemProvider
	{
		#region Public Methods

		/// <summary>
		/// Writes the scope, unformatted, as the value of the node that the XPath expression
		/// selects in the existing XML file; the rest of the file stays as it is.
		/// </summary>
		/// <param name="filePath">The XML file.</param>
		/// <param name="xmlNode">The XPath expression of the element or attribute.</param>
		public static async Task ExecuteAsync(string filePath, string xmlNode, IAuthorizationScope authorizationScope, bool includeResourceItems, bool includeUserItems)
		{
			var storageManager = Zendenia.SystemContext.Current.SystemStorageManager;
			var document = new XmlDocument { PreserveWhitespace = true };
			document.LoadXml(await storageManager.ReadAllTextAsync(filePath).ConfigureAwait(false));
			var node = document.SelectSingleNode(xmlNode);
			if (node == null)
				throw new InvalidOperationException($"The node {xmlNode} is not in {filePath}.");

			node.InnerText = GetJsonContent(authorizationScope, includeResourceItems, includeUserItems, false);
			await storageManager.WriteAllTextAsync(filePath, document.OuterXml).ConfigureAwait(false);
		}
		/// <summary>
		/// Writes the scope, formatted, as the whole file.
		/// </summary>
		public static Task ExecuteAsync(string filePath, IAuthorizationScope authorizationScope, bool includeResourceItems, bool includeUserItems)
		{
			return ExecuteAsync(filePath, authorizationScope, includeResourceItems, includeUserItems, true);
		}
		/// <summary>
		/// Writes the scope as the whole file, which is created or replaced.
		/// </summary>
		public static async Task ExecuteAsync(string fileName, IAuthorizationScope authorizationScope, bool includeResourceItems, bool includeUserItems, bool formatted)
		{
			var content = GetJsonContent(authorizationScope, includeResourceItems, includeUserItems, formatted);
			await Zendenia.SystemContext.Current.SystemStorageManager.WriteAllTextAsync(fileName, content).ConfigureAwait(false);
		}
		/// <summary>
		/// Gives the scope with its exports and its resource actions and their claims, and with its
		/// resource items and their claims and its users when they are included; the row states
		/// are left out.
		/// </summary>
		public static string GetJsonContent(IAuthorizationScope authorizationScope, bool includeResourceItems, bool includeUserItems, bool formatted)
		{
			if (authorizationScope == null)
				throw new ArgumentNullException(nameof(authorizationScope));

			var item = new Net.Services.V1.AuthorizationScope();
			item.Import(authorizationScope, CopySettings.FullCopyAll());
			if (!includeResourceItems)
				item.AuthorizationScopeResourceItems = null;
			if (!includeUserItems)
				item.AuthorizationScopeUsers = null;
			return SerializerManager.Current.SerializeBusinessObject(item, formatted ? Zendenia.Serialization.Formatting.Indented : Zendenia.Serialization.Formatting.None, true);
		}

		#endregion
	}
}
