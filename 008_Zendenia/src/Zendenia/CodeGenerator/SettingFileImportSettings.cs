/*
 * Holds the inputs for importing setting files: the file list, the target object name and a
 * "|"-separated list of name prefixes to exclude. IsExcluded tests a name against those prefixes
 * ignoring case. With "Tmp|Old", "tmpPath" is excluded and "Path" is not.
 */
using Zendenia.Collections;
using Zendenia.Serialization;
using System;
using System.Collections.Generic;

namespace Zendenia.CodeGenerator
{
	public class SettingFileImportSettings
	{
		#region Properties

		public SettingFileCollection SettingFiles { get; private set; }

		public string DomainObjectName { get; set; }

		public string ExcludePrefixes { get; set; }
		
		#endregion

		#region Methods

		public bool IsExcluded(string name)
		{
			foreach (var iValue in this.ExcludePrefixIndex)
			{
				if (name.StartsWith(iValue, StringComparison.OrdinalIgnoreCase))
					return true;
			}
			return false;
		}

		#endregion

		#region Private

		/// <summary>
		/// Built once, on the first IsExcluded call, and cached. Later changes to ExcludePrefixes
		/// are not seen by this instance.
		/// </summary>
		private HashSet<string> ExcludePrefixIndex
		{
			get
			{
				if (_ExcludePrefixIndex == null)
				{
					// RemoveEmptyEntries drops blanks, so "|Tmp||" yields only "Tmp". The default
					// empty string yields no prefixes, and then nothing is excluded.
					var items = this.ExcludePrefixes.Split("|", StringSplitOptions.RemoveEmptyEntries);
					_ExcludePrefixIndex = items.ToHashSet(item => item, true);
					if (_ExcludePrefixIndex == null)
						_ExcludePrefixIndex = new HashSet<string>();
				}
				return _ExcludePrefixIndex;
			}
		}

		#endregion

		#region Private

		private HashSet<string> _ExcludePrefixIndex;

		#endregion

		#region Constructors

		public SettingFileImportSettings()
		{
			this.ExcludePrefixes = string.Empty;
			this.SettingFiles = new SettingFileCollection();
		}

		#endregion
	}
}
