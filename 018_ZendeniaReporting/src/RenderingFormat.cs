namespace Zendenia.Reporting
{
	/// <summary>
	/// Enumerates the formats a report is exported to.
	/// </summary>
	public enum RenderingFormat
	{
		Pdf
	}
}
