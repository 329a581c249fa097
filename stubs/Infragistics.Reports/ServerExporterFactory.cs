// Stand-in for the Infragistics report server exporter (not served). The report renderer is not rebuilt: the exporter
// takes the template, data sources and parameters it is given, and Export writes nothing to the target stream.
using System;
using System.Collections.Generic;
using System.IO;

namespace Infragistics.Reports.Server
{
	public static class ServerExporterFactory
	{
		public static ServerExporter CreateExporter(Stream reportStream)
		{
			if (reportStream == null)
				throw new ArgumentNullException(nameof(reportStream));
			return new ServerExporter();
		}
	}

	public sealed class ServerExporter : IDisposable
	{
		public IEnumerable<DataSourceValue> DataSources { get; set; }
		public IEnumerable<ParameterValue> Parameters { get; set; }

		/// <summary>
		/// No report is rendered; the target stream is left as it is.
		/// </summary>
		public void Export(Stream stream, string format)
		{
			if (stream == null)
				throw new ArgumentNullException(nameof(stream));
		}

		public void Dispose()
		{
		}
	}
}
