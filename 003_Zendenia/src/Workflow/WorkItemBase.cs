using System.Threading.Tasks;

namespace Zendenia.Workflow
{
	/// <summary>
	/// Base of the work items: Settings and Result are kept as given, an item may always execute,
	/// and each item supplies its own execution.
	/// </summary>
	public abstract class WorkItemBase : IWorkItem
	{
		#region Public Properties

		public virtual string Result { get; set; }
		public virtual string Settings { get; set; }

		#endregion

		#region Public Methods

		public virtual Task<bool> CanExecute()
		{
			return Task.FromResult(true);
		}
		public abstract Task ExecuteAsync();

		#endregion
	}
}
