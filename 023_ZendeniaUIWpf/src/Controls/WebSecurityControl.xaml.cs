/*
 * Runs a log-on or log-off page in the WebView and closes once navigation reaches the context's
 * redirect address. InitializeContext stores one context, clears the other, builds the address
 * from the authentication client and navigates with a no-cache header. WebView_Navigating catches
 * the redirect, saves the response into the context, cancels the load and raises CloseSelected.
 * For log-off, a loaded page whose body reports being logged out also closes the control.
 */
using Zendenia.Logging;
using Zendenia.Serialization;
using Zendenia.UI.Dialogs;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace Zendenia.UI.Wpf.Controls
{
	public partial class WebSecurityControl : System.Windows.Controls.UserControl
	{
		#region Constructors

		/// <summary>
		/// Handlers are attached once here and read whichever context InitializeContext stored
		/// last.
		/// </summary>
		public WebSecurityControl()
		{
			this.InitializeComponent();
			this.WebView.Navigating += WebView_Navigating;
			this.WebView.LoadCompleted += this.WebView_LoadCompleted;
		}

		#endregion



		#region Public Properties

		private Zendenia.Logging.LogManager _LogManager = null;
		/// <summary>
		/// Reads through to the system log manager whenever none is assigned; assigning null
		/// restores that fallback.
		/// </summary>
		public Zendenia.Logging.LogManager LogManager
		{
			get { return _LogManager ?? Zendenia.SystemContext.Current.LogManager; }
			set { _LogManager = value; }
		}

		#endregion



		#region Public Methods

		/// <summary>
		/// LogOnContext is cleared so Navigating matches only the log-off redirect. The
		/// Cache-Control header asks the browser not to serve a cached copy.
		/// </summary>
		public void InitializeContext(Zendenia.UI.Dialogs.LogOffDialogContext context)
		{
			if (context == null)
				throw new ArgumentNullException(nameof(context));
			this.LogOnContext = null;
			this.LogOffContext = context;
			var tempAddress = Zendenia.SystemContext.Current.AuthenticationManager.GetAuthenticationClient(context.LogOffEndpoint).CreateLogOffAddress(context.IdentityToken, context.RedirectAddress);
			this.WebView.Navigate(new Uri(tempAddress), null, null, "Cache-Control: no-cache\r\n");
		}

		public void InitializeContext(Zendenia.UI.Dialogs.LogOnDialogContext context)
		{
			if (context == null)
				throw new ArgumentNullException(nameof(context));
			this.LogOnContext = context;
			this.LogOffContext = null;
			var tempAddress = Zendenia.SystemContext.Current.AuthenticationManager.GetAuthenticationClient(context.AuthorizeEndpoint).CreateAuthorizeAddress(context.ClientId, context.ResponseType, context.Scope, context.RedirectAddress, context.State, context.Nonce, context.LogOnHint, context.AuthenticationContextReferences, context.Prompt, context.ResponseMode, context.CodeChallenge, context.CodeChallengeMethod, context.AdditionalValues);
			this.WebView.Navigate(new Uri(tempAddress), null, null, "Cache-Control: no-cache\r\n");
		}

		/// <summary>
		/// Both overloads do nothing when no log manager exists, and they write under the
		/// Application category.
		/// </summary>
		public async Task LogAsync(Exception ex)
		{
			if (this.LogManager != null)
				await this.LogManager.WriteAsync(ex, "Application");
		}

		public async Task LogAsync(string title, string message, EventType severity)
		{
			if (this.LogManager != null)
				await this.LogManager.WriteAsync(title, message, "Application", severity);
		}

		#endregion



		#region Private Properties

		private Zendenia.UI.Dialogs.LogOffDialogContext LogOffContext { get; set; }
		private Zendenia.UI.Dialogs.LogOnDialogContext LogOnContext { get; set; }

		#endregion



		#region Events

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



		#region System Event Handlers

		/// <summary>
		/// Matching is a case-insensitive prefix test against the redirect's AbsoluteUri, so query
		/// text after it still counts. e.Cancel is set before any await because an async void
		/// handler returns to the browser at its first await. Only unmatched log-on navigations are
		/// logged, at Debug level.
		/// </summary>
		private async void WebView_Navigating(object sender, NavigatingCancelEventArgs e)
		{
			if (this.LogOffContext != null && e.Uri != null)
			{
				var tempRedirectAddress = new Uri(this.LogOffContext.RedirectAddress);
				if (e.Uri.ToString().StartsWith(tempRedirectAddress.AbsoluteUri, StringComparison.OrdinalIgnoreCase))
				{
					this.LogOffContext.Response = e.Uri.AbsoluteUri;
					e.Cancel = true;
					this.OnCloseSelected();
				}
			}
			if (this.LogOnContext != null && e.Uri != null)
			{
				var tempRedirectAddress = new Uri(this.LogOnContext.RedirectAddress);
				if (e.Uri.ToString().StartsWith(tempRedirectAddress.AbsoluteUri, StringComparison.OrdinalIgnoreCase))
				{
					// Unlike log-off, which keeps the raw address, log-on stores the parsed
					// authorize response and sets StoreResponses.
					this.LogOnContext.AuthorizeResponse = Zendenia.SystemContext.Current.AuthenticationManager.ParseAuthorizeResponseFromAddress(e.Uri.AbsoluteUri);
					this.LogOnContext.StoreResponses = true;
					e.Cancel = true;
					this.OnCloseSelected();
				}
				else
					await this.LogAsync("WebView_Navigating", e.Uri.ToString(), EventType.Debug);
			}
		}

		/// <summary>
		/// Only a log-off page closes this way, when its body contains the logged-out phrase in any
		/// letter case; Response is left unchanged.
		/// </summary>
		private void WebView_LoadCompleted(object sender, NavigationEventArgs e)
		{
			if (this.LogOffContext != null)
			{
				// The page's HTML document is read through its COM dispatch interface.
				dynamic tempHtmlDocument = this.WebView.Document;
				if (((string)tempHtmlDocument.body.innerHTML).IndexOf("you are now logged out", StringComparison.OrdinalIgnoreCase) >= 0)
					this.OnCloseSelected();
			}
		}

		#endregion
	}
}
