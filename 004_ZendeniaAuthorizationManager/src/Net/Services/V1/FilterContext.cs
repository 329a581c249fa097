using Zendenia.AuthorizationManager.Data;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Net.Services.V1
{
	/// <summary>
	/// Represents the filter of the user list as it is serialized: the scope whose users are listed.
	/// </summary>
	public class FilterContext : ServiceDataRowBase, IFilterContext
	{
		#region Properties

		/// <summary>Gets or sets the scope whose users are listed.</summary>
		public long? AuthorizationScopeId { get; set; }
		/// <summary>Gets or sets the filter identifier.</summary>
		public int? FilterContextId { get; set; }

		#endregion
		#region Constructors

		/// <summary>Initializes a new instance of the FilterContext class.</summary>
		public FilterContext()
		{
		}
		/// <summary>Initializes a new instance of the FilterContext class.</summary>
		/// <param name="initializeDefaultValues">true to set the properties to their default values.</param>
		/// <param name="dataRowState">The state of the new instance.</param>
		public FilterContext(bool initializeDefaultValues, DataRowState? dataRowState) : base(dataRowState)
		{
			if (initializeDefaultValues)
				SystemContext.Current.ConfigEntityFacade.FilterContextManager.Initialize(this);
		}

		#endregion
		#region Methods

		/// <summary>Imports the properties of another filter into this one.</summary>
		/// <param name="item">The filter to import.</param>
		/// <param name="settings">Settings used when importing.</param>
		public void Import(IFilterContext item, CopySettings settings)
		{
			SystemContext.Current.ConfigEntityFacade.FilterContextManager.Import(this, item, settings);
		}

		#endregion
	}
}
