/*
 * Ties the generic entity view model base to the Task entity and gives it the Task domain object's
 * string as its view model resource.
 */
using System.Threading.Tasks;

namespace WebOptimizer.UI.ViewModels
{
	/// <summary>
	/// Represents one row of Task
	/// </summary>
	public class TaskViewModel : WebOptimizer.UI.ViewModels.Core.EntityViewModelBase<Entities.Task>
	{
		#region Constructors

		public TaskViewModel()
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// The value is rebuilt from the Task domain object's ToString on every read rather than
		/// stored.
		/// </summary>
		protected override string ViewModelResource { get { return WebOptimizer.Data.Model.DomainObject.Task.ToString(); } }

		#endregion
	}
}
