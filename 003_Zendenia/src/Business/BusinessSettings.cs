namespace Zendenia.Business
{
	/// <summary>
	/// Represents the business settings.
	/// </summary>
	public class BusinessSettings
	{
		/// <summary>
		/// Gets or sets the enabled business events.
		/// </summary>
		public BusinessEvents EnabledBusinessEvents { get; set; }

		/// <summary>
		/// Creates a clone (deep copy) of the current BusinessSettings object.
		/// </summary>
		public BusinessSettings Copy()
		{
			// The copy is built through Import, so Copy and Import must stay in step when fields
			// are added.
			var item = new BusinessSettings();
			item.Import(this);
			return item;
		}

		/// <summary>
		/// Imports the specified item.
		/// </summary>
		public void Import(BusinessSettings item)
		{
			// A null source leaves the enabled events unchanged.
			if (item == null) 
				return;
			EnabledBusinessEvents = item.EnabledBusinessEvents;
		}

		/// <summary>
		/// Returns a string that represents the current BusinessSettings object.
		/// </summary>
		public override string ToString()
		{
			// Shows the enabled events flags as text.
			return this.EnabledBusinessEvents.ToString();
		}

		#region Static creator members

		/// <summary>
		/// Creates a settings instance with the specified enabled events.
		/// </summary>
		public static BusinessSettings CreateSettings(BusinessEvents enabledEvents)
		{
			var item = new BusinessSettings();
			item.EnabledBusinessEvents = enabledEvents;
			return item;
		}

		/// <summary>
		/// Creates a settings instance with all events enabled.
		/// </summary>
		public static BusinessSettings CreateSettingsAll()
		{
			var item = new BusinessSettings();
			item.EnabledBusinessEvents = BusinessEvents.All;
			return item;
		}

		/// <summary>
		/// Creates a settings instance with all events disabled.
		/// </summary>
		public static BusinessSettings CreateSettingsNone()
		{
			// Used by the settings manager to switch off all business events for a scope.
			var item = new BusinessSettings();
			item.EnabledBusinessEvents = BusinessEvents.None;
			return item;
		}

		#endregion
	}
}
