/*
 * Builds data portal contexts and the exception raised when a portal call fails. Every context
 * starts with result None and a result value; the save variants mark it Skipped when there is
 * nothing to save, and the save-item variants first resolve the action name from the save mode and
 * item, then mark it Skipped if the item is not savable in that mode. GetDescription turns a
 * context into the text placed after the header in exception messages.
 */
using Zendenia.Data;
using Zendenia.Serialization;
using System;
using System.Linq;

namespace Zendenia.Business
{
	/// <summary>
	/// Represents the data portal manager class.
	/// </summary>
	public static class DataPortalManager
	{
		private const string ExceptionHeader = "Data Portal Failed";

		public static DataPortalException GetDataPortalException(Exception ex, IDataPortalContext context)
		{
			var message = default(string);
			// With a context the message is the header, a colon and the context description;
			// without one it is the header alone.
			if (context != null)
				message = ExceptionHeader + ": " + GetDescription(context);
			else
				message = ExceptionHeader;
			if (ex != null)
				return new DataPortalException(message, ex);
			else
				return new DataPortalException(message);
		}

		public static string GetDescription(IDataPortalContext context)
		{
			if (context == null) 
				return string.Empty;

			var value = context.Resource.Append(context.Action, ".").Append(context.ResourceItemId, ".");
			// The criteria id is added in parentheses only when it has non-whitespace text.
			if (string.IsNullOrWhiteSpace(context.CriteriaId) == false)
				value = value + " (" + context.CriteriaId + ")";
			return value;
		}

		#region Data portal context helper class

		/// <summary>
		/// Creates a new data portal context object instance.
		/// </summary>
		public static DataPortalContext<TResult, TResult> NewContext<TResult>(string resource, string action, string strategyContext, TResult operationContext)
		{
			// With no separate result value, the operation context itself is the result value,
			// which is why both type arguments are TResult.
			return NewContext(resource, action, strategyContext, operationContext, operationContext);
		}

		/// <summary>
		/// Creates a new data portal context object instance.
		/// </summary>
		public static DataPortalContext<TResult, TContext> NewContext<TResult, TContext>(string resource, string action, string strategyContext, TContext operationContext, TResult resultValue)
		{
			var context = new DataPortalContext<TResult, TContext>(resource, action, operationContext);
			context.StrategyContext = strategyContext;
			// Callers below may overwrite None with Skipped when there is nothing to do.
			context.Result = DataPortalResult.None;
			context.ResultValue = resultValue;
			return context;
		}

		/// <summary>
		/// Creates a new data portal context object instance.
		/// </summary>
		public static DataPortalContext<TResult, TResult> NewSaveContext<TResult>(string resource, string action, string strategyContext, TResult operationContext)
		{
			var context = NewContext(resource, action, strategyContext, operationContext, operationContext);
			// A null item does not throw; the context is still returned, marked Skipped.
			if (operationContext == null)
				context.Result = DataPortalResult.Skipped;
			return context;
		}

		/// <summary>
		/// Creates a new data portal context object instance.
		/// </summary>
		public static DataPortalContext<TResult, SaveContext<TResult>> NewSaveContext<TResult>(string resource, string action, string strategyContext, SaveContext<TResult> operationContext)
		{
			DataPortalContext<TResult, SaveContext<TResult>> context;
			if (operationContext != null && operationContext.Item != null)
			{
				context = NewContext(resource, action, strategyContext, operationContext, operationContext.Item);
			}
			else
			{
				// With no save context or no item, the result value is default(TResult) and the
				// operation is Skipped.
				context = NewContext(resource, action, strategyContext, operationContext, default(TResult));
				context.Result = DataPortalResult.Skipped;
			}
			return context;
		}

		/// <summary>
		/// Creates a new data portal context object instance.
		/// </summary>
		public static DataPortalContext<TResult, TResult> NewSaveItemContext<TResult>(string resource, string strategyContext, TResult operationContext, SaveMode saveMode) where TResult : IDataRowContextProvider
		{
			// Unlike NewSaveContext, a null item throws here, because the action is resolved from
			// the item.
			if (operationContext == null)
				throw new ArgumentNullException("operationContext");
			var action = SaveSettings.GetOperationResolved(saveMode, operationContext);
			var context = NewSaveContext(resource, action, strategyContext, operationContext);
			// Runs after NewSaveContext so a Skipped result set there is kept.
			InitializeContext(context, operationContext, saveMode);
			return context;
		}

		/// <summary>
		/// Creates a new data portal context object instance.
		/// </summary>
		public static DataPortalContext<TResult, SaveContext<TResult>> NewSaveItemContext<TResult>(string resource, string strategyContext, SaveContext<TResult> operationContext) where TResult : IDataRowContextProvider
		{
			if (operationContext == null)
				throw new ArgumentNullException("operationContext");
			// The save mode comes from the save context itself rather than from a parameter.
			var mode = operationContext.GetSaveMode();
			var action = SaveSettings.GetOperationResolved(mode, operationContext.Item);
			var context = NewSaveContext(resource, action, strategyContext, operationContext);
			InitializeContext(context, operationContext.Item, mode);
			return context;
		}

		/// <summary>
		/// Creates a new data portal context object instance.
		/// </summary>
		public static DataPortalContext<TResult, SaveContext<IDataRowProvider<TResult>>> NewSaveItemsContext<TResult>(string resource, string strategyContext, SaveContext<IDataRowProvider<TResult>> operationContext) where TResult : IDataRowContextProvider
		{
			// The action name is fixed as "SaveItems" and the result value is default(TResult),
			// since the context covers a provider of rows rather than one item.
			var context = NewContext(resource, "SaveItems", strategyContext, operationContext, default(TResult));
			if (operationContext == null || operationContext.Item == null)
				context.Result = DataPortalResult.Skipped;
			return context;
		}

		/// <summary>
		/// Only ever sets Skipped and never resets the result, so an earlier Skipped stays.
		/// </summary>
		private static void InitializeContext(IDataPortalContext context, IDataRowContextProvider item, SaveMode mode)
		{
			if (!SaveSettings.IsSavable(mode, item))
				context.Result = DataPortalResult.Skipped;
		}

		#endregion
	}
}
