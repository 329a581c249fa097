using System;
using System.Collections.Generic;
using Zendenia.Collections;
using Zendenia.Serialization;

namespace Zendenia.CodeGenerator
{
	/// <summary>
	/// Implements a <see cref="ResourceFileImportSettings"/> class.
	/// </summary>
	public class ResourceFileImportSettings
	{
		#region PROPERTIES

		/// <summary>
		/// Gets or sets a prefix string to use when excluding processing of resource keys.
		/// </summary>
		public String ExcludePrefixes
		{
			get { return _ExcludePrefixes; }
			// The prefix index is built once on first use and not rebuilt, so a new value set
			// after IsExcluded has been called has no effect.
			set { _ExcludePrefixes = value; }
		}

		/// <summary>
		/// Gets a collection of resource files.
		/// </summary>
		public ResourceFileCollection ResourceFiles
		{
			get { return _ResourceFiles; }
			private set { _ResourceFiles = value; }
		}

		#endregion

		#region METHODS

		/// <summary>
		/// Tests if the resource is excluded.
		/// </summary>
		/// <param name="name">The name of the resource.</param>
		/// <returns>true if the resource is excluded; otherwize false.</returns>
		public Boolean IsExcluded(String name)
		{
			foreach (var item in ExcludePrefixIndex)
			{
				// Matching ignores case, and a name that is only a prefix counts as excluded; with
				// no prefixes nothing is excluded.
				if (name.StartsWith(item, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		#endregion

		#region CONSTRUCTORS

		/// <summary>
		/// Implements a default ResourceFileImportSettings constructor logic.
		/// </summary>
		public ResourceFileImportSettings()
		{
			ExcludePrefixes = string.Empty;
			ResourceFiles = new ResourceFileCollection();
		}

		#endregion

		#region PRIVATE

		#region FIELDS

		private HashSet<String> _ExcludePrefixIndex;
		private String _ExcludePrefixes;
		private ResourceFileCollection _ResourceFiles;

		#endregion

		#region PROPERTIES

		private HashSet<String> ExcludePrefixIndex
		{
			get
			{
				if (_ExcludePrefixIndex == null)
				{
					// Prefixes are separated by "|" and empty entries are dropped, so "a||b" gives
					// two prefixes and an empty string gives none.
					var items = ExcludePrefixes.Split("|", StringSplitOptions.RemoveEmptyEntries);
					_ExcludePrefixIndex = items.ToHashSet(o => o, true);
					if (_ExcludePrefixIndex == null)
						_ExcludePrefixIndex = new HashSet<string>();
				}
				return _ExcludePrefixIndex;
			}
		}

		#endregion

		#endregion
	}
}
