using System.Collections.ObjectModel;

namespace Zendenia.Logging
{
	/// <summary>
	/// Defines methods to manage event types.
	/// </summary>
	public static class EventTypeManager
	{
		/// <summary>
		/// Returns all severities.
		/// </summary>
		/// <returns></returns>
		public static Collection<EventType> GetEventTypes()
		{
			// Both flags true gives all four severities: Critical, Error, Warning, Information.
			return GetEventTypes(true, true);
		}
		/// <summary>
		/// Returns all severities.
		/// </summary>
		/// <param name="includeWarning"></param>
		/// <param name="includeInformation"></param>
		/// <returns></returns>
		public static Collection<EventType> GetEventTypes(bool includeWarning, bool includeInformation)
		{
			// Critical and Error are always included; the flags only add Warning and Information,
			// in that order.
			var aTypes = new Collection<EventType>();
			aTypes.Add(EventType.Critical);
			aTypes.Add(EventType.Error);
			if (includeWarning == true)
				aTypes.Add(EventType.Warning);
			if (includeInformation == true)
				aTypes.Add(EventType.Information);
			return aTypes;
		}
	}
}
