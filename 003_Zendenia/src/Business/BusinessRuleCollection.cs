using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Zendenia.Data;

namespace Zendenia.Business
{
	/// <summary>
	/// Represents a collection of business rules. Every change raises CollectionChanged and
	/// BusinessRulePropertyChanged, for the properties of the rules that came or went, unless
	/// the settings switch the event off.
	/// </summary>
	public class BusinessRuleCollection : ObservableCollection<BusinessRule>, IBusinessRuleCollectionSettingsProvider
	{
		private BusinessRuleCollectionSettings _BusinessSettings = BusinessRuleCollectionSettings.CreateSettingsAll();

		#region Events

		public event EventHandler<BusinessRulePropertyEventArgs> BusinessRulePropertyChanged;

		#endregion

		#region Public Properties

		public BusinessRuleCollectionSettings BusinessSettings { get { return _BusinessSettings; } }

		#endregion

		#region Public Methods

		/// <summary>
		/// Adds the rules, only the broken ones when onlyBroken is set. A null sequence and null
		/// rules are skipped.
		/// </summary>
		public void AddRange(bool onlyBroken, IEnumerable<BusinessRule> items)
		{
			if (items == null)
				return;
			foreach (var item in items.ToList())
			{
				if (item != null && (!onlyBroken || item.IsBroken))
					this.Add(item);
			}
		}
		/// <summary>
		/// Finds the rules of any of the properties; without property names every rule is found.
		/// </summary>
		public IEnumerable<BusinessRule> FindBusinessRulesForProperties(bool onlyBroken, params string[] propertyNames)
		{
			var names = propertyNames ?? new string[0];
			return this.Where(o => (!onlyBroken || o.IsBroken) && (names.Length == 0 || o.PropertyNames.Any(names.Contains))).ToList();
		}
		/// <summary>
		/// Finds the rules that pass the filter.
		/// </summary>
		public IEnumerable<BusinessRule> FindBusinessRules(BusinessRuleFilter filter)
		{
			return this.Where(o => o.IsMatch(filter)).ToList();
		}
		/// <summary>
		/// Indicates that no broken rule passes the filter.
		/// </summary>
		public bool IsValid(BusinessRuleFilter filter)
		{
			return !this.FindBusinessRules(filter).Any(o => o.IsBroken);
		}

		/// <summary>
		/// Joins the descriptions of the rules, one a line.
		/// </summary>
		public override string ToString()
		{
			return string.Join(Environment.NewLine, this.Select(o => o.ToString()));
		}

		#endregion

		#region Protected Methods

		protected override void ClearItems()
		{
			var propertyNames = this.SelectMany(o => o.PropertyNames).ToList();
			base.ClearItems();
			this.OnBusinessRulePropertyChanged(propertyNames);
		}
		protected override void InsertItem(int index, BusinessRule item)
		{
			base.InsertItem(index, item);
			this.OnBusinessRulePropertyChanged(item?.PropertyNames);
		}
		protected override void RemoveItem(int index)
		{
			var item = this[index];
			base.RemoveItem(index);
			this.OnBusinessRulePropertyChanged(item?.PropertyNames);
		}
		protected override void SetItem(int index, BusinessRule item)
		{
			var oldItem = this[index];
			base.SetItem(index, item);
			this.OnBusinessRulePropertyChanged((oldItem?.PropertyNames ?? Enumerable.Empty<string>()).Union(item?.PropertyNames ?? Enumerable.Empty<string>()).ToList());
		}
		protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
		{
			if (this.BusinessSettings.EnabledBusinessRuleCollectionEvents.HasFlag(BusinessRuleCollectionEvents.NotifyCollectionChanged))
				base.OnCollectionChanged(e);
		}
		protected virtual void OnBusinessRulePropertyChanged(BusinessRulePropertyEventArgs args)
		{
			if (this.BusinessRulePropertyChanged != null)
				this.BusinessRulePropertyChanged(this, args);
		}

		#endregion

		#region Private Methods

		private void OnBusinessRulePropertyChanged(IEnumerable<string> propertyNames)
		{
			if (this.BusinessSettings.EnabledBusinessRuleCollectionEvents.HasFlag(BusinessRuleCollectionEvents.NotifyBusinessRulePropertyChanged))
				this.OnBusinessRulePropertyChanged(new BusinessRulePropertyEventArgs(propertyNames));
		}

		#endregion
	}
}
