using System.Threading.Tasks;

namespace Zendenia.Workflow
{
	/// <summary>
	/// Base of work items: Settings holds the work to do and Result what it gave.
	/// </summary>
	public abstract class WorkItemBase : IWorkItem
	{
		public virtual string Settings { get; set; }
		public string Result { get; set; }

		/// <summary>
		/// Any work item may execute unless a derived item says otherwise.
		/// </summary>
		public virtual Task<bool> CanExecute()
		{
			return Task.FromResult(true);
		}
		public abstract Task ExecuteAsync();
	}
}
