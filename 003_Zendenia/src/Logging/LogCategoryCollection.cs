using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace Zendenia.Logging
{
	/// <summary>
	/// Represents a collection of log categories.
	/// </summary>
	public class LogCategoryCollection : KeyedCollection<string, LogCategory>
	{
		#region Procedures

		/// <summary>
		/// Adds a log category.
		/// </summary>
		/// <param name="category">A category name.</param>
		/// <param name="eventTypes">A collection of event types.</param>
		public void Add(string category, IEnumerable<EventType> eventTypes)
		{
			// The event types are copied into the new category's own set, so later changes to the
			// source sequence do not affect it.
			var aItem = new LogCategory() { Name = category };
			if (eventTypes != null)
			{
				foreach (var aEventType in eventTypes)
				{
					aItem.EnabledEventTypes.Add(aEventType);
				}
			}
			// Throws ArgumentException when a category with the same name, ignoring case, is
			// already present.
			this.Add(aItem);
		}
		/// <summary>
		/// Adds a collection of log categories.
		/// </summary>
		/// <param name="categories">A collection of category names.</param>
		/// <param name="eventTypes">A collection of event types.</param>
		public void AddRange(IEnumerable<string> categories, IEnumerable<EventType> eventTypes)
		{
			// A null sequence adds nothing; a null event type sequence adds categories with no
			// enabled types.
			if (categories == null)
				return;
			foreach (var aCategory in categories)
			{
				this.Add(aCategory, eventTypes);
			}
		}
		/// <summary>
		/// Determines whether the collection contains an element with the specified categories and event type.
		/// </summary>
		/// <param name="categories"></param>
		/// <param name="severity"></param>
		/// <returns>true if the collection contains an element with the specified categories and event type; otherwise, false.</returns>
		public bool Contains(IEnumerable<string> categories, EventType severity)
		{
			if (categories == null)
				return false;
			foreach (var aCategory in categories)
			{
				// Unknown categories are skipped rather than throwing from the indexer.
				if (this.Contains(aCategory) == true && this[aCategory].EnabledEventTypes.Contains(severity) == true)
					return true;
			}
			return false;
		}
		/// <summary>
		/// When implemented in a derived class, extracts the key from the specified element.
		/// </summary>
		/// <param name="item"></param>
		/// <returns>The key for the specified element.</returns>
		protected override string GetKeyForItem(LogCategory item)
		{
			// Names themselves may be null; only a null item is refused here.
			if (item == null)
				throw new ArgumentNullException("item");
			return item.Name;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LogCategoryCollection"/> class.
		/// </summary>
		public LogCategoryCollection()
			: base(StringComparer.OrdinalIgnoreCase)
		{
		}

		#endregion

	}
}
