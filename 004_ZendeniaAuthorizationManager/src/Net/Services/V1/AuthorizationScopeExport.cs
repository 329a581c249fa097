using Zendenia.AuthorizationManager.Data;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>
	/// Represents an export of a scope into a file as the web service sends and receives it.
	/// </summary>
	public class AuthorizationScopeExport : ServiceDataRowBase, IAuthorizationScopeExport
	{
		#region Properties

		/// <summary>Gets or sets the export identifier.</summary>
		public long? AuthorizationScopeExportId { get; set; }
		/// <summary>Gets or sets the identifier of the scope.</summary>
		public long AuthorizationScopeId { get; set; }
		/// <summary>Gets or sets a value indicating whether a missing file is created.</summary>
		public bool CreateMissingFile { get; set; }
		/// <summary>Gets or sets the path of the file.</summary>
		public string FilePath { get; set; }
		/// <summary>Gets or sets a value indicating whether the resource items are exported.</summary>
		public bool IncludeResourceItems { get; set; }
		/// <summary>Gets or sets a value indicating whether the users are exported.</summary>
		public bool IncludeUserItems { get; set; }
		/// <summary>Gets or sets a value indicating whether the export is enabled.</summary>
		public bool IsEnabled { get; set; }
		/// <summary>Gets or sets the XML node the scope is written into.</summary>
		public string XmlNode { get; set; }
		/// <summary>Gets or sets the related scope.</summary>
		public AuthorizationScope AuthorizationScope { get; set; }

		/// <summary>Gets a value that indicates whether the export has unsaved changes.</summary>
		protected override bool IsDirty
		{
			get { return SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.DataRowStateIsDirty(this); }
		}

		#endregion
		#region Constructors

		/// <summary>Initializes a new instance of the AuthorizationScopeExport class.</summary>
		public AuthorizationScopeExport()
		{
		}
		/// <summary>Initializes a new instance of the AuthorizationScopeExport class.</summary>
		/// <param name="initializeDefaultValues">true to set the properties to their default values.</param>
		/// <param name="dataRowState">The state of the new instance.</param>
		public AuthorizationScopeExport(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			if (initializeDefaultValues)
				SystemContext.Current.EntityFacade.AuthorizationScopeExportManager.Initialize(this);
		}

		#endregion
		#region IAuthorizationScopeExport

		IAuthorizationScope IAuthorizationScopeExport.AuthorizationScope { get { return this.AuthorizationScope; } set { this.AuthorizationScope = value as AuthorizationScope; } }

		#endregion
	}
}
