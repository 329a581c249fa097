/*
 * Renders a report definition stream to PDF and returns the result as an in-memory stream rewound
 * to its start, using an Infragistics server exporter fed with the converted data sources and
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Infragistics.Reports;
using Infragistics.Reports.Server;

namespace Zendenia.Reporting
{
	public class Report : IReport
	{
		#region Methods
		public async Task<Stream> ExportAsync(Stream reportStream, RenderingFormat format, IEnumerable<DataSource> dataSources, IEnumerable<Parameter> parameters)
		{
			var memoryStream = new MemoryStream();
			using (var exporter = ServerExporterFactory.CreateExporter(reportStream))
			{
				exporter.DataSources = GetDataSourceValues(dataSources);
				exporter.Parameters = GetParameterValues(parameters);
				// Only Pdf writes output, so any other format returns an empty stream.
				switch (format)
				{
					case RenderingFormat.Pdf:
						exporter.Export(memoryStream, "PDF");
						break;
				}
			}
			// The exporter leaves the position at the end of what it wrote, so without this rewind
			// a reader would get no bytes.
			memoryStream.Position = 0;
			return await Task.FromResult(memoryStream).ConfigureAwait(false);
		}
		#endregion

		#region Private
		private IEnumerable<ParameterValue> GetParameterValues(IEnumerable<Parameter> parameters)
		{
			var values = new List<ParameterValue>();
			// A null sequence gives an empty list instead of an exception.
			if (parameters != null)
			{
				foreach (var p in parameters)
				{
					var value = new ParameterValue() { Name = p.Name, Value = p.Value };
					values.Add(value);
				}
			}
			return values;
		}
		private IEnumerable<DataSourceValue> GetDataSourceValues(IEnumerable<DataSource> dataSources)
		{
			var values = new List<DataSourceValue>();
			// Null is handled the same way as for parameters.
			if (dataSources != null)
			{
				foreach (var ds in dataSources)
				{
					var value = new DataSourceValue() { Name = ds.Name, Value = ds.Value };
					values.Add(value);
				}
			}
			return values;
		}
		#endregion

	}
}
