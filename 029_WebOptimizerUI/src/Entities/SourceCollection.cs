/*
 * Collection of source entities whose accept-changes, copy, import and validate operations are all
 * carried out by the source manager from the SystemContext singleton's entity facade, passing this
 * collection.
 */
using System.Collections;
using System.Collections.Generic;
using Zendenia.Data;
using UIEntities = WebOptimizer.UI.Entities;

namespace WebOptimizer.UI.Entities
{
    /// <summary>
    /// Provides access to the collection properties and methods of the source entity.
    /// </summary>
    public sealed class SourceCollection : WebOptimizer.UI.Entities.Core.BusinessBaseCollection<UIEntities.Source>
    {
		#region Methods
		public void AcceptChanges()
		{
            SystemContext.Current.EntityFacade.SourceManager.AcceptChanges(this);
		}
		/// <summary>
		/// Returns a SourceCollection produced by the manager; the overload with settings passes a
		/// CopySettings through unchanged.
		/// </summary>
		public UIEntities.SourceCollection Copy()
		{
            return SystemContext.Current.EntityFacade.SourceManager.Copy(this);
		}
		public UIEntities.SourceCollection Copy(CopySettings settings)
		{
            return SystemContext.Current.EntityFacade.SourceManager.Copy(this, settings);
		}
		/// <summary>
		/// Imports from any ISource sequence; the manager receives this collection as the target.
		/// </summary>
		public void Import(IEnumerable<WebOptimizer.Data.ISource> items)
		{
            SystemContext.Current.EntityFacade.SourceManager.Import(this, items);
		}
		public void Import(IEnumerable<WebOptimizer.Data.ISource> items, CopySettings settings)
		{
            SystemContext.Current.EntityFacade.SourceManager.Import(this, items, settings);
		}
		/// <summary>
		/// Returns the broken rules the manager finds across the collection.
		/// </summary>
		public BrokenRuleCollection Validate()
		{
            return SystemContext.Current.EntityFacade.SourceManager.Validate(this);
		}
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
            return SystemContext.Current.EntityFacade.SourceManager.Validate(this, settings);
		}
		#endregion
    }
}
