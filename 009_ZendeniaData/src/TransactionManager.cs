/*
 * Wraps one System.Transactions scope behind ITransactionScope. The static GetTransactionScope
 * builds the options and the scope, Complete marks the work for commit, and Dispose ends the
 * scope. Complete has to come before Dispose, because disposing a scope that was not completed
 * rolls the transaction back.
 */
using System;
using System.Transactions;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents an ambient transaction.
	/// </summary>
	public sealed class TransactionManager : ITransactionScope, IDisposable
	{
		#region Properties

		private System.Transactions.TransactionScope _TransactionScope;

		#endregion

		#region Methods

		public static TransactionManager GetTransactionScope(System.Transactions.TransactionScopeOption scopeOption, System.Transactions.IsolationLevel isolationLevel, TimeSpan? timeout, System.Transactions.TransactionScopeAsyncFlowOption asyncFlowOption)
		{
			var transactionOptions = new TransactionOptions();
			transactionOptions.IsolationLevel = isolationLevel;
			// A null timeout leaves the TransactionOptions default timeout in place.
			if (timeout.HasValue)
				transactionOptions.Timeout = timeout.Value;
			// Without async flow the scope is built without the flow argument, which means the
			// same; Mono implements only that constructor of the two.
			return new TransactionManager()
			{
				_TransactionScope = asyncFlowOption == System.Transactions.TransactionScopeAsyncFlowOption.Suppress
					? new System.Transactions.TransactionScope(scopeOption, transactionOptions)
					: new System.Transactions.TransactionScope(scopeOption, transactionOptions, asyncFlowOption)
			};
		}

		public void Complete()
		{
			if (_TransactionScope != null)
				_TransactionScope.Complete();
		}

		public void Dispose()
		{
			if (_TransactionScope != null)
			{
				_TransactionScope.Dispose();
				// Clearing the field makes a second Dispose, or a Complete after Dispose, do
				// nothing instead of reaching an already disposed scope.
				_TransactionScope = null;
			}

			GC.SuppressFinalize(this);
		}

		public override string ToString()
		{
			return "TransactionManager - System.Transactions";
		}

		#endregion
	}
}
