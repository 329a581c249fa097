using System.Collections.Generic;
using System.Threading.Tasks;
using Zendenia.AuthorizationManager.Data;
using Zendenia.AuthorizationManager.Data.Fields;
using Zendenia.AuthorizationManager.Data.Relations;
using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Model.DataPortalManagers
{
	/// <summary>
	/// Represents the data portal manager of scope exports.
	/// </summary>
	/// <typeparam name="TEntity">The entity type the manager returns.</typeparam>
	/// <typeparam name="TList">The list type the manager returns.</typeparam>
	public class AuthorizationScopeExportManager<TEntity, TList> : DataPortalManagerBase<IAuthorizationScopeExport, TEntity, TList, AuthorizationScopeExportField, AuthorizationScopeExportRelation>
		where TEntity : IAuthorizationScopeExport
		where TList : IEnumerable<IAuthorizationScopeExport>
	{
		#region Public Methods

		/// <summary>
		/// Loads the scope of the item, or of the items.
		/// </summary>
		public Task LoadAuthorizationScopeAsync(IAuthorizationScopeExport item, bool refresh, bool raisePropertyChanged, FetchCriteria<AuthorizationScopeField, AuthorizationScopeRelation> criteria, string strategyContext)
		{
			return this.LoadAuthorizationScopesAsync(new[] { item }, refresh, raisePropertyChanged, criteria, strategyContext);
		}
		public Task LoadAuthorizationScopesAsync(IEnumerable<IAuthorizationScopeExport> items, bool refresh, bool raisePropertyChanged, FetchListCriteria<AuthorizationScopeField, AuthorizationScopeRelation> criteria, string strategyContext)
		{
			return this.LoadParentsAsync(items, "AuthorizationScope", o => o.AuthorizationScope, o => o.AuthorizationScopeId,
				this.DataPortal.GenericDataPortal.AuthorizationScopeManager, AuthorizationScopeField.AuthorizationScopeId, o => o.AuthorizationScopeId, refresh, raisePropertyChanged, criteria, strategyContext);
		}

		#endregion
		#region Protected Members

		protected override IDataPortalManager<IAuthorizationScopeExport, AuthorizationScopeExportField, AuthorizationScopeExportRelation> GetManager(IDataPortal dataPortal)
		{
			return dataPortal.AuthorizationScopeExportManager;
		}
		protected override Data.EntityManagerBase<IAuthorizationScopeExport, IAuthorizationScopeExport, IEnumerable<IAuthorizationScopeExport>, AuthorizationScopeExportField> GetEntityManager(Data.Model.GenericEntityFacade entityFacade)
		{
			return entityFacade.AuthorizationScopeExportManager;
		}

		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the AuthorizationScopeExportManager class.
		/// </summary>
		/// <param name="dataPortal">The data portal of the manager.</param>
		/// <param name="runLocal">true to run every operation on the local portal.</param>
		public AuthorizationScopeExportManager(DataPortalBase dataPortal, bool runLocal)
			: base("AuthorizationScopeExport", dataPortal, runLocal)
		{
		}

		#endregion
	}
}
