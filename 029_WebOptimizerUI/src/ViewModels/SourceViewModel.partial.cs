namespace WebOptimizer.UI.ViewModels
{
	#region Documentation

	/// <summary>
	/// Provides properties and methods for the SourceDetail view model.
	/// </summary>

	#endregion

	public class SourceViewModel : WebOptimizer.UI.ViewModels.Core.EntityViewModelBase<WebOptimizer.UI.Entities.Source>
	{
		#region Properties

		protected override string ViewModelResource { get { return WebOptimizer.Data.Model.DomainObject.Source.ToString(); } }

		#endregion
	}
}
