using System;
using System.Collections.Generic;
using System.Linq;

namespace Zendenia.Data
{
	/// <summary>
	/// Defines a business rule filter.
	/// </summary>
	public class BusinessRuleFilter
	{
		#region Private Fields

		/// <summary>
		/// Lazy keeps each collection unbuilt until first read; the constructors below read them,
		/// so the filtering collection is always built.
		/// </summary>
		private Lazy<NameCollection> _Categories = new Lazy<NameCollection>();
		private Lazy<RuleSeverityCollection> _Severities = new Lazy<RuleSeverityCollection>();

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets the filter type.
		/// </summary>
		public BusinessRuleFilterType FilterType { get; set; }
		/// <summary>
		/// Gets a value indicating if not broken rules should be included.
		/// </summary>
		public bool IncludeNotBrokenRules { get; set; }
		/// <summary>
		/// Gets a collection of categories.
		/// </summary>
		public NameCollection Categories
		{
			get { return _Categories.Value; }
		}
		/// <summary>
		/// Gets a collection of severities.
		/// </summary>
		public RuleSeverityCollection Severities
		{
			get { return _Severities.Value; }
		}
		#endregion

		#region Static Public Methods

		/// <summary>
		/// Creates a business rule filter.
		/// </summary>
		/// <returns>A business rule filter.</returns>
		public static BusinessRuleFilter CreateFilter()
		{
			return new BusinessRuleFilter();
		}
		/// <summary>
		/// Creates a business rule filter.
		/// </summary>
		public static BusinessRuleFilter CreateFilter(BusinessRuleFilterType type, bool includeNotBrokenRules, params string[] categories)
		{
			// A null params array makes AsEnumerable throw before the filter is built.
			return CreateFilter(type, includeNotBrokenRules, categories.AsEnumerable());
		}
		/// <summary>
		/// Creates a business rule filter.
		/// </summary>
		public static BusinessRuleFilter CreateFilter(BusinessRuleFilterType type, bool includeNotBrokenRules, IEnumerable<string> categories)
		{
			return new BusinessRuleFilter(type, includeNotBrokenRules, categories);
		}
		/// <summary>
		/// Creates a business rule filter.
		/// </summary>
		public static BusinessRuleFilter CreateFilter(BusinessRuleFilterType type, bool includeNotBrokenRules, params RuleSeverity[] severities)
		{
			return CreateFilter(type, includeNotBrokenRules, severities.AsEnumerable());
		}
		/// <summary>
		/// Creates a business rule filter.
		/// </summary>
		public static BusinessRuleFilter CreateFilter(BusinessRuleFilterType type, bool includeNotBrokenRules, IEnumerable<RuleSeverity> severities)
		{
			return new BusinessRuleFilter(type, includeNotBrokenRules, severities);
		}
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BusinessRuleFilter"/> class.
		/// </summary>
		public BusinessRuleFilter()
		{
			// The default filter selects only rules with Error severity and leaves out rules that
			// are not broken.
			this.FilterType = BusinessRuleFilterType.HasRuleSeverity;
			this.IncludeNotBrokenRules = false;
			this.Severities.Add(RuleSeverity.Error);
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="BusinessRuleFilter"/> class.
		/// </summary>
		public BusinessRuleFilter(BusinessRuleFilterType type, bool includeNotBrokenRules, IEnumerable<string> categories)
		{
			this.FilterType = type;
			this.IncludeNotBrokenRules = includeNotBrokenRules;
			// Categories and severities are exclusive per constructor: a category filter gets an
			// empty severity list, and the reverse.
			this.Categories.AddRange(categories);
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="BusinessRuleFilter"/> class.
		/// </summary>
		public BusinessRuleFilter(BusinessRuleFilterType type, bool includeNotBrokenRules, IEnumerable<RuleSeverity> severities)
		{
			this.FilterType = type;
			this.IncludeNotBrokenRules = includeNotBrokenRules;
			this.Severities.AddRange(severities);
		}
		#endregion
	}
}
