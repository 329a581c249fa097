/*
 * Holds schema include entries keyed by the include object itself, each wrapped with the schema
 * that contains it and its source file name.
 */
using System;

namespace Zendenia.CodeGenerator.DataObjects
{
	/// <summary>
	/// <see cref="SchemaIncludeCollection">SchemaIncludeCollection</see> represents a collection of
	/// <see cref="SchemaInclude">SchemaInclude</see> objects associated with an XML Schema.
	/// </summary>
	public class SchemaIncludeCollection : System.Collections.ObjectModel.KeyedCollection<www.w3.org.Item2001.XMLSchema.include, SchemaInclude>
	{
		public void Add(www.w3.org.Item2001.XMLSchema.schema parent, www.w3.org.Item2001.XMLSchema.include item, string fileName)
		{
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (item == null)
				throw new ArgumentNullException("item");
			// A repeated include object is skipped, so the first file name stays recorded and the
			// base Add never throws for a duplicate key.
			if (this.Contains(item))
				return;

			SchemaInclude dataObject = new SchemaInclude();
			dataObject.Item = item;
			dataObject.Parent = parent;
			dataObject.FileName = fileName;

			this.Add(dataObject);
		}

		/// <summary>
		/// Keys each entry by its wrapped Item object.
		/// </summary>
		protected override www.w3.org.Item2001.XMLSchema.include GetKeyForItem(SchemaInclude item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			return item.Item;
		}
	}
}
