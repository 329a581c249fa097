/*
 * Logging contract: ShouldLog takes categories and an EventType severity, and WriteAsync writes a
 * titled message with categories, a severity and string properties.
 */
using Zendenia.Business;
using Zendenia.Caching;
using Zendenia.Data;
using Zendenia.ExceptionHandling;
using Zendenia.Globalization;
using System.Collections.Generic;
using System.Security.Principal;
using System.Threading.Tasks;

namespace Zendenia.Logging
{
	public enum EventType
	{
		Critical,
		Error,
		Warning,
		Information,
		Debug
	}

	public interface ILog
	{
		#region Public Methods

		bool ShouldLog(IEnumerable<string> categories, EventType severity);
		Task WriteAsync(string title, string message, IEnumerable<string> categories, EventType severity, IDictionary<string, string> properties);

		#endregion
	}
}
