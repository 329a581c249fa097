/*
 * Entity Framework 6 context that exposes the three log tables as DbSets, for a model supplied by
 * metadata rather than built from code.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace Zendenia.LogManager.Data.Entity.Model
{
    public class LogManagerEntities : DbContext
    {
		#region Constructors

		/// <summary>
		/// EF looks up a connection string named LogManagerEntities in the config file and throws
		/// if there is none.
		/// </summary>
		public LogManagerEntities()
            : base("name=LogManagerEntities")
        {
        }
        public LogManagerEntities(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }
        #endregion

        #region Protected DbContext Members

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // EF calls this only when it would build the model from code. Throwing stops that, so
            // the connection string must carry the model metadata.
            throw new UnintentionalCodeFirstException();
        }
		#endregion

		#region Relation Properties

		private DbSet<Entities.LogScope> _LogScope;
		/// <summary>
		/// EF fills these DbSet properties through their public setters when the context is
		/// created.
		/// </summary>
		public DbSet<Entities.LogScope> LogScope
		{
			get => _LogScope;
			set => _LogScope = value;
		}
		private DbSet<Entities.LogScopeItem> _LogScopeItem;
		public DbSet<Entities.LogScopeItem> LogScopeItem
		{
			get => _LogScopeItem;
			set => _LogScopeItem = value;
		}
		private DbSet<Entities.LogScopeItemCategory> _LogScopeItemCategory;
		public DbSet<Entities.LogScopeItemCategory> LogScopeItemCategory
		{
			get => _LogScopeItemCategory;
			set => _LogScopeItemCategory = value;
		}
		#endregion
	}
}
