using System.Threading.Tasks;

namespace Zendenia.Web.IO
{
	/// <summary>
	/// Defines functions for a file manager strategy.
	/// </summary>
	public interface IFileManagerStrategy
	{
		#region Methods

		/// <summary>
		/// Called asynchronously after a flush operation.
		/// </summary>
		/// <param name="store">A store information.</param>
		/// <param name="context">A file manager context.</param>
		Task OnAfterFlushAsync(Store store, Zendenia.Web.IO.Data.OpenFileContext context, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Called asynchronously after an open file operation.
		/// </summary>
		/// <param name="store">A store information.</param>
		/// <param name="context">A file manager context.</param>
		/// <param name="mode">A file mode.</param>
		/// <param name="access">A file access type.</param>
		Task OnAfterOpenFileAsync(Store store, Zendenia.Web.IO.Data.OpenFileContext context, Zendenia.IO.FileMode mode, Zendenia.IO.FileAccess access, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Called asynchronously before a flush operation.
		/// </summary>
		/// <param name="store">A store information.</param>
		/// <param name="context">A file manager context.</param>
		Task OnBeforeFlushAsync(Store store, Zendenia.Web.IO.Data.OpenFileContext context, System.Threading.CancellationToken cancellationToken);

		/// <summary>
		/// Called asynchronously before an open file operation.
		/// </summary>
		/// <param name="store">A store information.</param>
		/// <param name="context">A file manager context.</param>
		/// <param name="mode">A file mode.</param>
		/// <param name="access">A file access type.</param>
		Task OnBeforeOpenFileAsync(Store store, Zendenia.Web.IO.Data.OpenFileContext context, Zendenia.IO.FileMode mode, Zendenia.IO.FileAccess access, System.Threading.CancellationToken cancellationToken);

		#endregion
	}
}
