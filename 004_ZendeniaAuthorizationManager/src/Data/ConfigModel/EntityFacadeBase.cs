using Zendenia.Data;

namespace Zendenia.AuthorizationManager.Data.ConfigModel
{
	/// <summary>
	/// Provides an abstract base class for entity facade classes.
	/// </summary>
	public abstract class EntityFacadeBase : IEntityFacadeManager
	{
		#region Public Members

		/// <summary>
		/// Gets the <see cref="IResourceFactory"/> that creates the entities and lists by resource
		/// name.
		/// </summary>
		public IResourceFactory ResourceFactory { get; private set; }
		/// <summary>
		/// Gets the <see cref="GenericEntityFacade"/> instance over the same resource factory.
		/// </summary>
		public GenericEntityFacade GenericEntityFacade
		{
			get
			{
				if (_GenericEntityFacade == null)
					_GenericEntityFacade = new GenericEntityFacade(this.ResourceFactory);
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
		/// <param name="resourceFactory">The <see cref="IResourceFactory"/> that creates the entities and lists the managers return.</param>
		protected EntityFacadeBase(IResourceFactory resourceFactory)
		{
			this.ResourceFactory = resourceFactory;
		}

		#endregion
	}
}
