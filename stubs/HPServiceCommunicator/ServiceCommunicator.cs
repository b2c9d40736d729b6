// Stand-in: a small working replacement of the device service client that relays the toolkit's
// requests to devices. Not the original service.
#region Namespace Declaration
namespace Com.HP.App.HPToolkit
{
	using System.Collections;
	using HPServiceCommunicator;

	/// <summary>
	/// The service contract that XmlObjectManager calls. Each method returns true when the request was
	/// carried out (the device answered with any HTTP status), false when the device could not be reached.
	/// </summary>
	public interface IBeldaFenService
	{
		bool HttpGetRequest(string devGuid, DeviceRequest request, ref DeviceResponse response);
		bool HttpMultipleGetRequests(string devGuid, ArrayList requests, ref ArrayList responses);
		bool HttpPutRequest(string devGuid, DeviceRequest request, ref DeviceResponse response);
		bool HttpPostRequest(string devGuid, DeviceRequest request, ref DeviceResponse response);
		bool HttpDeleteRequest(string devGuid, DeviceRequest request, ref DeviceResponse response);
	}
}

namespace HPServiceCommunicator
{
	#region System Namespace Declaration
	using System;
	using System.Collections;
	using System.IO;
	using System.Net;
	using System.Text;
	using System.Threading;
	using Com.HP.App.HPToolkit;
	#endregion

	#region DeviceRequest
	/// <summary>
	/// One HTTP request for a device: a path relative to the device's base URL (or an absolute URL),
	/// the body (null for none), the admin password (null or empty for none) and the timeout in
	/// milliseconds (-1 = the default).
	/// </summary>
	public class DeviceRequest
	{
		private string _url;
		private string _body;
		private string _password;
		private int _timeOut;

		public DeviceRequest(string url, string body, string password, int timeOut = -1)
		{
			_url = url;
			_body = body;
			_password = password;
			_timeOut = timeOut;
		}

		public string Url { get { return _url; } }
		public string Body { get { return _body; } }
		public string Password { get { return _password; } }
		public int TimeOut { get { return _timeOut; } }
	}
	#endregion

	#region DeviceResponse
	/// <summary>
	/// The device's answer: the HTTP status as ResponseCodeEnum (any status is cast to it) and the body.
	/// HPSC_HTTP_DEVICE_NOT_FOUND means that no answer came back.
	/// </summary>
	public class DeviceResponse
	{
		public enum ResponseCodeEnum
		{
			HPSC_HTTP_OK = 200,
			HPSC_HTTP_CREATED = 201,
			HPSC_HTTP_ACCEPTED = 202,
			HPSC_HTTP_BAD_REQUEST = 400,
			HPSC_HTTP_UNAUTHORIZED = 401,
			HPSC_HTTP_FORBIDDEN = 403,
			HPSC_HTTP_NOT_FOUND = 404,
			HPSC_HTTP_METHOD_NOT_ALLOWED = 405,
			HPSC_HTTP_INTERNAL_SERVER_ERROR = 500,
			HPSC_HTTP_SERVICE_UNAVAILABLE = 503,
			HPSC_HTTP_DEVICE_NOT_FOUND = 904
		};

		private ResponseCodeEnum _responseCode;
		private byte[] _responseBuffer;

		public DeviceResponse(ResponseCodeEnum responseCode, byte[] responseBuffer)
		{
			_responseCode = responseCode;
			_responseBuffer = responseBuffer;
		}

		public ResponseCodeEnum ResponseCode { get { return _responseCode; } }
		public byte[] ResponseBuffer { get { return _responseBuffer; } }
	}
	#endregion

	#region ServiceCommunicator
	/// <summary>
	/// Sends the toolkit's requests over HTTP to the base URL registered for each device GUID and polls
	/// each device, raising ConnectionStateChanged (on the polling thread) when its state changes.
	/// </summary>
	public class ServiceCommunicator : IBeldaFenService, IDisposable
	{
		public enum ConnectionState { CONNECTED, DISCONNECTED };

