/*
 * Exposes localized UI strings as properties on one shared instance. Each getter passes a fixed
 * key to SystemContext.Current.ResourceManager.GetString on every read. Nothing is cached here, so
 * each read reflects whatever resource manager and culture the system context holds at that
 * moment. Current creates the single instance lazily on first use.
 */
using System;

namespace Zendenia.Resources
{
	public class ResourceKeyManager
	{
		/// <summary>
		/// The key is the literal property name. Renaming the property does not change the key, so
		/// the resource entry must keep this exact spelling.
		/// </summary>
		public string ReasonPhraseEmailNotVerified
		{
			get { return SystemContext.Current.ResourceManager.GetString("ReasonPhraseEmailNotVerified");	}
		}

		/// <summary>
		/// Each access calls GetString again. A caller that keeps the returned string keeps the old
		/// language after a culture switch, so it must read the property again to get the new text.
		/// </summary>
		public string ApplicationClosingTitle
		{
			get { return SystemContext.Current.ResourceManager.GetString("ApplicationClosingTitle"); }
		}

		public string LoadErrorTitle
		{
			get { return SystemContext.Current.ResourceManager.GetString("LoadErrorTitle"); }
		}

		public string SaveChangesMessage
		{
			get { return SystemContext.Current.ResourceManager.GetString("SaveChangesMessage"); }
		}

		public string SaveErrorTitle
		{
			get { return SystemContext.Current.ResourceManager.GetString("SaveErrorTitle"); }
		}

		public string ViewUnloadingTitle
		{
			get { return SystemContext.Current.ResourceManager.GetString("ViewUnloadingTitle"); }
		}

		public string PageItemDescription
		{
			get { return SystemContext.Current.ResourceManager.GetString("PageItemDescription"); }
		}

		public string IsBusyDefaultMessage
		{
			get { return SystemContext.Current.ResourceManager.GetString("IsBusyDefaultMessage"); }
		}

		/// <summary>
		/// Titles and messages follow a pattern of kind plus Title or Message. Each is its own key,
		/// so a title and its message are translated separately.
		/// </summary>
		public string UnexpectedExceptionTitle
		{
			get { return SystemContext.Current.ResourceManager.GetString("UnexpectedExceptionTitle"); }
		}

		public string UnauthenticatedExceptionTitle
		{
			get { return SystemContext.Current.ResourceManager.GetString("UnauthenticatedExceptionTitle"); }
		}

		public string UnauthorizedExceptionTitle
		{
			get { return SystemContext.Current.ResourceManager.GetString("UnauthorizedExceptionTitle"); }
		}

		public string BusinessExceptionMessage
		{
			get { return SystemContext.Current.ResourceManager.GetString("BusinessExceptionMessage"); }
		}

		public string HttpExceptionMessage
		{
			get { return SystemContext.Current.ResourceManager.GetString("HttpExceptionMessage"); }
		}

		public string ConstraintExceptionMessage
		{
			get { return SystemContext.Current.ResourceManager.GetString("ConstraintExceptionMessage"); }
		}

		public string UnauthenticatedExceptionMessage
		{
			get { return SystemContext.Current.ResourceManager.GetString("UnauthenticatedExceptionMessage"); }
		}

		public string UnauthorizedExceptionMessage
		{
			get { return SystemContext.Current.ResourceManager.GetString("UnauthorizedExceptionMessage"); }
		}

		public string UpdateConcurrencyExceptionMessage
		{
			get { return SystemContext.Current.ResourceManager.GetString("UpdateConcurrencyExceptionMessage"); }
		}

		/// <summary>
		/// The option ids break that pattern because the key drops the OptionId suffix. For
		/// example, YesOptionId reads key Yes and YesToAllOptionId reads key YesToAll.
		/// </summary>
		public string YesOptionId
		{
			get { return SystemContext.Current.ResourceManager.GetString("Yes"); }
		}

		public string YesToAllOptionId
		{
			get { return SystemContext.Current.ResourceManager.GetString("YesToAll"); }
		}

		public string NoOptionId
		{
			get { return SystemContext.Current.ResourceManager.GetString("No"); }
		}

		public string NoToAllOptionId
		{
			get { return SystemContext.Current.ResourceManager.GetString("NoToAll"); }
		}

		/// <summary>
		/// Ok and Cancel use the same short-key form, so the resources need entries named Ok and
		/// Cancel, not OkOptionId or CancelOptionId.
		/// </summary>
		public string OkOptionId
		{
			get { return SystemContext.Current.ResourceManager.GetString("Ok"); }
		}

		public string CancelOptionId
		{
			get { return SystemContext.Current.ResourceManager.GetString("Cancel"); }
		}

		/// <summary>
		/// From here on every key starts with SecurityControl and again equals the property name.
		/// Adding a string means adding both a property and a matching resource entry.
		/// </summary>
		public string SecurityControlLogOffTitle
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlLogOffTitle"); }
		}

		public string SecurityControlLogOnTitle
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlLogOnTitle"); }
		}

		public string SecurityControlChangePasswordTitle
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlChangePasswordTitle"); }
		}

		public string SecurityControlConfirmationTitle
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlConfirmationTitle"); }
		}

		public string SecurityControlProxyTitle
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlProxyTitle"); }
		}

		public string SecurityControlLogOffMessage
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlLogOffMessage"); }
		}

		/// <summary>
		/// Like every key here, these are looked up through the single-argument GetString, with no
		/// group and no explicit culture.
		/// </summary>
		public string SecurityControlUserName
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlUserName"); }
		}

		public string SecurityControlPassword
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlPassword"); }
		}

		public string SecurityControlRememberMe
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlRememberMe"); }
		}

		public string SecurityControlSecurityCode
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlSecurityCode"); }
		}

		public string SecurityControlEmail
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlEmail"); }
		}

		public string SecurityControlEmailMessage
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlEmailMessage"); }
		}

		public string SecurityControlCloseButton
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlCloseButton"); }
		}

		public string SecurityControlResetPasswordButton
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlResetPasswordButton"); }
		}

		public string SecurityControlLogOnButton
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlLogOnButton"); }
		}

		public string SecurityControlSubmitButton
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlSubmitButton"); }
		}

		public string SecurityControlBackButton
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlBackButton"); }
		}

		public string SecurityControlSendEmailButton
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlSendEmailButton"); }
		}

		public string SecurityControlShowProxyButton
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlShowProxyButton"); }
		}

		/// <summary>
		/// The proxy keys share the SecurityControlProxy prefix.
		/// </summary>
		public string SecurityControlProxyAddress
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlProxyAddress"); }
		}

		public string SecurityControlProxyUserName
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlProxyUserName"); }
		}

		public string SecurityControlProxyPassword
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlProxyPassword"); }
		}

		public string SecurityControlProxyDomain
		{
			get { return SystemContext.Current.ResourceManager.GetString("SecurityControlProxyDomain"); }
		}

		#region Public Static

		/// <summary>
		/// Returns the same instance on every read. The instance holds no state of its own, so
		/// sharing it only shares the lookups.
		/// </summary>
		public static ResourceKeyManager Current
		{
			get { return _Current.Value; }
		}

		#endregion

		#region Private

		/// <summary>
		/// A Lazy with no factory builds the instance through the public parameterless constructor.
		/// Its default thread-safety mode lets only one thread create it.
		/// </summary>
		private static readonly Lazy<ResourceKeyManager> _Current = new Lazy<ResourceKeyManager>();

		#endregion
	}
}
