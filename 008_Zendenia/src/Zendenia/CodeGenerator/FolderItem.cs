/*
 * Describes a folder by path and namespace, with include and exclude name lists. IsValid checks
 * the include list first, so a name in both lists is valid. A name in neither list falls back to
 * DefaultIsValid, which is true unless changed. The lists use case-sensitive string equality.
 */
using System;

namespace Zendenia.CodeGenerator
{
	public class FolderItem
	{
		#region Properties

		public string FolderPath { get; set; }

		public string Namespace { get; set; }

		public NameCollection ExcludedItems
		{
			get
			{
				if (_ExcludedItems == null)
					_ExcludedItems = new NameCollection();
				return _ExcludedItems;
			}
		}

		public NameCollection IncludedItems
		{
			get
			{
				if (_IncludedItems == null)
					_IncludedItems = new NameCollection();
				return _IncludedItems;
			}
		}

		#endregion

		#region Methods

		public bool IsValid(string item)
		{
			if (this.IncludedItems.Contains(item))
				return true;
			if (this.ExcludedItems.Contains(item))
				return false;
			return this.DefaultIsValid;
		}

		#endregion

		#region Private

		public bool DefaultIsValid { get; set; } = true;
		private NameCollection _ExcludedItems;
		private NameCollection _IncludedItems;

		#endregion
	}
}
