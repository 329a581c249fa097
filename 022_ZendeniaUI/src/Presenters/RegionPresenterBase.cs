/*
 * Base for presenters that show MvvmCross view-model requests in named regions of a main window
 * supplied by the subclass. Show finds the region from the request's presentation values and asks
 * the configured regions to display it. On success it records the request as a HistoryRegionItem
 * with the navigation manager; on failure it logs the error and shows an error dialog.
 * ChangePresentation maps presentation hints to navigation moves, to showing the last request
 * again, to closing the application or to removing a view.
 */
using System;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Zendenia.Logging;
using Zendenia.Serialization;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Navigation;
using Zendenia.UI.ViewModels;
using Zendenia.UI.Views;

namespace Zendenia.UI.Presenters
{
   public abstract class RegionPresenterBase : IViewFactory
   {
      #region Private

      private LogManager _LogManager;

      #endregion

      #region Public

      public abstract object MainWindow { get; }
      /// <summary>
      /// A manager set explicitly wins; otherwise the system context's manager is read on each
      /// access.
      /// </summary>
      public LogManager LogManager
      {
         get
         {
            if (_LogManager != null) return _LogManager;
            return Zendenia.SystemContext.Current.LogManager;
         }
         set { _LogManager = value; }
      }

      /// <summary>
      /// Does nothing by default; a subclass may override it to register hint handlers.
      /// </summary>
      public virtual void AddPresentationHintHandler<THint>(Func<THint, bool> action) where THint : MvxPresentationHint
      {
      }

      public abstract void CloseApplication();

      public async void ChangePresentation(MvxPresentationHint hint)
      {
         // A standard close hint is handled as a step back in history.
         if (hint is MvxClosePresentationHint)
         {
            SystemContext.Current.NavigationManager.GoBack();
            return;
         }

         var presentationHint = hint as PresentationHint;
         if (presentationHint == null) return;

         switch (presentationHint.ActionType)
         {
            case ViewModelActionType.GoBack:
               SystemContext.Current.NavigationManager.GoBack();
               break;
            case ViewModelActionType.GoForward:
               SystemContext.Current.NavigationManager.GoForward();
               break;
            case ViewModelActionType.GoToPosition:
               // The context string is converted with -1 as the argument, and the history refuses
               // an index of -1.
               SystemContext.Current.NavigationManager.GoToPosition(presentationHint.Context.ToInt32(-1));
               break;
            case ViewModelActionType.GoToPreviousRequest:
               // Shows again the request most recently passed to Show.
               PresentationManager.ShowViewModel(LastRequest);
               break;
            case ViewModelActionType.Refresh:
               SystemContext.Current.NavigationManager.Refresh();
               break;
            case ViewModelActionType.CloseApplication:
               CloseApplication();
               break;
            case ViewModelActionType.CloseView:
               await SystemContext.Current.ConfigurationContext.Regions.RemoveViewAsync(MainWindow, presentationHint.Context);
               break;
         }
      }
      public async void Show(MvxViewModelRequest request)
      {
         string regionName;
         Exception exception = null;
         Zendenia.UI.Views.Region region = null;

         if (request == null) throw new ArgumentNullException("request");
         regionName = Region.GetRegionName(request.PresentationValues);
         // Stored before the view is shown, so a request that fails still becomes the one
         // GoToPreviousRequest repeats.
         LastRequest = request;

         try
         {
            region = await SystemContext.Current.ConfigurationContext.Regions.ShowViewAsync(MainWindow, regionName, this, request);
         }
         catch (Exception ex)
         {
            exception = ex;
         }

         // The region is reset after reporting the error, so the failed request is not recorded in
         // history.
         if (exception != null)
         {
            await LogAsync(exception);
            await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(exception);
            region = null;
         }

         if (region != null)
         {
            if (Zendenia.UI.Navigation.NavigationManager.AddToHistory(request.PresentationValues))
            {
               // Stores the name of the region that was returned, not the name read from the
               // presentation values.
               var viewModelSource = new HistoryRegionItem { Request = request, RegionName = region.Name };
               SystemContext.Current.NavigationManager.AddHistoryItem(viewModelSource);
            }
         }
      }

      #endregion

      #region Private

      private MvxViewModelRequest LastRequest { get; set; }

      #endregion

      #region Abstract

      public abstract object CreateView(MvxViewModelRequest request);

      #endregion

      #region Private

      /// <summary>
      /// Skips logging when neither a set manager nor the context's manager exists.
      /// </summary>
      private async Task LogAsync(Exception ex)
      {
         if (LogManager != null)
         {
            await LogManager.WriteAsync(ex, "Application");
         }
      }

      #endregion
   }
}
