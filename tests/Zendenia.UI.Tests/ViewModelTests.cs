/*
 * Drives the Zendenia.UI view models with no window. Each test's constructor installs a fresh
 * SystemContext: its region manager keeps shown views in a dictionary, its dialogs answer every
 * message with a preset answer and run progress dialogs inline, and its MvvmCross dispatcher goes
 * through a presenter that builds a view, sets its view model and starts it. Tests navigate
 * through the Navigator class, read the shown view model from the "CenterContent" region, and
 * assert on navigation events and history, entity load and save steps, filter paging and deletion,
 * and progress-dialog completion or cancellation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform;
using Xunit;
using Zendenia.Business;
using Zendenia.Tasks;
using Zendenia.UI.Bootstrap;
using Zendenia.UI.Configuration;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Entities;
using Zendenia.UI.Messaging;
using Zendenia.UI.Navigation;
using Zendenia.UI.Presenters;
using Zendenia.UI.ViewModels;
using Zendenia.UI.Views;
using TaskStatus = Zendenia.Tasks.TaskStatus;

namespace Zendenia.UI.Tests
{
	/// <summary>
	/// Runs the view models in a headless host: the presenter, regions and dialogs that the WPF host
	/// would hand in, set up the way a host sets up Zendenia.UI.SystemContext.
	/// </summary>
	public class ViewModelTests
	{
		#region Host

		/// <summary>
		/// Keeps at most one view per region name, matched case-insensitively; ShowView replaces
		/// the view, and GetViews returns null rather than an empty array for a region that shows
		/// nothing. GetRegionContainer hands back the container it was given, so every region lands
		/// in this one dictionary whatever the container.
		/// </summary>
		internal class Regions : IRegionManager
		{
			public readonly Dictionary<string, object> Views = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			public object GetRegionContainer(object container, string regionName) { return container; }
			public object[] GetViews(object container, string regionName) { return this.Views.TryGetValue(regionName, out var view) ? new[] { view } : null; }
			public bool RemoveView(object container, string regionName) { this.Views.Remove(regionName); return true; }
			public bool ShowView(object container, string regionName, object view) { this.Views[regionName] = view; return true; }
			public bool CanShowView(object container, string regionName) { return true; }
		}

		/// <summary>
		/// Pairs a view with the view model it shows, so CurrentViewModel can read which view model
		/// a region holds.
		/// </summary>
		internal class View : ViewManager, IViewModelProvider
		{
			public IViewModel ViewModel { get; set; }
		}

		internal class Presenter : RegionPresenterBase, IMvxViewPresenter
		{
			public override object MainWindow { get { return this; } }
			public override void CloseApplication() { }
			/// <summary>
			/// Builds the view model through its parameterless constructor and starts it before
			/// returning the view. The cast to IViewModel requires every requested type to
			/// implement both interfaces.
			/// </summary>
			public override object CreateView(MvxViewModelRequest request)
			{
				var viewModel = (IMvxViewModel)Activator.CreateInstance(request.ViewModelType);
				var view = new View() { ViewModel = (IViewModel)viewModel };
				viewModel.Start();
				return view;
			}
		}

		internal class Dialogs : IMessageDialog, IProgressDialog
		{
			public string Answer = "Yes";
			public readonly List<MessageContext> Messages = new List<MessageContext>();
			public ProgressControlViewModel Progress;
			public bool ProgressClosed;

			public Task ShowMessageAsync(MessageContext message)
			{
				this.Messages.Add(message);
				// Picks the option whose id equals Answer ("Yes" unless a test changes it), which
				// is how tests accept or refuse a confirmation.
				message.Answers.Add(message.MessageOptions.Find(this.Answer));
				return Task.FromResult(true);
			}
			/// <summary>
			/// Does not finish until ExecuteAsync has run the context's tasks, so awaiting
			/// ShowProgressDialogAsync waits for them. Progress is assigned before the first await,
			/// which lets a test grab it while the dialog is still running.
			/// </summary>
			public async Task ShowDialogAsync(ProgressDialogContext context)
			{
				this.Progress = new ProgressControlViewModel();
				this.Progress.CloseSelected += (sender, e) => this.ProgressClosed = true;
				this.Progress.Initialize(context);
				await this.Progress.ExecuteAsync(context);
			}
		}

		internal class Navigator : AppStartBase
		{
			/// <summary>
			/// Opens on FirstViewModel; Show always targets the "CenterContent" region, and Do
			/// forwards a history action through ChangePresentation.
			/// </summary>
			public override void Start(object hint) { this.Show<FirstViewModel>(); }
			public void Show<TViewModel>() where TViewModel : IMvxViewModel { this.ShowViewModel<TViewModel>((object)null, true, "CenterContent"); }
			public void Do(ViewModelActionType type) { this.ChangePresentation(type); }
		}

		internal class MainWindowViewModel : MainWindowViewModelBase { }
		internal class FirstViewModel : ViewModelBase { }
		internal class SecondViewModel : ViewModelBase { }

		internal class TimeItemViewModel : EntityViewModelBase<TimeItem>
		{
			/// <summary>
			/// Static, so it is shared by every instance and every test; the entity test clears it
			/// before use.
			/// </summary>
			public static readonly List<string> Steps = new List<string>();
			protected override string ViewModelResource { get { return "TimeItem"; } }
			protected override Task StartAsync() { return this.DoLoadAsync(); }
			/// <summary>
			/// The loaded item has its changes accepted, so a freshly loaded view model is not
			/// savable until the entity is edited.
			/// </summary>
			protected override Task<TimeItem> LoadItemAsync()
			{
				var item = new TimeItem() { Name = "Loaded" };
				item.AcceptChanges();
				return Task.FromResult(item);
			}
			/// <summary>
			/// Records the name, then returns a copy with its changes accepted; after a save the
			/// active entity is expected not to be dirty.
			/// </summary>
			protected override Task<TimeItem> SaveItemAsync(TimeItem item)
			{
				Steps.Add("save " + item.Name);
				var saved = item.Copy();
				saved.AcceptChanges();
				return Task.FromResult(saved);
			}
			protected override void OnBeforeSaveItem(DataPortalContext<TimeItem, TimeItem> dataPortalContext)
			{
				// Marking the save Skipped means SaveItemAsync is not reached: the "Vetoed" save
				// adds "UpdateItems Skipped" but no "save Vetoed", and the view model stays
				// savable.
				if (dataPortalContext.OperationContext.Name == "Vetoed")
					dataPortalContext.Result = DataPortalResult.Skipped;
			}
			/// <summary>
			/// Each entry is the action and its result, such as "GetItems Ok" or "UpdateItems
			/// Skipped".
			/// </summary>
			protected override void OnAfterLoadItem(DataPortalContext<TimeItem, TimeItem> dataPortalContext) { Steps.Add(dataPortalContext.Action + " " + dataPortalContext.Result); }
			protected override void OnAfterSaveItem(DataPortalContext<TimeItem, TimeItem> dataPortalContext) { Steps.Add(dataPortalContext.Action + " " + dataPortalContext.Result); }
		}

		internal class TimeItemFilterViewModel : FilterControlViewModelBase<TimeItemCollection, TimeItem, FilterParameter>
		{
			public readonly List<string> Names = Enumerable.Range(1, 7).Select(o => "Item " + o).ToList();
			protected override Task<TimeItemCollection> GetItemsAsync()
			{
				var items = new TimeItemCollection() { TotalRowCount = this.Names.Count };
				// A null text filter becomes "", which every name contains. With 7 names, page
				// size 3 and page 3, the query skips (3 - 1) * 3 = 6 names and takes 3, leaving
				// only "Item 7". TotalRowCount counts all names, not the filtered ones.
				foreach (var name in this.Names.Where(o => o.Contains(this.FilterParameter.TextFilter ?? "")).Skip((this.PageItem.CurrentPage - 1) * this.PageItem.PageSize).Take(this.PageItem.PageSize))
					items.AddOrUpdate(name, "Item", name, DateTime.UtcNow);
				return Task.FromResult(items);
			}
			protected override Task<long> DeleteItemsAsync()
			{
				// Removes each name equal to the Id of a selected item and reports how many went.
				return Task.FromResult((long)this.Names.RemoveAll(o => this.SelectedItems.Any(p => p.Id == o)));
			}
		}

		/// <summary>
		/// A view as the WPF ones are: its ViewModel property has the type of its view model.
		/// </summary>
		internal class SecondView : IMvxView
		{
			public SecondViewModel ViewModel { get; set; }
			/// <summary>
			/// The explicit interface member casts on set, so assigning a view model of another
			/// type throws InvalidCastException.
			/// </summary>
			IMvxViewModel IMvxView.ViewModel { get { return this.ViewModel; } set { this.ViewModel = (SecondViewModel)value; } }
		}

		private readonly Regions _Regions = new Regions();
		private readonly Dialogs _Dialogs = new Dialogs();

		/// <summary>
		/// xUnit builds a new instance for each test, so every test starts with a fresh
		/// SystemContext, regions and dialogs; the one Dialogs object fills three of the
		/// DialogManager's slots.
		/// </summary>
		public ViewModelTests()
		{
			SystemContext.Current = new SystemContext()
			{
				ApplicationManager = new ApplicationManager(),
				NavigationManager = new NavigationManager(),
				ConfigurationContext = new ConfigurationContext(_Regions),
				DialogManager = new DialogManager(null, null, _Dialogs, _Dialogs, null, _Dialogs, null)
			};
			new MessengerPluginBootstrap().Run();
			// Routes ShowViewModel and ChangePresentation calls to the Presenter, which places
			// views into _Regions.
			Mvx.RegisterSingleton<IMvxViewDispatcher>(new MvxViewDispatcher(new Presenter(), null));
			EventManager.IsEnabled = true;
		}

		private object CurrentViewModel
		{
			// Throws KeyNotFoundException if nothing has been shown in "CenterContent" yet.
			get { return ((View)_Regions.Views["CenterContent"]).ViewModel; }
		}

		#endregion

		[Fact]
		public void StartedAppShowsRegionViewsAlongTheHistoryBackForwardAndRefresh()
		{
			var events = new List<NavigationEventType>();
			var navigator = new Navigator();
			var navigation = SystemContext.Current.NavigationManager;

			var window = new MainWindowViewModel();
			window.Start();
			using (EventManager.Subscribe<NavigationMessage>(o => events.Add(o.NavigationEventType)))
			{
				navigator.Start();
				// IsNotBusyAndStarted is checked only after SetupCompleted has been set.
				SystemContext.Current.ApplicationManager.SetupCompleted = true;
				Assert.True(window.IsNotBusyAndStarted);
				var first = (ViewModelBase)this.CurrentViewModel;
				Assert.IsType<FirstViewModel>(first);
				Assert.Equal("CenterContent", first.ViewModelRegionName);
				navigator.Show<SecondViewModel>();
				var second = (ViewModelBase)this.CurrentViewModel;
				Assert.IsType<SecondViewModel>(second);
				// The replaced view model no longer has a view.
				Assert.Null(first.ViewModelView);

				navigator.Do(ViewModelActionType.GoBack);
				Assert.IsType<FirstViewModel>(this.CurrentViewModel);
				// Going back shows a new FirstViewModel instance, not the one shown first.
				Assert.NotSame(first, this.CurrentViewModel);
				Assert.True(navigation.CanGoForward);
				navigator.Do(ViewModelActionType.GoForward);
				Assert.IsType<SecondViewModel>(this.CurrentViewModel);
				var shown = this.CurrentViewModel;
				navigator.Do(ViewModelActionType.Refresh);
				Assert.IsType<SecondViewModel>(this.CurrentViewModel);
				Assert.NotSame(shown, this.CurrentViewModel);
				// Going forward from the last step and GoToPosition are not expected to add any
				// event.
				navigator.Do(ViewModelActionType.GoForward);
				navigator.Do(ViewModelActionType.GoToPosition);
			}
			Assert.Equal(2, navigation.HistoryItemCount);
			Assert.False(navigation.CanGoForward);
			// Two AddedHistoryItem from the two Show calls, then three Navigated from GoBack,
			// GoForward and Refresh.
			Assert.Equal(new[] { NavigationEventType.AddedHistoryItem, NavigationEventType.AddedHistoryItem, NavigationEventType.Navigated, NavigationEventType.Navigated, NavigationEventType.Navigated }, events.ToArray());
			// Removing the current last step makes the step before it current.
			navigation.RemoveLastHistoryItem();
			// With two history items, removing the last one leaves item 0 as the current one.
			Assert.Same(navigation.GetHistoryItem(0), navigation.CurrentHistoryItem);
		}

		[Fact]
		public void EntityIsLoadedSavedAndSavedOnExitWhenTheAnswerIsYes()
		{
			var navigator = new Navigator();
			TimeItemViewModel.Steps.Clear();

			navigator.Show<TimeItemViewModel>();
			var viewModel = (TimeItemViewModel)this.CurrentViewModel;
			Assert.Equal("Loaded", viewModel.ActiveEntity.Name);
			Assert.False(viewModel.IsSavable);
			viewModel.ActiveEntity.Name = "Edited";
			Assert.True(viewModel.IsSavable);
			viewModel.DoSaveAsync().Wait();
			Assert.False(viewModel.IsSavable);
			Assert.False(viewModel.ActiveEntity.DataRowStateIsDirty);
			viewModel.ActiveEntity.Name = "Vetoed";
			viewModel.DoSaveAsync().Wait();
			Assert.True(viewModel.IsSavable);

			// Leaving the view that still holds the unsaved "Vetoed" name asks a question;
			// answering "No" leaves without saving, so no "save Vetoed" step appears.
			_Dialogs.Answer = "No";
			navigator.Show<FirstViewModel>();
			// Going back loads a new view model, adding the second "GetItems Ok".
			navigator.Do(ViewModelActionType.GoBack);
			viewModel = (TimeItemViewModel)this.CurrentViewModel;
			viewModel.ActiveEntity.Name = "Leaving";
			_Dialogs.Answer = "Yes";
			// Leaving now with "Yes" saves "Leaving". That second question is Messages[1], titled
			// with ViewUnloadingTitle.
			navigator.Do(ViewModelActionType.GoForward);

			Assert.Equal(new[] { "GetItems Ok", "save Edited", "UpdateItems Ok", "UpdateItems Skipped", "GetItems Ok", "save Leaving", "UpdateItems Ok" }, TimeItemViewModel.Steps);
			Assert.Equal(2, _Dialogs.Messages.Count);
			Assert.Equal(Zendenia.Resources.ResourceKeyManager.Current.ViewUnloadingTitle, _Dialogs.Messages[1].Title);
		}

		[Fact]
		public void FilterPagesAndDeletesSelectedItemsOnlyWhenConfirmed()
		{
			var viewModel = new TimeItemFilterViewModel();
			viewModel.PageItem.PageSize = 3;
			viewModel.InitializeAsync(new FilterParameter() { PreloadList = true }).Wait();
			Assert.Equal(7, viewModel.PageItem.TotalRowCount);
			// 7 rows at 3 per page give 3 pages, the last holding one row.
			Assert.Equal(3, viewModel.PageItem.PageCount);

			viewModel.PageItem.CurrentPage = 3;
			viewModel.PageChangedAsync().Wait();
			Assert.Equal(new[] { "Item 7" }, viewModel.Items.Select(o => o.Name));

			viewModel.SelectedItems.Add(viewModel.Items[0]);
			// AllowDelete is still false, so no confirmation is shown and nothing is deleted.
			viewModel.DeleteAsync().Wait();
			Assert.Empty(_Dialogs.Messages);
			viewModel.FilterParameter.AllowDelete = true;
			_Dialogs.Answer = "No";
			// Refused with "No": the first confirmation, and all 7 names remain.
			viewModel.DeleteAsync().Wait();
			Assert.Equal(7, viewModel.Names.Count);
			_Dialogs.Answer = "Yes";
			// Confirmed: the second message, after which the reloaded count is 6 and "Item 7" is
			// gone.
			viewModel.DeleteAsync().Wait();
			Assert.Equal(2, _Dialogs.Messages.Count);
			Assert.Equal(6, viewModel.PageItem.TotalRowCount);
			Assert.DoesNotContain("Item 7", viewModel.Names);
		}

		[Fact]
		public void ResetFilterClearsTheTextFilterAndLoadsTheFirstPage()
		{
			var viewModel = new TimeItemFilterViewModel();
			viewModel.PageItem.PageSize = 3;
			viewModel.InitializeAsync(new FilterParameter() { PreloadList = true }).Wait();
			viewModel.PageItem.CurrentPage = 3;
			viewModel.FilterParameter.TextFilter = "Item 1";

			// The "Item 1" filter and page 3 would together match nothing; resetting clears the
			// text and returns to page 1, giving the first three names.
			viewModel.ResetFilterCommand.Execute(null);
			Assert.Equal(new[] { "Item 1", "Item 2", "Item 3" }, viewModel.Items.Select(o => o.Name));
		}

		[Fact]
		public void FolderViewFinderFindsTheViewWhoseViewModelPropertyHasTheViewModelsType()
		{
			Assert.Equal(typeof(SecondView), new FolderViewFinder().GetViewType(typeof(SecondViewModel)));
		}

		[Fact]
		public void ACopiedMessageKeepsItsDefaultAndCancelOptions()
		{
			var copy = MessageContext.NewYesNoCancelMessageContext("Save", "Save changes?", MessageType.Question, false).Copy();

			// Id of the default option and of the cancel option after Copy.
			Assert.Equal(("No", "Cancel"), (copy.MessageOptions.DefaultMessageOption?.Id, copy.MessageOptions.CancelMessageOption?.Id));
		}

		[Fact]
		public async Task ProgressDialogRunsMonitoredTasksToTheEndOrUntilCancelled()
		{
			var context = ProgressDialogContext.NewProgressDialogContext("Waiting");
			context.Tasks.AddRange(new IMonitoredTask[] { new DelayTask(20, "first"), new DelayTask(20, "second") });
			// Two 20 ms tasks run to the end; progress reaches 100 and the dialog closes itself.
			await SystemContext.Current.DialogManager.ShowProgressDialogAsync(context);
			Assert.Equal(TaskStatus.RanToCompletion, context.Status);
			Assert.Equal(100, _Dialogs.Progress.MonitoredTaskItem.Progress);
			Assert.True(_Dialogs.ProgressClosed);

			context = ProgressDialogContext.NewProgressDialogContext("Waiting");
			context.Tasks.Add(new DelayTask(1000, "slow"));
			// Not awaited yet, so the 1000 ms task is still running while the progress view model
			// is read.
			var running = SystemContext.Current.DialogManager.ShowProgressDialogAsync(context);
			var progress = _Dialogs.Progress;
			_Dialogs.ProgressClosed = false;
			Assert.Equal("Cancel", progress.ActionCaption);
			// While running, the action is Cancel; the first call cancels the task, and the dialog
			// stays open with the description "Canceled".
			await progress.ActionAsync();
			await running;
			Assert.Equal(TaskStatus.Canceled, context.Status);
			Assert.Equal("Canceled", progress.MonitoredTaskItem.Description);
			Assert.False(_Dialogs.ProgressClosed);
			// Once the task has stopped, the same action closes the dialog.
			await progress.ActionAsync();
			Assert.True(_Dialogs.ProgressClosed);
		}
	}
}