		public delegate void ConnectionStateChangedHandler(string devGuid, ConnectionState state);

		/// <summary>
		/// Raised when a device's state changes: by the polling, or by a request that cannot reach it.
		/// </summary>
		public event ConnectionStateChangedHandler ConnectionStateChanged;

		#region Members
		/// <summary>Timeout of a request given -1, in milliseconds.</summary>
		private const int DefaultTimeOut = 10000;
		private int _pollingInterval;
		// GUID -> base URL, polling URL and last known state
		private Hashtable _deviceUrls = new Hashtable();
		private Hashtable _pollingUrls = new Hashtable();
		private Hashtable _states = new Hashtable();
		private Thread _pollingThread;
		private ManualResetEvent _stop = new ManualResetEvent(false);
		#endregion

		public ServiceCommunicator(int pollingIntervalMilliseconds)
		{
			_pollingInterval = pollingIntervalMilliseconds;
		}

		/// <summary>
		/// Registers the base URL (e.g. http://127.0.0.1:PORT/) of a device, polls it once and returns
		/// its state; from then on the device is polled every polling interval.
		/// </summary>
		/// <param name="pollingUrl">path relative to deviceUrl that is read to check the device</param>
		public ConnectionState AddDevice(string devGuid, string deviceUrl, string pollingUrl)
		{
			lock (_deviceUrls)
			{
				_deviceUrls[devGuid] = deviceUrl;
				_pollingUrls[devGuid] = pollingUrl;
			}
			ConnectionState state = Poll(devGuid);
			lock (_deviceUrls)
			{
				// the polling thread polls the devices that have a state
				_states[devGuid] = state;
				if (_pollingThread == null)
				{
					_pollingThread = new Thread(PollDevices);
					_pollingThread.IsBackground = true;
					_pollingThread.Start();
				}
			}
			return state;
		}

		/// <summary>
		/// Stops the polling.
		/// </summary>
		public void Dispose()
		{
			_stop.Set();
		}

		#region IBeldaFenService
		public bool HttpGetRequest(string devGuid, DeviceRequest request, ref DeviceResponse response)
		{
			return Send("GET", devGuid, request, ref response);
		}

		/// <summary>
		/// GETs each DeviceRequest of requests in turn; responses gets one DeviceResponse per request.
		/// Returns false as soon as one request cannot reach the device.
		/// </summary>
		public bool HttpMultipleGetRequests(string devGuid, ArrayList requests, ref ArrayList responses)
		{
			if (responses == null)
			{
				responses = new ArrayList(requests.Count);
			}
			bool success = true;
			foreach (DeviceRequest request in requests)
			{
				DeviceResponse response = null;
				success = success && Send("GET", devGuid, request, ref response);
				if (!success)
				{
					response = new DeviceResponse(DeviceResponse.ResponseCodeEnum.HPSC_HTTP_DEVICE_NOT_FOUND, null);
				}
				responses.Add(response);
			}
			return success;
		}

		public bool HttpPutRequest(string devGuid, DeviceRequest request, ref DeviceResponse response)
		{
			return Send("PUT", devGuid, request, ref response);
		}

		public bool HttpPostRequest(string devGuid, DeviceRequest request, ref DeviceResponse response)
		{
			return Send("POST", devGuid, request, ref response);
		}

