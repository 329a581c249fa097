// Stand-in for the AuthorizationManager web service (not in the repository): serves the routes of the remote data portal through the local data portal.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Zendenia.AuthorizationManager;
using Zendenia.AuthorizationManager.Net.Services.V1.Model;

namespace AuthorizationManager.Service
{
	/// <summary>
	/// Listens on 127.0.0.1 and answers each POST to api/V1/{resource}/{operation} (DeleteItems,
	/// GetItem, GetItems, SaveItem, SaveItems) by running the operation of the resource's manager of
	/// the local data portal on the posted criteria or save context; the answer is the serialized
	/// result, or status 500 with the message of a failure.
	/// </summary>
	public sealed class WebService : IDisposable
	{
		private readonly HttpListener _Listener = new HttpListener();

		/// <summary>
		/// Gets the address the service listens on, such as "http://127.0.0.1:5380/".
		/// </summary>
		public string Address { get; private set; }

		public WebService(int port)
		{
			this.Address = "http://127.0.0.1:" + port + "/";
			_Listener.Prefixes.Add(this.Address);
			_Listener.Start();
			Task.Run(this.ListenAsync);
		}

		public void Dispose()
		{
			_Listener.Close();
		}

		private async Task ListenAsync()
		{
			while (_Listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = await _Listener.GetContextAsync().ConfigureAwait(false);
				}
				catch (Exception)
				{
					return;
				}
				var task = this.AnswerAsync(context);
			}
		}
		private async Task AnswerAsync(HttpListenerContext context)
		{
			var statusCode = HttpStatusCode.OK;
			string content;
			try
			{
				var segments = context.Request.Url.AbsolutePath.Trim('/').Split('/');
				var portal = SystemContext.Current.DataPortal.LocalDataPortal;
				var manager = segments.Length == 4 && segments[0] == "api" && segments[1] == "V1" ? portal.GetType().GetProperty(segments[2] + "Manager")?.GetValue(portal) : null;
				var operation = manager?.GetType().GetMethod(segments[3] + "Async");
				if (operation == null || context.Request.HttpMethod != "POST")
				{
					statusCode = HttpStatusCode.NotFound;
					content = context.Request.Url.AbsolutePath + " is not a route of the service.";
				}
				else
				{
					string body;
					using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
						body = await reader.ReadToEndAsync().ConfigureAwait(false);
					var argument = GetArgument(body, operation.GetParameters()[0].ParameterType, segments[2]);
					var task = (Task)operation.Invoke(manager, new[] { argument });
					await task.ConfigureAwait(false);
					content = Zendenia.SystemContext.Current.Serializer.Serialize(task.GetType().GetProperty("Result").GetValue(task));
				}
			}
			catch (Exception ex)
			{
				statusCode = HttpStatusCode.InternalServerError;
				content = (ex.InnerException ?? ex).Message;
			}
			var buffer = Encoding.UTF8.GetBytes(content);
			context.Response.StatusCode = (int)statusCode;
			context.Response.ContentType = "application/json; charset=utf-8";
			context.Response.ContentLength64 = buffer.Length;
			await context.Response.OutputStream.WriteAsync(buffer, 0, buffer.Length).ConfigureAwait(false);
			context.Response.Close();
		}
		/// <summary>
		/// Reads the posted criteria; a save context is read with the service's entity or list of the
		/// resource as its item, and handed on as the save context the operation takes.
		/// </summary>
		private static object GetArgument(string body, Type parameterType, string resource)
		{
			if (!parameterType.IsGenericType || parameterType.GetGenericTypeDefinition() != typeof(Zendenia.Data.SaveContext<>))
				return JsonConvert.DeserializeObject(body, parameterType);
			var isList = parameterType.GetGenericArguments()[0].IsGenericType;
			var serviceType = (isList ? ResourceManager.Current.CreateItems(resource) : ResourceManager.Current.CreateItem(resource, null)).GetType();
			var request = JsonConvert.DeserializeObject(body, typeof(Zendenia.Data.SaveContext<>).MakeGenericType(serviceType));
			var result = Activator.CreateInstance(parameterType);
			foreach (var property in parameterType.GetProperties())
			{
				if (property.CanWrite)
					property.SetValue(result, request.GetType().GetProperty(property.Name).GetValue(request));
			}
			return result;
		}
	}
}
