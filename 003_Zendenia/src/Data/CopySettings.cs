using Zendenia.Business;

namespace Zendenia.Data
{
	/// <summary>
	/// Represents the settings of copying an item or importing one into another: which fields,
	/// whether the data row context goes along, how lists and related items are combined and
	/// which rows take part.
	/// </summary>
	public class CopySettings
	{
		#region Public Properties

		public FieldCopyOptions FieldCopyOption { get; set; }
		/// <summary>
		/// Whether the data row state and key are copied with the fields.
		/// </summary>
		public bool IncludeDataRowContext { get; set; }
		/// <summary>
		/// The state the copy gets; null keeps the state that is copied, if any.
		/// </summary>
		public DataRowState? DataRowState { get; set; }
		/// <summary>
		/// How a list is combined with the list it is imported into.
		/// </summary>
		public MergeOption MergeOption { get; set; }
		/// <summary>
		/// How related parent items are combined.
		/// </summary>
		public MergeOption ParentOption { get; set; }
		/// <summary>
		/// How related child lists are combined.
		/// </summary>
		public MergeOption ChildrenOption { get; set; }
		/// <summary>
		/// The rows that are copied, by state.
		/// </summary>
		public DataRowFilters RowFilter { get; set; }
		/// <summary>
		/// Whether the destination raises change events while items are imported.
		/// </summary>
		public bool RaisePropertyChanged { get; set; }

		#endregion

		#region Public Static Methods

		/// <summary>
		/// Copies every row with its fields, parents and children, including the data row context.
		/// </summary>
		public static CopySettings FullCopyAll()
		{
			return FullCopyAll(DataRowContextOption.StateAndKey, null);
		}
		/// <summary>
		/// Copies every row with its fields, parents and children; the data row context goes along
		/// unless the option is None.
		/// </summary>
		public static CopySettings FullCopyAll(DataRowContextOption dataRowContextOption, DataRowState? dataRowState)
		{
			return new CopySettings(FieldCopyOptions.All, dataRowContextOption != DataRowContextOption.None, dataRowState, MergeOption.Merge, MergeOption.Merge, MergeOption.Merge, DataRowFilters.All);
		}
		/// <summary>
		/// Copies the current (not deleted) rows with their fields, parents and children,
		/// including the data row context.
		/// </summary>
		public static CopySettings FullCopyCurrent()
		{
			return FullCopyCurrent(true);
		}
		public static CopySettings FullCopyCurrent(bool includeDataRowContext)
		{
			return FullCopyCurrent(includeDataRowContext, null);
		}
		public static CopySettings FullCopyCurrent(bool includeDataRowContext, DataRowState? dataRowState)
		{
			return new CopySettings(FieldCopyOptions.All, includeDataRowContext, dataRowState, MergeOption.Merge, MergeOption.Merge, MergeOption.Merge, DataRowFilters.Current);
		}
		/// <summary>
		/// Copies the added, updated and deleted rows with their fields, parents and children,
		/// including the data row context, as a save sends them.
		/// </summary>
		public static CopySettings FullCopyModified()
		{
			return new CopySettings(FieldCopyOptions.All, true, null, MergeOption.Merge, MergeOption.Merge, MergeOption.Merge, DataRowFilters.Modified);
		}
		/// <summary>
		/// Copies the item's fields, including the data row context, without parents and children.
		/// </summary>
		public static CopySettings ItemCopy()
		{
			return ItemCopy(true, null);
		}
		public static CopySettings ItemCopy(bool includeDataRowContext, DataRowState? dataRowState)
		{
			return new CopySettings(FieldCopyOptions.All, includeDataRowContext, dataRowState, MergeOption.Merge, MergeOption.None, MergeOption.None, DataRowFilters.All);
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes an instance of the <see cref="CopySettings"/> class: all fields of all rows,
		/// merged, without the data row context.
		/// </summary>
		public CopySettings() : this(FieldCopyOptions.All, false)
		{
		}
		public CopySettings(FieldCopyOptions fieldCopyOption, bool includeDataRowContext) : this(fieldCopyOption, includeDataRowContext, null)
		{
		}
		public CopySettings(FieldCopyOptions fieldCopyOption, bool includeDataRowContext, DataRowState? dataRowState)
			: this(fieldCopyOption, includeDataRowContext, dataRowState, MergeOption.Merge, MergeOption.Merge, MergeOption.Merge, DataRowFilters.All)
		{
		}
		public CopySettings(FieldCopyOptions fieldCopyOption, bool includeDataRowContext, DataRowState? dataRowState
			, MergeOption mergeOption, MergeOption parentOption, MergeOption childrenOption, DataRowFilters rowFilter)
		{
			this.FieldCopyOption = fieldCopyOption;
			this.IncludeDataRowContext = includeDataRowContext;
			this.DataRowState = dataRowState;
			this.MergeOption = mergeOption;
			this.ParentOption = parentOption;
			this.ChildrenOption = childrenOption;
			this.RowFilter = rowFilter;
		}

		#endregion
	}
}
