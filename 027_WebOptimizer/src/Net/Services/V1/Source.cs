using Zendenia;
using Zendenia.Data;
using WebOptimizer.Data;
using WebOptimizer.Data.Fields;

namespace WebOptimizer.Net.Services.V1
{
	/// <summary>
	/// A partial Source class for custom implementations.
	/// </summary>
	public partial class Source
	{
		#region Public Properties

		/// <summary>
		/// Task is not serialized as a backing field here and is exposed to ISource through the
		/// explicit Task member.
		/// </summary>
		public Task Task { get; set; }

		#endregion
	}

	/// <summary>
	/// A partial SourceCollection class for custom implementations.
	/// </summary>
	public sealed partial class SourceCollection
	{
	}
}
