using System;
using System.ComponentModel;
using System.Linq;
using System.Globalization;
using Zendenia.Serialization;

namespace Zendenia.UI.Entities
{
/// <summary>
/// Bindable paging state: row and page counts, the current page kept within 1..PageCount (or 0 when
/// there are no pages), and up to four page-number slots each for the start, before current, after
/// current and end groups.
/// </summary>
public sealed class PageItem : BusinessBase
{
	#region Properties

	/// <summary>	Gets or sets the total number of rows in the data.	</summary>
	public long TotalRowCount
	{
		get
		{
			return _TotalRowCount;
		}
		set
		{
			if (_TotalRowCount == value)
				return;
			_TotalRowCount = value;
			OnPropertyChanged("TotalRowCount", true, true);
			OnPropertyChanged("PageCount", true, false);
			// Re-clamps the current page, because fewer rows can leave it beyond the new
			// PageCount.
			UpdateCurrentPage(CurrentPage, true);
		}
	}

	/// <summary>	Gets or sets the size of the page.	</summary>
	public int PageSize
	{
		get
		{
			return _PageSize;
		}
		set
		{
			if (_PageSize == value)
				return;
			_PageSize = value;
			OnPropertyChanged("PageSize", true, true);
			OnPropertyChanged("PageCount", true, false);
			// Re-clamps the current page, because a larger page size can shrink PageCount below
			// it.
			UpdateCurrentPage(CurrentPage, true);
		}
	}

	/// <summary>	Gets or sets the current page number.	</summary>
	public int CurrentPage
	{
		get
		{
			return _CurrentPage;
		}
		set
		{
			UpdateCurrentPage(value, false);
		}
	}

	/// <summary>	Gets or sets the number of visible item pages in the beginning of the paged data.	</summary>
	public int PageItemStartCount
	{
		get
		{
			return _PageItemStartCount;
		}
		set
		{
			// Clamped to 0..MaxPageItemCount, because each group has exactly four slot properties.
			// Example: 7 becomes 4 and -1 becomes 0.
			value = GetValidPageCount(value);
			if (_PageItemStartCount != value)
			{
				_PageItemStartCount = value;
				OnPropertyChanged("PageItemStartCount", true, true);
				OnUpdatePageItemCount();
			}
		}
	}

	/// <summary>	Gets or sets the number of visible item pages behind the current page.	</summary>
	public int PageItemPreviousCount
	{
		get
		{
			return _PageItemPreviousCount;
		}
		set
		{
			value = GetValidPageCount(value);
			if (_PageItemPreviousCount != value)
			{
				_PageItemPreviousCount = value;
				OnPropertyChanged("PageItemPreviousCount", true, true);
				OnUpdatePageItemCount();
			}
		}
	}

	/// <summary>	Gets or sets the number of visible item pages ahead of the current page.	</summary>
	public int PageItemNextCount
	{
		get
		{
			return _PageItemNextCount;
		}
		set
		{
			value = GetValidPageCount(value);
			if (_PageItemNextCount != value)
			{
				_PageItemNextCount = value;
				OnPropertyChanged("PageItemNextCount", true, true);
				OnUpdatePageItemCount();
			}
		}
	}
	
	/// <summary>	Gets or sets the number of visible item pages in the end of the paged data.	</summary>
	public int PageItemEndCount
	{
		get
		{
			return _PageItemEndCount;
		}
		set
		{
			value = GetValidPageCount(value);
			if (_PageItemEndCount != value)
			{
				_PageItemEndCount = value;
				OnPropertyChanged("PageItemEndCount", true, true);
				OnUpdatePageItemCount();
			}
		}
	}

	/// <summary>	Gets or sets the format used for getting a description.	</summary>
	/// <example>
	/// 	The following tokens can be added:
	/// 	{TotalRowCount}
	/// 	{PageSize}
	/// 	{CurrentPage}
	/// 	{CurrentStartPosition}
	/// 	{CurrentEndPosition}
	/// 	{PageCount}
	/// </example>
	public string DescriptionFormat
	{
		get
		{
			return _DescriptionFormat;
		}
		set
		{
			if (_DescriptionFormat == value)
				return;
			_DescriptionFormat = value;
			OnPropertyChanged("DescriptionFormat", true, true);
		}
	}

