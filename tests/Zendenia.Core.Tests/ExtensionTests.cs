/*
 * Checks the string, object and enumerable extension methods one edge case at a time. The cases
 * are blank text, null, letter case, the separators used, and what happens with duplicate or null
 * keys when a dictionary is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zendenia.Collections;
using Zendenia.Serialization;

namespace Zendenia.Core.Tests
{
	public class ExtensionTests
	{
		private enum Color { Red, Green }

		[Fact]
		public void StringRules()
		{
			// The separator is added only when both sides have text, and whitespace counts as no
			// text.
			Assert.Equal("a.b", "a".Append("b", "."));
			Assert.Equal("a", "a".Append(" ", "."));
			Assert.Equal("b", "".Append("b", "."));
			// Whitespace-only text splits to null rather than to an empty array.
			Assert.Null(" ".Split(";"));
			Assert.Equal(new[] { "a", "b" }, "a;;b".Split(";", StringSplitOptions.RemoveEmptyEntries));
			// The bool argument decides whether null and the empty string count as equal.
			Assert.True(((string)null).Equals("", true, StringComparison.Ordinal));
			Assert.False(((string)null).Equals("", false, StringComparison.Ordinal));
			Assert.True("ABC".Equals("abc", false, StringComparison.OrdinalIgnoreCase));
			// TrimEnd with a string removes every trailing copy, so both slashes go. TrimStart
			// honours the comparison, so "ROOT/" matches "root/".
			Assert.Equal("a/b", "a/b//".TrimEnd("/", StringComparison.Ordinal));
			Assert.Equal("c", "ROOT/c".TrimStart("root/", StringComparison.OrdinalIgnoreCase));
			// Words such as "yes" and "N" are read as booleans, and unknown words give null.
			// ToEnum ignores case and returns the given default for unknown names.
			Assert.Equal(true, "yes".ToNullableBoolean());
			Assert.Equal(false, "N".ToNullableBoolean());
			Assert.Null("maybe".ToNullableBoolean());
			Assert.Equal(Color.Green, "green".ToEnum(Color.Red));
			Assert.Equal(Color.Red, "blue".ToEnum(Color.Red));
			Assert.Null("".ToNullableEnum<Color>());
			Assert.Null("12x".ToNullableInt32());
			Assert.Equal(new DateTime(2020, 1, 2), "2020-01-02".ToNullableDateTime(System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None));
		}

		[Fact]
		public void ObjectRules()
		{
			// Null elements are written as the given placeholder and joined with commas.
			Assert.Equal("1,?,3", new object[] { 1, null, 3 }.ToString("?"));
			Assert.Equal("none", ((object)null).ToString("none"));
			Assert.True(((object)"true").ToBoolean(false));
			Assert.Equal(Color.Green, ((object)"Green").ToEnum(Color.Red));
			Assert.Equal(42L, ((object)"42").ToNullableInt64());
		}

		[Fact]
		public void EnumerableRules()
		{
			var items = new[] { "apple", "avocado", null, "banana", "Blueberry" };
			Func<string, string> firstLetter = o => o?.Substring(0, 1);

			// With true, a duplicate key keeps the first value, so "apple" wins over "avocado",
			// and the null key is skipped. With false, the duplicate throws ArgumentException.
			// Adding false as the third argument makes the null key throw ArgumentNullException.
			// The case-insensitive comparer merges "b" and "B", which leaves 2 keys.
			var byLetter = items.ToDictionary(firstLetter, true);
			Assert.Equal(new[] { "a", "b", "B" }, byLetter.Keys.ToArray());
			Assert.Equal("apple", byLetter["a"]);
			Assert.Throws<ArgumentException>(() => items.ToDictionary(firstLetter, false));
			Assert.Throws<ArgumentNullException>(() => items.ToDictionary(firstLetter, true, false));
			Assert.Equal(2, items.ToDictionary(firstLetter, true, true, StringComparer.OrdinalIgnoreCase).Count);

			// Groups are keyed without regard to case, so both B words share the "B" group in
			// source order.
			var groups = items.Where(o => o != null).ToDictionaryCollection(firstLetter, StringComparer.OrdinalIgnoreCase);
			Assert.Equal(new[] { "banana", "Blueberry" }, groups["B"].ToArray());
			Assert.Single(items.ToHashSet(firstLetter, true, StringComparer.OrdinalIgnoreCase), o => o == "b" || o == "B");

			// With true, blank and null entries are skipped, and the selector is applied to the
			// items that remain.
			Assert.Equal("apple, banana", new[] { "apple", " ", "banana" }.JoinToString(", ", true));
			Assert.Equal("APPLE;BANANA", new[] { "apple", null, "banana" }.JoinToString(";", true, o => o?.ToUpperInvariant()));
			// Called as a static method so that this library's Any is used rather than the LINQ
			// one.
			Assert.False(EnumerableExtension.Any(new List<int>()));
		}
	}
}
