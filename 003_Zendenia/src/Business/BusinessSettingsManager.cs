/*
 * Swaps a provider's business settings for the lifetime of this object: the constructor saves a
 * copy of the provider's current settings and imports the given ones in place, and Dispose imports
 * the saved copy back.
 */
using System;

namespace Zendenia.Business
{
	/// <summary>
	/// Manages the lifetime of a business settings object.
	/// </summary>
	public sealed class BusinessSettingsManager : IDisposable
	{
		#region IDisposable

		public void Dispose()
		{
			if (this.Provider != null)
			{
				this.Provider.BusinessSettings.Import(this.BusinessSettings);
				// Clearing the provider turns any later Dispose into a no-op, so the restore runs
				// at most once.
				this.Provider = null;
			}
		}

		#endregion

		#region Private

		private IBusinessSettingsProvider Provider { get; set; }
		private BusinessSettings BusinessSettings { get; set; }

		#endregion

		#region Public

		/// <summary>
		/// Without explicit settings, all business events are turned off until Dispose.
		/// </summary>
		public BusinessSettingsManager(IBusinessSettingsProvider provider) : this(provider, Zendenia.Business.BusinessSettings.CreateSettingsNone())
		{
		}

		public BusinessSettingsManager(IBusinessSettingsProvider provider, BusinessEvents enabledEvents)
			: this(provider, Zendenia.Business.BusinessSettings.CreateSettings(enabledEvents))
		{ 
		}

		public BusinessSettingsManager(IBusinessSettingsProvider provider, BusinessSettings businessSettings)
		{
			this.Provider = provider;
			if (this.Provider != null)
			{
				this.BusinessSettings = this.Provider.BusinessSettings.Copy();
				this.Provider.BusinessSettings.Import(businessSettings);
			}
		}

		#endregion
	}
}
