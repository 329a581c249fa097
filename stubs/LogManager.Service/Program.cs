// Stand-in for the LogManager web service (not in the repo): serves the api/V1 routes on 127.0.0.1 until Enter is pressed.
using System;
using System.Configuration;

namespace LogManager.Service
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			var port = int.Parse(ConfigurationManager.AppSettings["Port"]);
			using (var service = new Service(port))
			{
				service.Start();
				Console.WriteLine("LogManager service stand-in on " + service.Address + " (press Enter to stop)");
				Console.ReadLine();
			}
		}
	}
}
