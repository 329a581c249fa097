/*
 * Turns a TransactionSettings object into a TransactionManager. Each scope, isolation and
 * async-flow value of this library is mapped onto its System.Transactions counterpart, and the
 * mapped values and the timeout are handed to TransactionManager.GetTransactionScope. The
 * parameterless overload and a null argument both fall back to a new TransactionSettings, so
 * callers never have to build one.
 */
using System.Transactions;

namespace Zendenia.Data
{
	/// <summary>
	/// Defines a factory class that creates an ambient transaction.
	/// </summary>
	public class TransactionScopeFactory : ITransactionScopeFactory
	{
		#region Methods

		/// <summary>
		/// Gets a new transaction scope.
		/// </summary>
		/// <returns>A transaction scope.</returns>
		public ITransactionScope GetTransactionScope()
		{
			var settings = new TransactionSettings();
			return GetTransactionScope(settings);
		}

		/// <summary>
		/// Gets a new transaction scope.
		/// </summary>
		/// <param name="settings">A transaction settings object containig settings for the transaction scope.</param>
		/// <returns>A transaction scope.</returns>
		public ITransactionScope GetTransactionScope(TransactionSettings settings)
		{
			if (settings == null)
				settings = new TransactionSettings();
			System.Transactions.TransactionScopeOption scopeOption;
			// Any value other than RequiresNew or Suppress, including an undefined number, becomes
			// Required.
			switch (settings.ScopeOption)
			{
				case Zendenia.Data.TransactionScopeOption.RequiresNew:
					scopeOption = System.Transactions.TransactionScopeOption.RequiresNew;
					break;
				case Zendenia.Data.TransactionScopeOption.Suppress:
					scopeOption = System.Transactions.TransactionScopeOption.Suppress;
					break;
				default:
					scopeOption = System.Transactions.TransactionScopeOption.Required;
					break;
			}
			System.Transactions.IsolationLevel isolationLevel;
			// Any value not matched below, such as an undefined number, falls to the default
			// branch and becomes Serializable, the strictest level.
			switch (settings.IsolationLevel)
			{
				case Zendenia.Data.IsolationLevel.RepeatableRead:
					isolationLevel = System.Transactions.IsolationLevel.RepeatableRead;
					break;
				case Zendenia.Data.IsolationLevel.ReadCommitted:
					isolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
					break;
				case Zendenia.Data.IsolationLevel.ReadUncommitted:
					isolationLevel = System.Transactions.IsolationLevel.ReadUncommitted;
					break;
				case Zendenia.Data.IsolationLevel.Snapshot:
					isolationLevel = System.Transactions.IsolationLevel.Snapshot;
					break;
				case Zendenia.Data.IsolationLevel.Chaos:
					isolationLevel = System.Transactions.IsolationLevel.Chaos;
					break;
				case Zendenia.Data.IsolationLevel.Unspecified:
					isolationLevel = System.Transactions.IsolationLevel.Unspecified;
					break;
				default:
					isolationLevel = System.Transactions.IsolationLevel.Serializable;
					break;
			}
			System.Transactions.TransactionScopeAsyncFlowOption asyncFlowOption;
			// Async flow is on unless Suppress is asked for explicitly. TransactionManager then
			// uses the scope constructor that takes the flow argument.
			switch (settings.AsyncFlowOption)
			{
				case Zendenia.Data.TransactionScopeAsyncFlowOption.Suppress:
					asyncFlowOption = System.Transactions.TransactionScopeAsyncFlowOption.Suppress;
					break;
				default:
					asyncFlowOption = System.Transactions.TransactionScopeAsyncFlowOption.Enabled;
					break;
			}
			// A null Timeout is passed on unchanged, so the scope keeps the default timeout of
			// TransactionOptions.
			return TransactionManager.GetTransactionScope(scopeOption, isolationLevel, settings.Timeout, asyncFlowOption);
		}

		public override string ToString()
		{
			return "TransactionScopeFactory - System.Transactions";
		}

		#endregion
	}
}
