using System;
using System.Threading.Tasks;

namespace Zendenia.SystemEnvironment
{
   /// <summary>
   /// Serves as a Launcher management utility.
   /// </summary>
   public class LauncherManager
   {
      #region Properties

      /// <summary>
      /// Gets or sets the launcher to be used.
      /// </summary>
      public ILauncher Launcher { get; set; }

      #endregion

      #region Methods

      /// <summary>
      /// Launches the specified file.
      /// </summary>
      /// <param name="filePath">The file to launch.</param>
      /// <returns>Indicates if the launch was successful or not</returns>
      public async Task<bool> LaunchFileAsync(string filePath)
      {
         // Passing null options leaves display settings to the launcher, so every ILauncher
         // implementation has to accept null options.
         return await this.LaunchFileAsync(filePath, null).ConfigureAwait(false);
      }
      /// <summary>
      /// Launches the specified file.
      /// </summary>
      /// <param name="filePath">The file to launch.</param>
      /// <param name="options">A LauncherOptions object containing options.</param>
      /// <returns>Indicates if the launch was successful or not</returns>
      public async Task<bool> LaunchFileAsync(string filePath, LauncherOptions options)
      {
         if (this.Launcher == null)
            return false;
         // The null check and the call each read the Launcher property; if another thread sets it
         // to null between them, this line can still throw.
         return await this.Launcher.LaunchFileAsync(filePath, options).ConfigureAwait(false);
      }
      /// <summary>
      /// Launches a program that is associated with the specified folder. The called program determines how to present the folder to the user.
      /// In Windows this would normally mean that the Windows Explorer program is called.
      /// </summary>
      /// <param name="folderPath">The folder to launch.</param>
      /// <returns>Indicates if the launch was successful or not</returns>
      public async Task<bool> LaunchFolderAsync(string folderPath)
      {
         // The folder path goes through unchanged; whether it must exist or be absolute is left to
         // the launcher.
         return await this.LaunchFolderAsync(folderPath, null).ConfigureAwait(false);
      }
      /// <summary>
      /// Launches a program that is associated with the specified folder. The called program determines how to present the folder to the user.
      /// In Windows this would normally mean that the Windows Explorer program is called.
      /// </summary>
      /// <param name="folderPath">The folder to launch.</param>
      /// <param name="options">A FolderLauncherOptions object containing options.</param>
      /// <returns>Indicates if the launch was successful or not</returns>
      public async Task<bool> LaunchFolderAsync(string folderPath, FolderLauncherOptions options)
      {
         // With no launcher set the result is false, which callers cannot tell apart from a launch
         // the launcher reported as failed.
         if (this.Launcher == null)
            return false;
         return await this.Launcher.LaunchFolderAsync(folderPath, options).ConfigureAwait(false);
      }
      /// <summary>
      /// Launches the specified path.
      /// </summary>
      /// <param name="path">The URI to launch.</param>
      /// <returns>Indicates if the launch was successful or not</returns>
      public async Task<bool> LaunchUriAsync(string path)
      {
         return await this.LaunchUriAsync(path, null).ConfigureAwait(false);
      }
      /// <summary>
      /// Launches the specified path.
      /// </summary>
      /// <param name="path">The URI to launch.</param>
      /// <param name="options">A LauncherOptions object containing options.</param>
      /// <returns>Indicates if the launch was successful or not</returns>
      public async Task<bool> LaunchUriAsync(string path, LauncherOptions options)
      {
         // The string is parsed before the launcher is checked, so an invalid, relative or null
         // path throws here even when no launcher is set and the call would otherwise return
         // false.
         var uri = new Uri(path);
         return await this.LaunchUriAsync(uri, options).ConfigureAwait(false);
      }
      /// <summary>
      /// Launches the specified URI.
      /// </summary>
      /// <param name="uri">The URI to launch.</param>
      /// <param name="options">A LauncherOptions object containing options.</param>
      /// <returns>Indicates if the launch was successful or not</returns>
      public async Task<bool> LaunchUriAsync(Uri uri, LauncherOptions options)
      {
         // Launcher is re-read at every call because the setter is public, so a null check here is
         // the only point that turns a missing launcher into a false result instead of a
         // NullReferenceException.
         if (this.Launcher == null)
            return false;
         return await this.Launcher.LaunchUriAsync(uri, options).ConfigureAwait(false);
      }

      public override string ToString()
      {
         // The text is fixed and does not reflect which launcher is currently assigned.
         return "LauncherManager - Zendenia.SystemEnvironment.ILauncher";
      }

      #endregion

      #region Constructors

      /// <summary>
      /// Creates a new instance of the LauncherManager class.
      /// </summary>
      public LauncherManager(ILauncher launcher)
      {
         // A null launcher is accepted here, and every launch then reports false until one is
         // assigned.
         this.Launcher = launcher;
      }

      #endregion
   }
}
