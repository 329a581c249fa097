using System.Diagnostics.CodeAnalysis;
using System.Resources;

using Zendenia.Serialization;
using System.Collections.ObjectModel;
using System.Runtime.Serialization.Json;

#if (WPF || UWP || WINUI)
using System.Windows.Markup;
#endif

namespace Zendenia.Security
{
	public class IdentityToken
	{
		#region Fields

		private Collection<string> _AuthenticationMethods;

		#endregion

		#region Properties

		public string Subject { get; set; }

		#endregion

		#region Extended Properties

		public Collection<string> AuthenticationMethods
		{
			get
			{
				if (this._AuthenticationMethods == null)
					this._AuthenticationMethods = new Collection<string>();

				return this._AuthenticationMethods;
			}
		}

		#endregion
	}
}
