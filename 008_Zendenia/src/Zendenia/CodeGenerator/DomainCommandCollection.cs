using System;
using System.Collections.Generic;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// <see cref="DomainCommandCollection">DomainCommandCollection</see> represents a collection of 
	/// <see cref="DomainCommand">DomainCommand</see> objects.
	/// </summary> 
	public class DomainCommandCollection : System.Collections.ObjectModel.KeyedCollection<string, DomainCommand>
	{
		private DomainModel _DomainModel;

		/// <summary>
		/// Creates a new instance of the <see cref="DomainCommand">DomainCommand</see> class and adds it to the 
		/// <see cref="DomainCommandCollection">DomainCommandCollection</see>.
		/// </summary>
		/// <param name="name">The name of the command.</param>
		/// <param name="resultTypeName">The name of the result type.</param>
		/// <returns>The new instance of the <see cref="DomainCommand">DomainCommand</see>.</returns>
		public DomainCommand Add(string name, string resultTypeName)
		{
			DomainCommand result = new DomainCommand();
			result.Name = name;
			result.ResultTypeName = resultTypeName;

			this.Add(result);

			return result;
		}
		protected override string GetKeyForItem(DomainCommand item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			return item.Name;
		}

		/// <summary>
		/// Imports a collection of item into the current <see cref="DomainCommandCollection">DomainCommandCollection</see>.
		/// </summary>
		/// <param name="items">The collection of item to import.</param>
		public void Import(IEnumerable<DomainCommand> items) 
		{
			if (items == null)
				return;

			foreach (DomainCommand item in items)
			{
				// A command whose name already exists, ignoring case, is merged into the existing
				// one instead of being added, so its position and instance stay the same.
				if (this.Contains(item.Name))
					this[item.Name].Import(item);
				else
					this.Add(item);
			}
		}

		/// <summary>
		/// Every command inserted or replaced is tied to the collection's domain model, if one is
		/// set, so it stays in sync with the collection.
		/// </summary>
		protected override void InsertItem(int index, DomainCommand item)
		{
			if (item != null && this.DomainModel != null)
				item.DomainModel = this.DomainModel;
			base.InsertItem(index, item);
		}
		protected override void SetItem(int index, DomainCommand item) 
		{
			if (item != null && this.DomainModel != null)
				item.DomainModel = this.DomainModel;
			base.SetItem(index, item);
		}

		private DomainModel DomainModel
		{
			get { return _DomainModel; }
			// Setting the model also pushes it to every command already held, so commands added
			// earlier are kept in sync.
			set 
			{
				_DomainModel = value;
				foreach (DomainCommand item in this)
					item.DomainModel = value;
			}
		}
		internal void SetDomainModel(DomainModel item)
		{
			this.DomainModel = item;
		}

		/// <summary>
		/// Keys ignore case, so "Save" and "save" name the same command and adding both throws.
		/// </summary>
		public DomainCommandCollection() : base(StringComparer.OrdinalIgnoreCase)
		{
		}
	}
}
