using System;
using System.IO;
using System.Web;
using System.Web.Http;
using Zendenia.Security;

namespace Zendenia.Web.IO.Host
{
	/// <summary>
	/// The site of the file system routes: maps 026's attribute routes and sets up the core and the
	/// file system contexts with the principal provider of Zendenia.Web.
	/// </summary>
	public class Global : HttpApplication
	{
		#region Properties

		/// <summary>The route segment {StoreId} of the one store.</summary>
		public const string StoreId = "Main";

		#endregion
		#region Methods

		protected void Application_Start(object sender, EventArgs e)
		{
			GlobalConfiguration.Configure(c => { c.MapHttpAttributeRoutes(); c.MessageHandlers.Add(new HeadContentHandler()); c.EnsureInitialized(); });
			Zendenia.SystemContext.Current.PrincipalManager = new PrincipalManager(new Zendenia.Web.Security.PrincipalProvider());
			// StoreRootPath of Web.config; a relative folder lies below the site.
			var rootPath = Path.Combine(HttpRuntime.AppDomainAppPath, (string)Zendenia.SystemContext.Current.ConfigurationContext.ApplicationSettings["StoreRootPath"]);
			Directory.CreateDirectory(rootPath);
			Zendenia.Web.IO.SystemContext.Current.FileSystemContext.Stores.Add(new Store { StoreId = Global.StoreId, RootPath = rootPath });
		}

		#endregion
	}
}
