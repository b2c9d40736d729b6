// Stand-in printer: serves the device's XML trees from a data folder over HTTP on 127.0.0.1.
// A plain replacement of the device for running and testing, not a device implementation.
#region Namespace Declaration
namespace Printer
{
	#region System Namespace Declaration
	using System;
	using System.IO;
	using System.Net;
	using System.Text;
	using System.Threading;
	using System.Xml;
	#endregion

	#region Class Name
	/// <summary>
	/// GET returns DATA_DIR/path (404 if none), PUT and POST store the body there, DELETE removes it.
	/// When DevMgmt/SecurityDyn.xml holds an AdminPassword, every request needs it as HTTP Basic
	/// credentials (any user name), else 401.
	/// </summary>
	public class PrinterServer
	{
		#region Members
		private string _dataDir;
		private HttpListener _listener = new HttpListener();
		private Thread _thread;
		#endregion

		#region Constructor
		public PrinterServer(int port, string dataDir)
		{
			_dataDir = dataDir;
			_listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		}
		#endregion

		/// <summary>
		/// mono Printer.exe PORT DATA_DIR: serves until killed.
		/// </summary>
		public static void Main(string[] args)
		{
			new PrinterServer(int.Parse(args[0]), args[1]).Start();
			Console.WriteLine("Printer listening on http://127.0.0.1:{0}/", args[0]);
			Thread.Sleep(Timeout.Infinite);
		}

		#region Public Methods
		public void Start()
		{
			_listener.Start();
			_thread = new Thread(Serve);
			_thread.IsBackground = true;
			_thread.Start();
		}

		public void Stop()
		{
			_listener.Close();
			_thread.Join();
		}
		#endregion

		#region Private Methods
		private void Serve()
		{
			while (true)
			{
				HttpListenerContext context;
				try
				{
					context = _listener.GetContext();
				}
				catch (Exception)
				{
					// the listener was closed
					return;
				}
				try
				{
					try
					{
						Answer(context.Request, context.Response);
					}
					catch (Exception e) when (!(e is HttpListenerException))
					{
						// e.g. a malformed SecurityDyn.xml
						Console.Error.WriteLine(e.Message);
						context.Response.StatusCode = 500;
					}
					context.Response.Close();
				}
				catch (Exception)
				{
					// the client went away
					context.Response.Abort();
				}
			}
		}

		private void Answer(HttpListenerRequest request, HttpListenerResponse response)
		{
			string password = AdminPassword();
			if (password.Length > 0 && password != RequestPassword(request))
			{
				response.StatusCode = 401;
				response.AddHeader("WWW-Authenticate", "Basic realm=\"Printer\"");
				return;
			}
			string file = Path.Combine(_dataDir, Uri.UnescapeDataString(request.Url.AbsolutePath).TrimStart('/'));
			switch (request.HttpMethod)
			{
				case "GET":
					if (!File.Exists(file))
					{
						response.StatusCode = 404;
						return;
					}
					MemoryStream data = new MemoryStream();
					using (FileStream stream = Open(file, FileMode.Open, FileAccess.Read))
					{
						stream.CopyTo(data);
					}
					response.ContentType = "text/xml";
					response.ContentLength64 = data.Length;
					response.OutputStream.Write(data.GetBuffer(), 0, (int)data.Length);
					break;
				case "PUT":
				case "POST":
					Directory.CreateDirectory(Path.GetDirectoryName(file));
					using (FileStream stream = Open(file, FileMode.Create, FileAccess.Write))
					{
						request.InputStream.CopyTo(stream);
					}
					break;
				case "DELETE":
					if (!File.Exists(file))
					{
						response.StatusCode = 404;
						return;
					}
					File.Delete(file);
					break;
				default:
					response.StatusCode = 405;
					break;
			}
		}

		/// <summary>
		/// The text of AdminPassword (any namespace) in DevMgmt/SecurityDyn.xml; "" when none.
		/// </summary>
		private string AdminPassword()
		{
			string file = Path.Combine(_dataDir, "DevMgmt", "SecurityDyn.xml");
			if (!File.Exists(file) || new FileInfo(file).Length == 0)
			{
				return "";
			}
			XmlDocument doc = new XmlDocument();
			using (FileStream stream = Open(file, FileMode.Open, FileAccess.Read))
			{
				doc.Load(stream);
			}
			XmlNodeList nodes = doc.GetElementsByTagName("AdminPassword", "*");
			return nodes.Count > 0 ? nodes[0].InnerText : "";
		}

		/// <summary>
		/// Opens a data file so that the server and whoever edits the data folder meanwhile (the
		/// tests) do not refuse each other with a sharing violation.
		/// </summary>
		private static FileStream Open(string file, FileMode mode, FileAccess access)
		{
			return new FileStream(file, mode, access, FileShare.ReadWrite | FileShare.Delete);
		}

		/// <summary>
		/// The password of the request's HTTP Basic credentials; null when none.
		/// </summary>
		private static string RequestPassword(HttpListenerRequest request)
		{
			string header = request.Headers["Authorization"];
			if (header == null || !header.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
			{
				return null;
			}
			string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(header.Substring(6).Trim()));
			return credentials.Substring(credentials.IndexOf(':') + 1);
		}
		#endregion
	}
	#endregion
}
#endregion
