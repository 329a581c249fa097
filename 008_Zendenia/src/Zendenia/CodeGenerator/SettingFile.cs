/*
 * Holds the path of one settings XML file to load.
 */
namespace Zendenia.CodeGenerator
{
	public class SettingFile
	{
		#region Properties

		public string FilePath { get; set; }

		#endregion
	}
}
