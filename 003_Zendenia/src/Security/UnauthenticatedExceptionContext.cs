/*
 * Carries the title and message of an UnauthenticatedException in a serializable form. It is built
 * either from the exception itself or from a string through the shared SerializerManager.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

using Zendenia.Serialization;

namespace Zendenia.Security
{
	public class UnauthenticatedExceptionContext
	{
		#region Properties

		public string Title { get; set; }
		public string Message { get; set; }

		#endregion

		#region Static Public Methods

		public static UnauthenticatedExceptionContext CreateContext(UnauthenticatedException exception)
		{
			// A null exception is rejected up front because its Title and Message are read
			// straight away.
			if (exception == null)
				throw new ArgumentNullException("exception");

			return new UnauthenticatedExceptionContext()
			{
				Title = exception.Title,
				Message = exception.Message
			};
		}
		public static UnauthenticatedExceptionContext Deserialize(string value)
		{
			return Deserialize(value, null);
		}
		public static UnauthenticatedExceptionContext Deserialize(string value, UnauthenticatedExceptionContext defaultValue)
		{
			// The default is supplied through a lambda rather than directly. The one-argument
			// overload passes null as that default.
			return SerializerManager.Current.TryDeserialize(value, () => defaultValue);
		}

		#endregion
	}
}
