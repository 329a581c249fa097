using Zendenia;
using Zendenia.Data;
using WebOptimizer.Data;
using WebOptimizer.Data.Fields;

namespace WebOptimizer.Net.Services.V1
{
	/// <summary>
	/// A partial Task class for custom implementations.
	/// </summary>
	public partial class Task
	{
		#region Public Properties

		/// <summary>
		/// Null is possible, and ExecuteTaskJob treats a null Sources as a reason to skip the task.
		/// </summary>
		public SourceCollection Sources { get; set; }

		#endregion
	}

	/// <summary>
	/// A partial TaskCollection class for custom implementations.
	/// </summary>
	public sealed partial class TaskCollection
	{
	}
}
