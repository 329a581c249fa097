/*
 * Holds a user response in CurrentUserResponse and, when UseFile is on and a storage manager
 * exists, mirrors it to a file in user storage. The parameterless load reads the file back. The
 * two-argument load sets the value and writes or deletes the file depending on its flag.
 */
using Zendenia.IO;
using System;
using System.Threading.Tasks;

namespace Zendenia.Security
{
	public class UserResponseStrategy : IUserResponseStrategy
	{
		#region Public methods

		public async Task LoadUserResponseAsync()
		{
			string response = null;
			// With file use off or no storage manager the result is null; otherwise a missing file
			// or a read error gives an empty string, so null means no file source was consulted.
			if (this.UseFile && SystemContext.Current.UserStorageManager != null)
			{
				try
				{
					if (await SystemContext.Current.UserStorageManager.FileExistsAsync(this.FilePath).ConfigureAwait(false))
						response = await SystemContext.Current.UserStorageManager.ReadAllTextAsync(this.FilePath).ConfigureAwait(false);
				}
				catch (Exception)
				{
					response = null;
				}

				if (response == null)
					response = string.Empty;
			}

			this.CurrentUserResponse = response;
		}
		public async Task LoadUserResponseAsync(string userResponse, bool storeInFile)
		{
			await this.LoadUserResponseAsync(userResponse, new bool?(storeInFile)).ConfigureAwait(false);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Clears the response first, so it stays null when file use is off, the path is blank or
		/// no storage manager exists. true writes the file, false keeps the value in memory and
		/// deletes any file, and null rewrites only an existing file.
		/// </summary>
		private async Task LoadUserResponseAsync(string userResponse, bool? storeInFile)
		{
			this.CurrentUserResponse = null;

			if (this.UseFile && !string.IsNullOrWhiteSpace(this.FilePath) && SystemContext.Current.UserStorageManager != null)
			{
				if (userResponse == null)
					userResponse = string.Empty;

				if (storeInFile == true)
				{
					this.CurrentUserResponse = userResponse;
					// The value is set before the write, so it stays set even if the write throws.
					await SystemContext.Current.UserStorageManager.WriteAllTextAsync(this.FilePath, userResponse).ConfigureAwait(false);
				}
				else if (storeInFile == false)
				{
					this.CurrentUserResponse = userResponse;
					if (await SystemContext.Current.UserStorageManager.FileExistsAsync(this.FilePath).ConfigureAwait(false))
						await SystemContext.Current.UserStorageManager.DeleteFileAsync(this.FilePath).ConfigureAwait(false);
				}
				else if (await SystemContext.Current.UserStorageManager.FileExistsAsync(this.FilePath).ConfigureAwait(false))
				{
					this.CurrentUserResponse = userResponse;
					await SystemContext.Current.UserStorageManager.WriteAllTextAsync(this.FilePath, userResponse).ConfigureAwait(false);
				}
			}
		}

		#endregion

		#region Construction

		public UserResponseStrategy()
		{
			this.UseFile = true;
		}
		public UserResponseStrategy(bool useFile)
		{
			this.UseFile = useFile;
		}

		#endregion

		#region CurrentUserResponse

		public string CurrentUserResponse { get; set; }

		#endregion

		#region UseFile

		public bool UseFile { get; set; }

		#endregion

		#region FilePath

		/// <summary>
		/// Relative file name in user storage; subclasses can override it to point at another file.
		/// </summary>
		protected virtual string FilePath
		{
			get
			{
				return "userresponse.json";
			}
		}

		#endregion

	}
}
