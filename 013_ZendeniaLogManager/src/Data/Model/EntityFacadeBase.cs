/*
 * Supplies the resource manager and a lazily created GenericEntityFacade to entity managers
 * through IEntityFacadeManager. Derived facades pass the resource manager in through the protected
 * constructor, and it cannot change afterwards because its setter is private.
 */
namespace Zendenia.LogManager.Data.Model
{
	/// <summary>
	/// Provides an abstract base class for entity facade classes.
	/// </summary>
	public abstract class EntityFacadeBase : IEntityFacadeManager
	{
		#region Public Members

		/// <summary>
		/// Gets the <see cref="IResourceManager"/>.
		/// </summary>
		public IResourceManager ResourceManager { get; private set; }
		/// <summary>
		/// Gets the <see cref="GenericEntityFacade"/> instance.
		/// </summary>
		public GenericEntityFacade GenericEntityFacade
		{
			get
			{
				// Created on first access with the same resource manager and cached in the field
				// for later calls; this check takes no lock.
				if (_GenericEntityFacade == null)
					_GenericEntityFacade = new GenericEntityFacade(this.ResourceManager);
				return _GenericEntityFacade; 
			}
		}

		#endregion
		#region Private Members

		private GenericEntityFacade _GenericEntityFacade;

		#endregion
		#region Constructors and Destructors

		/// <summary>
		/// Initializes a new instance of the <see cref="EntityFacadeBase"/> type.
		/// </summary>
		/// <param name="resourceManager">The <see cref="IResourceManager"/> instance that provides resource references used by the <see cref="EntityFacadeBase"/> instance.</param>
		protected EntityFacadeBase(IResourceManager resourceManager)
		{
			this.ResourceManager = resourceManager;
		}

		#endregion
	}
}
