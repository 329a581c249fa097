/*
 * Describes a web dialog with a title, HTML text and an HTTP request message; new instances are
 * modal by default.
 */
using Zendenia.Net;

namespace Zendenia.UI.Dialogs
{
	public class WebDialogContext
	{
		#region Public Properties

		public string Title { get; set; }
		public string HtmlText { get; set; }
		public HttpRequestMessage RequestMessage { get; set; }
		public bool IsModal { get; set; }

		#endregion

		#region Constructors

		public WebDialogContext()
		{
			this.IsModal = true;
		}

		#endregion
	}
}
