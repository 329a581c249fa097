/*
 * Checks three list helpers. PageItem builds page slots around the current page.
 * SelectableKeyValueManager turns an enum's flag values into a selection list. A
 * TimeItemCollection of recent items keeps a size limit and survives a JSON round trip.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Xunit;
using Zendenia.UI.Entities;

namespace Zendenia.UI.Tests
{
	public class ListTests
	{
		/// <summary>
		/// The values are powers of two, so a combined number selects several members, and Red's
		/// Description serves as its display text.
		/// </summary>
		public enum Color
		{
			[Description("Bright red")]
			Red = 1,
			Green = 2,
			Blue = 4
		}

		[Fact]
		public void PageSlotsSurroundTheCurrentPage()
		{
			// 2000 rows at 100 per page give 20 pages with page 10 current, so the text reads
			// 901-1000. The slots are 1 and 2 at the start, 8 and 9 before, 11 and 12 after, and
			// 19 and 20 at the end.
			var page = new PageItem(2000, 100, 10, 2, 2, 2, 2, null);

			Assert.Equal(new int?[] { 1, 2, null, 8, 9, 11, 12, 19, 20 }, new[] { page.PageItemStart1, page.PageItemStart2, page.PageItemStart3, page.PageItemPrevious1, page.PageItemPrevious2, page.PageItemNext1, page.PageItemNext2, page.PageItemEnd1, page.PageItemEnd2 });
			Assert.True(page.HasPageItemStartGap && page.HasPageItemEndGap);
			Assert.False(page.HasPageItemCurrentPage);
			Assert.Equal("901-1000 (of 2000)", page.Description);

			// On page 3 the slots before the current page would repeat 1 and 2, so they are null
			// and there is no start gap. An end count of 0 empties the end slots.
			page.CurrentPage = 3;
			page.PageItemEndCount = 0;
			Assert.Equal(new int?[] { 1, 2, null, null, 4, 5, null }, new[] { page.PageItemStart1, page.PageItemStart2, page.PageItemPrevious1, page.PageItemPrevious2, page.PageItemNext1, page.PageItemNext2, page.PageItemEnd1 });
			Assert.False(page.HasPageItemStartGap);

			// A page past the end is clamped to the last page, 20.
			page.CurrentPage = 99;
			Assert.Equal(20, page.CurrentPage);
			Assert.False(page.CanPageForward);
		}

		[Fact]
		public void EnumMembersBecomeSelectableKeyValues()
		{
			// 5 is Red (1) plus Blue (4).
			var list = SelectableKeyValueManager.CreateFromEnum<Color>(5);

			Assert.Equal(new[] { "Bright red: True", "Green: False", "Blue: True" }, list.Select(o => o.ToString()));
			Assert.Equal(Color.Blue, list[2].Value);
			Assert.Equal(new[] { Color.Red, Color.Blue }, list.SelectedValues.ToArray());
			// SelectedValues keeps the order of selection, not list order, so Green comes after
			// Blue.
			list[1].IsSelected = true;
			list.RemoveAt(0);
			Assert.Equal(new[] { Color.Blue, Color.Green }, list.SelectedValues.ToArray());
		}

		[Fact]
		public void RecentItemsAreSerializedAndReadBack()
		{
			// With MaxCount 2 only the two most recent items remain.
			var recent = new TimeItemCollection() { MaxCount = 2 };
			var time = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			recent.AddOrUpdate("1", "Report", "First", time, new object(), "a");
			recent.AddOrUpdate("2", "Report", "Second", time.AddDays(1), null, "b");
			recent.AddOrUpdate("3", "Report", "Third", time.AddDays(2), null, "c");
			// Updating id 2 replaces its name and time, and item 1 is the one dropped, which
			// leaves 2 and 3.
			recent.AddOrUpdate("2", "Report", "Second again", time.AddDays(3), null, "b");

			var text = recent.Serialize();
			var copy = TimeItemCollection.Deserialize(text);

			// Row state and DataItem are not written, but DataItemContext is.
			Assert.DoesNotContain("DataRowStateIsDirty", text);
			Assert.DoesNotContain("\"DataItem\"", text);
			Assert.Equal(new[] { "2:Second again:b", "3:Third:c" }, copy.Select(o => o.Id + ":" + o.Name + ":" + o.DataItemContext));
			// The type lookup ignores case.
			Assert.Equal(time.AddDays(3), copy.FindItem("report", "2").Time);
			// Invalid JSON gives an empty collection, not an exception.
			Assert.Empty(TimeItemCollection.Deserialize("{not json"));
		}
	}
}
