using System.Diagnostics.CodeAnalysis;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents a field relation.
	/// </summary>
	public class RelationFieldItem
	{
		/// <summary>
		/// Gets or sets the source field name.
		/// </summary>
		public string SourceFieldName { get; set; }
		/// <summary>
		/// Gets or sets the related field name.
		/// </summary>
		public string RelatedFieldName { get; set; }
	}
	/// <summary>
	/// Represents a data relation.
	/// </summary>
	public class RelationItem
	{
		#region Private Fields

		/// <summary>
		/// Created on first read of Fields, so a relation that never touches its fields allocates
		/// no collection.
		/// </summary>
		private RelationFieldItemCollection _Fields;

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the source alias.
		/// </summary>
		public string SourceAlias { get; set; }
		/// <summary>
		/// Gets or sets the related table name.
		/// </summary>
		public string RelatedTableName { get; set; }
		/// <summary>
		/// Gets or sets the related expression.
		/// </summary>
		public string RelatedExpression { get; set; }
		/// <summary>
		/// Gets or sets the related alias.
		/// </summary>
		public string RelatedAlias { get; set; }
		/// <summary>
		/// Gets or sets the relation type.
		/// </summary>
		public RelationType RelationType { get; set; }
		/// <summary>
		/// Gets the relation fields.
		/// </summary>
		public RelationFieldItemCollection Fields
		{
			get
			{
				// Fields never returns null; adding to it changes this relation in place.
				if (_Fields == null)
					_Fields = new RelationFieldItemCollection();
				return _Fields;
			}
		}
		/// <summary>
		/// Gets the resolved related alias.
		/// </summary>
		public string RelatedAliasResolved
		{
			get
			{
				// An alias that is null, empty or only white space falls back to the table name,
				// so callers always get a usable name.
				if (!string.IsNullOrWhiteSpace(RelatedAlias))
					return RelatedAlias;
				return RelatedTableName;
			}
		}

		#endregion
	}
}
