namespace Zendenia.SystemEnvironment
{
   /// <summary>
   /// Provides launcher options.
   /// </summary>
   public class LauncherOptions
   {
      #region Properties

      /// <summary>
      /// Gets or sets launch information about the size of the default app's window.
      /// </summary>
      public ViewSizePreference DesiredRemainingView { get; set; }

      #endregion
   }
}
