using System.Threading.Tasks;

namespace Zendenia.UI.Views
{
	/// <summary>
	/// A view that is told about view events (created, unloading, unloaded, application closing).
	/// </summary>
	public interface IView
	{
		Task OnViewEventAsync(ViewEventArgs args);
	}
}
