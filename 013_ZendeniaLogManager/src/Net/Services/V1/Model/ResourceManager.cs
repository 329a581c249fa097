/*
 * Acts as the V1 model's factory and collection helper. It builds LogScope, LogScopeItem and
 * LogScopeItemCategory rows and their collections, and it adds, removes or clears elements for
 * callers that only know the interface types. One instance, created lazily and exposed through
 * Current, is what EntityFacade passes to its base. The interface-typed Add, Clear and Remove
 * methods first cast to the concrete V1 types. When a cast fails they return without doing
 * anything, so objects from another implementation are ignored rather than rejected with an error.
 * The explicit IResourceManager members forward to the public typed creators, so both views return
 * the same kind of object.
 */
using System;
using System.Collections.Generic;

namespace Zendenia.LogManager.Net.Services.V1.Model
{
	public class ResourceManager :
		Zendenia.LogManager.Data.Model.IResourceManager
	{
#region Class Members

		/// <summary>
		/// Lazy&lt;T&gt; in its default thread-safe mode runs the factory at most once, on the
		/// first read of Current. Every later read returns that same instance.
		/// </summary>
		private static readonly Lazy<ResourceManager> _Current = new Lazy<ResourceManager>(() => new ResourceManager());

#endregion
#region Class Properties and Methods

		public static ResourceManager Current
		{
			get
			{
				return _Current.Value;
			}
		}

		/// <summary>
		/// Each row creator passes false as the first constructor argument and passes dataRowState
		/// through unchanged, including null.
		/// </summary>
		public LogScope CreateLogScope(Zendenia.Data.DataRowState? dataRowState)
		{
			return new LogScope(false, dataRowState);
		}
		public LogScopeItem CreateLogScopeItem(Zendenia.Data.DataRowState? dataRowState)
		{
			return new LogScopeItem(false, dataRowState);
		}
		public LogScopeItemCategory CreateLogScopeItemCategory(Zendenia.Data.DataRowState? dataRowState)
		{
			return new LogScopeItemCategory(false, dataRowState);
		}
		/// <summary>
		/// Every call returns a new, empty collection, never a shared one.
		/// </summary>
		public LogScopeCollection CreateLogScopeCollection()
		{
			return new LogScopeCollection();
		}
		public LogScopeItemCollection CreateLogScopeItemCollection()
		{
			return new LogScopeItemCollection();
		}
		public LogScopeItemCategoryCollection CreateLogScopeItemCategoryCollection()
		{
			return new LogScopeItemCategoryCollection();
		}

		/// <summary>
		/// Both casts must succeed before anything is added. A null item, or an ILogScope that is
		/// not a V1 LogScope, returns at once.
		/// </summary>
		public void Add(IEnumerable<Zendenia.LogManager.Data.ILogScope> items, Zendenia.LogManager.Data.ILogScope item)
		{
			var typeItem = item as LogScope;
			if (typeItem == null)
				return;
			// A sequence that is not an ICollection<LogScope>, such as a LINQ query result, is
			// left untouched and no error is raised.
			var typeItems = items as ICollection<LogScope>;
			if (typeItems != null)
				typeItems.Add(typeItem);
		}
		/// <summary>
		/// Uses the same two casts as the LogScope overload, applied to LogScopeItem.
		/// </summary>
		public void Add(IEnumerable<Zendenia.LogManager.Data.ILogScopeItem> items, Zendenia.LogManager.Data.ILogScopeItem item)
		{
			var typeItem = item as LogScopeItem;
			if (typeItem == null)
				return;
			var typeItems = items as ICollection<LogScopeItem>;
			if (typeItems != null)
				typeItems.Add(typeItem);
		}
		/// <summary>
		/// Uses the same two casts as the LogScope overload, applied to LogScopeItemCategory.
		/// </summary>
		public void Add(IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory> items, Zendenia.LogManager.Data.ILogScopeItemCategory item)
		{
			var typeItem = item as LogScopeItemCategory;
			if (typeItem == null)
				return;
			var typeItems = items as ICollection<LogScopeItemCategory>;
			if (typeItems != null)
				typeItems.Add(typeItem);
		}
		/// <summary>
		/// Only a sequence that is an ICollection&lt;LogScope&gt; is emptied. A null or
		/// non-collection argument fails the cast, and the call does nothing.
		/// </summary>
		public void Clear(IEnumerable<Zendenia.LogManager.Data.ILogScope> items)
		{
			var typeItems = items as ICollection<LogScope>;
			if (typeItems != null)
				typeItems.Clear();
		}
		public void Clear(IEnumerable<Zendenia.LogManager.Data.ILogScopeItem> items)
		{
			var typeItems = items as ICollection<LogScopeItem>;
			if (typeItems != null)
				typeItems.Clear();
		}
		public void Clear(IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory> items)
		{
			var typeItems = items as ICollection<LogScopeItemCategory>;
			if (typeItems != null)
				typeItems.Clear();
		}
		/// <summary>
		/// Matching follows the collection's own Remove. Its bool result is discarded, so removing
		/// an item that is not present passes silently.
		/// </summary>
		public void Remove(IEnumerable<Zendenia.LogManager.Data.ILogScope> items, Zendenia.LogManager.Data.ILogScope item)
		{
			var typeItem = item as LogScope;
			if (typeItem == null)
				return;
			var typeItems = items as ICollection<LogScope>;
			if (typeItems != null)
				typeItems.Remove(typeItem);
		}
		public void Remove(IEnumerable<Zendenia.LogManager.Data.ILogScopeItem> items, Zendenia.LogManager.Data.ILogScopeItem item)
		{
			var typeItem = item as LogScopeItem;
			if (typeItem == null)
				return;
			var typeItems = items as ICollection<LogScopeItem>;
			if (typeItems != null)
				typeItems.Remove(typeItem);
		}
		public void Remove(IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory> items, Zendenia.LogManager.Data.ILogScopeItemCategory item)
		{
			var typeItem = item as LogScopeItemCategory;
			if (typeItem == null)
				return;
			var typeItems = items as ICollection<LogScopeItemCategory>;
			if (typeItems != null)
				typeItems.Remove(typeItem);
		}

		/// <summary>
		/// Returns the object built by the public CreateLogScope, typed as the interface.
		/// </summary>
		Zendenia.LogManager.Data.ILogScope Zendenia.LogManager.Data.Model.IResourceManager.CreateLogScope(Zendenia.Data.DataRowState? dataRowState)
		{
			return CreateLogScope(dataRowState);
		}
		Zendenia.LogManager.Data.ILogScopeItem Zendenia.LogManager.Data.Model.IResourceManager.CreateLogScopeItem(Zendenia.Data.DataRowState? dataRowState)
		{
			return CreateLogScopeItem(dataRowState);
		}
		Zendenia.LogManager.Data.ILogScopeItemCategory Zendenia.LogManager.Data.Model.IResourceManager.CreateLogScopeItemCategory(Zendenia.Data.DataRowState? dataRowState)
		{
			return CreateLogScopeItemCategory(dataRowState);
		}
		/// <summary>
		/// Returns the new concrete collection as a plain sequence for callers that only know the
		/// interface.
		/// </summary>
		System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScope> Zendenia.LogManager.Data.Model.IResourceManager.CreateLogScopeCollection()
		{
			return CreateLogScopeCollection();
		}
		System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItem> Zendenia.LogManager.Data.Model.IResourceManager.CreateLogScopeItemCollection()
		{
			return CreateLogScopeItemCollection();
		}
		System.Collections.Generic.IEnumerable<Zendenia.LogManager.Data.ILogScopeItemCategory> Zendenia.LogManager.Data.Model.IResourceManager.CreateLogScopeItemCategoryCollection()
		{
			return CreateLogScopeItemCategoryCollection();
		}

#endregion
	}
}
