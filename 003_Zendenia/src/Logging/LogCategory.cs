using System.Collections.Generic;
using System.Linq;
using Zendenia.Collections;

namespace Zendenia.Logging
{
	/// <summary>
	/// Represents log categories.
	/// </summary>
	public class LogCategory
	{
		#region Properties

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		public string Name { get; set; }
		/// <summary>
		/// Gets a collection of event types.
		/// </summary>
		public HashSet<EventType> EnabledEventTypes { get; private set; }

		#endregion

		#region Procedures

		/// <summary>
		/// Returns a string representation of the log category.
		/// </summary>
		/// <returns>A string representation of the log category.</returns>
		public override string ToString()
		{
			// With no enabled types only the name is shown, e.g. "Worker"; otherwise e.g. "Worker
			// (Critical, Error)".
			if (this.EnabledEventTypes != null && this.EnabledEventTypes.Count > 0)
				return string.Concat(this.Name, " (", this.EnabledEventTypes.JoinToString(", "), ")");
			return this.Name;
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LogCategory"/> class.
		/// </summary>
		public LogCategory()
		{
			// Created here so the set is never null for callers that add to it.
			this.EnabledEventTypes = new HashSet<EventType>();
		}

		#endregion
	}
}
