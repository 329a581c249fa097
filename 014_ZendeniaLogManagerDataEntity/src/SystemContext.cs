/*
 * Holds one shared context whose entity facade is created lazily on first access.
 */
using System;
using Zendenia.LogManager.Data.Entity.Model;

namespace Zendenia.LogManager.Data.Entity
{
	public class SystemContext : ISystemContext
	{
		public EntityFacade EntityFacade
		{
			get { return _EntityFacade.Value; }
		}

		public static ISystemContext Current
		{
			get { return _Current.Value; }
		}

		#region Private Members

		private Lazy<EntityFacade> _EntityFacade = new Lazy<EntityFacade>();
		/// <summary>
		/// Default Lazy thread safety makes concurrent first reads of Current still create only one
		/// context.
		/// </summary>
		private static readonly Lazy<SystemContext> _Current = new Lazy<SystemContext>(() => new SystemContext());
		private SystemContext()
		{
		}

		#endregion
	}
}
