using System.Collections;

namespace Zendenia.Data
{
	/// <summary>
	/// Criteria for fetching a list of rows, with the related entities to load along.
	/// </summary>
	public class FetchListCriteria<TField, TRelation> : SortCriteriaBase<TField>, IRelationItemsProvider
	{
		#region Private Fields

		private RelationCollection<TRelation> _IncludedEntities;

		#endregion

		#region Public Properties

		/// <summary>
		/// The relations to load with the rows; created on first read.
		/// </summary>
		public RelationCollection<TRelation> IncludedEntities
		{
			get
			{
				if (this._IncludedEntities == null)
					this._IncludedEntities = new RelationCollection<TRelation>();
				return this._IncludedEntities;
			}
			set
			{
				this._IncludedEntities = value;
			}
		}

		#endregion

		#region IRelationItemsProvider Members

		IList IRelationItemsProvider.RelationItems
		{
			get { return this.IncludedEntities; }
		}

		#endregion
	}
}
