// Stand-in for the Infragistics report data source value (not served): a name and the data handed to the exporter.
namespace Infragistics.Reports
{
	public class DataSourceValue
	{
		public string Name { get; set; }
		public object Value { get; set; }
	}
}
