namespace Zendenia.Reporting
{
	/// <summary>
	/// Represents named data that fills a report.
	/// </summary>
	public class DataSource
	{
		public string Name { get; set; }
		public object Value { get; set; }
	}
}
