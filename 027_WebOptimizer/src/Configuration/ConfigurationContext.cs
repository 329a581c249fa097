/*
 * Holds the configuration, HTTP client and transaction settings objects and maps web addresses for
 * callers. Each settings object is created on first access, and that same instance is returned
 * afterwards. Every member is virtual, so a derived context can supply other settings or rewrite
 * addresses.
 */
namespace WebOptimizer.Configuration
{
  /// <summary>
  /// Provides configuration options.
  /// </summary>
  public class ConfigurationContext : IConfigurationContext
  {
    #region Public - Properties

    /// <summary>
    /// Gets configuration settings.
    /// </summary>
    public virtual ConfigurationSettings ConfigurationSettings
    {
      get
      {
        // The first read creates a default ConfigurationSettings and stores it in the field, so
        // property changes made on it are kept for later reads.
        if (_ConfigurationSettings == null)
        {
          _ConfigurationSettings = new ConfigurationSettings();
        }
        return _ConfigurationSettings;
      }
    }

    /// <summary>
    /// Gets HTTP client settings.
    /// </summary>
    public virtual Zendenia.Net.HttpClientSettings HttpClientSettings
    {
      get
      {
        if (_HttpClientSettings == null)
        {
          _HttpClientSettings = new Zendenia.Net.HttpClientSettings();
        }
        return _HttpClientSettings;
      }
    }

    /// <summary>
    /// Gets transaction settings.
    /// </summary>
    public virtual Zendenia.Data.TransactionSettings TransactionSettings
    {
      get
      {
        if (_TransactionSettings == null)
        {
          _TransactionSettings = new Zendenia.Data.TransactionSettings();
        }
        return _TransactionSettings;
      }
    }

    #endregion
    #region Public - Methods

    /// <summary>
    /// Gets a web HTTP address.
    /// </summary>
    /// <param name="webbAddress">A value indicating the original web HTTP address.</param>
    /// <param name="parameters">A container with additional configuration values.</param>
    /// <returns>A value indicating the final web HTTP address.</returns>
    public virtual string GetWebbAddress(string webbAddress, Zendenia.Data.ParameterCollection parameters)
    {
      // The address is returned unchanged and parameters is never read; a derived context can
      // override this to rewrite it.
      return webbAddress;
    }

    /// <summary>
    /// Returns a string that represents the current object.
    /// </summary>
    /// <returns>A string that represents the current object.</returns>
    public override string ToString()
    {
      return "ConfigurationContext";
    }

    #endregion
    #region Fields

    /// <summary>
    /// Each backing field stays null until its property is first read.
    /// </summary>
    private ConfigurationSettings _ConfigurationSettings;
    private Zendenia.Net.HttpClientSettings _HttpClientSettings;
    private Zendenia.Data.TransactionSettings _TransactionSettings;

    #endregion
  }
}
