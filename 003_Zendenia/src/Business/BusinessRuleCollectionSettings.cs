namespace Zendenia.Business
{
	/// <summary>
	/// Represents the business rule collection settings.
	/// </summary>
	public class BusinessRuleCollectionSettings
	{
		/// <summary>
		/// Gets or sets the enabled business rule collection events.
		/// </summary>
		public BusinessRuleCollectionEvents EnabledBusinessRuleCollectionEvents { get; set; }

		/// <summary>
		/// Creates a clone (deep copy) of the current BusinessRuleCollectionSettings object.
		/// </summary>
		public BusinessRuleCollectionSettings Copy()
		{
			// The copy goes through Import, so any field later added to Import is carried over by
			// Copy as well.
			var item = new BusinessRuleCollectionSettings();
			item.Import(this);
			return item;
		}

		/// <summary>
		/// Imports the specified item.
		/// </summary>
		public void Import(BusinessRuleCollectionSettings item)
		{
			// A null source leaves the current settings unchanged rather than resetting them.
			if (item == null) 
				return;
			EnabledBusinessRuleCollectionEvents = item.EnabledBusinessRuleCollectionEvents;
		}

		/// <summary>
		/// Returns a string that represents the current BusinessRuleCollectionSettings object.
		/// </summary>
		public override string ToString()
		{
			// Shows the enabled events flags as text, so a combination lists every set flag.
			return this.EnabledBusinessRuleCollectionEvents.ToString();
		}

		#region Static creator members

		/// <summary>
		/// Creates a settings instance with the specified enabled events.
		/// </summary>
		public static BusinessRuleCollectionSettings CreateSettings(BusinessRuleCollectionEvents enabledEvents)
		{
			var item = new BusinessRuleCollectionSettings();
			item.EnabledBusinessRuleCollectionEvents = enabledEvents;
			return item;
		}

		/// <summary>
		/// Creates a settings instance with all events enabled.
		/// </summary>
		public static BusinessRuleCollectionSettings CreateSettingsAll()
		{
			var item = new BusinessRuleCollectionSettings();
			item.EnabledBusinessRuleCollectionEvents = BusinessRuleCollectionEvents.All;
			return item;
		}

		/// <summary>
		/// Creates a settings instance with all events disabled.
		/// </summary>
		public static BusinessRuleCollectionSettings CreateSettingsNone()
		{
			var item = new BusinessRuleCollectionSettings();
			item.EnabledBusinessRuleCollectionEvents = BusinessRuleCollectionEvents.None;
			return item;
		}

		#endregion
	}
}
