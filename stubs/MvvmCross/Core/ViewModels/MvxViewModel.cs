// Stand-in for MvvmCross, written from its callers in this repository: view model, application and start contracts.
namespace MvvmCross.Core.ViewModels
{
	/// <summary>
	/// A view model; the view loader calls Start once it has created it.
	/// </summary>
	public interface IMvxViewModel
	{
		void Start();
	}

	public abstract class MvxViewModel : MvxNavigatingObject, IMvxViewModel
	{
		public virtual void Start()
		{
		}
	}

	/// <summary>
	/// The application object that the setup creates; its constructor registers the application's
	/// services, such as the IMvxAppStart.
	/// </summary>
	public abstract class MvxApplication
	{
	}

	/// <summary>
	/// Shows the first view models once the setup has finished.
	/// </summary>
	public interface IMvxAppStart
	{
		void Start(object hint = null);
	}
}
