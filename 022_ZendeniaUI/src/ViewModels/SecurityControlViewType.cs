/*
 * The views a security control can switch between, including log-on, log-off and password change.
 */
namespace Zendenia.UI.ViewModels
{
	public enum SecurityControlViewType
	{
		#region Public Fields

		LogOffView = 0,
		LogOnView,
		SubmitCodeView,
		ChangePasswordView,
		ConfirmationView,
		ProxyView,
		IdentityProviderView,

		#endregion
	}
}