	/// <summary>	Gets the start position of the current page.	</summary>
	public long CurrentStartPosition
	{
		get
		{
			// CurrentPage is 0 only when there are no pages, and then both positions report 0.
			if (CurrentPage < 1)
				return 0;
			return ((CurrentPage - 1) * PageSize) + 1;
		}
	}

	/// <summary>	Gets the end position of the current page.	</summary>
	public long CurrentEndPosition
	{
		// The last page may be short, so it ends at TotalRowCount. Example: page 3 of 250 rows
		// with size 100 gives 201-250.
		get
		{
			if (CurrentStartPosition < 1)
				return 0;
			if (CurrentPage == PageCount)
				return TotalRowCount;
			return CurrentStartPosition + PageSize - 1;
		}
	}

	/// <summary>	Gets the total number of pages in the paging data.	</summary>
	public int PageCount
	{
		// Ceiling division. Example: 250 rows with a page size of 100 give 3 pages, and 0 rows
		// give 0.
		get
		{
			if ((TotalRowCount % PageSize) > 0)
				return (int)((TotalRowCount / PageSize) + 1);
			else
				return (int)(TotalRowCount / PageSize);
		}
	}

	/// <summary>	Gets a value indicating whether it is possible to page back to a previous page, in the paged data.	</summary>
	public bool CanPageBack
	{
		get
		{
			return CurrentPage > 1;
		}
	}

	/// <summary>	Gets a value indicating whether it is possible to page forward to a next page, in the paged data.	</summary>
	public bool CanPageForward
	{
		get
		{
			return CurrentPage < PageCount;
		}
	}

	/// <summary>	Gets a description of the current paging.	</summary>
	public string Description
	{
		get
		{
			// Tokens are replaced literally, and numbers use the invariant culture, so the output
			// does not depend on the UI locale.
			if (!string.IsNullOrWhiteSpace(DescriptionFormat))
				return DescriptionFormat.Replace("{TotalRowCount}", TotalRowCount.ToString(CultureInfo.InvariantCulture))
					.Replace("{PageSize}", PageSize.ToString(CultureInfo.InvariantCulture))
					.Replace("{CurrentPage}", CurrentPage.ToString(CultureInfo.InvariantCulture))
					.Replace("{CurrentStartPosition}", CurrentStartPosition.ToString(CultureInfo.InvariantCulture))
					.Replace("{CurrentEndPosition}", CurrentEndPosition.ToString(CultureInfo.InvariantCulture))
					.Replace("{PageCount}", PageCount.ToString(CultureInfo.InvariantCulture));
			// Default text when no format is set, for example "201-250 (of 250)".
			return CurrentStartPosition.ToString(CultureInfo.InvariantCulture) + "-" + CurrentEndPosition.ToString(CultureInfo.InvariantCulture) + " (of " + TotalRowCount.ToString(CultureInfo.InvariantCulture) + ")";
		}
	}

	/// <summary>	Gets a value indicating whether the current page item is visible in the paged data.	</summary>
	public bool HasPageItemCurrentPage
	{
		get
		{
			// Empty slots are null, so they never match the current page.
			return new System.Collections.Generic.List<int?>()
			{
				PageItemStart1, PageItemStart2, PageItemStart3, PageItemStart4,
				PageItemPrevious1, PageItemPrevious2, PageItemPrevious3, PageItemPrevious4,
				PageItemNext1, PageItemNext2, PageItemNext3, PageItemNext4,
				PageItemEnd1, PageItemEnd2, PageItemEnd3, PageItemEnd4
			}.Contains(CurrentPage);
		}
	}

	/// <summary>	Gets a value indicating whether there is a gap between the start page items and the previous-next-end page items.	</summary>
	public bool HasPageItemStartGap
	{
		get
		{
			// A gap exists only when pages are skipped. Example: start pages 1 and 2 with the next
			// shown page 5 is a gap; with next page 3 it is not.
			var oValue1 = MaxStart;
			if (oValue1.HasValue)
			{
				var oValue2 = MinAllExceptStart;
				if (oValue2.HasValue)
				{
					if (oValue1.GetValueOrDefault() < (oValue2 - 1).GetValueOrDefault() && oValue1.HasValue && (oValue2 - 1).HasValue)
						return true;
				}
			}

			return false;
		}
	}

