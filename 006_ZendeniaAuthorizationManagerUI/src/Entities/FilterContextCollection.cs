namespace Zendenia.AuthorizationManager.UI.Entities
{
	/// <summary>
	/// Defines the FilterContextCollection entity.
	/// </summary>
	public sealed class FilterContextCollection : Zendenia.AuthorizationManager.UI.Entities.Core.BusinessBaseCollection<FilterContext>
	{
		#region Public Methods

		/// <summary>
		/// Accepts all changes made to the filter contexts.
		/// </summary>
		public void AcceptChanges()
		{
			// Commits the current values as the unchanged baseline for every item, so later change
			// tracking starts from here.
			SystemContextConfig.Current.EntityFacade.FilterContextManager.AcceptChanges(this);
		}
		/// <summary>
		/// Creates a new object that is a copy of the filter contexts.
		/// </summary>
		public FilterContextCollection Copy()
		{
			// A null settings value gives the manager's default copy; the source collection is
			// left as is.
			return this.Copy(null);
		}
		/// <summary>
		/// Creates a new object that is a copy of the filter contexts.
		/// </summary>
		public FilterContextCollection Copy(Zendenia.Data.CopySettings settings)
		{
			var item = SystemContextConfig.Current.EntityFacade.FilterContextManager.Copy(this, settings);
			return item;
		}
		/// <summary>
		/// Copies values of filter context items.
		/// </summary>
		/// <param name="items">The source items.</param>
		public void Import(System.Collections.Generic.IEnumerable<Zendenia.AuthorizationManager.Data.IFilterContext> items)
		{
			// Values are copied from the source items into this collection. The collection does
			// not keep references to the sources as its own entries.
			SystemContextConfig.Current.EntityFacade.FilterContextManager.Import(this, items);
		}
		/// <summary>
		/// Copies values of filter context items.
		/// </summary>
		/// <param name="items">The source items.</param>
		public void Import(System.Collections.Generic.IEnumerable<Zendenia.AuthorizationManager.Data.IFilterContext> items, Zendenia.Data.CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.FilterContextManager.Import(this, items, settings);
		}
		/// <summary>
		/// Validates the filter context's values.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			// Returns the broken rules as a collection rather than throwing; an empty result means
			// no rule failed.
			return SystemContextConfig.Current.EntityFacade.FilterContextManager.Validate(this);
		}
		/// <summary>
		/// Validates the filter context's values.
		/// </summary>
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.FilterContextManager.Validate(this, settings);
		}
		/// <summary>
		/// Initializes all properties with the default values.
		/// </summary>
		public void Initialize()
		{
			// Resets every item to default values through the manager, discarding unsaved edits.
			SystemContextConfig.Current.EntityFacade.FilterContextManager.Initialize(this);
		}
		/// <summary>
		/// Initializes all properties with the default values.
		/// </summary>
		public void Initialize(Zendenia.Data.InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.FilterContextManager.Initialize(this, settings);
		}

		#endregion Public Methods
	}
}
