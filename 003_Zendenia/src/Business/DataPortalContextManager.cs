using Zendenia.Data;
using Zendenia.Security;

namespace Zendenia.Business
{
	/// <summary>
	/// Represents the data portal context manager class.
	/// </summary>
	public sealed class DataPortalContextManager
	{
		private bool _AllowDataRowStateIsDeleted;
		private bool _AllowRelations;

		/// <summary>
		/// Gets or sets a value that indicates if a deleted data row state is allowed in the data portal context.
		/// </summary>
		public bool AllowDataRowStateIsDeleted { get { return _AllowDataRowStateIsDeleted; } set { _AllowDataRowStateIsDeleted = value; } }
		/// <summary>
		/// Gets or sets a value that indicates if one or more relations are allowed to be used to call operations.
		/// </summary>
		public bool AllowRelations { get { return _AllowRelations; } set { _AllowRelations = value; } }

		/// <summary>
		/// Ensures that the current data portal context is valid based on the current data portal context manager settings.
		/// </summary>
		public void EnsureIsValid(IDataPortalContext context)
		{
			// A null context is accepted and no checks are made.
			if (context == null) 
				return;

			// Unless deleted rows are allowed, a context with a deleted row state is refused with
			// UnauthorizedException.
			if (!this.AllowDataRowStateIsDeleted)
			{
				var valid = context.DataRowStateIsDeleted();
				if (valid == true)
					throw new UnauthorizedException();
			}

			// Disallowed relations are not refused; the relation items are cleared in place, which
			// changes the caller's context.
			if (!this.AllowRelations)
			{
				if (context.RelationItemsProvider?.RelationItems != null)
					context.RelationItemsProvider.RelationItems.Clear();
			}
		}
	}
}