	/// <summary>	Gets a value indicating whether there is a gap between the previous-next page items and the end page items.	</summary>
	public bool HasPageItemEndGap
	{
		get
		{
			// Same rule as the start gap, between the highest middle page and the lowest end page.
			var oValue1 = MaxAllExceptStartAndEnd;
			if (oValue1.HasValue)
			{
				var oValue2 = MinEnd;
				if (oValue2.HasValue)
				{
					if (oValue1.GetValueOrDefault() < (oValue2 - 1).GetValueOrDefault() && oValue1.HasValue && (oValue2 - 1).HasValue)
						return true;
				}
			}

			return false;
		}
	}

	/// <summary>	Gets the first page item in the beginning of the paged data.	</summary>
	public int? PageItemStart1
	{
		get
		{
			return _PageItemStart1;
		}
		// Slot setters are private and raise a change only when the value actually differs, so
		// recomputing all sixteen slots stays quiet when nothing moved.
		private set
		{
			int? oValue1 = _PageItemStart1;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemStart1 = value;
			OnPropertyChanged("PageItemStart1", true, false);
		}
	}

	/// <summary>	Gets the second page item in the beginning of the paged data.	</summary>
	public int? PageItemStart2
	{
		get
		{
			return _PageItemStart2;
		}
		private set
		{
			int? oValue1 = _PageItemStart2;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemStart2 = value;
			OnPropertyChanged("PageItemStart2", true, false);
		}
	}

	/// <summary>	Gets the third page item in the beginning of the paged data.	</summary>
	public int? PageItemStart3
	{
		get
		{
			return _PageItemStart3;
		}
		private set
		{
			int? oValue1 = _PageItemStart3;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemStart3 = value;
			OnPropertyChanged("PageItemStart3", true, false);
		}
	}

	/// <summary>	Gets the fourth page item in the beginning of the paged data.	</summary>
	public int? PageItemStart4
	{
		get
		{
			return _PageItemStart4;
		}
		private set
		{
			int? oValue1 = _PageItemStart4;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemStart4 = value;
			OnPropertyChanged("PageItemStart4", true, false);
		}
	}

	/// <summary>	Gets the first page item before the current page, in the paged data.	</summary>
	public int? PageItemPrevious1
	{
		get
		{
			return _PageItemPrevious1;
		}
		private set
		{
			int? oValue1 = _PageItemPrevious1;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemPrevious1 = value;
			OnPropertyChanged("PageItemPrevious1", true, false);
		}
	}

	/// <summary>	Gets the second page item before the current page, in the paged data.	</summary>
	public int? PageItemPrevious2
	{
		get
		{
			return _PageItemPrevious2;
		}
		private set
		{
			int? oValue1 = _PageItemPrevious2;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemPrevious2 = value;
			OnPropertyChanged("PageItemPrevious2", true, false);
		}
	}

	/// <summary>	Gets the third page item before the current page, in the paged data.	</summary>
	public int? PageItemPrevious3
	{
		get
		{
			return _PageItemPrevious3;
		}
		private set
		{
			int? oValue1 = _PageItemPrevious3;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemPrevious3 = value;
			OnPropertyChanged("PageItemPrevious3", true, false);
		}
	}

	/// <summary>	Gets the fourth page item before the current page, in the paged data.	</summary>
	public int? PageItemPrevious4
	{
		get
		{
			return _PageItemPrevious4;
		}
		private set
		{
			int? oValue1 = _PageItemPrevious4;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemPrevious4 = value;
			OnPropertyChanged("PageItemPrevious4", true, false);
		}
	}

	/// <summary>	Gets the first page item after the current page, in the paged data.	</summary>
	public int? PageItemNext1
	{
		get
		{
			return _PageItemNext1;
		}
		private set
		{
			int? oValue1 = _PageItemNext1;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemNext1 = value;
			OnPropertyChanged("PageItemNext1", true, false);
		}
	}

	/// <summary>	Gets the second page item after the current page, in the paged data.	</summary>
	public int? PageItemNext2
	{
		get
		{
			return _PageItemNext2;
		}
		private set
		{
			int? oValue1 = _PageItemNext2;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemNext2 = value;
			OnPropertyChanged("PageItemNext2", true, false);
		}
	}

