// Stand-in for the AuthorizationManager web service host (not in the repository): runs the service on the port of its settings until Ctrl+C.
using System;
using System.Configuration;
using System.Globalization;
using System.Threading;

namespace AuthorizationManager.Service
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			var port = int.Parse(ConfigurationManager.AppSettings["Port"], CultureInfo.InvariantCulture);
			var stop = new ManualResetEvent(false);
			Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stop.Set(); };
			using (var service = new WebService(port))
			{
				Console.WriteLine("The AuthorizationManager web service listens on " + service.Address + " (Ctrl+C stops it).");
				stop.WaitOne();
			}
		}
	}
}
