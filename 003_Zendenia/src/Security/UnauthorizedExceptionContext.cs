using System;
using System.Diagnostics.CodeAnalysis;
using System.Resources;

using Zendenia.Serialization;
using System.Runtime.Serialization.Json;
using System.Security.Principal;
using System.Dynamic;

#if (WPF || UWP || WINUI)
using System.Windows.Markup;
#endif

namespace Zendenia.Security
{
	public class UnauthorizedExceptionContext
	{
		#region Properties

		public string Title { get; set; }
		public string Message { get; set; }

		#endregion

		#region Static Public Methods

		public static UnauthorizedExceptionContext CreateContext(UnauthorizedException exception)
		{
			if (exception == null)
				throw new ArgumentNullException("exception");

			return new UnauthorizedExceptionContext()
			{
				Title = exception.Title,
				Message = exception.Message
			};
		}
		public static UnauthorizedExceptionContext Deserialize(string value)
		{
			return Deserialize(value, null);
		}
		public static UnauthorizedExceptionContext Deserialize(string value, UnauthorizedExceptionContext defaultValue)
		{
			return SerializerManager.Current.TryDeserialize(value, () => defaultValue);
		}

		#endregion
	}
}
