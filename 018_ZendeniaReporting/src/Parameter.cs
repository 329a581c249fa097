namespace Zendenia.Reporting
{
	/// <summary>
	/// Represents a named report parameter.
	/// </summary>
	public class Parameter
	{
		public string Name { get; set; }
		public object Value { get; set; }
	}
}
