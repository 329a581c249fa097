// Stand-in for the Infragistics report parameter value (not served): a name and a value handed to the exporter.
namespace Infragistics.Reports
{
	public class ParameterValue
	{
		public string Name { get; set; }
		public object Value { get; set; }
	}
}
