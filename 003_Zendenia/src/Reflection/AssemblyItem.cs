/*
 * Pairs a loaded assembly with the path of the file it was read from.
 */
using System.Reflection;

namespace Zendenia.Reflection
{
	public class AssemblyItem
	{
		public Assembly Assembly { get; set; }

		public string SourceFilePath { get; set; }
	}
}
