/*
 * Holds element declarations keyed by the declaration object itself, each wrapped with the schema
 * that contains it and its source file name.
 */
using System;

namespace Zendenia.CodeGenerator.DataObjects
{
	/// <summary>
	/// <see cref="SchemaElementCollection">SchemaElementCollection</see> represents a collection of
	/// <see cref="SchemaElement">SchemaElement</see> objects associated with an XML Schema.
	/// </summary>
	public class SchemaElementCollection : System.Collections.ObjectModel.KeyedCollection<www.w3.org.Item2001.XMLSchema.element, SchemaElement>
	{
		public void Add(www.w3.org.Item2001.XMLSchema.schema parent, www.w3.org.Item2001.XMLSchema.element item, string fileName)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (item == null)
				throw new ArgumentNullException("item");
			// A duplicate declaration object is skipped quietly, so the first file name recorded
			// for it is kept and the base Add never sees a duplicate key.
			if (this.Contains(item))
				return;

			SchemaElement dataObject = new SchemaElement();
			dataObject.Item = item;
			dataObject.Parent = parent;
			dataObject.FileName = fileName;

			this.Add(dataObject);
		}

		/// <summary>
		/// Keys each entry by its wrapped Item object.
		/// </summary>
		protected override www.w3.org.Item2001.XMLSchema.element GetKeyForItem(SchemaElement item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			return item.Item;
		}
	}
}
