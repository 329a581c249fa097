using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zendenia.Net.Tests
{
	/// <summary>
	/// An HttpListener on a free loopback port that answers each request with the given handler.
	/// </summary>
	public sealed class LocalServer : IDisposable
	{
		private readonly HttpListener _Listener = new HttpListener();

		public string Address { get; }

		/// <summary>
		/// A loopback port that nothing listens on.
		/// </summary>
		public static int FreePort()
		{
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			var port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		public LocalServer(Action<HttpListenerContext> handler)
		{
			this.Address = "http://127.0.0.1:" + FreePort() + "/";
			_Listener.Prefixes.Add(this.Address);
			_Listener.Start();
			Task.Run(async () =>
			{
				while (_Listener.IsListening)
				{
					HttpListenerContext context;
					try { context = await _Listener.GetContextAsync(); }
					catch (Exception) { return; }
					handler(context);
					context.Response.Close();
				}
			});
		}

		public void Dispose()
		{
			_Listener.Close();
		}
	}
}
