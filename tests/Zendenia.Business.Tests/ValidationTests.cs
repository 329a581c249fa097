/*
 * Covers business rules and the ValidationManager helpers. BusinessRule objects are grouped in a
 * BusinessRuleCollection, selected through BusinessRuleFilter and gathered by ValidationContext.
 * It also covers the property-change event that a rule collection raises and the way events are
 * switched off around a block. ValidationManager turns strings, integers and DateTime values into
 * valid values. Entity builds rule sets by chaining calls, and each rule's message is its name
 * plus " is broken".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zendenia.Business;
using Zendenia.Data;

namespace Zendenia.Business.Tests
{
	public class ValidationTests
	{
		/// <summary>
		/// Entity satisfies IBusinessRulesProvider with its own collection. Rule adds one rule with
		/// a category and property names, then returns the entity so calls can be chained.
		/// </summary>
		internal class Entity : IBusinessRulesProvider
		{
			public BusinessRuleCollection BusinessRules { get; } = new BusinessRuleCollection();

			public Entity Rule(string name, RuleSeverity severity, bool isBroken, string category, params string[] properties)
			{
				this.BusinessRules.Add(new BusinessRule(name, name + " is broken", severity, isBroken, properties) { Category = category });
				return this;
			}
		}

		[Fact]
		public void ValidationContextCollectsBrokenRulesThatFiltersSelect()
		{
			var order = new Entity().Rule("NameRequired", RuleSeverity.Error, true, "Input", "Name").Rule("PriceHigh", RuleSeverity.Warning, true, "Price", "Price");
			var line = new Entity().Rule("QuantityPositive", RuleSeverity.Error, false, "Input", "Quantity").Rule("Note", RuleSeverity.Information, true, "Input", "Note");

			// The rules of both entities are flattened into one context, and null is passed as the
			// first argument. AllBusinessRules is expected to keep only broken rules, so
			// QuantityPositive drops out and Note stays.
			var context = new ValidationContext(null, new[] { order, line }.SelectMany(o => o.BusinessRules));

			Assert.True(context.Settings.ValidateProperties);
			Assert.Equal(new[] { "NameRequired", "PriceHigh", "Note" }, context.AllBusinessRules.Select(o => o.RuleName));
			// CreateFilter() with no arguments keeps only NameRequired. Of the broken rules, only
			// the Error one is selected; the Warning and the Information rule are not.
			Assert.Equal(new[] { "NameRequired" }, context.AllBusinessRules.FindBusinessRules(BusinessRuleFilter.CreateFilter()).Select(o => o.RuleName));
			Assert.Equal(new[] { "NameRequired", "Note" }, context.AllBusinessRules.FindBusinessRules(BusinessRuleFilter.CreateFilter(BusinessRuleFilterType.HasCategory, false, "Input")).Select(o => o.RuleName));
			// On line's own rules this filter finds QuantityPositive, even though that rule is not
			// broken.
			Assert.Equal(new[] { "QuantityPositive" }, line.BusinessRules.FindBusinessRules(BusinessRuleFilter.CreateFilter(BusinessRuleFilterType.HasRuleSeverity, true, RuleSeverity.Error)).Select(o => o.RuleName));
			Assert.False(order.BusinessRules.IsValid(BusinessRuleFilter.CreateFilter()));
			// line passes the default filter because its only broken rule is an Information rule.
			Assert.True(line.BusinessRules.IsValid(BusinessRuleFilter.CreateFilter()));
			// With IsBrokenOrHasRuleSeverity and Error, the unbroken Error rule now counts, so
			// line becomes invalid.
			Assert.False(line.BusinessRules.IsValid(BusinessRuleFilter.CreateFilter(BusinessRuleFilterType.IsBrokenOrHasRuleSeverity, false, RuleSeverity.Error)));
			// With no property names, only the broken rule Note is returned. Naming Quantity
			// returns nothing, because the rule on Quantity is not broken.
			Assert.Equal(new[] { "Note" }, line.BusinessRules.FindBusinessRulesForProperties(true).Select(o => o.RuleName));
			Assert.Empty(line.BusinessRules.FindBusinessRulesForProperties(true, "Quantity"));
		}

		[Fact]
		public void RuleChangesNameTheirPropertiesUnlessSwitchedOff()
		{
			var rules = new BusinessRuleCollection();
			var names = new List<string>();
			rules.BusinessRulePropertyChanged += (sender, e) => names.AddRange(e.PropertyNames);
			var broken = new BrokenRuleCollection();
			broken.Add(new BusinessRule("A", "a", RuleSeverity.Error, true, new[] { "Name", "Code" }));

			// The collected names are Name, Code twice. AddRange raises the event once for rule A.
			// Adding B inside the using block raises nothing, because events are off until the
			// settings manager is disposed. RemoveAt(0) raises the event for A again.
			rules.AddRange(false, broken);
			using (new BusinessRuleCollectionSettingsManager(rules))
				rules.Add(new BusinessRule("B", "b", RuleSeverity.Error, true, new[] { "Hidden" }));
			rules.RemoveAt(0);

			Assert.Equal(new[] { "Name", "Code", "Name", "Code" }, names);
			// Disposing the settings manager leaves every collection event enabled again.
			Assert.Equal(BusinessRuleCollectionEvents.All, rules.BusinessSettings.EnabledBusinessRuleCollectionEvents);
			// Only B is left after the removal, and ToString gives its message "b".
			Assert.Equal("b", rules.ToString());
		}

		[Fact]
		public void StringsAreTrimmedEmptiedAndCut()
		{
			// Strings are trimmed and null becomes empty. With true as the flag, a whitespace-only
			// string becomes null. A maximum length cuts the string after trimming: " abc" becomes
			// "abc", then "ab". Objects are turned into their text.
			Assert.Equal("abc", ValidationManager.GetValidString("  abc "));
			Assert.Equal(string.Empty, ValidationManager.GetValidString(null));
			Assert.Equal(string.Empty, ValidationManager.GetValidString("   ", false));
			Assert.Null(ValidationManager.GetValidString("   ", true));
			Assert.Equal("ab", ValidationManager.GetValidString(" abc", false, 2));
			Assert.Equal("12", ValidationManager.GetValidString((object)12, false, null));
			Assert.Equal(string.Empty, ValidationManager.GetValidString((object)null));
		}

		[Fact]
		public void NumbersAreKeptWithinTheirBounds()
		{
			Assert.Equal(5, ValidationManager.GetValidInt32(5));
			// Values are clamped to the optional minimum and maximum: -3 becomes 1, 99 becomes 10,
			// and null stays null. Object input is converted first: 7L becomes 7, and "12" becomes
			// 12 before the maximum of 3 cuts it to 3.
			Assert.Equal(1, ValidationManager.GetValidInt32(-3, 1, 10));
			Assert.Equal(10L, ValidationManager.GetValidInt64(99L, null, 10L));
			Assert.Null(ValidationManager.GetValidInt64((long?)null, 1L, null));
			Assert.Equal(7, (int?)ValidationManager.GetValidInt32((object)7L));
			Assert.Equal(3, (int)ValidationManager.GetValidInt32((object)"12", null, 3));
			Assert.Equal(12L, (long?)ValidationManager.GetValidInt64((object)"12"));
			Assert.Null(ValidationManager.GetValidInt32((object)null, null));
		}

		[Fact]
		public void DateTimesGetTheirKind()
		{
			var utc = new DateTime(2020, 5, 1, 12, 0, 0, DateTimeKind.Utc);
			var local = utc.ToLocalTime();
			var unspecified = new DateTime(2020, 5, 1, 12, 0, 0, DateTimeKind.Unspecified);

			// A local value is converted to UTC. An unspecified value is first read as the kind
			// passed in and then converted, so Local gives a different instant than Utc.
			Assert.Equal((utc, DateTimeKind.Utc), Pair(ValidationManager.GetValidUniversalDateTime(local, DateTimeKind.Utc)));
			Assert.Equal((utc, DateTimeKind.Utc), Pair(ValidationManager.GetValidUniversalDateTime(unspecified, DateTimeKind.Utc)));
			Assert.Equal((DateTime.SpecifyKind(unspecified, DateTimeKind.Local).ToUniversalTime(), DateTimeKind.Utc), Pair(ValidationManager.GetValidUniversalDateTime(unspecified, DateTimeKind.Local)));
			Assert.Equal((local, DateTimeKind.Local), Pair(ValidationManager.GetValidDateTime(utc)));
			Assert.Equal((utc, DateTimeKind.Utc), Pair(ValidationManager.GetValidDateTime((DateTime?)local, DateTimeKind.Utc).Value));
			// GetValidDateTime keeps an unspecified value's ticks and only stamps the kind, the
			// same as GetDateTimeWithSpecifiedKind. A kinded value such as utc is converted
			// instead, to local time by default.
			Assert.Equal((unspecified, DateTimeKind.Utc), Pair(ValidationManager.GetValidDateTime(unspecified, DateTimeKind.Utc)));
			Assert.Equal((unspecified, DateTimeKind.Utc), Pair(ValidationManager.GetDateTimeWithSpecifiedKind(unspecified, DateTimeKind.Utc)));
			Assert.Null(ValidationManager.GetValidUniversalDateTime((DateTime?)null, DateTimeKind.Utc));
		}

		/// <summary>
		/// Equality between DateTime values compares ticks only, so the Kind is added to the tuple
		/// to make the assertions check it as well.
		/// </summary>
		private static (DateTime, DateTimeKind) Pair(DateTime value) => (value, value.Kind);
	}
}
