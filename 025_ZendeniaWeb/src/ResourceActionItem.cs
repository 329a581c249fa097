using System.Collections.Generic;

namespace Zendenia.Web
{
	/// <summary>Provides data for a resource and action.</summary>
	public class ResourceActionItem
	{
		#region Properties

		/// <summary>Gets or sets the resources.</summary>
		public IEnumerable<string> Resources { get; set; }
		/// <summary>Gets or sets the actions.</summary>
		public IEnumerable<string> Actions { get; set; }

		#endregion
	}
}
