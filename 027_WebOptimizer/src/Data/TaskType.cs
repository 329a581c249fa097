/*
 * Lists the kinds of task with fixed values 0 and 1, so stored numbers keep their meaning if
 * members are reordered.
 */
namespace WebOptimizer.Data
{
	public enum TaskType
	{
		CompressJavascript = 0,

		CompressorCss = 1,
	}
}
