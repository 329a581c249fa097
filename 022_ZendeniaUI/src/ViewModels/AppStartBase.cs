/*
 * Routes the parameterless MvvmCross start to the abstract Start, passing a null hint.
 */
using MvvmCross.Core.ViewModels;

namespace Zendenia.UI.ViewModels
{
	public abstract class AppStartBase : NavigatingObjectBase, IMvxAppStart
	{
		public abstract void Start(object hint);

		public void Start()
		{
			this.Start(null);
		}
	}
}
