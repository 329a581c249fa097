/*
 * Base for facades that hand out one shared GenericEntityFacade, built over the resource manager
 * passed to the constructor. Derived classes pass that manager up. The facade is created on first
 * access and reused after that.
 */
namespace WebOptimizer.Data.Model
{
  /// <summary>
  /// Provides a facade to entity data.
  /// </summary>
  public abstract class EntityFacadeBase : IEntityFacadeManager
  {
    #region Public - Properties

    /// <summary>
    /// Gets a generic entity facade.
    /// </summary>
    public GenericEntityFacade GenericEntityFacade
    {
      get
      {
        // Built on first read from ResourceManager, which only the constructor sets. Every later
        // read returns this same instance.
        if (_GenericEntityFacade == null)
          _GenericEntityFacade = new GenericEntityFacade(ResourceManager);
        return _GenericEntityFacade;
      }
    }

    /// <summary>
    /// Gets a value indicating the resource manager.
    /// </summary>
    public IResourceManager ResourceManager { get; private set; }

    #endregion
    #region Construction

    /// <summary>
    /// Creates a new instance of a <c>EntityFacadeBase</c> object.
    /// </summary>
    /// <param name="resourceManager">A value indicating the resource manager.</param>
    protected EntityFacadeBase(IResourceManager resourceManager)
    {
      ResourceManager = resourceManager;
    }

    #endregion
    #region Fields

    private GenericEntityFacade _GenericEntityFacade;

    #endregion
  }
}
