using System;
using System.Data.Entity;

namespace Zendenia.Data.Entity
{
	/// <summary>
	/// Base of a storage manager that works through one Entity Framework context: each manager
	/// that GetManager hands out opens its own context and disposes it with itself.
	/// </summary>
	/// <typeparam name="TManager">The storage manager; it may keep its constructor private.</typeparam>
	/// <typeparam name="TContext">The context, with a parameterless constructor and one that takes a name or connection string.</typeparam>
	public abstract class StorageManagerDbContextBase<TManager, TContext> : IDisposable
		where TManager : StorageManagerDbContextBase<TManager, TContext>
		where TContext : DbContext, new()
	{
		#region Protected Properties

		protected TContext ObjectContext { get; private set; }

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Returns a manager over a context made by the context's parameterless constructor.
		/// </summary>
		public static TManager GetManager()
		{
			return GetManager(new TContext());
		}
		/// <summary>
		/// Returns a manager over a context for the given name or connection string.
		/// </summary>
		public static TManager GetManager(string nameOrConnectionString)
		{
			return GetManager((TContext)Activator.CreateInstance(typeof(TContext), nameOrConnectionString));
		}

		#endregion

		#region Private Static Methods

		private static TManager GetManager(TContext context)
		{
			var manager = (TManager)Activator.CreateInstance(typeof(TManager), true);
			manager.ObjectContext = context;
			return manager;
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
			if (disposing && this.ObjectContext != null)
			{
				this.ObjectContext.Dispose();
				this.ObjectContext = null;
			}
		}

		#endregion
	}
}
