using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace Zendenia.Reporting
{
	/// <summary>
	/// Exports a report template filled with data sources and parameters.
	/// </summary>
	public interface IReport
	{
		Task<Stream> ExportAsync(Stream reportStream, RenderingFormat format, IEnumerable<DataSource> dataSources, IEnumerable<Parameter> parameters);
	}
}
