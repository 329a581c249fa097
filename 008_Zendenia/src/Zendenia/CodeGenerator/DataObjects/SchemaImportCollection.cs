/*
 * Holds schema import entries keyed by the import object itself, each wrapped with the schema that
 * contains it and its source file name.
 */
using System;

namespace Zendenia.CodeGenerator.DataObjects
{
	/// <summary>
	/// <see cref="SchemaImportCollection">SchemaImportCollection</see> represents a collection of
	/// <see cref="SchemaImport">SchemaImport</see> objects associated with an XML Schema.
	/// </summary> 
	public class SchemaImportCollection : System.Collections.ObjectModel.KeyedCollection<www.w3.org.Item2001.XMLSchema.import, SchemaImport>
	{
		public void Add(www.w3.org.Item2001.XMLSchema.schema parent, www.w3.org.Item2001.XMLSchema.import item, string fileName)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (item == null)
				throw new ArgumentNullException("item");
			// A second Add of the same import object returns here, keeping the first entry and
			// avoiding the base collection's duplicate-key exception.
			if (this.Contains(item))
				return;

			SchemaImport dataObject = new SchemaImport();
			dataObject.Item = item;
			dataObject.Parent = parent;
			dataObject.FileName = fileName;

			this.Add(dataObject);
		}

		/// <summary>
		/// Keys each entry by its wrapped Item object.
		/// </summary>
		protected override www.w3.org.Item2001.XMLSchema.import GetKeyForItem(SchemaImport item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			return item.Item;
		}
	}
}
