using System;

namespace Zendenia.Data
{
	/// <summary>
	/// Marks a provider busy for the lifetime of the manager: busy when created, not busy again
	/// when disposed. The scope tells nested managers apart.
	/// </summary>
	public sealed class BusyManager : IDisposable
	{
		#region Private Properties

		private IBusyProvider Provider { get; set; }
		private string Message { get; set; }
		private string Scope { get; set; }

		#endregion

		#region IDisposable

		/// <summary>
		/// Only the first call clears the busy state.
		/// </summary>
		public void Dispose()
		{
			if (this.Provider != null)
			{
				this.Provider.SetIsBusy(false, this.Message, this.Scope);
				this.Provider = null;
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="BusyManager"/> class without message and scope.
		/// </summary>
		public BusyManager(IBusyProvider provider) : this(provider, null, null)
		{
		}
		/// <summary>
		/// Initializes an instance of the <see cref="BusyManager"/> class. A null provider makes
		/// the manager do nothing.
		/// </summary>
		public BusyManager(IBusyProvider provider, string message, string scope)
		{
			this.Provider = provider;
			this.Message = message;
			this.Scope = scope;
			if (this.Provider != null)
				this.Provider.SetIsBusy(true, message, scope);
		}

		#endregion
	}
}