	/// <summary>	Gets the third page item after the current page, in the paged data.	</summary>
	public int? PageItemNext3
	{
		get
		{
			return _PageItemNext3;
		}
		private set
		{
			int? oValue1 = _PageItemNext3;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemNext3 = value;
			OnPropertyChanged("PageItemNext3", true, false);
		}
	}

	/// <summary>	Gets the fourth page item after the current page, in the paged data.	</summary>
	public int? PageItemNext4
	{
		get
		{
			return _PageItemNext4;
		}
		private set
		{
			int? oValue1 = _PageItemNext4;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemNext4 = value;
			OnPropertyChanged("PageItemNext4", true, false);
		}
	}

	/// <summary>	Gets the first page item in the end of the paged data.	</summary>
	public int? PageItemEnd1
	{
		get
		{
			return _PageItemEnd1;
		}
		private set
		{
			int? oValue1 = _PageItemEnd1;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemEnd1 = value;
			OnPropertyChanged("PageItemEnd1", true, false);
		}
	}

	/// <summary>	Gets the second page item in the end of the paged data.	</summary>
	public int? PageItemEnd2
	{
		get
		{
			return _PageItemEnd2;
		}
		private set
		{
			int? oValue1 = _PageItemEnd2;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemEnd2 = value;
			OnPropertyChanged("PageItemEnd2", true, false);
		}
	}

	/// <summary>	Gets the third page item in the end of the paged data.	</summary>
	public int? PageItemEnd3
	{
		get
		{
			return _PageItemEnd3;
		}
		private set
		{
			int? oValue1 = _PageItemEnd3;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemEnd3 = value;
			OnPropertyChanged("PageItemEnd3", true, false);
		}
	}

	/// <summary>	Gets the fourth page item in the end of the paged data.	</summary>
	public int? PageItemEnd4
	{
		get
		{
			return _PageItemEnd4;
		}
		private set
		{
			int? oValue1 = _PageItemEnd4;
			int? oValue2 = value;
			if (oValue1 == oValue2)
				return;
			_PageItemEnd4 = value;
			OnPropertyChanged("PageItemEnd4", true, false);
		}
	}

	/// <summary>
	/// LINQ Max and Min over int? skip nulls and return null when every slot is empty, so an unused
	/// group yields null rather than 0.
	/// </summary>
	private int? MaxStart
	{
		get
		{
			return new System.Collections.Generic.List<int?>()
			{
				PageItemStart1, PageItemStart2, PageItemStart3, PageItemStart4,
			}.Max();
		}
	}

	private int? MaxStartAndPrevious
	{
		get
		{
			return new System.Collections.Generic.List<int?>()
			{
				PageItemStart1, PageItemStart2, PageItemStart3, PageItemStart4,
				PageItemPrevious1, PageItemPrevious2, PageItemPrevious3, PageItemPrevious4,
			}.Max();
		}
	}

	/// <summary>
	/// The current page joins the middle group only when it lies strictly between the start and end
	/// groups. A lifted comparison with a null bound is false, so an empty start or end group
	/// leaves it out.
	/// </summary>
	private int? MaxAllExceptStartAndEnd
	{
		get
		{
			if (CurrentPage > MaxStart && CurrentPage < MinEnd)
				return new System.Collections.Generic.List<int?>()
				{
					PageItemPrevious1, PageItemPrevious2, PageItemPrevious3, PageItemPrevious4,
					PageItemNext1, PageItemNext2, PageItemNext3, PageItemNext4,
					CurrentPage,
				}.Max();
			
			return new System.Collections.Generic.List<int?>()
			{
				PageItemPrevious1, PageItemPrevious2, PageItemPrevious3, PageItemPrevious4,
				PageItemNext1, PageItemNext2, PageItemNext3, PageItemNext4
			}.Max();
		}
	}

	private int? MinEnd
	{
		get
		{
			return new System.Collections.Generic.List<int?>()
			{
				PageItemEnd1, PageItemEnd2, PageItemEnd3, PageItemEnd4
			}.Min();
		}
	}

