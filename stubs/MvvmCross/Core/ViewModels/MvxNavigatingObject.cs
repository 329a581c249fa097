// Stand-in for MvvmCross, written from its callers in this repository: navigation requests sent to the view dispatcher.
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Core.Views;
using MvvmCross.Platform;

namespace MvvmCross.Core.ViewModels
{
	/// <summary>
	/// Asks the registered view dispatcher to show a view model or to change the presentation.
	/// Parameters given as an object travel as the text of its public readable properties.
	/// </summary>
	public abstract class MvxNavigatingObject : MvxNotifyPropertyChanged
	{
		#region Protected Methods

		protected bool ChangePresentation(MvxPresentationHint hint)
		{
			// Resolve throws when no view dispatcher is registered, unlike MvvmCross, which
			// returns false when it has no dispatcher.
			return Mvx.Resolve<IMvxViewDispatcher>().ChangePresentation(hint);
		}

		protected bool ShowViewModel<TViewModel>(object parameterValuesObject = null, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel
		{
			return this.ShowViewModel(typeof(TViewModel), parameterValuesObject, presentationBundle);
		}

		protected bool ShowViewModel<TViewModel>(IMvxBundle parameterBundle, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel
		{
			return this.ShowViewModel(typeof(TViewModel), parameterBundle, presentationBundle);
		}

		protected bool ShowViewModel<TViewModel>(IDictionary<string, string> parameterValues, IMvxBundle presentationBundle = null) where TViewModel : IMvxViewModel
		{
			return this.ShowViewModel(typeof(TViewModel), parameterValues, presentationBundle);
		}

		protected bool ShowViewModel(Type viewModelType, object parameterValuesObject = null, IMvxBundle presentationBundle = null)
		{
			IDictionary<string, string> parameterValues = null;

			if (parameterValuesObject != null)
				parameterValues = parameterValuesObject.GetType().GetProperties()
					.Where(o => o.CanRead && o.GetIndexParameters().Length == 0)
					.Select(o => new { o.Name, Value = o.GetValue(parameterValuesObject) })
					.Where(o => o.Value != null)
					.ToDictionary(o => o.Name, o => o.Value.ToString());
			return this.ShowViewModel(viewModelType, parameterValues, presentationBundle);
		}

		protected bool ShowViewModel(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle = null)
		{
			return this.ShowViewModel(viewModelType, parameterBundle == null ? null : parameterBundle.Data, presentationBundle);
		}

		protected bool ShowViewModel(Type viewModelType, IDictionary<string, string> parameterValues, IMvxBundle presentationBundle = null)
		{
			var request = new MvxViewModelRequest
			{
				ViewModelType = viewModelType,
				ParameterValues = parameterValues,
				PresentationValues = presentationBundle == null ? null : presentationBundle.Data
			};
			// As in ChangePresentation, a missing view dispatcher throws here, where MvvmCross
			// returns false.
			return Mvx.Resolve<IMvxViewDispatcher>().ShowViewModel(request);
		}

		#endregion
	}
}
