/*
 * Swaps a provider's business collection settings for the lifetime of this object, typically a
 * using block: the constructor keeps a copy of the provider's current settings and imports the
 * given ones into the provider's own settings object, and Dispose imports the kept copy back.
 */
using System;

namespace Zendenia.Business
{
	/// <summary>
	/// Manages the lifetime of a business collection settings object.
	/// </summary>
	public sealed class BusinessCollectionSettingsManager : IDisposable
	{
		#region IDisposable

		public void Dispose()
		{
			if (this.Provider != null)
			{
				this.Provider.BusinessSettings.Import(this.BusinessSettings);
				// Clearing the provider makes any later Dispose call do nothing, so the kept
				// settings are restored at most once.
				this.Provider = null;
			}
		}

		#endregion

		#region Private

		private IBusinessCollectionSettingsProvider Provider { get; set; }
		private BusinessCollectionSettings BusinessSettings { get; set; }

		#endregion

		#region Public

		/// <summary>
		/// With no settings given, all events are off for the scope, and MarkAsDeleted becomes true
		/// because CreateSettingsNone() defaults it to true.
		/// </summary>
		public BusinessCollectionSettingsManager(IBusinessCollectionSettingsProvider provider) : this(provider, BusinessCollectionSettings.CreateSettingsNone())
		{
		}

		public BusinessCollectionSettingsManager(IBusinessCollectionSettingsProvider provider, BusinessCollectionEvents enabledEvents)
			: this(provider, BusinessCollectionSettings.CreateSettings(enabledEvents))
		{ 
		}

		public BusinessCollectionSettingsManager(IBusinessCollectionSettingsProvider provider, BusinessCollectionSettings businessSettings)
		{
			this.Provider = provider;
			// A null provider skips the swap, and Dispose then restores nothing.
			if (this.Provider != null)
			{
				this.BusinessSettings = this.Provider.BusinessSettings.Copy();
				this.Provider.BusinessSettings.Import(businessSettings);
			}
		}

		#endregion
	}
}
