/*
 * Declares asynchronous execution of either a single work item or a sequence of them.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Zendenia.Workflow
{
	public interface IWorkItemManager
	{
		Task ExecuteAsync(IWorkItem item);
		Task ExecuteAsync(IEnumerable<IWorkItem> items);
	}
}
