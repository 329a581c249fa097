/*
 * A collection of log context rows that can stamp one row state onto every item. It delegates
 * copying, importing and validation to the shared LogContextManager reached through
 * SystemContext.Current.
 */
using System.Collections.Generic;
using Zendenia.Data;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Net.Services.V1;
using Zendenia.LogManager.Net.Services.V1.ConfigModel;
using Zendenia.LogManager.Data.ConfigModel;

namespace Zendenia.LogManager.Net.Services.V1
{
	public sealed class LogContextCollection : ServiceDataRowCollection<LogContext>
	{
		#region Public Methods

		public void SetDataRowState(DataRowState dataRowState)
		{
			// Items without a context get a new DataRowContext with the given state. Items that
			// already have one have its state overwritten. Either way, every item ends up
			// reporting the same state.
			foreach (var currentItem in this)
			{
				if (currentItem.DataRowContext == null)
					currentItem.DataRowContext = new Zendenia.Data.DataRowContext(dataRowState);
				else
					currentItem.DataRowContext.DataRowState = dataRowState;
			}
		}

		public LogContextCollection Copy()
		{
			// Copy, Import and Validate all pass this whole collection to the manager instead of
			// working row by row here.
			return SystemContext.Current.ConfigEntityFacade.LogContextManager.Copy(this);
		}
		public LogContextCollection Copy(CopySettings settings)
		{
			return SystemContext.Current.ConfigEntityFacade.LogContextManager.Copy(this, settings);
		}

		/// <summary>
		/// Import accepts any ILogContext sequence. The manager decides how those items are merged
		/// into this collection.
		/// </summary>
		public void Import(IEnumerable<ILogContext> items)
		{
			SystemContext.Current.ConfigEntityFacade.LogContextManager.Import(this, items);
		}
		public void Import(IEnumerable<ILogContext> items, CopySettings settings)
		{
			SystemContext.Current.ConfigEntityFacade.LogContextManager.Import(this, items, settings);
		}

		public Zendenia.Data.BrokenRuleCollection Validate()
		{
			return SystemContext.Current.ConfigEntityFacade.LogContextManager.Validate(this);
		}
		public Zendenia.Data.BrokenRuleCollection Validate(Zendenia.Data.ValidationSettings settings)
		{
			return SystemContext.Current.ConfigEntityFacade.LogContextManager.Validate(this, settings);
		}
		#endregion
	}
}
