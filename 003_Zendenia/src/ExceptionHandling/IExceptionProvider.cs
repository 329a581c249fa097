/*
 * Builds one message string from several exceptions, joined with message and section separators
 * given by the caller.
 */
using Zendenia.Globalization;
using System;
using System.Collections.Generic;

namespace Zendenia.ExceptionHandling
{
	public interface IExceptionProvider
	{
		#region Public Methods

		string GetMessage(IEnumerable<Exception> exceptions, string messageSeparator, string sectionSeparator);

		#endregion
	}
}
