/*
 * Collection of task entities; accepting changes, copying, importing and validating are all
 * performed by the task manager from the SystemContext singleton's entity facade, with this
 * collection passed as the subject.
 */
using System.Collections;
using System.Collections.Generic;
using Zendenia.Data;
using UIEntities = WebOptimizer.UI.Entities;

namespace WebOptimizer.UI.Entities
{
    /// <summary>
    /// Provides access to the collection properties and methods of the task entity.
    /// </summary>
    public sealed class TaskCollection : WebOptimizer.UI.Entities.Core.BusinessBaseCollection<UIEntities.Task>
    {
		#region Methods
		public void AcceptChanges()
		{
            SystemContext.Current.EntityFacade.TaskManager.AcceptChanges(this);
		}
		/// <summary>
		/// Returns a new TaskCollection from the manager; the settings overload passes its
		/// CopySettings through.
		/// </summary>
		public UIEntities.TaskCollection Copy()
		{
            return SystemContext.Current.EntityFacade.TaskManager.Copy(this);
		}
		public UIEntities.TaskCollection Copy(CopySettings settings)
		{
            return SystemContext.Current.EntityFacade.TaskManager.Copy(this, settings);
		}
		/// <summary>
		/// Accepts any ITask sequence; the manager writes into this collection.
		/// </summary>
		public void Import(IEnumerable<WebOptimizer.Data.ITask> items)
		{
            SystemContext.Current.EntityFacade.TaskManager.Import(this, items);
		}
		public void Import(IEnumerable<WebOptimizer.Data.ITask> items, CopySettings settings)
		{
            SystemContext.Current.EntityFacade.TaskManager.Import(this, items, settings);
		}
		/// <summary>
		/// Returns the broken rules the manager finds across all tasks.
		/// </summary>
		public BrokenRuleCollection Validate()
		{
            return SystemContext.Current.EntityFacade.TaskManager.Validate(this);
		}
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
            return SystemContext.Current.EntityFacade.TaskManager.Validate(this, settings);
		}
		#endregion
    }
}
