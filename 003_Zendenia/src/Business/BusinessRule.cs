using System.Collections.Generic;
using Zendenia.Data;

namespace Zendenia.Business
{
	/// <summary>
	/// Represents a business rule of an object: the properties it applies to, its category and
	/// severity, and whether the object breaks it.
	/// </summary>
	public class BusinessRule
	{
		private NameCollection _PropertyNames;

		#region Public Properties

		public string RuleName { get; set; }
		public string Category { get; set; }
		/// <summary>
		/// The text shown to the user when the rule is broken.
		/// </summary>
		public string Description { get; set; }
		/// <summary>
		/// Error is the zero value, so a new rule is an error rule.
		/// </summary>
		public RuleSeverity Severity { get; set; }
		public bool IsBroken { get; set; }
		/// <summary>
		/// Created on first read, so it is never null.
		/// </summary>
		public NameCollection PropertyNames
		{
			get
			{
				if (_PropertyNames == null)
					_PropertyNames = new NameCollection();
				return _PropertyNames;
			}
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Indicates whether the rule passes the filter: a rule that is not broken passes only
		/// when the filter includes such rules, and then its severity or category must be one of
		/// the filter's. With IsBrokenOrHasRuleSeverity a broken rule passes whatever its severity.
		/// </summary>
		public bool IsMatch(BusinessRuleFilter filter)
		{
			if (filter == null)
				return this.IsBroken;
			if (!this.IsBroken && !filter.IncludeNotBrokenRules)
				return false;
			switch (filter.FilterType)
			{
				case BusinessRuleFilterType.HasCategory:
					return filter.Categories.Contains(this.Category);
				case BusinessRuleFilterType.IsBrokenOrHasRuleSeverity:
					return this.IsBroken || filter.Severities.Contains(this.Severity);
				default:
					return filter.Severities.Contains(this.Severity);
			}
		}

		public override string ToString()
		{
			return this.Description ?? this.RuleName ?? string.Empty;
		}

		#endregion

		#region Constructors

		public BusinessRule()
		{
		}
		public BusinessRule(string ruleName, string description, RuleSeverity severity, bool isBroken, IEnumerable<string> propertyNames)
		{
			this.RuleName = ruleName;
			this.Description = description;
			this.Severity = severity;
			this.IsBroken = isBroken;
			this.PropertyNames.AddRange(propertyNames);
		}

		#endregion
	}
}
