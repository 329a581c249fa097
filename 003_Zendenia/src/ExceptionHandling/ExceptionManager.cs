using System;
using System.Collections.Generic;

namespace Zendenia.ExceptionHandling
{
	/// <summary>
	/// Turns exceptions into text through a replaceable provider: messages are separated by one
	/// line break, sections by an empty line.
	/// </summary>
	public class ExceptionManager
	{
		#region IExceptionProvider

		public IExceptionProvider ExceptionProvider { get; set; }

		public string GetMessage(Exception exception)
		{
			if (exception == null)
				return null;
			return this.GetMessage(new[] { exception });
		}
		/// <summary>
		/// With no provider set, the result is null.
		/// </summary>
		public string GetMessage(IEnumerable<Exception> exceptions)
		{
			if (ExceptionProvider == null)
				return null;
			return ExceptionProvider.GetMessage(exceptions, Environment.NewLine, Environment.NewLine + Environment.NewLine);
		}

		#endregion

		#region Constructors

		public ExceptionManager(IExceptionProvider exceptionProvider)
		{
			this.ExceptionProvider = exceptionProvider;
		}

		#endregion
	}
}
