/*
 * Creates this assembly's entities and collections, and edits those collections, for code that
 * works through the ILogScope, ILogScopeItem and ILogScopeItemCategory interfaces. Each explicit
 * IResourceManager member forwards to a public one that returns the concrete type, so callers here
 * get LogScope and the like without a cast. New entities get a row state but no context and no
 * child collections, so their relation collections start null. Add, Remove and Clear act only when
 * the arguments are this assembly's types and otherwise return quietly. One shared instance is
 * reached through Current.
 */
using System;
using System.Collections.Generic;
using Zendenia.Data;
using Zendenia.LogManager.Data.Entity.Entities;
using Zendenia.LogManager.Data.Entity.Model;
using Zendenia.LogManager.Data.Model;

namespace Zendenia.LogManager.Data.Entity.Model
{
    public class ResourceManager : Zendenia.LogManager.Data.Model.IResourceManager
    {
		#region ILogScope

		public Zendenia.LogManager.Data.Entity.Entities.LogScope CreateLogScope(DataRowState? dataRowState)
		{
			// initializeChildren is false, so LogScopeItem stays null until it is set. A null
			// dataRowState with no context leaves the row without a data-row context.
			return new Zendenia.LogManager.Data.Entity.Entities.LogScope(false, null, dataRowState);
		}
		ILogScope IResourceManager.CreateLogScope(DataRowState? dataRowState)
		{
			return this.CreateLogScope(dataRowState);
		}
		public Zendenia.LogManager.Data.Entity.Entities.LogScopeItem CreateLogScopeItem(DataRowState? dataRowState)
		{
			return new Zendenia.LogManager.Data.Entity.Entities.LogScopeItem(false, null, dataRowState);
		}
		ILogScopeItem IResourceManager.CreateLogScopeItem(DataRowState? dataRowState)
		{
			return this.CreateLogScopeItem(dataRowState);
		}
		public Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategory CreateLogScopeItemCategory(DataRowState? dataRowState)
		{
			return new Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategory(false, null, dataRowState);
		}
		ILogScopeItemCategory IResourceManager.CreateLogScopeItemCategory(DataRowState? dataRowState)
		{
			return this.CreateLogScopeItemCategory(dataRowState);
		}
		
		/// <summary>
		/// Declared as IEnumerable, but the concrete LogScopeCollection is what Add, Clear and
		/// Remove later try to cast to ICollection&lt;LogScope&gt;.
		/// </summary>
		public System.Collections.Generic.IEnumerable<ILogScope> CreateLogScopeCollection()
		{
			return new Zendenia.LogManager.Data.Entity.Entities.LogScopeCollection();
		}
		System.Collections.Generic.IEnumerable<ILogScope> IResourceManager.CreateLogScopeCollection()
		{
			return this.CreateLogScopeCollection();
		}
		public System.Collections.Generic.IEnumerable<ILogScopeItem> CreateLogScopeItemCollection()
		{
			return new Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCollection();
		}
		System.Collections.Generic.IEnumerable<ILogScopeItem> IResourceManager.CreateLogScopeItemCollection()
		{
			return this.CreateLogScopeItemCollection();
		}
		public System.Collections.Generic.IEnumerable<ILogScopeItemCategory> CreateLogScopeItemCategoryCollection()
		{
			return new Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategoryCollection();
		}
		System.Collections.Generic.IEnumerable<ILogScopeItemCategory> IResourceManager.CreateLogScopeItemCategoryCollection()
		{
			return this.CreateLogScopeItemCategoryCollection();
		}
		
		public void Add(System.Collections.Generic.IEnumerable<ILogScope> items, ILogScope item)
		{
			// A null item, or one from another ILogScope implementation, fails the pattern and
			// ends the call with nothing added.
			if (!(item is Zendenia.LogManager.Data.Entity.Entities.LogScope value))
				return;
			// The same holds for the collection: a null sequence, or one that is not an
			// ICollection<LogScope> such as a plain iterator, is left unchanged.
			if (!(items is System.Collections.Generic.ICollection<Zendenia.LogManager.Data.Entity.Entities.LogScope> collection))
				return;
			collection.Add(value);
		}
		public void Add(System.Collections.Generic.IEnumerable<ILogScopeItem> items, ILogScopeItem item)
		{
			if (!(item is Zendenia.LogManager.Data.Entity.Entities.LogScopeItem value))
				return;
			if (!(items is System.Collections.Generic.ICollection<Zendenia.LogManager.Data.Entity.Entities.LogScopeItem> collection))
				return;
			collection.Add(value);
		}
		public void Add(System.Collections.Generic.IEnumerable<ILogScopeItemCategory> items, ILogScopeItemCategory item)
		{
			if (!(item is Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategory value))
				return;
			if (!(items is System.Collections.Generic.ICollection<Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategory> collection))
				return;
			collection.Add(value);
		}
		
		public void Clear(System.Collections.Generic.IEnumerable<ILogScope> items)
		{
			// A null or mismatched sequence is ignored rather than rejected.
			if (!(items is System.Collections.Generic.ICollection<Zendenia.LogManager.Data.Entity.Entities.LogScope> collection))
				return;
			collection.Clear();
		}
		public void Clear(System.Collections.Generic.IEnumerable<ILogScopeItem> items)
		{
			if (!(items is System.Collections.Generic.ICollection<Zendenia.LogManager.Data.Entity.Entities.LogScopeItem> collection))
				return;
			collection.Clear();
		}
		public void Clear(System.Collections.Generic.IEnumerable<ILogScopeItemCategory> items)
		{
			if (!(items is System.Collections.Generic.ICollection<Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategory> collection))
				return;
			collection.Clear();
		}
		
		public void Remove(System.Collections.Generic.IEnumerable<ILogScope> items, ILogScope item)
		{
			if (!(item is Zendenia.LogManager.Data.Entity.Entities.LogScope value))
				return;
			if (!(items is System.Collections.Generic.ICollection<Zendenia.LogManager.Data.Entity.Entities.LogScope> collection))
				return;
			// The bool result is dropped, so removing an item that is not present does nothing and
			// reports nothing.
			collection.Remove(value);
		}
		public void Remove(System.Collections.Generic.IEnumerable<ILogScopeItem> items, ILogScopeItem item)
		{
			if (!(item is Zendenia.LogManager.Data.Entity.Entities.LogScopeItem value))
				return;
			if (!(items is System.Collections.Generic.ICollection<Zendenia.LogManager.Data.Entity.Entities.LogScopeItem> collection))
				return;
			collection.Remove(value);
		}
		public void Remove(System.Collections.Generic.IEnumerable<ILogScopeItemCategory> items, ILogScopeItemCategory item)
		{
			if (!(item is Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategory value))
				return;
			if (!(items is System.Collections.Generic.ICollection<Zendenia.LogManager.Data.Entity.Entities.LogScopeItemCategory> collection))
				return;
			collection.Remove(value);
		}
		#endregion

		#region Public Methods

		#region Singelton

		/// <summary>
		/// Lazy's default mode builds the instance once, on the first read of Current, even when
		/// several threads read it at the same time.
		/// </summary>
		private static readonly Lazy<ResourceManager> _Current = new Lazy<ResourceManager>(() => new ResourceManager());
		public static ResourceManager Current { get { return _Current.Value; } }
		#endregion
		#endregion
	}
}
