/*
 * Lists Source entities as a SourceCollection, naming its resource after the Source domain object
 * and getting new items from the current resource manager.
 */
#region Using Directives

using System.Threading.Tasks;
using WebOptimizer.UI.Entities;

#endregion

namespace WebOptimizer.UI.ViewModels
{
	#region Documentation

	/// <summary>
	/// Provides properties and methods for the SourceCollectionDetail view model.
	/// </summary>

	#endregion

	public class SourceCollectionViewModel : WebOptimizer.UI.ViewModels.Core.EntityListViewModelBase<SourceCollection, Source>
	{
		#region Properties

		protected override string ViewModelResource { get { return WebOptimizer.Data.Model.DomainObject.Source.ToString(); } }

		#endregion

		#region Methods

		protected override Task<Source> GetNewItemAsync()
		{
			// Creation is synchronous, so the new item is returned as an already completed task.
			var entity = Entities.Model.ResourceManager.Current.CreateSource(null);
			return System.Threading.Tasks.Task.FromResult(entity);
		}

		#endregion
	}
}
