/*
 * An ordered list of setting files. Add(string) wraps a path, which lets collection initializers
 * list plain paths.
 */
using System.Collections.ObjectModel;

namespace Zendenia.CodeGenerator
{
	public class SettingFileCollection : Collection<SettingFile>
	{
		#region Methods

		public SettingFile Add(string filePath)
		{
			var item = new SettingFile() { FilePath = filePath };

			this.Add(item);
			return item;
		}

		#endregion
	}
}
