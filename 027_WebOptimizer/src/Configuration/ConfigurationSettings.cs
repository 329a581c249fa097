namespace WebOptimizer.Configuration
{
  /// <summary>
  /// Provides configuration settings.
  /// </summary>
  public class ConfigurationSettings
  {
    #region Public - Properties

    /// <summary>
    /// Gets or sets a value indicating the data file path.
    /// </summary>
    public string DataFilePath { get; set; }

    #endregion
  }
}
