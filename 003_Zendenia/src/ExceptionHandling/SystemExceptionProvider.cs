using System;
using System.Collections.Generic;
using System.Text;

namespace Zendenia.ExceptionHandling
{
	/// <summary>
	/// The technical text of exceptions, for logs and support: per exception and per inner
	/// exception a section with its type, message and stack trace.
	/// </summary>
	public class SystemExceptionProvider : IExceptionProvider
	{
		#region IExceptionProvider

		public string GetMessage(IEnumerable<Exception> exceptions, string messageSeparator, string sectionSeparator)
		{
			var builder = new StringBuilder();
			if (exceptions == null)
				return builder.ToString();
			foreach (var exception in exceptions)
			{
				// Inner exceptions follow their outer one; an AggregateException lists all of its
				// inner exceptions.
				var pending = new Stack<Exception>();
				pending.Push(exception);
				while (pending.Count > 0)
				{
					var item = pending.Pop();
					if (item == null)
						continue;
					if (builder.Length > 0)
						builder.Append(sectionSeparator);
					builder.Append(item.GetType().FullName).Append(messageSeparator);
					builder.Append(item.Message);
					if (!string.IsNullOrWhiteSpace(item.StackTrace))
						builder.Append(messageSeparator).Append(item.StackTrace);
					var aggregateException = item as AggregateException;
					if (aggregateException != null)
					{
						for (int i = aggregateException.InnerExceptions.Count - 1; i >= 0; i--)
							pending.Push(aggregateException.InnerExceptions[i]);
					}
					else
						pending.Push(item.InnerException);
				}
			}
			return builder.ToString();
		}

		#endregion
	}
}
