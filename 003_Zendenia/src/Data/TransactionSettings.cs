using System;

namespace Zendenia.Data
{
	/// <summary>
	/// Defines the settings of a transaction scope created by an <see cref="ITransactionScopeFactory"/>.
	/// </summary>
	public class TransactionSettings
	{
		#region Public Properties

		public TransactionScopeOption ScopeOption { get; set; }
		public IsolationLevel IsolationLevel { get; set; }
		public TransactionScopeAsyncFlowOption AsyncFlowOption { get; set; }
		/// <summary>
		/// Null leaves the default timeout of the transaction scope.
		/// </summary>
		public TimeSpan? Timeout { get; set; }

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="TransactionSettings"/> class: a required,
		/// serializable scope that flows across awaits.
		/// </summary>
		public TransactionSettings()
		{
			this.AsyncFlowOption = TransactionScopeAsyncFlowOption.Enabled;
		}

		#endregion
	}
}
