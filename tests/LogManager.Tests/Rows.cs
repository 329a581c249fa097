/*
 * Implements the row and resource-manager interfaces in the test assembly, so the generic entity
 * facade can be driven without the real service types. Rows is the resource manager, and its
 * static field holds the one facade built over it. The Create methods hand the facade new rows and
 * empty collections, and the Add, Clear and Remove methods change those collections for the
 * facade. Each row class reaches back through Rows.Facade to the manager for its own entity type.
 */
using System.Collections.Generic;
using Zendenia.Data;
using Zendenia.Logging;
using Zendenia.LogManager.Data;
using Zendenia.LogManager.Data.Model;

namespace Zendenia.LogManager.Tests
{
	// Test rows shaped like the service rows of Net.Services.V1, over their own resource manager, so the entity managers are tested apart
	// from LogManager's SystemContext: a row is dirty when the entity manager says so, and the resource manager creates them for the generic entity facade.

	internal class ScopeRow : ServiceDataRowBase, ILogScope
	{
		public long? LogScopeId { get; set; }
		public string Name { get; set; }
		public int? ServerConnectionId { get; set; }
		public IEnumerable<ILogScopeItem> LogScopeItems { get; set; }
		/// <summary>
		/// Reads Rows.Facade, so asking any row whether it is dirty runs the static initialization
		/// of Rows first if it has not run yet.
		/// </summary>
		protected override bool IsDirty => Rows.Facade.LogScopeManager.IsDirty(this);
		/// <summary>
		/// The optional state lets the Create methods below pass along whatever state the facade
		/// asks for, including null.
		/// </summary>
		public ScopeRow(DataRowState? state = null) : base(state) { }
	}

	internal class ItemRow : ServiceDataRowBase, ILogScopeItem
	{
		public System.DateTime CreatedTime { get; set; }
		public EventType EventTypeId { get; set; }
		public long LogScopeId { get; set; }
		public long? LogScopeItemId { get; set; }
		public string Message { get; set; }
		public string Title { get; set; }
		public string UserId { get; set; }
		public int? ServerConnectionId { get; set; }
		public ILogScope LogScope { get; set; }
		public IEnumerable<ILogScopeItemCategory> LogScopeItemCategories { get; set; }
		protected override bool IsDirty => Rows.Facade.LogScopeItemManager.IsDirty(this);
		public ItemRow(DataRowState? state = null) : base(state) { }
	}

	internal class CategoryRow : ServiceDataRowBase, ILogScopeItemCategory
	{
		public string Category { get; set; }
		public long LogScopeItemId { get; set; }
		public ILogScopeItem LogScopeItem { get; set; }
		protected override bool IsDirty => Rows.Facade.LogScopeItemCategoryManager.IsDirty(this);
		public CategoryRow(DataRowState? state = null) : base(state) { }
	}

	internal class Rows : IResourceManager
	{
		/// <summary>
		/// Static readonly, so every test in the process shares this one facade and the one Rows
		/// instance inside it.
		/// </summary>
		public static readonly GenericEntityFacade Facade = new GenericEntityFacade(new Rows());

		/// <summary>
		/// Wraps the given items in a new ServiceDataRowCollection; with no arguments it gives the
		/// empty collection that the Create...Collection methods return.
		/// </summary>
		public static ServiceDataRowCollection<T> List<T>(params T[] items) => new ServiceDataRowCollection<T>(items);

		public ILogScope CreateLogScope(DataRowState? dataRowState) => new ScopeRow(dataRowState);
		public ILogScopeItem CreateLogScopeItem(DataRowState? dataRowState) => new ItemRow(dataRowState);
		public ILogScopeItemCategory CreateLogScopeItemCategory(DataRowState? dataRowState) => new CategoryRow(dataRowState);
		public IEnumerable<ILogScope> CreateLogScopeCollection() => List<ILogScope>();
		public IEnumerable<ILogScopeItem> CreateLogScopeItemCollection() => List<ILogScopeItem>();
		public IEnumerable<ILogScopeItemCategory> CreateLogScopeItemCategoryCollection() => List<ILogScopeItemCategory>();
		/// <summary>
		/// This cast, and those in Clear and Remove, throws InvalidCastException for a sequence
		/// that is not an ICollection of that element type, such as a LINQ query result.
		/// </summary>
		public void Add(IEnumerable<ILogScope> items, ILogScope item) => ((ICollection<ILogScope>)items).Add(item);
		public void Add(IEnumerable<ILogScopeItem> items, ILogScopeItem item) => ((ICollection<ILogScopeItem>)items).Add(item);
		public void Add(IEnumerable<ILogScopeItemCategory> items, ILogScopeItemCategory item) => ((ICollection<ILogScopeItemCategory>)items).Add(item);
		public void Clear(IEnumerable<ILogScope> items) => ((ICollection<ILogScope>)items).Clear();
		public void Clear(IEnumerable<ILogScopeItem> items) => ((ICollection<ILogScopeItem>)items).Clear();
		public void Clear(IEnumerable<ILogScopeItemCategory> items) => ((ICollection<ILogScopeItemCategory>)items).Clear();
		/// <summary>
		/// The bool that Remove returns is dropped, so removing an item that is not in the
		/// collection does nothing and reports nothing.
		/// </summary>
		public void Remove(IEnumerable<ILogScope> items, ILogScope item) => ((ICollection<ILogScope>)items).Remove(item);
		public void Remove(IEnumerable<ILogScopeItem> items, ILogScopeItem item) => ((ICollection<ILogScopeItem>)items).Remove(item);
		public void Remove(IEnumerable<ILogScopeItemCategory> items, ILogScopeItemCategory item) => ((ICollection<ILogScopeItemCategory>)items).Remove(item);
	}
}