	/// <summary>
	/// The current page counts as the lower edge only when it is beyond the start group.
	/// </summary>
	private int? MinAllExceptStart
	{
		get
		{
			if (CurrentPage > MaxStart)
				return new System.Collections.Generic.List<int?>()
				{
					PageItemPrevious1, PageItemPrevious2, PageItemPrevious3, PageItemPrevious4,
					PageItemNext1, PageItemNext2, PageItemNext3, PageItemNext4,
					PageItemEnd1, PageItemEnd2, PageItemEnd3, PageItemEnd4,
					CurrentPage,
				}.Min();

			return new System.Collections.Generic.List<int?>()
			{
				PageItemPrevious1, PageItemPrevious2, PageItemPrevious3, PageItemPrevious4,
				PageItemNext1, PageItemNext2, PageItemNext3, PageItemNext4,
				PageItemEnd1, PageItemEnd2, PageItemEnd3, PageItemEnd4
			}.Min();
		}
	}
	#endregion
	#region Methods

	/// <summary>
	/// Start slots are pages 1..PageItemStartCount, each kept only if it is within 1..PageCount.
	/// </summary>
	private int? GetPageItemStart(int pageItem)
	{
		if (pageItem < 1)
			return null;
		if (pageItem > PageItemStartCount)
			return null;
		return GetValidPage(pageItem, 1, PageCount);
	}

	/// <summary>
	/// Fills the pages just before the current one, ending at CurrentPage - 1. Example: CurrentPage
	/// 10 and a count of 3 give 7, 8 and 9. Values at or below the start group, or at or above the
	/// end group, become null so no page shows twice.
	/// </summary>
	private int? GetPageItemPrevious(int pageItem)
	{
		if (pageItem < 1)
			return null;
		if (pageItem > PageItemPreviousCount)
			return null;
		var iMaxValue = new System.Collections.Generic.List<int>() { CurrentPage - 1, MinEnd.ToInt32(PageCount + 1) - 1 }.Min();
		return GetValidPage((CurrentPage - 1 - PageItemPreviousCount) + pageItem, MaxStart.ToInt32(0) + 1, iMaxValue);
	}

	/// <summary>
	/// Fills the pages just after the current one. Example: CurrentPage 10 and a count of 2 give 11
	/// and 12. The lower bound is above both the start and previous groups, and the upper bound
	/// stays below the end group.
	/// </summary>
	private int? GetPageItemNext(int pageItem)
	{
		if (pageItem < 1)
			return null;
		if (pageItem > PageItemNextCount)
			return null;
		var iMaxValue = new System.Collections.Generic.List<int>() { CurrentPage + PageItemNextCount, MinEnd.ToInt32(PageCount + 1) - 1 }.Min();
		return GetValidPage(CurrentPage + pageItem, MaxStartAndPrevious.ToInt32(0) + 1, iMaxValue);
	}

	/// <summary>
	/// Fills the last pages. Example: PageCount 20 and a count of 2 give 19 and 20. Pages already
	/// in the start group are dropped, which matters when PageCount is small.
	/// </summary>
	private int? GetPageItemEnd(int pageItem)
	{
		if (pageItem < 1)
			return null;
		if (pageItem > PageItemEndCount)
			return null;
		return GetValidPage((PageCount - PageItemEndCount) + pageItem, MaxStart.ToInt32(0) + 1, PageCount);
	}

	private static int? GetValidPage(int page, int minValue, int maxValue)
	{
		if (page > maxValue)
			return null;
		if (page < minValue)
			return null;
		return page;
	}

	/// <summary>
	/// PageCount is checked first, so with zero pages every input, including 1, maps to 0.
	/// </summary>
	private int GetValidPageUsingEndValues(int page)
	{
		if (page >= PageCount)
			return PageCount;
		if (page < 1)
		{
			if (PageCount > 0)
				return 1;
			else
				return 0;
		}
		return page;
	}

	/// <summary>
	/// The upper limit must match the four PageItem*1..4 properties per group.
	/// </summary>
	private static int GetValidPageCount(int pageCount)
	{
		if (pageCount >= MaxPageItemCount)
			return MaxPageItemCount;
		if (pageCount <= 0)
			return 0;
		return pageCount;
	}

