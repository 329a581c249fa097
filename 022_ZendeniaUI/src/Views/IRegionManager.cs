namespace Zendenia.UI.Views
{
	/// <summary>
	/// Finds, shows and removes the views of the named regions within a container control.
	/// </summary>
	public interface IRegionManager
	{
		object GetRegionContainer(object container, string regionName);
		object[] GetViews(object container, string regionName);
		bool RemoveView(object container, string regionName);
		bool ShowView(object container, string regionName, object view);
		bool CanShowView(object container, string regionName);
	}
}
