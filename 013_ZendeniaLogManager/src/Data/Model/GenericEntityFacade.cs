/*
 * Holds one manager for each of LogScope, LogScopeItem and LogScopeItemCategory. Each is created
 * on first access with this facade as its IEntityFacadeManager and then reused. Managers call one
 * another through this facade, as when the LogScope manager reaches the LogScopeItem manager for
 * its children, so they share single instances per facade. Creation uses double-checked locking on
 * a lock object shared by every facade instance.
 */
namespace Zendenia.LogManager.Data.Model
{
    /// <summary>
    /// Provides a generic entity manager facade.
    /// </summary>
    public sealed class GenericEntityFacade : EntityFacadeBase
    {
	    #region Fields
		/// <summary>
		/// Being static, this one lock serves all facades and all three properties. It is taken
		/// only while a field is still null, so contention ends once the managers exist.
		/// </summary>
		private static readonly object _mutex = new object();
		private Zendenia.LogManager.Data.Model.EntityManagers.LogScopeManager<ILogScope, System.Collections.Generic.IEnumerable<ILogScope>> _LogScopeManager = null;
		private Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemManager<ILogScopeItem, System.Collections.Generic.IEnumerable<ILogScopeItem>> _LogScopeItemManager = null;
		private Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemCategoryManager<ILogScopeItemCategory, System.Collections.Generic.IEnumerable<ILogScopeItemCategory>> _LogScopeItemCategoryManager = null;
		#endregion
		#region Properties

		/// <summary>
		/// Provides access to LogScope entity managers and fatory objects. Ensures object reuse and lazy instantiation.
		/// </summary>
		/// <remarks>
		/// <para>A class that includes managers for copying, merging, validation, diff generation and other business oriented operations.</para>
		/// <para>Property getter triggers lazy instantiation.</para>
		/// </remarks>
        public Zendenia.LogManager.Data.Model.EntityManagers.LogScopeManager<ILogScope, System.Collections.Generic.IEnumerable<ILogScope>> LogScopeManager
		{
			get
			{
				 // The outer check skips the lock after the first creation. The inner check stops
				 // a second thread that also saw null from building another manager and replacing
				 // the first.
				 if (_LogScopeManager == null) lock (_mutex) { if (_LogScopeManager == null) _LogScopeManager = new Zendenia.LogManager.Data.Model.EntityManagers.LogScopeManager<ILogScope, System.Collections.Generic.IEnumerable<ILogScope>>(this); }
				return _LogScopeManager;
			}
		}
		/// <summary>
		/// Provides access to LogScopeItem entity managers and fatory objects. Ensures object reuse and lazy instantiation.
		/// </summary>
		/// <remarks>
		/// <para>A class that includes managers for copying, merging, validation, diff generation and other business oriented operations.</para>
		/// <para>Property getter triggers lazy instantiation.</para>
		/// </remarks>
        public Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemManager<ILogScopeItem, System.Collections.Generic.IEnumerable<ILogScopeItem>> LogScopeItemManager
		{
			get
			{
				 // Same double-checked pattern as above. Each manager receives this facade, so its
				 // cross-manager calls come back to these cached instances.
				 if (_LogScopeItemManager == null) lock (_mutex) { if (_LogScopeItemManager == null) _LogScopeItemManager = new Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemManager<ILogScopeItem, System.Collections.Generic.IEnumerable<ILogScopeItem>>(this); }
				return _LogScopeItemManager;
			}
		}
		/// <summary>
		/// Provides access to LogScopeItemCategory entity managers and fatory objects. Ensures object reuse and lazy instantiation.
		/// </summary>
		/// <remarks>
		/// <para>A class that includes managers for copying, merging, validation, diff generation and other business oriented operations.</para>
		/// <para>Property getter triggers lazy instantiation.</para>
		/// </remarks>
        public Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemCategoryManager<ILogScopeItemCategory, System.Collections.Generic.IEnumerable<ILogScopeItemCategory>> LogScopeItemCategoryManager
		{
			get
			{
				 // Same pattern. The fields belong to each instance, so a second facade builds its
				 // own managers.
				 if (_LogScopeItemCategoryManager == null) lock (_mutex) { if (_LogScopeItemCategoryManager == null) _LogScopeItemCategoryManager = new Zendenia.LogManager.Data.Model.EntityManagers.LogScopeItemCategoryManager<ILogScopeItemCategory, System.Collections.Generic.IEnumerable<ILogScopeItemCategory>>(this); }
				return _LogScopeItemCategoryManager;
			}
		}
		#endregion
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the GenericEntityFacade class.
		/// </summary>
		/// <param name="resourceManager">An object containing registered factory objects.</param>
		public GenericEntityFacade(IResourceManager resourceManager) : base(resourceManager)
		{
			
		}
		#endregion
    }
}
