using System;
using System.Collections.Generic;
using System.Text;

namespace Zendenia.ExceptionHandling
{
	/// <summary>
	/// The text of exceptions shown to a user: messages only, without types or stack traces.
	/// </summary>
	public class UserExceptionProvider : IExceptionProvider
	{
		#region IExceptionProvider

		/// <summary>
		/// Each exception is one section holding its message and the messages of its inner
		/// exceptions; a message that repeats the one before it is written once, and an
		/// AggregateException shows only the messages of its inner exceptions.
		/// </summary>
		public string GetMessage(IEnumerable<Exception> exceptions, string messageSeparator, string sectionSeparator)
		{
			var builder = new StringBuilder();
			if (exceptions == null)
				return builder.ToString();
			foreach (var exception in exceptions)
			{
				var messages = new List<string>();
				AddMessages(messages, exception);
				if (messages.Count == 0)
					continue;
				if (builder.Length > 0)
					builder.Append(sectionSeparator);
				builder.Append(string.Join(messageSeparator, messages));
			}
			return builder.ToString();
		}

		#endregion

		#region Private

		private static void AddMessages(List<string> messages, Exception exception)
		{
			while (exception != null)
			{
				var aggregateException = exception as AggregateException;
				if (aggregateException != null)
				{
					foreach (var item in aggregateException.InnerExceptions)
						AddMessages(messages, item);
					return;
				}
				if (!string.IsNullOrWhiteSpace(exception.Message) && (messages.Count == 0 || messages[messages.Count - 1] != exception.Message))
					messages.Add(exception.Message);
				exception = exception.InnerException;
			}
		}

		#endregion
	}
}
