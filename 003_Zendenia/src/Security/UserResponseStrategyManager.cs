/*
 * Wraps one user-response strategy and forwards both load calls and the current response to it.
 */
using System;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	public class UserResponseStrategyManager
	{
		#region System.Object

		public override string ToString()
		{
			return "UserResponseStrategyManager - Zendenia.Security.IUserResponseStrategy";
		}

		#endregion

		#region Construction

		public UserResponseStrategyManager(IUserResponseStrategy userResponseStrategy)
		{
			this.UserResponseStrategy = userResponseStrategy;
		}

		#endregion

		#region Public methods

		public async Task LoadUserResponseAsync()
		{
			// With no strategy set, both load methods finish without doing anything.
			if (this.UserResponseStrategy != null)
				await this.UserResponseStrategy.LoadUserResponseAsync().ConfigureAwait(false);
		}
		public async Task LoadUserResponseAsync(string userResponse, bool storeInFile)
		{
			if (this.UserResponseStrategy != null)
				await this.UserResponseStrategy.LoadUserResponseAsync(userResponse, storeInFile).ConfigureAwait(false);
		}

		#endregion

		#region UserResponseStrategy

		/// <summary>
		/// Can be replaced after construction, and later calls use the new strategy; a null
		/// constructor argument is accepted.
		/// </summary>
		public IUserResponseStrategy UserResponseStrategy { get; set; }

		#endregion

		#region CurrentUserResponse

		public string CurrentUserResponse
		{
			get
			{
				// Null when no strategy is set, otherwise whatever the strategy last loaded.
				return this.UserResponseStrategy?.CurrentUserResponse;
			}
		}

		#endregion

	}
}