	/// <summary>
	/// triggerPropertyChange is forced true when the page moves. Callers that change row count or
	/// page size pass true because positions and page slots change even when the page number stays
	/// the same.
	/// </summary>
	private void UpdateCurrentPage(int page, bool triggerPropertyChange)
	{
		page = GetValidPageUsingEndValues(page);
		if (_CurrentPage != page)
		{
			_CurrentPage = page;
			OnPropertyChanged("CurrentPage", true, true);
			triggerPropertyChange = true;
		}

		if (triggerPropertyChange)
		{
			OnPropertyChanged("CurrentStartPosition", true, false);
			OnPropertyChanged("CurrentEndPosition", true, false);
			OnPropertyChanged("CanPageBack", true, false);
			OnPropertyChanged("CanPageForward", true, false);
			OnPropertyChanged("Description", true, false);
			OnUpdatePageItemCount();
		}
	}

	/// <summary>
	/// Order matters: each group's bounds read the groups computed before it. Previous and end need
	/// MaxStart, so start comes first. Previous and next need MinEnd, so end comes before them.
	/// Next needs MaxStartAndPrevious, so previous comes before next. Reordering these blocks would
	/// clip against stale slot values and could show a page number twice.
	/// </summary>
	private void OnUpdatePageItemCount()
	{
		PageItemStart1 = GetPageItemStart(1);
		PageItemStart2 = GetPageItemStart(2);
		PageItemStart3 = GetPageItemStart(3);
		PageItemStart4 = GetPageItemStart(4);

		PageItemEnd1 = GetPageItemEnd(1);
		PageItemEnd2 = GetPageItemEnd(2);
		PageItemEnd3 = GetPageItemEnd(3);
		PageItemEnd4 = GetPageItemEnd(4);

		PageItemPrevious1 = GetPageItemPrevious(1);
		PageItemPrevious2 = GetPageItemPrevious(2);
		PageItemPrevious3 = GetPageItemPrevious(3);
		PageItemPrevious4 = GetPageItemPrevious(4);

		PageItemNext1 = GetPageItemNext(1);
		PageItemNext2 = GetPageItemNext(2);
		PageItemNext3 = GetPageItemNext(3);
		PageItemNext4 = GetPageItemNext(4);

		// These flags are computed from the slots, so they are raised only after every slot has
		// been reassigned.
		OnPropertyChanged("HasPageItemCurrentPage", true, false);
		OnPropertyChanged("HasPageItemEndGap", true, false);
		OnPropertyChanged("HasPageItemStartGap", true, false);
	}
	#endregion
	#region Fields

	private long _TotalRowCount;
	/// <summary>
	/// A default page size of 100 means PageCount can be computed before any size is set.
	/// </summary>
	private int _PageSize = 100;
	private int _CurrentPage = 1;
	private int _PageItemStartCount;
	private int _PageItemPreviousCount;
	private int _PageItemNextCount;
	private int _PageItemEndCount;
	private string _DescriptionFormat;
	private int? _PageItemStart1;
	private int? _PageItemStart2;
	private int? _PageItemStart3;
	private int? _PageItemStart4;
	private int? _PageItemPrevious1;
	private int? _PageItemPrevious2;
	private int? _PageItemPrevious3;
	private int? _PageItemPrevious4;
	private int? _PageItemNext1;
	private int? _PageItemNext2;
	private int? _PageItemNext3;
	private int? _PageItemNext4;
	private int? _PageItemEnd1;
	private int? _PageItemEnd2;
	private int? _PageItemEnd3;
	private int? _PageItemEnd4;

	private const int MaxPageItemCount = 4;
	#endregion
	#region  Constructors

	public PageItem()
		: base()
	{
	}

	/// <summary>
	/// Fields are assigned directly, so no per-property notifications or clamping run here. The
	/// slots are derived once at the end from these raw values.
	/// </summary>
	public PageItem(long totalRowCount, int pageSize, int currentPage, int pageItemStartCount, int pageItemEndCount, int pageItemPreviousCount, int pageItemNextCount, string descriptionFormat)
		: this()
	{
		_TotalRowCount = totalRowCount;
		_PageSize = pageSize;
		_CurrentPage = currentPage;
		_PageItemStartCount = pageItemStartCount;
		_PageItemEndCount = pageItemEndCount;
		_PageItemPreviousCount = pageItemPreviousCount;
		_PageItemNextCount = pageItemNextCount;
		_DescriptionFormat = descriptionFormat;
		OnUpdatePageItemCount();
	}
	#endregion
}
}
