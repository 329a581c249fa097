/*
 * Builds lists of action options for the authorization manager UI. Each option holds one name,
 * which is either a single operation or several operations joined with commas. The two factory
 * methods fill a new collection with grouped entries first and then single operations sorted by
 * name. Copying, import, validation, change acceptance and initialization are passed to the action
 * option manager reached through the current system context, with this collection as the target.
 */
using System.Collections.Generic;
using System.Linq;
using Zendenia.Collections;
using Zendenia.Data;
using Zendenia.Security;
using Zendenia.AuthorizationManager.Data;

namespace Zendenia.AuthorizationManager.UI.Entities
{
	public sealed class ActionOptionCollection : Core.BusinessBaseCollection<ActionOption>
	{
		#region Methods

		/// <summary>
		/// Wraps the name in a new option and adds it through the base collection's Add for option
		/// items.
		/// </summary>
		public void Add(string name)
		{
			var item = new ActionOption();
			item.Name = name;
			this.Add(item);
		}
		public void AddRange(IEnumerable<string> names)
		{
			// A null sequence adds nothing and raises no error.
			if (names == null)
				return;
			foreach (string s in names)
				this.Add(s);
		}
		public static ActionOptionCollection NewResourceActionOptions()
		{
			var value = new ActionOptionCollection();
			// The first two entries are grouped options, the join and special permissions together
			// and then all resource operations, each as one comma-separated name.
			value.Add(Operations.GetOperations(OperationTypes.JoinPermission | OperationTypes.SpecialPermission).JoinToString(", "));
			value.Add(Operations.GetOperations(OperationTypes.ResourceOperations).JoinToString(", "));
			// After the groups, every operation is added on its own, ordered by name with the
			// default string comparer.
			var names = Operations.GetOperations().OrderBy(o => o);
			value.AddRange(names);
			return value;
		}
		public static ActionOptionCollection NewResourceItemActionOptions()
		{
			var value = new ActionOptionCollection();
			value.Add(Operations.GetOperations(OperationTypes.ResourceOperations).JoinToString(", "));
			// Only the resource operations are listed here, under the one combined entry.
			var names = Operations.GetOperations(OperationTypes.ResourceOperations).OrderBy(o => o);
			value.AddRange(names);
			return value;
		}

		public void AcceptChanges()
		{
			SystemContextConfig.Current.EntityFacade.ActionOptionManager.AcceptChanges(this);
		}
		public ActionOptionCollection Copy()
		{
			// Passes null settings, so the manager decides how a copy with no settings behaves.
			return this.Copy(null);
		}
		public ActionOptionCollection Copy(CopySettings settings)
		{
			var value = SystemContextConfig.Current.EntityFacade.ActionOptionManager.Copy(this, settings);
			return value;
		}
		public void Import(IEnumerable<IActionOption> items)
		{
			SystemContextConfig.Current.EntityFacade.ActionOptionManager.Import(this, items);
		}
		public void Import(IEnumerable<IActionOption> items, CopySettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ActionOptionManager.Import(this, items, settings);
		}
		public BrokenRuleCollection Validate()
		{
			return SystemContextConfig.Current.EntityFacade.ActionOptionManager.Validate(this);
		}
		public BrokenRuleCollection Validate(ValidationSettings settings)
		{
			return SystemContextConfig.Current.EntityFacade.ActionOptionManager.Validate(this, settings);
		}
		public void Initialize()
		{
			SystemContextConfig.Current.EntityFacade.ActionOptionManager.Initialize(this);
		}
		public void Initialize(InitializeSettings settings)
		{
			SystemContextConfig.Current.EntityFacade.ActionOptionManager.Initialize(this, settings);
		}

		#endregion
	}
}
