/*
 * Swaps a provider's business rule collection settings for the lifetime of this object: the
 * constructor saves a copy of the provider's current settings and imports the given ones into that
 * same settings object, and Dispose imports the saved copy back.
 */
using System;

namespace Zendenia.Business
{
	/// <summary>
	/// Manages the lifetime of a business rule collection settings object.
	/// </summary>
	public sealed class BusinessRuleCollectionSettingsManager : IDisposable
	{
		#region IDisposable

		public void Dispose()
		{
			if (this.Provider != null)
			{
				this.Provider.BusinessSettings.Import(this.BusinessSettings);
				// Clearing the provider makes a second Dispose a no-op, so the restore happens at
				// most once.
				this.Provider = null;
			}
		}

		#endregion

		#region Private

		private IBusinessRuleCollectionSettingsProvider Provider { get; set; }
		private BusinessRuleCollectionSettings BusinessSettings { get; set; }

		#endregion

		#region Public

		/// <summary>
		/// Without explicit settings, all business rule collection events are turned off until
		/// Dispose.
		/// </summary>
		public BusinessRuleCollectionSettingsManager(IBusinessRuleCollectionSettingsProvider provider) : this(provider, BusinessRuleCollectionSettings.CreateSettingsNone())
		{
		}

		public BusinessRuleCollectionSettingsManager(IBusinessRuleCollectionSettingsProvider provider, BusinessRuleCollectionEvents enabledEvents)
			: this(provider, BusinessRuleCollectionSettings.CreateSettings(enabledEvents))
		{ 
		}

		public BusinessRuleCollectionSettingsManager(IBusinessRuleCollectionSettingsProvider provider, BusinessRuleCollectionSettings businessSettings)
		{
			this.Provider = provider;
			// A null provider means nothing is saved or changed, and Dispose restores nothing.
			if (this.Provider != null)
			{
				this.BusinessSettings = this.Provider.BusinessSettings.Copy();
				this.Provider.BusinessSettings.Import(businessSettings);
			}
		}

		#endregion
	}
}
