// Stand-in for MvvmCross, written from its callers in this repository: the start-up sequence that a platform setup runs.
using System;
using System.Linq;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Core.Platform
{
	/// <summary>
	/// Registers the view dispatcher and the views container (mapped from the views of the
	/// setup's assembly), runs the bootstrap actions of that assembly (the plug-ins) and then
	/// creates the application, whose constructor registers its IMvxAppStart.
	/// </summary>
	public abstract class MvxSetup
	{
		#region Protected Methods

		protected abstract MvxApplication CreateApp();

		protected abstract IMvxViewDispatcher CreateViewDispatcher();

		#endregion
		#region Public Methods

		public virtual void Initialize()
		{
			var types = this.GetType().Assembly.GetTypes().Where(o => o.IsClass && !o.IsAbstract && !o.ContainsGenericParameters).ToArray();
			var viewsContainer = new MvxViewsContainer();

			Mvx.RegisterSingleton<IMvxViewDispatcher>(this.CreateViewDispatcher());
			foreach (var viewType in types.Where(o => typeof(IMvxView).IsAssignableFrom(o)))
			{
				var viewModelType = viewType.GetProperties().Where(o => o.Name == "ViewModel").Select(o => o.PropertyType).FirstOrDefault(o => o != typeof(IMvxViewModel));
				if (viewModelType != null)
					viewsContainer.Add(viewModelType, viewType);
			}
			Mvx.RegisterSingleton<IMvxViewsContainer>(viewsContainer);
			foreach (var actionType in types.Where(o => typeof(IMvxBootstrapAction).IsAssignableFrom(o)))
				((IMvxBootstrapAction)Activator.CreateInstance(actionType)).Run();
			this.CreateApp();
		}

		#endregion
	}
}