		public bool HttpDeleteRequest(string devGuid, DeviceRequest request, ref DeviceResponse response)
		{
			return Send("DELETE", devGuid, request, ref response);
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Carries out one request. A device that cannot be reached (or an unknown GUID) gives false and
		/// HPSC_HTTP_DEVICE_NOT_FOUND, and a known device is then reported DISCONNECTED.
		/// </summary>
		private bool Send(string method, string devGuid, DeviceRequest request, ref DeviceResponse response)
		{
			string deviceUrl;
			lock (_deviceUrls)
			{
				deviceUrl = (string)_deviceUrls[devGuid];
			}
			if (deviceUrl != null)
			{
				response = Send(method, deviceUrl, request);
				if (response != null)
				{
					return true;
				}
				SetState(devGuid, ConnectionState.DISCONNECTED);
			}
			response = new DeviceResponse(DeviceResponse.ResponseCodeEnum.HPSC_HTTP_DEVICE_NOT_FOUND, null);
			return false;
		}

		/// <summary>
		/// HTTP request to deviceUrl + request.Url; null when no HTTP answer came back.
		/// </summary>
		private static DeviceResponse Send(string method, string deviceUrl, DeviceRequest request)
		{
			int timeOut = request.TimeOut < 0 ? DefaultTimeOut : request.TimeOut;
			HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(new Uri(new Uri(deviceUrl), request.Url));
			webRequest.Method = method;
			webRequest.Timeout = timeOut;
			webRequest.ReadWriteTimeout = timeOut;
			webRequest.KeepAlive = false;
			// The device is addressed directly, never through a proxy from the environment.
			webRequest.Proxy = null;
			if (!String.IsNullOrEmpty(request.Password))
			{
				webRequest.Headers[HttpRequestHeader.Authorization] = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("admin:" + request.Password));
			}
			try
			{
				if (method != "GET")
				{
					// a null body goes as an empty one: a PUT or POST without Content-Length gets 411
					byte[] body = Encoding.UTF8.GetBytes(request.Body ?? "");
					webRequest.ContentType = "text/xml";
					webRequest.ContentLength = body.Length;
					using (Stream stream = webRequest.GetRequestStream())
					{
						stream.Write(body, 0, body.Length);
					}
				}
				HttpWebResponse webResponse;
				try
				{
					webResponse = (HttpWebResponse)webRequest.GetResponse();
				}
				catch (WebException e) when (e.Response != null)
				{
					// 4xx and 5xx answers arrive as exceptions that carry the response
					webResponse = (HttpWebResponse)e.Response;
				}
				using (webResponse)
				using (MemoryStream buffer = new MemoryStream())
				{
					webResponse.GetResponseStream().CopyTo(buffer);
					return new DeviceResponse((DeviceResponse.ResponseCodeEnum)(int)webResponse.StatusCode, buffer.ToArray());
				}
			}
			catch (WebException)
			{
				return null;
			}
			catch (IOException)
			{
				return null;
			}
		}

		/// <summary>
		/// GETs the device's polling URL: CONNECTED when the device answers at all.
		/// </summary>
		private ConnectionState Poll(string devGuid)
		{
			string deviceUrl;
			string pollingUrl;
			lock (_deviceUrls)
			{
				deviceUrl = (string)_deviceUrls[devGuid];
				pollingUrl = (string)_pollingUrls[devGuid];
			}
			DeviceResponse response = Send("GET", deviceUrl, new DeviceRequest(pollingUrl, null, null));
			return response != null ? ConnectionState.CONNECTED : ConnectionState.DISCONNECTED;
		}

		private void PollDevices()
		{
			while (!_stop.WaitOne(_pollingInterval))
			{
				ArrayList devGuids;
				lock (_deviceUrls)
				{
					devGuids = new ArrayList(_states.Keys);
				}
				foreach (string devGuid in devGuids)
				{
					SetState(devGuid, Poll(devGuid));
				}
			}
		}

		/// <summary>
		/// Records the state and raises ConnectionStateChanged if it changed (not before AddDevice has
		/// returned the first state).
		/// </summary>
		private void SetState(string devGuid, ConnectionState state)
		{
			lock (_deviceUrls)
			{
				if (_states[devGuid] == null || state == (ConnectionState)_states[devGuid])
				{
					return;
				}
				_states[devGuid] = state;
			}
			if (ConnectionStateChanged != null)
			{
				ConnectionStateChanged(devGuid, state);
			}
		}
		#endregion
	}
	#endregion
}
#endregion
