/*
 * Base class for facade managers. It keeps the ResourceManager passed to its constructor and hands
 * out a single GenericEntityFacade built from that ResourceManager.
 */
using Zendenia.Data;

namespace Zendenia.LogManager.Data.ConfigModel
{
	public abstract class EntityFacadeBase : IEntityFacadeManager
	{
		#region Members

		private GenericEntityFacade _GenericEntityFacade;

		#endregion

		#region Constructors
		
		/// <summary>
		///Initializes a new instance of the EntityFacadeBase class.
		/// </summary>
		protected EntityFacadeBase(IResourceManager resourceManager)
		{
			this.ResourceManager = resourceManager;
		}

		#endregion

		#region Properties

		public IResourceManager ResourceManager{get; private set;}

		public GenericEntityFacade GenericEntityFacade
		{
			get
			{
				// The facade is created on the first read and the same instance is returned on
				// every later read.
				if(this._GenericEntityFacade == null)this._GenericEntityFacade = new GenericEntityFacade(this.ResourceManager);
				return this._GenericEntityFacade;
			}
		}

		#endregion
	}
}
