/*
 * Describes a unit of work that carries string settings and a string result, with an asynchronous
 * check before it runs.
 */
using System.Threading.Tasks;

namespace Zendenia.Workflow
{
	public interface IWorkItem
	{
		string Result { get; set; }
		string Settings { get; set; }

		Task<bool> CanExecute();
		Task ExecuteAsync();
	}
}
