/*
 * Hosts a WebView browser that shows a page from a request message, an address or raw HTML. The
 * content arrives either through InitializeContext or through the bound dependency properties,
 * whose changes OnPropertyChanged turns into navigations. The view model set through ViewModel
 * raises CloseSelected, which the control relays with itself as sender. Between Loaded and
 * Unloaded it follows the dialog manager and the parent window's view model. Through
 * WebBrowserManager it hides the browser while a dialog opens or the parent is busy, and shows it
 * again afterwards.
 */
using Zendenia.UI.Dialogs;
using Zendenia.UI.Messaging;
using Zendenia.UI.ViewModels;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Zendenia.UI.Wpf.Controls
{
	public partial class WebControl : System.Windows.Controls.UserControl
	{
		#region Constructors

		/// <summary>
		/// WebBrowserManager wraps WebView, so it is built only after InitializeComponent has
		/// created the named elements.
		/// </summary>
		public WebControl()
		{
			this.InitializeComponent();
			this.WebBrowserManager = new WebBrowserManager(this.WebView);
		}

		#endregion



		#region Dependency Properties

		/// <summary>
		/// Margin defaults to 0 on the left and 8 on the top, right and bottom; OnPropertyChanged
		/// has no branch for this property.
		/// </summary>
		public static readonly DependencyProperty ButtonMarginProperty = DependencyProperty.Register(nameof(ButtonMargin), typeof(Thickness), typeof(WebControl), new FrameworkPropertyMetadata(new Thickness(0, 8, 8, 8), FrameworkPropertyMetadataOptions.None, null, null, false, System.Windows.Data.UpdateSourceTrigger.PropertyChanged));
		/// <summary>
		/// With no metadata the default is Visible, and ButtonControl follows this value only once
		/// it changes.
		/// </summary>
		public static readonly DependencyProperty ButtonVisibilityProperty = DependencyProperty.Register(nameof(ButtonVisibility), typeof(Visibility), typeof(WebControl));
		public static readonly DependencyProperty HtmlSourceProperty = DependencyProperty.Register(nameof(HtmlSource), typeof(string), typeof(WebControl));
		public static readonly DependencyProperty HtmlTextProperty = DependencyProperty.Register(nameof(HtmlText), typeof(string), typeof(WebControl));
		public static readonly DependencyProperty HttpRequestMessageProperty = DependencyProperty.Register(nameof(HttpRequestMessage), typeof(Zendenia.Net.HttpRequestMessage), typeof(WebControl));

		#endregion



		#region Public Properties

		public System.Windows.Thickness ButtonMargin
		{
			get { return (Thickness)GetValue(ButtonMarginProperty); }
			set { SetValue(ButtonMarginProperty, value); }
		}

		public System.Windows.Visibility ButtonVisibility
		{
			get { return (Visibility)GetValue(ButtonVisibilityProperty); }
			set { SetValue(ButtonVisibilityProperty, value); }
		}

		public string HtmlSource
		{
			get { return (string)GetValue(HtmlSourceProperty); }
			set { SetValue(HtmlSourceProperty, value); }
		}

		public string HtmlText
		{
			get { return (string)GetValue(HtmlTextProperty); }
			set { SetValue(HtmlTextProperty, value); }
		}

		public Zendenia.Net.HttpRequestMessage HttpRequestMessage
		{
			get { return (Zendenia.Net.HttpRequestMessage)GetValue(HttpRequestMessageProperty); }
			set { SetValue(HttpRequestMessageProperty, value); }
		}

		/// <summary>
		/// The getter yields null when DataContext holds any other type. The setter detaches the
		/// old view model's close handler before swapping, so a replaced view model no longer
		/// closes this control.
		/// </summary>
		public Zendenia.UI.ViewModels.WebControlViewModel ViewModel
		{
			get { return this.DataContext as WebControlViewModel; }
			set
			{
				var temp = this.DataContext as WebControlViewModel;
				if (temp != null)
					temp.CloseSelected -= OnCloseSelected;
				this.DataContext = value;
				if (value != null)
					value.CloseSelected += OnCloseSelected;
			}
		}

		#endregion



		#region Public Methods

		/// <summary>
		/// Always installs a fresh view model. A nonblank request address wins over HtmlText, and
		/// the header text gets a trailing CRLF before it is passed to the browser; with neither
		/// set, nothing loads.
		/// </summary>
		public void InitializeContext(Zendenia.UI.Dialogs.WebDialogContext context)
		{
			if (context == null)
				throw new ArgumentNullException(nameof(context));
			var viewModel = new WebControlViewModel();
			this.ViewModel = viewModel;
			if (!string.IsNullOrWhiteSpace(context.RequestMessage?.WebAddress))
			{
				if (context.RequestMessage.Headers != null)
					this.WebView.Navigate(new Uri(context.RequestMessage.WebAddress), null, null, context.RequestMessage.Headers.ToString() + "\r\n");
				else
					this.WebView.Navigate(new Uri(context.RequestMessage.WebAddress));
			}
			else if (!string.IsNullOrWhiteSpace(context.HtmlText))
				this.WebView.NavigateToString(context.HtmlText);
		}

		#endregion



		#region Protected Methods

		/// <summary>
		/// Null or empty values are skipped, so clearing a property leaves the last page shown. Any
		/// other text reaches new Uri, which throws on a relative address.
		/// </summary>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);
			if (e.Property == ButtonVisibilityProperty)
				this.ButtonControl.Visibility = this.ButtonVisibility;
			else if (e.Property == HtmlSourceProperty)
			{
				if (!string.IsNullOrEmpty(this.HtmlSource))
					this.WebView.Navigate(new Uri(this.HtmlSource));
			}
			else if (e.Property == HtmlTextProperty)
			{
				if (!string.IsNullOrEmpty(this.HtmlText))
					this.WebView.NavigateToString(this.HtmlText);
			}
			else if (e.Property == HttpRequestMessageProperty)
			{
				if (!string.IsNullOrEmpty(this.HttpRequestMessage?.WebAddress))
				{
					if (this.HttpRequestMessage.Headers != null)
						this.WebView.Navigate(new Uri(this.HttpRequestMessage.WebAddress), null, null, this.HttpRequestMessage.Headers.ToString() + "\r\n");
					else
						this.WebView.Navigate(new Uri(this.HttpRequestMessage.WebAddress));
				}
			}
		}

		#endregion



		#region Private Properties

		/// <summary>
		/// Created in the constructor. ParentControl is set on Loaded from the window's view model
		/// and cleared on Unloaded.
		/// </summary>
		private WebBrowserManager WebBrowserManager { get; set; }
		private Zendenia.UI.ViewModels.ControlViewModelBase ParentControl { get; set; }

		#endregion



		#region Events

		/// <summary>
		/// The overloads fill in EventArgs.Empty and this control as sender; with no subscribers
		/// nothing happens.
		/// </summary>
		public event System.EventHandler CloseSelected;
		private void OnCloseSelected()
		{
			this.OnCloseSelected(EventArgs.Empty);
		}
		private void OnCloseSelected(EventArgs args)
		{
			this.OnCloseSelected(this, args);
		}
		private void OnCloseSelected(object sender, EventArgs args)
		{
			this.CloseSelected?.Invoke(sender, args);
		}

		#endregion



		#region Control Event Handlers

		/// <summary>
		/// The dialog manager is looked up at load time, so if none exists then, dialogs never hide
		/// the browser. Without a window, or without a ControlViewModelBase as its DataContext,
		/// busy changes are not tracked.
		/// </summary>
		private void WebView_Loaded(object sender, RoutedEventArgs e)
		{
			if (Zendenia.UI.SystemContext.Current.DialogManager != null)
			{
				Zendenia.UI.SystemContext.Current.DialogManager.DialogOpening += DialogManager_DialogOpening;
				Zendenia.UI.SystemContext.Current.DialogManager.DialogClosing += DialogManager_DialogClosing;
			}
			var win = WindowManager.GetWindow(this);
			this.ParentControl = win?.DataContext as ControlViewModelBase;
			if (this.ParentControl != null)
				this.ParentControl.IsBusyChanged += ParentControl_IsBusyChanged;
		}

		/// <summary>
		/// Mirrors Loaded so that a reload does not stack a second handler on each source.
		/// </summary>
		private void WebView_Unloaded(object sender, RoutedEventArgs e)
		{
			if (Zendenia.UI.SystemContext.Current.DialogManager != null)
			{
				Zendenia.UI.SystemContext.Current.DialogManager.DialogOpening -= DialogManager_DialogOpening;
				Zendenia.UI.SystemContext.Current.DialogManager.DialogClosing -= DialogManager_DialogClosing;
			}
			if (this.ParentControl != null)
			{
				this.ParentControl.IsBusyChanged -= ParentControl_IsBusyChanged;
				this.ParentControl = null;
			}
		}

		private void DialogManager_DialogOpening(object sender, DialogEventArgs e)
		{
			this.WebBrowserManager.Hide();
		}

		private void DialogManager_DialogClosing(object sender, DialogEventArgs e)
		{
			this.WebBrowserManager.Show();
		}

		/// <summary>
		/// Busy and dialog events drive the same manager, so whichever arrives last decides whether
		/// the browser shows.
		/// </summary>
		private void ParentControl_IsBusyChanged(object sender, BusyChangedEventArgs e)
		{
			if (e.IsBusy)
				this.WebBrowserManager.Hide();
			else
				this.WebBrowserManager.Show();
		}

		#endregion
	}
}
