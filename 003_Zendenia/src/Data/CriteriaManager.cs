namespace Zendenia.Data
{
	/// <summary>
	/// Creates the criteria of the data portal operations.
	/// </summary>
	public static class CriteriaManager
	{
		#region Public Static Methods

		/// <summary>
		/// The command id travels as the CriteriaId.
		/// </summary>
		public static CommandCriteria NewCommandCriteria(string commandId, ParameterCollection parameters)
		{
			return new CommandCriteria() { CriteriaId = commandId, Parameters = parameters };
		}
		public static CreateCriteria NewCreateCriteria()
		{
			return new CreateCriteria();
		}
		public static DeleteCriteria<TField> NewDeleteCriteria<TField>()
		{
			return new DeleteCriteria<TField>();
		}
		public static FetchCountCriteria<TField> NewFetchCountCriteria<TField>()
		{
			return new FetchCountCriteria<TField>();
		}
		public static FetchCriteria<TField, TRelation> NewFetchCriteria<TField, TRelation>()
		{
			return new FetchCriteria<TField, TRelation>();
		}
		public static FetchListCriteria<TField, TRelation> NewFetchListCriteria<TField, TRelation>()
		{
			return NewFetchListCriteria<TField, TRelation>(null, null);
		}
		/// <summary>
		/// A criteria id names a list operation of its own, handled apart from the plain fetch.
		/// </summary>
		public static FetchListCriteria<TField, TRelation> NewFetchListCriteria<TField, TRelation>(string criteriaId, ParameterCollection parameters)
		{
			return new FetchListCriteria<TField, TRelation>() { CriteriaId = criteriaId, Parameters = parameters };
		}

		#endregion
	}
}
