/*
 * Holds resource file entries keyed case-insensitively by domain object name; the file name plays
 * no part in the key.
 */
using System;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// <see cref="ResourceFileCollection">ResourceFileCollection</see> represents a collection of
	/// <see cref="ResourceFile">ResourceFile</see> objects.
	/// </summary> 
	public class ResourceFileCollection : System.Collections.ObjectModel.KeyedCollection<string, ResourceFile>
	{
		/// <summary>
		/// Throws the base ArgumentException if an entry already uses the same domain object name
		/// ignoring case. For example, "Customer" collides with "customer" even when the file names
		/// differ.
		/// </summary>
		public ResourceFile Add(string fileName, string domainObjectName)
		{
			ResourceFile result = new ResourceFile();
			result.FileName = fileName;
			result.DomainObjectName = domainObjectName;

			this.Add(result);

			return result;
		}
		protected override string GetKeyForItem(ResourceFile item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			return item.DomainObjectName;
		}

		public ResourceFileCollection() : base(StringComparer.OrdinalIgnoreCase)
		{
		}
	}
}
