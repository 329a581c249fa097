/*
 * Drives a sign-in panel that performs an identity server's browser log-on flow directly over
 * HTTP. InitiateLogOnAsync follows redirects from the authorize address to the log-on page.
 * LogOnAsync or CallIdentityProviderAsync then scrape values out of that HTML and submit them, and
 * ProcessResponseAsync follows the outcome until it reaches the client's redirect address, where
 * the parsed authorize response is stored on LogOnDialogContext. If an "smscode" page appears, the
 * flow pauses with RequireCode set until SendCodeAsync posts the code. The view binds to
 * ViewType-dependent titles and button states, whose change notifications are raised by the
 * setters of the inputs they read and by OnIsBusyChanged.
 */
using MvvmCross.Plugins.Messenger;
using Zendenia.Data;
using Zendenia.Logging;
using Zendenia.Net;
using Zendenia.Resources;
using Zendenia.Security;
using Zendenia.Serialization;
using Zendenia.UI.Dialogs;
using Zendenia.UI.Entities;
using Zendenia.UI.Messaging;
using Zendenia.UI.Views;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Zendenia.UI.ViewModels
{
	public class SecurityControlViewModel : ControlViewModelBase, IViewModel
	{
		#region Constructors and destructors

		public SecurityControlViewModel()
		{
			// The proxy starts as the HTTP context's default; InitializeProxy pushes an edited
			// value back into that context.
			this.Proxy = HttpSystemContext.Current.GetDefaultProxy();
		}

		#endregion

		#region IViewModel implementations

		public IView ViewModelView { get; set; }

		public string ViewModelRegionName { get; set; }

		/// <summary>
		/// The explicit interface member forwards to the protected virtual method so subclasses can
		/// override event handling.
		/// </summary>
		async Task IViewModel.OnViewEventAsync(ViewEventArgs args)
		{
			await this.OnViewEventAsync(args);
		}

		protected virtual Task OnViewEventAsync(ViewEventArgs args)
		{
			if (args == null)
				throw new ArgumentNullException(nameof(args));

			switch (args.EventType)
			{
				// Only unloading is handled; every other view event is ignored.
				case ViewEventType.ViewUnloaded:
					this.UnloadViewModel();
					break;
			}

			// Nothing is awaited, so an already completed task is returned.
			return Task.FromResult<bool>(true);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Built lazily on first access. Setting it to null, as InitializeProxy does, makes the
		/// next access build a fresh client under the current proxy.
		/// </summary>
		public IHttpClient HttpClient
		{
			get
			{
				if (_HttpClient == null)
				{
					// Auto-redirect is off so each 302 reaches the caller. That is how the flows
					// read every intermediate Location header and notice when the redirect address
					// is reached.
					var settings = new HttpClientSettings()
					{
						AllowAutoRedirect = false,
					};
					// The accepted response types are reset to HTML only, because every page is
					// read and searched as text.
					settings.ResponseTypes.Clear();
					settings.ResponseTypes.Add(Zendenia.Net.Mime.MediaType.TextHtml);
					_HttpClient = Zendenia.SystemContext.Current.HttpClientFactory.GetHttpClient(settings);
				}
				return _HttpClient;
			}
			private set
			{
				_HttpClient = value;
			}
		}

		public ProxySettings Proxy
		{
			get { return _Proxy; }
			set
			{
				_Proxy = value;
				this.RaisePropertyChanged(() => this.Proxy);
			}
		}

		public string UserName
		{
			get { return _UserName; }
			set
			{
				// Null is stored as empty, so the field is never null; it is also initialised to
				// empty.
				if (value == null)
					value = string.Empty;
				if (_UserName == value)
					return;
				_UserName = value;
				this.RaisePropertyChanged(() => this.UserName);
				// CanLogOn and the primary button state read UserName, so their bindings are
				// refreshed here too.
				this.RaisePropertyChanged(() => this.CanLogOn);
				this.RaisePropertyChanged(() => this.IsPrimaryButtonEnabled);
			}
		}

		public string Email
		{
			get { return _Email; }
			set
			{
				// The email address gates CanSendEmail, which the change-password view's primary
				// button follows.
				if (_Email == value)
					return;
				_Email = value;
				this.RaisePropertyChanged(() => this.Email);
				this.RaisePropertyChanged(() => this.CanSendEmail);
				this.RaisePropertyChanged(() => this.IsPrimaryButtonEnabled);
			}
		}

		public bool RememberMe
		{
			get { return _RememberMe; }
			set
			{
				if (_RememberMe == value)
					return;
				_RememberMe = value;
				this.RaisePropertyChanged(() => this.RememberMe);
			}
		}

		public string Code
		{
			get { return _Code; }
			set
			{
				// The code gates CanSendCode, which the submit-code view's primary button follows.
				if (_Code == value)
					return;
				_Code = value;
				this.RaisePropertyChanged(() => this.Code);
				this.RaisePropertyChanged(() => this.CanSendCode);
				this.RaisePropertyChanged(() => this.IsPrimaryButtonEnabled);
			}
		}

		public LogManager LogManager
		{
			get
			{
				// An assigned manager wins; otherwise the system-wide one is used, so assigning
				// null restores that fallback.
				if (_LogManager != null)
					return _LogManager;
				return Zendenia.SystemContext.Current.LogManager;
			}
			set
			{
				_LogManager = value;
			}
		}

		public LogOnDialogContext LogOnDialogContext
		{
			get { return _LogOnDialogContext; }
			set
			{
				// There is no equality check, so assigning the same context still raises all three
				// notifications.
				_LogOnDialogContext = value;
				this.RaisePropertyChanged(() => this.LogOnDialogContext);
				this.RaisePropertyChanged(() => this.CanLogOn);
				this.RaisePropertyChanged(() => this.IsPrimaryButtonEnabled);
			}
		}

		public LogOffDialogContext LogOffDialogContext
		{
			get { return _LogOffDialogContext; }
			set
			{
				// CanLogOff depends only on busy state and this context being non-null.
				_LogOffDialogContext = value;
				this.RaisePropertyChanged(() => this.LogOffDialogContext);
				this.RaisePropertyChanged(() => this.CanLogOff);
			}
		}

		public IdentityProvider IdentityProvider
		{
			get { return _IdentityProvider; }
			set
			{
				_IdentityProvider = value;
				this.RaisePropertyChanged(() => this.IdentityProvider);
			}
		}

		#endregion

		#region Read-only properties

		/// <summary>
		/// Log-on and the related flags all fail while busy; this one additionally needs an account
		/// manager configured.
		/// </summary>
		public bool CanChangePassword
		{
			get
			{
				if (this.IsBusy == true)
					return false;
				if (Zendenia.SystemContext.Current.AccountManager == null)
					return false;
				return true;
			}
		}

		public bool CanLogOff
		{
			get
			{
				if (this.IsBusy == true)
					return false;
				if (this.LogOffDialogContext == null)
					return false;
				return true;
			}
		}

		public bool CanLogOn
		{
			get
			{
				if (this.IsBusy == true)
					return false;
				if (this.LogOnDialogContext == null)
					return false;
				if (string.IsNullOrWhiteSpace(this.UserName) == true)
					return false;
				return true;
			}
		}

		public bool CanSendCode
		{
			get
			{
				if (this.IsBusy == true)
					return false;
				if (string.IsNullOrWhiteSpace(this.Code) == true)
					return false;
				return true;
			}
		}

		public bool CanSendEmail
		{
			get
			{
				if (this.IsBusy == true)
					return false;
				if (string.IsNullOrWhiteSpace(this.Email) == true)
					return false;
				return true;
			}
		}

		public bool CanShowProxySettings
		{
			get
			{
				if (this.IsBusy == true)
					return false;
				if (Zendenia.SystemContext.Current.ProxyStrategyManager == null)
					return false;
				return true;
			}
		}

		/// <summary>
		/// This flag does not check IsBusy, but OnIsBusyChanged still re-raises it. It is false for
		/// a null context, a null list or an empty list.
		/// </summary>
		public bool CanShowIdentityProviders
		{
			get
			{
				if (this.LogOnDialogContext == null || this.LogOnDialogContext.IdentityProviders == null)
					return false;
				if (this.LogOnDialogContext.IdentityProviders.Count == 0)
					return false;
				return true;
			}
		}

		/// <summary>
		/// Set by ProcessResponseAsync when the flow stops at the code page, so the view can ask
		/// for the code.
		/// </summary>
		public bool RequireCode
		{
			get { return _RequireCode; }
			set
			{
				if (_RequireCode == value)
					return;
				_RequireCode = value;
				this.RaisePropertyChanged(() => this.RequireCode);
			}
		}

		public Zendenia.Resources.ResourceKeyManager ResourceKeyManager
		{
			get
			{
				// Creation goes through the setter, so the first read also raises a change
				// notification.
				if (_ResourceKeyManager == null)
				{
					this.ResourceKeyManager = new Zendenia.Resources.ResourceKeyManager();
				}
				return _ResourceKeyManager;
			}
			set
			{
				_ResourceKeyManager = value;
				this.RaisePropertyChanged(() => this.ResourceKeyManager);
			}
		}

		public SecurityControlViewType ViewType
		{
			get { return _ViewType; }
			// Titles, button texts and button states all switch on ViewType, so each is re-raised
			// on a change.
			set
			{
				if (_ViewType == value)
					return;
				_ViewType = value;
				this.RaisePropertyChanged(() => this.ViewType);
				this.RaisePropertyChanged(() => this.ViewTitle);
				this.RaisePropertyChanged(() => this.PrimaryButtonText);
				this.RaisePropertyChanged(() => this.SecondaryButtonText);
				this.RaisePropertyChanged(() => this.IsPrimaryButtonEnabled);
				this.RaisePropertyChanged(() => this.IsSecondaryButtonEnabled);
			}
		}

		public string ViewTitle
		{
			get
			{
				// SubmitCodeView and LogOffView have no case here and get an empty title.
				// IdentityProviderView shows the selected provider's name, or null when none is
				// selected.
				switch (this.ViewType)
				{
					case SecurityControlViewType.LogOffView:
						return ResourceKeyManager.Current.SecurityControlLogOffTitle;
					case SecurityControlViewType.LogOnView:
						return ResourceKeyManager.Current.SecurityControlLogOnTitle;
					case SecurityControlViewType.ChangePasswordView:
						return ResourceKeyManager.Current.SecurityControlChangePasswordTitle;
					case SecurityControlViewType.ConfirmationView:
						return ResourceKeyManager.Current.SecurityControlConfirmationTitle;
					case SecurityControlViewType.ProxyView:
						return ResourceKeyManager.Current.SecurityControlProxyTitle;
					case SecurityControlViewType.IdentityProviderView:
						return this.IdentityProvider?.Name;
					default:
						return string.Empty;
				}
			}
		}

		public string PrimaryButtonText
		{
			get
			{
				// LogOffView and IdentityProviderView fall to the default, so their primary button
				// has no text.
				switch (this.ViewType)
				{
					case SecurityControlViewType.LogOnView:
						return ResourceKeyManager.Current.SecurityControlLogOnButton;
					case SecurityControlViewType.SubmitCodeView:
						return ResourceKeyManager.Current.SecurityControlSubmitButton;
					case SecurityControlViewType.ChangePasswordView:
						return ResourceKeyManager.Current.SecurityControlSendEmailButton;
					case SecurityControlViewType.ConfirmationView:
						return ResourceKeyManager.Current.SecurityControlBackButton;
					case SecurityControlViewType.ProxyView:
						return ResourceKeyManager.Current.SecurityControlBackButton;
					default:
						return string.Empty;
				}
			}
		}

		public string SecondaryButtonText
		{
			get
			{
				switch (this.ViewType)
				{
					case SecurityControlViewType.LogOnView:
						return ResourceKeyManager.Current.SecurityControlCloseButton;
					case SecurityControlViewType.SubmitCodeView:
						return ResourceKeyManager.Current.SecurityControlCloseButton;
					case SecurityControlViewType.ChangePasswordView:
						return ResourceKeyManager.Current.SecurityControlCloseButton;
					case SecurityControlViewType.ConfirmationView:
						return ResourceKeyManager.Current.SecurityControlCloseButton;
					case SecurityControlViewType.ProxyView:
						return ResourceKeyManager.Current.SecurityControlCloseButton;
					default:
						return string.Empty;
				}
			}
		}

		public bool IsPrimaryButtonEnabled
		{
			get
			{
				// Busy disables the button in every view. Otherwise, views with input defer to
				// their Can* flag; for example, LogOnView with UserName "  " gives CanLogOn false,
				// so the button is disabled. Confirmation and proxy views stay enabled.
				if (this.IsBusy == true)
					return false;
				switch (this.ViewType)
				{
					case SecurityControlViewType.LogOnView:
						return this.CanLogOn;
					case SecurityControlViewType.SubmitCodeView:
						return this.CanSendCode;
					case SecurityControlViewType.ChangePasswordView:
						return this.CanSendEmail;
					default:
						return true;
				}
			}
		}

		public bool IsSecondaryButtonEnabled
		{
			get
			{
				// Only busy state disables the secondary button; the switch has no view-specific
				// cases.
				if (this.IsBusy == true)
					return false;
				switch (this.ViewType)
				{
					default:
						return true;
				}
			}
		}

		#endregion

		#region Overridden methods

		protected override void OnIsBusyChanged(bool isBusy, string message = null, string scope = null)
		{
			// The base call runs first so IsBusy already holds the new value when bindings re-read
			// the flags below.
			base.OnIsBusyChanged(isBusy, message, scope);

			// Each flag listed reads IsBusy or is re-evaluated along with them, so all of them are
			// refreshed on every busy change.
			this.RaisePropertyChanged(() => this.CanChangePassword);
			this.RaisePropertyChanged(() => this.CanLogOff);
			this.RaisePropertyChanged(() => this.CanLogOn);
			this.RaisePropertyChanged(() => this.CanSendCode);
			this.RaisePropertyChanged(() => this.CanSendEmail);
			this.RaisePropertyChanged(() => this.CanShowProxySettings);
			this.RaisePropertyChanged(() => this.CanShowIdentityProviders);
			this.RaisePropertyChanged(() => this.IsPrimaryButtonEnabled);
			this.RaisePropertyChanged(() => this.IsSecondaryButtonEnabled);
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Both contexts are stored before the saved user response is applied, so CanLogOn sees the
		/// new log-on context when UserName is set.
		/// </summary>
		public async Task InitializeContextAsync(LogOnDialogContext logOnContext, LogOffDialogContext logOffContext)
		{
			this.LogOffDialogContext = logOffContext;
			this.LogOnDialogContext = logOnContext;

			if (logOnContext != null)
				await this.InitializeUserResponseAsync(logOnContext.UserResponse);
		}

		/// <summary>
		/// The key must match a provider key exactly. A blank key, no provider list or no match
		/// leaves IdentityProvider null.
		/// </summary>
		public void InitializeIdentityProvider(string key)
		{
			if (this.CanShowIdentityProviders == false)
			{
				this.IdentityProvider = null;
				return;
			}

			if (string.IsNullOrWhiteSpace(key) == true)
			{
				this.IdentityProvider = null;
				return;
			}

			this.IdentityProvider = this.LogOnDialogContext.IdentityProviders.Where(o => o.Key == key).FirstOrDefault();
		}

		public async Task InitializeUserResponseAsync(string userResponse)
		{
			// A blank argument is replaced with the stored user response when a strategy manager
			// exists. That response is loaded only if none is cached yet.
			if (Zendenia.SystemContext.Current.UserResponseStrategyManager != null && string.IsNullOrWhiteSpace(userResponse) == true)
			{
				if (Zendenia.SystemContext.Current.UserResponseStrategyManager.CurrentUserResponse == null)
					await Zendenia.SystemContext.Current.UserResponseStrategyManager.LoadUserResponseAsync();
				userResponse = Zendenia.SystemContext.Current.UserResponseStrategyManager.CurrentUserResponse;
			}

			// Whatever text results is deserialized to prefill UserName and RememberMe.
			var response = UserResponse.Deserialize(userResponse);
			this.UserName = response.UserName;
			this.RememberMe = response.RememberMe;
		}

		public void InitializeProxy()
		{
			// The proxy is applied to the HTTP context before the client is dropped, so the
			// rebuilt client picks it up.
			HttpSystemContext.Current.InitializeProxy(this.Proxy);
			this.HttpClient = null;
		}

		public async Task LogOffAsync()
		{
			// Requires not busy and a log-off context; otherwise returns without any request.
			if (this.CanLogOff == false)
				return;

			try
			{
				using (var busyManager = new BusyManager(this))
				{
					// The log-off address carries the identity token and the redirect address
					// taken from the log-off context.
					var authenticationClient = Zendenia.SystemContext.Current.AuthenticationManager.GetAuthenticationClient(this.LogOffDialogContext.LogOffEndpoint);
					var address = authenticationClient.CreateLogOffAddress(this.LogOffDialogContext.IdentityToken, this.LogOffDialogContext.RedirectAddress);
					var httpResponse = await this.HttpClient.GetAsync(address);
					// Response is cleared so the loop below ends only on a value set during this
					// call.
					this.LogOffDialogContext.Response = null;
					var location = new Uri(address);
					while (true)
					{
						// On a 302 the Location header is followed. If the header is missing, the
						// previous location is requested again.
						if ((int)httpResponse.StatusCode == 302)
						{
							if (httpResponse.Headers.Location != null)
								location = httpResponse.Headers.Location;
							httpResponse = await this.HttpClient.GetAsync(location, HttpCompletionOption.ResponseContentRead, System.Threading.CancellationToken.None);
						}
						else
						{
							// Reaching the redirect address ends the flow with that full address
							// as the response.
							if (location.ToString().StartsWith(this.LogOffDialogContext.RedirectAddress, StringComparison.OrdinalIgnoreCase))
							{
								this.LogOffDialogContext.Response = location.AbsoluteUri;
							}
							else
							{
								// Otherwise the page text decides. Any page containing "you are
								// now logged out", case-insensitive, counts as success.
								var contentAsString = await httpResponse.GetContentAsStringAsync();
								if (contentAsString.IndexOf("you are now logged out", StringComparison.OrdinalIgnoreCase) >= 0)
									this.LogOffDialogContext.Response = "logged out";
								else
									this.LogOffDialogContext.Response = "not logged out";
							}
						}

						// Only a non-302 response sets Response, so this is where the redirect
						// walk stops.
						if (string.IsNullOrWhiteSpace(this.LogOffDialogContext.Response) == false)
							break;
					}
				}
			}
			catch (Exception ex)
			{
				// Failures are only logged; unlike log-on, no error dialog is shown.
				await this.LogAsync(ex);
			}
		}

		public async Task LogOnAsync(string password)
		{
			// The normal entry point applies the CanLogOn check.
			await this.LogOnAsync(password, false);
		}

		public async Task LogOnAsync(string password, bool byForce)
		{
			// Forcing skips the busy, context and user name check, but a blank password still
			// returns without a request.
			if (byForce == false)
			{
				if (this.CanLogOn == false)
					return;
			}
			if (string.IsNullOrWhiteSpace(password) == true)
				return;

			var userResponse = string.Empty;

			try
			{
				using (var busyManager = new BusyManager(this))
				{
					var httpResponseItem = await this.InitiateLogOnAsync();

					// The log-on page embeds HTML-encoded JSON holding the anti-forgery value. For
					// example, in
					// name&quot;:&quot;idsrv.xsrf&quot;,&quot;value&quot;:&quot;k9&quot;, the text
					// after the marker up to the next &quot; is "k9".
					var index = httpResponseItem.Content.IndexOf("name&quot;:&quot;idsrv.xsrf&quot;,&quot;value&quot;:&quot;");
					index += "name&quot;:&quot;idsrv.xsrf&quot;,&quot;value&quot;:&quot;".Length;
					var lastIndex = httpResponseItem.Content.IndexOf("&quot;", index + 1);
					var xsrf = httpResponseItem.Content.Substring(index, lastIndex - index);
					// The page content is replaced by the form body. The user name and password
					// are URL-encoded; the xsrf value is sent as found.
					httpResponseItem.Content = "idsrv.xsrf=" + xsrf + "&username=" + WebUtility.UrlEncode(this.UserName) + "&password=" + WebUtility.UrlEncode(password);

					// The form is posted to the final log-on page address reached after the
					// redirects.
					var response = await this.HttpClient.PostAsync(httpResponseItem.Location, httpResponseItem.Content, Zendenia.Net.Mime.MediaType.ApplicationFormUrlEncoded, System.Threading.CancellationToken.None);
					httpResponseItem.Response = response;

					await this.ProcessResponseAsync(SecurityControlViewModel.ActionType.LogOn, httpResponseItem.Response, httpResponseItem.Location);
				}
			}
			catch (Exception ex)
			{
				// The logged message is prefixed with the user name and an address line. The
				// exception is then shown in an error dialog.
				var message = Zendenia.SystemContext.Current.SystemExceptionManager.GetMessage(ex);
				message = "User name: " + this.UserName + System.Environment.NewLine + System.Environment.NewLine + "Address: " + userResponse + System.Environment.NewLine + System.Environment.NewLine + message;
				await this.LogAsync(ex.Message, message, EventType.Error);
				await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ex);
			}
		}

		public async Task SendCodeAsync()
		{
			// Relies on CodeLocation and RequestVerificationToken captured by ProcessResponseAsync
			// when the code page appeared.
			if (this.CanSendCode == false)
				return;

			try
			{
				using (var busyManager = new BusyManager(this))
				{
					string content;
					// The verification field is sent only when a token was captured from that
					// page.
					if (string.IsNullOrWhiteSpace(this.RequestVerificationToken) == false)
						content = "__RequestVerificationToken=" + this.RequestVerificationToken + "&code=" + this.Code;
					else
						content = "code=" + this.Code;

					var response = await this.HttpClient.PostAsync(this.CodeLocation, content, Zendenia.Net.Mime.MediaType.ApplicationFormUrlEncoded, System.Threading.CancellationToken.None);
					// Results go through the same redirect handling as log-on, but a failure
					// raises "Invalid code".
					await this.ProcessResponseAsync(SecurityControlViewModel.ActionType.SendCode, response, this.CodeLocation);
				}
			}
			catch (Exception ex)
			{
				await this.LogAsync(ex);
				await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ex);
			}
		}

		public async Task SendResetPasswordEmailAsync()
		{
			if (this.CanSendEmail == false)
				return;

			try
			{
				using (var busyManager = new BusyManager(this))
				{
					// The account manager sends the reset mail; this method does not change the
					// view.
					await Zendenia.SystemContext.Current.AccountManager.SendResetPasswordEmailAsync(this.Email);
				}
				// After the busy scope ends, an empty user name is prefilled with the email
				// address, which also refreshes CanLogOn.
				if (string.IsNullOrWhiteSpace(this.UserName) == true)
					this.UserName = this.Email;
			}
			catch (Exception ex)
			{
				await this.LogAsync(ex);
				await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ex);
			}
		}

		public async Task CallIdentityProviderAsync()
		{
			if (this.IdentityProvider == null)
				return;

			HttpResponseItem response = null;

			try
			{
				using (var busyManager = new BusyManager(this))
				{
					response = await this.InitiateLogOnAsync();

					// The last quoted occurrence of the provider key is found, then the next href
					// value after it. For example,
					// &quot;ext&quot;,&quot;href&quot;:&quot;/ext?a=1&amp;b=2&quot; yields
					// "/ext?a=1&amp;b=2".
					var index = response.Content.LastIndexOf("&quot;" + this.IdentityProvider.Key + "&quot;");
					index = response.Content.IndexOf("&quot;href&quot;:&quot;", index);
					index += "&quot;href&quot;:&quot;".Length;
					var lastIndex = response.Content.IndexOf("&quot;", index + 1);
					var url = response.Content.Substring(index, lastIndex - index);
					// The link is HTML-encoded in the page, so "&amp;" must be turned back into
					// "&" before the query string is usable.
					url = url.Replace("&amp;", "&");

					var httpResponse = await this.HttpClient.GetAsync(url);

					var location = new Uri(url);
					// Follows the 302 chain to the provider's own page, keeping the last location
					// for the handoff.
					while ((int)httpResponse.StatusCode == 302)
					{
						location = httpResponse.Headers.Location;
						httpResponse = await this.HttpClient.GetAsync(location, HttpCompletionOption.ResponseContentRead, System.Threading.CancellationToken.None);
					}

					var content = await httpResponse.GetContentAsStringAsync();

					response = new HttpResponseItem();
					response.Response = httpResponse;
					response.Location = location;
					response.Content = content;

					// The provider's dialog manager works through its page with the shared client
					// and returns the response the flow continues from.
					response = await this.IdentityProvider.DialogManager.CallIdentityProviderAsync(this.HttpClient, response);

					await this.ProcessResponseAsync(SecurityControlViewModel.ActionType.LogOn, response.Response, response.Location);
				}
			}
			catch (Exception ex)
			{
				// A non-null response means the log-on page was reached, so its content and
				// address are added to the log.
				if (response != null)
				{
					var message = "Content: " + response.Content + System.Environment.NewLine + System.Environment.NewLine + "Address: " + response.Location + System.Environment.NewLine + System.Environment.NewLine + Zendenia.SystemContext.Current.SystemExceptionManager.GetMessage(ex);
					await this.LogAsync(ex.Message, message, EventType.Error);
					await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ex);
				}
				else
				{
					await this.LogAsync(ex);
					await SystemContext.Current.DialogManager.ShowDialogErrorMessageAsync(ex);
				}
			}
		}

		#endregion

		#region Private properties

		/// <summary>
		/// Code-page address and token captured by ProcessResponseAsync and consumed by
		/// SendCodeAsync.
		/// </summary>
		private Uri CodeLocation { get; set; }

		private string RequestVerificationToken { get; set; }

		#endregion

		#region Private methods

		private async Task<HttpResponseItem> InitiateLogOnAsync()
		{
			// Every authorize parameter comes from the log-on context, so InitializeContextAsync
			// must have supplied one.
			var authenticationClient = Zendenia.SystemContext.Current.AuthenticationManager.GetAuthenticationClient(this.LogOnDialogContext.AuthorizeEndpoint);
			var address = authenticationClient.CreateAuthorizeAddress(this.LogOnDialogContext.ClientId, this.LogOnDialogContext.ResponseType, this.LogOnDialogContext.Scope,
				this.LogOnDialogContext.RedirectAddress, this.LogOnDialogContext.State, this.LogOnDialogContext.Nonce, this.LogOnDialogContext.LogOnHint,
				this.LogOnDialogContext.AuthenticationContextReferences, this.LogOnDialogContext.Prompt, this.LogOnDialogContext.ResponseMode,
				this.LogOnDialogContext.CodeChallenge, this.LogOnDialogContext.CodeChallengeMethod, this.LogOnDialogContext.AdditionalValues);

			var httpResponse = await this.HttpClient.GetAsync(address);

			var location = new Uri(address);
			// Redirects are walked by hand because the client does not follow them, and the final
			// location is kept as the form target.
			while ((int)httpResponse.StatusCode == 302)
			{
				location = httpResponse.Headers.Location;
				httpResponse = await this.HttpClient.GetAsync(location, HttpCompletionOption.ResponseContentRead, System.Threading.CancellationToken.None);
			}

			// Any non-success final status becomes an HttpException carrying the status code and
			// reason.
			if (httpResponse.IsSuccessStatusCode == false)
				throw new Zendenia.Net.HttpException(httpResponse.ReasonPhrase, httpResponse.StatusCode);

			var content = await httpResponse.GetContentAsStringAsync();

			return new HttpResponseItem()
			{
				Response = httpResponse,
				Location = location,
				Content = content,
			};
		}

		private async Task ProcessResponseAsync(ActionType actionType, HttpResponse response, Uri location)
		{
			// Clearing AuthorizeResponse makes the loop condition track only this call's outcome.
			this.LogOnDialogContext.AuthorizeResponse = null;
			do
			{
				// Each pass takes the newest Location header; without one, the previous location
				// stands.
				if (response.Headers.Location != null)
					location = response.Headers.Location;

				// Arriving at the redirect address means success. The URL is parsed into the
				// authorize response, and the user name and RememberMe are saved for the next
				// prefill.
				if (location.ToString().StartsWith(this.LogOnDialogContext.RedirectAddress, StringComparison.OrdinalIgnoreCase))
				{
					var userResponse = new UserResponse()
					{
						UserName = this.UserName,
						RememberMe = this.RememberMe,
					};
					this.LogOnDialogContext.AuthorizeResponse = Zendenia.SystemContext.Current.AuthenticationManager.ParseAuthorizeResponseFromAddress(location.AbsoluteUri);
					this.LogOnDialogContext.UserResponse = userResponse.Serialize();
					this.LogOnDialogContext.StoreResponses = this.RememberMe;
				}
				else if (location.ToString().EndsWith("smscode", StringComparison.OrdinalIgnoreCase) && (int)response.StatusCode == 200)
				{
					this.CodeLocation = location;
					var content = await response.GetContentAsStringAsync();
					// The token is the value attribute after the field name. In
					// name="__RequestVerificationToken" value="t1", the result is "t1".
					var index = content.IndexOf("__RequestVerificationToken");
					index = content.IndexOf("value=\"", index + 1);
					index += "value=\"".Length;
					var lastIndex = content.IndexOf("\"", index + 1);
					this.RequestVerificationToken = content.Substring(index, lastIndex - index);
					this.RequireCode = true;
					return;
				}
				else if ((int)response.StatusCode == 302)
				{
					// An intermediate redirect is followed and the loop inspects the new response.
					response = await this.HttpClient.GetAsync(location, HttpCompletionOption.ResponseContentRead, System.Threading.CancellationToken.None);
				}
				else
				{
					// Any other response means the step failed, and the message depends on which
					// action was running.
					switch (actionType)
					{
						case ActionType.LogOn:
							throw new UnauthenticatedException("Invalid credentials");
						case ActionType.SendCode:
							throw new UnauthenticatedException("Invalid code");
						case ActionType.LogOff:
							break;
						default:
							throw new UnauthenticatedException("Invalid action");
					}
				}
			}
			while (this.LogOnDialogContext.AuthorizeResponse == null);
		}

		private async Task LogAsync(Exception ex)
		{
			// Entries go to the "Application" category, and nothing is written when no log manager
			// is available.
			if (this.LogManager != null)
				await this.LogManager.WriteAsync(ex, "Application");
		}

		private async Task LogAsync(string title, string message, EventType severity)
		{
			// Used where extra context such as the user name or page content is added to the
			// message.
			if (this.LogManager != null)
				await this.LogManager.WriteAsync(title, message, "Application", severity);
		}

		#endregion

		#region Private fields

		/// <summary>
		/// Starts empty to match the setter, which never stores null.
		/// </summary>
		private string _UserName = string.Empty;
		private IHttpClient _HttpClient;
		private ProxySettings _Proxy;
		private string _Email;
		private bool _RememberMe;
		private string _Code;
		private LogManager _LogManager;
		private LogOnDialogContext _LogOnDialogContext;
		private LogOffDialogContext _LogOffDialogContext;
		private IdentityProvider _IdentityProvider;
		private bool _RequireCode;
		private Zendenia.Resources.ResourceKeyManager _ResourceKeyManager;
		private SecurityControlViewType _ViewType;

		#endregion

		#region Nested types

		/// <summary>
		/// Tells ProcessResponseAsync which failure message to raise when a response is neither a
		/// redirect nor a known page.
		/// </summary>
		public enum ActionType { LogOff = 0, LogOn = 1, SendCode = 2 };

		#endregion
	}
}
