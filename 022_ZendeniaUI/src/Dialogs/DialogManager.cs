/*
 * Acts as one entry point that sends file, folder, message, progress, web and log-on or log-off
 * requests to the dialog objects given to the constructor. Most public methods come in pairs: a
 * convenience overload builds a context object from plain arguments and passes it to a
 * context-taking overload. That overload raises DialogOpening, awaits the matching dialog, raises
 * DialogClosing and then reads the result from the same context instance the dialog worked on. The
 * string-based log-on overload does more around the dialog: it creates state and nonce values, may
 * look up an identity token for log-off, unloads the identity providers, and with a token endpoint
 * exchanges the authorization code and passes the tokens to the system-wide strategy managers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Resources;

using Zendenia.Resources;
using Zendenia.Security;
using Zendenia.Net;
using Zendenia.UI;
using Zendenia.UI.Entities;

namespace Zendenia.UI.Dialogs
{
    /// <summary>
    /// Holds no state besides the seven dialog references, the two events and a lazily created
    /// identity provider collection.
    /// </summary>
    public class DialogManager
    {
        #region Events

        /// <summary>
        /// Raised just before a dialog is shown, with the context wrapped in DialogEventArgs; the
        /// same context instance is then passed to the dialog.
        /// </summary>
        public event EventHandler<DialogEventArgs> DialogOpening;
        /// <summary>
        /// Raised after the dialog's task completes and before the result is read from the context.
        /// It is not raised if the dialog call throws, because the calls are not wrapped in
        /// try/finally.
        /// </summary>
        public event EventHandler<DialogEventArgs> DialogClosing;

        #endregion
        #region Properties

        /// <summary>
        /// Each dialog property is set by the constructor and can be replaced later; methods read
        /// the property at call time, so a replacement takes effect on the next call.
        /// </summary>
        public IFileDialog FileDialog { get; set; }
        public IFolderDialog FolderDialog { get; set; }
        public IMessageDialog MessageDialog { get; set; }
        /// <summary>
        /// A second IMessageDialog: ShowDialogMessageAsync and ShowDialogErrorMessageAsync go
        /// through this one, while ShowMessageAsync and its variants use MessageDialog.
        /// </summary>
        public IMessageDialog DialogMessageDialog { get; set; }
        public ISecurityDialog SecurityDialog { get; set; }
        public IProgressDialog ProgressDialog { get; set; }
        public IWebDialog WebDialog { get; set; }

        /// <summary>
        /// Default identity providers used by the shorter string-based LogOnAsync overloads.
        /// Lazy&lt;T&gt; creates the collection with its parameterless constructor on first read
        /// and returns the same instance afterwards, so that one instance is the collection
        /// unloaded after each such log-on.
        /// </summary>
        public IdentityProviderCollection DialogIdentityProviders
        {
            get { return _DialogIdentityProviders.Value; }
        }
        private Lazy<IdentityProviderCollection> _DialogIdentityProviders = new Lazy<IdentityProviderCollection>();

        #endregion
        #region Methods

        #region Security

        /// <summary>
        /// Shows the security dialog with only a log-off context, passing null for the log-on side,
        /// and returns the Response the context holds afterwards. A null context returns null
        /// without raising any event.
        /// </summary>
        public async Task<string> LogOffAsync(LogOffDialogContext context)
        {
            if (context == null)
                return null;
            OnDialogOpening(context);
            await SecurityDialog.LogOnOrOffAsync(null, context);
            OnDialogClosing(context);
            return context.Response;
        }

        /// <summary>
        /// Wraps the three values in a new LogOffDialogContext and defers to the overload above.
        /// </summary>
        public async Task<string> LogOffAsync(string logOffEndpoint, string identityToken, string redirectAddress)
        {
            var offContext = new LogOffDialogContext() { LogOffEndpoint = logOffEndpoint, IdentityToken = identityToken, RedirectAddress = redirectAddress };
            return await LogOffAsync(offContext).ConfigureAwait(false);
        }

        /// <summary>
        /// Log-on without a log-off step, passing a null log-off context.
        /// </summary>
        public async Task<LogOnResponse> LogOnAsync(LogOnDialogContext context)
        {
            return await LogOnAsync(context, (LogOffDialogContext)null).ConfigureAwait(false);
        }

        /// <summary>
        /// Both contexts go to a single SecurityDialog call, but the events carry only the log-on
        /// context. A null logOnContext returns null even when a log-off context is supplied. The
        /// response is built from values on logOnContext, so it is read only after the await
        /// finishes.
        /// </summary>
        public async Task<LogOnResponse> LogOnAsync(LogOnDialogContext logOnContext, LogOffDialogContext logOffContext)
        {
            if (logOnContext == null)
                return null;
            OnDialogOpening(logOnContext);
            await SecurityDialog.LogOnOrOffAsync(logOnContext, logOffContext);
            OnDialogClosing(logOnContext);
            return new LogOnResponse()
            {
                AuthorizeResponse = logOnContext.AuthorizeResponse,
                UserResponse = logOnContext.UserResponse,
                StoreResponses = logOnContext.StoreResponses
            };
        }

        /// <summary>
        /// Passes nulls for the log-off and token-exchange arguments, so no log-off context is
        /// built and no code exchange happens; the shared DialogIdentityProviders collection is
        /// used.
        /// </summary>
        public async Task<LogOnResponse> LogOnAsync(string authorizeEndpoint, string clientId, string responseType, string scope, string redirectAddress, TwoFactorProvider twoFactorProvider, string userResponse)
        {
            return await LogOnAsync(authorizeEndpoint, clientId, responseType, scope, redirectAddress, twoFactorProvider, userResponse,
                                    null, null, null, null, this.DialogIdentityProviders).ConfigureAwait(false);
        }

        /// <summary>
        /// Same as the full overload, but with the shared DialogIdentityProviders collection.
        /// </summary>
        public async Task<LogOnResponse> LogOnAsync(string authorizeEndpoint, string clientId,
                                                    string responseType, string scope, string redirectAddress,
                                                    TwoFactorProvider twoFactorProvider, string userResponse,
                                                    string logOffEndpoint, string identityToken,
                                                    string authorityTokenEndpoint, string clientSecret)
        {
            return await LogOnAsync(authorizeEndpoint, clientId,
                                    responseType, scope, redirectAddress,
                                    twoFactorProvider, userResponse,
                                    logOffEndpoint, identityToken,
                                    authorityTokenEndpoint, clientSecret,
                                    this.DialogIdentityProviders).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the log-on context, derives an optional log-off context, runs the dialog, then
        /// may exchange the authorization code for tokens. Because the log-on context is always
        /// created here, the inner call returns a response rather than null unless it throws.
        /// </summary>
        public async Task<LogOnResponse> LogOnAsync(string authorizeEndpoint, string clientId,
                                                    string responseType, string scope, string redirectAddress,
                                                    TwoFactorProvider twoFactorProvider, string userResponse,
                                                    string logOffEndpoint, string identityToken,
                                                    string authorityTokenEndpoint, string clientSecret,
                                                    IdentityProviderCollection identityProviders)
        {
            var logOnContext = new LogOnDialogContext()
            {
                AuthorizeEndpoint = authorizeEndpoint,
                ClientId = clientId,
                ResponseType = responseType,
                Scope = scope,
                RedirectAddress = redirectAddress,
                State = Guid.NewGuid().ToString("N"),
                Nonce = Guid.NewGuid().ToString("N"),
                LogOnHint = null,
                AuthenticationContextReferences = AuthenticationContext.GetAuthenticationContextReferences(twoFactorProvider),
                Prompt = null,
                ResponseMode = null,
                CodeChallenge = null,
                CodeChallengeMethod = null,
                AdditionalValues = null,
                UserResponse = userResponse,
                IdentityProviders = identityProviders
            };

            LogOffDialogContext logOffContext;

            // A log-off endpoint that is null, empty or whitespace means no log-off step at all,
            // and identityToken is then ignored.
            if (String.IsNullOrWhiteSpace(logOffEndpoint))
            {
                logOffContext = null;
            }
            else
            {
                // When no authentication strategy manager is registered, the caller's
                // identityToken is used as given, even if it is blank.
                if (Zendenia.SystemContext.Current.AuthenticationStrategyManager != null)
                {
                    if (String.IsNullOrWhiteSpace(identityToken))
                    {
                        // The stored token item is loaded only if none is present yet; if it is
                        // still null after loading, the ?. below leaves identityToken null.
                        if (Zendenia.SystemContext.Current.AuthenticationStrategyManager.TokenItem == null)
                        {
                            await Zendenia.SystemContext.Current.AuthenticationStrategyManager.LoadTokenItemAsync(false).ConfigureAwait(false);
                        }
                        identityToken = Zendenia.SystemContext.Current.AuthenticationStrategyManager.TokenItem?.IdentityToken;
                    }
                }
                logOffContext = new LogOffDialogContext() { LogOffEndpoint = logOffEndpoint, IdentityToken = identityToken, RedirectAddress = redirectAddress };
            }
            LogOnResponse response = null;
            // The finally block unloads the providers even when the dialog throws, so the
            // collection, often the shared DialogIdentityProviders, is unloaded after every
            // attempt.
            try
            {
                response = await LogOnAsync(logOnContext, logOffContext).ConfigureAwait(false);
            }
            finally
            {
                identityProviders?.Unload();
            }
            // The code exchange runs only when the dialog produced an authorization response and a
            // non-blank token endpoint was given. Otherwise the response is returned without this
            // method setting TokenResponse.
            if (response?.AuthorizeResponse != null)
            {
                if (!String.IsNullOrWhiteSpace(authorityTokenEndpoint))
                {
                    // The code is exchanged using the same client id, secret and redirect address
                    // as the request. The token response must exist before the authentication
                    // header is loaded from it. Each manager step is skipped when that manager is
                    // not registered, and the steps run in a fixed order: header, user response,
                    // proxy.
                    response.TokenResponse = await Zendenia.Security.SecurityManager.GetTokenResponseFromCodeAsync(authorityTokenEndpoint, clientId, clientSecret, response.AuthorizeResponse.Code, redirectAddress,
                                                                                                                   null, null, System.Threading.CancellationToken.None).ConfigureAwait(false);
                    if (Zendenia.SystemContext.Current.AuthenticationStrategyManager != null)
                        await Zendenia.SystemContext.Current.AuthenticationStrategyManager.LoadAuthenticationHeaderAsync(response.TokenResponse, response.StoreResponses).ConfigureAwait(false);
                    if (Zendenia.SystemContext.Current.UserResponseStrategyManager != null)
                        await Zendenia.SystemContext.Current.UserResponseStrategyManager.LoadUserResponseAsync(response.UserResponse, response.StoreResponses).ConfigureAwait(false);
                    if (Zendenia.SystemContext.Current.ProxyStrategyManager != null)
                        await Zendenia.SystemContext.Current.ProxyStrategyManager.SaveProxyAsync().ConfigureAwait(false);
                }
            }
            return response;
        }

        #endregion
        #region Dialogs

        /// <summary>
        /// Single-file open: a null context is replaced by a new one instead of returning null.
        /// AllowMultipleSelect is forced to false even if the caller set it, and only FileName is
        /// returned, although the dialog's OpenFilesAsync is used.
        /// </summary>
        public async Task<string> OpenFileAsync(OpenFileDialogContext context)
        {
            if (context == null)
                context = new OpenFileDialogContext();
            context.AllowMultipleSelect = false;
            OnDialogOpening(context);
            await FileDialog.OpenFilesAsync(context);
            OnDialogClosing(context);
            return context.FileName;
        }

        public async Task<string> OpenFileAsync(string filter, string defaultExtension)
        {
            var context = new OpenFileDialogContext() { AllowMultipleSelect = false, Filter = filter, DefaultExtension = defaultExtension };
            return await OpenFileAsync(context).ConfigureAwait(false);
        }

        /// <summary>
        /// Unlike OpenFileAsync, a null context returns null. The result is a new array built from
        /// FileNames after the dialog finishes, so later changes to the context do not alter it.
        /// </summary>
        public async Task<string[]> OpenFilesAsync(OpenFileDialogContext context)
        {
            if (context == null)
                return null;
            OnDialogOpening(context);
            await FileDialog.OpenFilesAsync(context);
            OnDialogClosing(context);
            return context.FileNames.ToArray();
        }

        public async Task<string[]> OpenFilesAsync(string filter, string defaultExtension, bool allowMultipleSelect)
        {
            var context = new OpenFileDialogContext() { AllowMultipleSelect = allowMultipleSelect, Filter = filter, DefaultExtension = defaultExtension };
            return await OpenFilesAsync(context).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns SelectedPath as it stands after the dialog, which is still the caller's starting
        /// value if the dialog did not change it.
        /// </summary>
        public async Task<string> OpenFolderAsync(OpenFolderDialogContext context)
        {
            if (context == null)
                return null;
            OnDialogOpening(context);
            await FolderDialog.OpenFolderAsync(context);
            OnDialogClosing(context);
            return context.SelectedPath;
        }

        public async Task<string> OpenFolderAsync(SpecialFolder folder, string selectedPath, bool showNewFolderButton)
        {
            var context = new OpenFolderDialogContext() { SelectedPath = selectedPath, SpecialFolder = folder, ShowNewFolderButton = showNewFolderButton };
            return await OpenFolderAsync(context).ConfigureAwait(false);
        }

        /// <summary>
        /// As in OpenFileAsync, a null context is replaced by a new empty one rather than returning
        /// null.
        /// </summary>
        public async Task<string> SaveFileAsync(SaveFileDialogContext context)
        {
            if (context == null)
                context = new SaveFileDialogContext();
            OnDialogOpening(context);
            await FileDialog.SaveFileAsync(context);
            OnDialogClosing(context);
            return context.FileName;
        }

        public async Task<string> SaveFileAsync()
        {
            return await SaveFileAsync(new SaveFileDialogContext()).ConfigureAwait(false);
        }

        public async Task<string> SaveFileAsync(string filter, string defaultExtension)
        {
            var context = new SaveFileDialogContext() { Filter = filter, DefaultExtension = defaultExtension };
            return await SaveFileAsync(context).ConfigureAwait(false);
        }

        #endregion
        #region Message Dialogs

        /// <summary>
        /// Shown through DialogMessageDialog; the same MessageContext is returned so the caller can
        /// inspect it after the dialog.
        /// </summary>
        public async Task<MessageContext> ShowDialogMessageAsync(MessageContext message)
        {
            if (message == null)
                return null;
            OnDialogOpening(message);
            await DialogMessageDialog.ShowMessageAsync(message);
            OnDialogClosing(message);
            return message;
        }

        public async Task<MessageContext> ShowDialogMessageAsync(string title, string message, MessageType messageType)
        {
            var context = MessageContext.NewMessageContext(title, message, messageType);
            return await ShowDialogMessageAsync(context).ConfigureAwait(false);
        }

        /// <summary>
        /// GetErrorTitle picks the title from the innermost exception, then the single exception is
        /// wrapped in an array for the list overload.
        /// </summary>
        public async Task<MessageContext> ShowDialogErrorMessageAsync(Exception exception)
        {
            if (exception == null)
                return null;
            var errorTitle = GetErrorTitle(exception);
            return await ShowDialogErrorMessageAsync(errorTitle, new Exception[] { exception }).ConfigureAwait(false);
        }

        public async Task<MessageContext> ShowDialogErrorMessageAsync(string title, Exception exception)
        {
            if (exception == null)
                return null;
            return await ShowDialogErrorMessageAsync(title, new Exception[] { exception }).ConfigureAwait(false);
        }

        /// <summary>
        /// A null or empty sequence shows nothing and returns null. The body text is built by
        /// UserExceptionManager from all of the exceptions, and the message type is always Error.
        /// </summary>
        public async Task<MessageContext> ShowDialogErrorMessageAsync(string title, IEnumerable<Exception> exceptions)
        {
            if (exceptions == null)
                return null;
            if (!exceptions.Any())
                return null;
            var context = MessageContext.NewMessageContext(title, Zendenia.SystemContext.Current.UserExceptionManager.GetMessage(exceptions), MessageType.Error);
            return await ShowDialogMessageAsync(context).ConfigureAwait(false);
        }

        #endregion
        #region Message Timer Dialogs

        /// <summary>
        /// Same flow as ShowDialogMessageAsync, but through MessageDialog.
        /// </summary>
        public async Task<MessageContext> ShowMessageAsync(MessageContext message)
        {
            if (message == null)
                return null;
            OnDialogOpening(message);
            await MessageDialog.ShowMessageAsync(message);
            OnDialogClosing(message);
            return message;
        }

        public async Task<MessageContext> ShowMessageAsync(string title, string message, MessageType messageType)
        {
            var context = MessageContext.NewMessageContext(title, message, messageType);
            return await ShowMessageAsync(context).ConfigureAwait(false);
        }

        public async Task<MessageContext> ShowErrorMessageAsync(Exception exception)
        {
            if (exception == null)
                return null;
            var errorTitle = GetErrorTitle(exception);
            return await ShowErrorMessageAsync(errorTitle, new Exception[] { exception }).ConfigureAwait(false);
        }

        public async Task<MessageContext> ShowErrorMessageAsync(string title, Exception exception)
        {
            if (exception == null)
                return null;
            return await ShowErrorMessageAsync(title, new Exception[] { exception }).ConfigureAwait(false);
        }

        /// <summary>
        /// Same as ShowDialogErrorMessageAsync but sent to MessageDialog; null or empty input
        /// returns null.
        /// </summary>
        public async Task<MessageContext> ShowErrorMessageAsync(string title, IEnumerable<Exception> exceptions)
        {
            if (exceptions == null)
                return null;
            if (!exceptions.Any())
                return null;
            var context = MessageContext.NewMessageContext(title, Zendenia.SystemContext.Current.UserExceptionManager.GetMessage(exceptions), MessageType.Error);
            return await ShowMessageAsync(context).ConfigureAwait(false);
        }

        /// <summary>
        /// The MessageContext factory sets the buttons and the default button; the caller inspects
        /// the returned context after the dialog.
        /// </summary>
        public async Task<MessageContext> ShowOkCancelMessageAsync(string title, string message, MessageType messageType,
                                                                   bool okIsDefault)
        {
            var context = MessageContext.NewOkCancelMessageContext(title, message, messageType, okIsDefault);
            return await ShowMessageAsync(context).ConfigureAwait(false);
        }

        /// <summary>
        /// yesIsDefault defaults to true here, unlike the OK/Cancel and Yes/No/Cancel variants,
        /// where the caller must choose.
        /// </summary>
        public async Task<MessageContext> ShowYesNoMessageAsync(string title, string message, MessageType messageType,
                                                                 bool yesIsDefault = true)
        {
            var context = MessageContext.NewYesNoMessageContext(title, message, messageType, yesIsDefault);
            return await ShowMessageAsync(context).ConfigureAwait(false);
        }

        public async Task<MessageContext> ShowYesNoCancelMessageAsync(string title, string message, MessageType messageType,
                                                                      bool yesIsDefault)
        {
            var context = MessageContext.NewYesNoCancelMessageContext(title, message, messageType, yesIsDefault);
            return await ShowMessageAsync(context).ConfigureAwait(false);
        }

        #endregion
        #region Progress Dialog

        /// <summary>
        /// Returns the same context after the progress dialog's task completes; a null context
        /// returns null with no events.
        /// </summary>
        public async Task<ProgressDialogContext> ShowProgressDialogAsync(ProgressDialogContext context)
        {
            if (context == null)
                return null;
            OnDialogOpening(context);
            await ProgressDialog.ShowDialogAsync(context);
            OnDialogClosing(context);
            return context;
        }

        #endregion
        #region Web Dialog

        public async Task<WebDialogContext> ShowWebDialogAsync(WebDialogContext context)
        {
            if (context == null)
                return null;
            OnDialogOpening(context);
            await WebDialog.ShowDialogAsync(context);
            OnDialogClosing(context);
            return context;
        }

        /// <summary>
        /// htmlSource becomes the WebAddress of a new HttpRequestMessage, placed next to the inline
        /// HtmlText in one context.
        /// </summary>
        public async Task<WebDialogContext> ShowWebDialogAsync(string title, string htmlText, string htmlSource)
        {
            var context = new WebDialogContext()
            {
                Title = title,
                HtmlText = htmlText,
                RequestMessage = new HttpRequestMessage() { WebAddress = htmlSource }
            };
            return await ShowWebDialogAsync(context).ConfigureAwait(false);
        }

        #endregion

        #region Private

        /// <summary>
        /// Each typed overload wraps its context in a new DialogEventArgs and forwards it to the
        /// DialogEventArgs overload.
        /// </summary>
        protected void OnDialogOpening(LogOffDialogContext context)
        {
            OnDialogOpening(new DialogEventArgs(context));
        }
        protected void OnDialogOpening(LogOnDialogContext context)
        {
            OnDialogOpening(new DialogEventArgs(context));
        }
        protected void OnDialogOpening(OpenFileDialogContext context)
        {
            OnDialogOpening(new DialogEventArgs(context));
        }
        protected void OnDialogOpening(SaveFileDialogContext context)
        {
            OnDialogOpening(new DialogEventArgs(context));
        }
        protected void OnDialogOpening(OpenFolderDialogContext context)
        {
            OnDialogOpening(new DialogEventArgs(context));
        }
        protected void OnDialogOpening(MessageContext message)
        {
            OnDialogOpening(new DialogEventArgs(message));
        }
        protected void OnDialogOpening(ProgressDialogContext context)
        {
            OnDialogOpening(new DialogEventArgs(context));
        }
        protected void OnDialogOpening(WebDialogContext context)
        {
            OnDialogOpening(new DialogEventArgs(context));
        }
        /// <summary>
        /// Handlers run synchronously, before the dialog is awaited, with this manager as sender;
        /// an exception from a handler stops the dialog from being shown.
        /// </summary>
        protected void OnDialogOpening(DialogEventArgs args)
        {
            if (DialogOpening != null)
                DialogOpening(this, args);
        }
        protected void OnDialogClosing(LogOffDialogContext context)
        {
            OnDialogClosing(new DialogEventArgs(context));
        }
        protected void OnDialogClosing(LogOnDialogContext context)
        {
            OnDialogClosing(new DialogEventArgs(context));
        }
        protected void OnDialogClosing(OpenFileDialogContext context)
        {
            OnDialogClosing(new DialogEventArgs(context));
        }
        protected void OnDialogClosing(SaveFileDialogContext context)
        {
            OnDialogClosing(new DialogEventArgs(context));
        }
        protected void OnDialogClosing(OpenFolderDialogContext context)
        {
            OnDialogClosing(new DialogEventArgs(context));
        }
        protected void OnDialogClosing(MessageContext message)
        {
            OnDialogClosing(new DialogEventArgs(message));
        }
        protected void OnDialogClosing(ProgressDialogContext context)
        {
            OnDialogClosing(new DialogEventArgs(context));
        }
        protected void OnDialogClosing(WebDialogContext context)
        {
            OnDialogClosing(new DialogEventArgs(context));
        }
        /// <summary>
        /// Runs synchronously once the dialog's task finishes. The inner awaits have no
        /// ConfigureAwait(false), so this resumes on the caller's synchronization context when
        /// there is one.
        /// </summary>
        protected void OnDialogClosing(DialogEventArgs args)
        {
            if (DialogClosing != null)
                DialogClosing(this, args);
        }

        #endregion
        #region Helpers

        /// <summary>
        /// Picks a title from the innermost exception returned by GetBaseException. For example, an
        /// InvalidOperationException wrapping a BusinessException yields the BusinessException's
        /// resolved title, while a plain TimeoutException yields the UnexpectedExceptionTitle
        /// resource.
        /// </summary>
        private static string GetErrorTitle(Exception exception)
        {
            if (exception == null)
                return null;
            var rootException = exception.GetBaseException();
            if (rootException is Zendenia.Security.UnauthenticatedException)
                return (rootException as Zendenia.Security.UnauthenticatedException).GetTitleResolved();
            if (rootException is Zendenia.Security.UnauthorizedException)
                return (rootException as Zendenia.Security.UnauthorizedException).GetTitleResolved();
            if (rootException is Zendenia.Business.BusinessException)
                return (rootException as Zendenia.Business.BusinessException).GetTitleResolved();
            return Zendenia.Resources.ResourceKeyManager.Current.UnexpectedExceptionTitle;
        }

        #endregion

        #endregion
        #region Constructors

        /// <summary>
        /// No argument is checked for null, so a missing dialog fails only when a method that uses
        /// it is called. The same IMessageDialog instance may be passed for both message slots.
        /// </summary>
        public DialogManager(IFileDialog fileDialog, IFolderDialog folderDialog, IMessageDialog messageDialog, IMessageDialog dialogMessageDialog,
                             ISecurityDialog securityDialog, IProgressDialog progressDialog, IWebDialog webDialog)
        {
            this.FileDialog = fileDialog;
            this.FolderDialog = folderDialog;
            this.MessageDialog = messageDialog;
            this.DialogMessageDialog = dialogMessageDialog;
            this.SecurityDialog = securityDialog;
            this.ProgressDialog = progressDialog;
            this.WebDialog = webDialog;
        }

        #endregion
    }
}
