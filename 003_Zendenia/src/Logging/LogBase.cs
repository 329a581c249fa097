using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Zendenia.Logging
{
	/// <summary>
	/// Represents a base class for classes that can be used for logging.
	/// </summary>
	public abstract class LogBase : ILog
	{
		#region Properties

		/// <summary>
		/// Gets a set of categories and severities that are enabled for logging.
		/// </summary>
		public LogCategoryCollection EnabledCategories { get; private set; }

		#endregion

		#region Procedures

		/// <summary>
		/// True when at least one of the given categories is enabled for this severity; null
		/// categories give false.
		/// </summary>
		public virtual bool ShouldLog(IEnumerable<string> categories, EventType severity)
		{
			return this.EnabledCategories.Contains(categories, severity);
		}
		public abstract Task WriteAsync(string title, string message, IEnumerable<string> categories, EventType severity, IDictionary<string, string> properties);

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LogBase"/> class.
		/// </summary>
		protected LogBase()
		{
			// The default enables every known category for Critical, Error and Warning, leaving
			// Information out.
			this.EnabledCategories = new LogCategoryCollection();
			this.EnabledCategories.AddRange(LogCategoryManager.GetLogCategories(), EventTypeManager.GetEventTypes(true, false));
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="LogBase"/> class.
		/// </summary>
		/// <param name="includeWarning">A value indicating whether warnings should be logged.</param>
		/// <param name="includeInformation">A value indicating whether information should be logged.</param>
		protected LogBase(bool includeWarning, bool includeInformation)
		{
			// Every category gets the same severity set; for example (false, false) logs only
			// Critical and Error.
			this.EnabledCategories = new LogCategoryCollection();
			this.EnabledCategories.AddRange(LogCategoryManager.GetLogCategories(), EventTypeManager.GetEventTypes(includeWarning, includeInformation));
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="LogBase"/> class.
		/// </summary>
		/// <param name="categories">A collection of categories that are enabled.</param>
		/// <param name="eventTypes">A collection of event types that are enabled.</param>
		protected LogBase(IEnumerable<string> categories, IEnumerable<EventType> eventTypes)
		{
			// Each category gets its own copy of the event types; a duplicate name makes the keyed
			// collection throw ArgumentException, and null categories leave nothing enabled.
			this.EnabledCategories = new LogCategoryCollection();
			this.EnabledCategories.AddRange(categories, eventTypes);
		}

		#endregion

	}
}
