using System.Linq;

namespace Zendenia.Business
{
	/// <summary>
	/// Represents the business collection settings.
	/// </summary>
	public class BusinessCollectionSettings
	{
		/// <summary>
		/// Gets or sets the enabled business collection events.
		/// </summary>
		public BusinessCollectionEvents EnabledBusinessCollectionEvents { get; set; }

		/// <summary>
		/// If true remove the object by setting MarkDeleted = true. If false, remove it by removing from the
		/// list.
		/// </summary>
		public bool MarkAsDeleted { get; set; }

		/// <summary>
		/// Creates a clone (deep copy) of the current BusinessCollectionSettings object.
		/// </summary>
		public BusinessCollectionSettings Copy()
		{
			// Copies through Import, so MarkAsDeleted is carried over along with the enabled
			// events.
			var item = new BusinessCollectionSettings();
			item.Import(this);
			return item;
		}

		/// <summary>
		/// Imports the specified item.
		/// </summary>
		public void Import(BusinessCollectionSettings item)
		{
			// A null source leaves both the events and MarkAsDeleted unchanged.
			if (item == null) 
				return;
			EnabledBusinessCollectionEvents = item.EnabledBusinessCollectionEvents;
			MarkAsDeleted = item.MarkAsDeleted;
		}

		/// <summary>
		/// Returns a string that represents the current BusinessCollectionSettings object.
		/// </summary>
		public override string ToString()
		{
			// Only the events appear in the text; MarkAsDeleted is not shown.
			return this.EnabledBusinessCollectionEvents.ToString();
		}

		#region Static creator members

		/// <summary>
		/// Creates a settings instance with the specified enabled events.
		/// </summary>
		public static BusinessCollectionSettings CreateSettings(BusinessCollectionEvents enabledEvents)
		{
			// The overloads without a flag default MarkAsDeleted to true, so removal marks items
			// as deleted instead of taking them out of the list.
			return CreateSettings(enabledEvents, true);
		}

		/// <summary>
		/// Creates a settings instance with the specified enabled events.
		/// </summary>
		public static BusinessCollectionSettings CreateSettings(BusinessCollectionEvents enabledEvents, bool markAsDeleted)
		{
			var item = new BusinessCollectionSettings();
			item.EnabledBusinessCollectionEvents = enabledEvents;
			item.MarkAsDeleted = markAsDeleted;
			return item;
		}

		/// <summary>
		/// Creates a settings instance with all events enabled.
		/// </summary>
		public static BusinessCollectionSettings CreateSettingsAll()
		{
			// Defaults MarkAsDeleted to true, as CreateSettings does.
			return CreateSettingsAll(true);
		}

		/// <summary>
		/// Creates a settings instance with all events enabled.
		/// </summary>
		public static BusinessCollectionSettings CreateSettingsAll(bool markAsDeleted)
		{
			var item = new BusinessCollectionSettings();
			item.EnabledBusinessCollectionEvents = BusinessCollectionEvents.All;
			item.MarkAsDeleted = markAsDeleted;
			return item;
		}

		/// <summary>
		/// Creates a settings instance with all events disabled.
		/// </summary>
		public static BusinessCollectionSettings CreateSettingsNone()
		{
			// Defaults MarkAsDeleted to true, so switching all events off still keeps
			// mark-as-deleted removal.
			return CreateSettingsNone(true);
		}

		/// <summary>
		/// Creates a settings instance with all events disabled.
		/// </summary>
		public static BusinessCollectionSettings CreateSettingsNone(bool markAsDeleted)
		{
			var item = new BusinessCollectionSettings();
			item.EnabledBusinessCollectionEvents = BusinessCollectionEvents.None;
			item.MarkAsDeleted = markAsDeleted;
			return item;
		}

		#endregion
	}
}
