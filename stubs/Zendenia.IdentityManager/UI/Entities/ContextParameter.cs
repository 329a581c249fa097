// Stand-in for Zendenia.IdentityManager (the host product that loads this plug-in, not in the repository), written from the plug-in's callers: what the host hands a plug-in's view model.
namespace Zendenia.IdentityManager.UI.Entities
{
	/// <summary>
	/// The parameters the host shows a plug-in's view model with.
	/// </summary>
	public class ContextParameter
	{
		/// <summary>
		/// Gets or sets the id of the user being edited; null for a new user.
		/// </summary>
		public string UserId { get; set; }
	}
}
