using System;
using System.Collections;
using Com.HP.App.HPToolkit;
using System.Text;
using System.IO;
using System.Net.Sockets;
using ServiceCommunicator = HPServiceCommunicator.ServiceCommunicator;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML.Mapper;

namespace Com.HP.HPXML
{
	/// <summary>
	/// A base class that can manage a collection of xml object managers.
	/// This base class can be instantiated into a direct 
	/// connection class, a network connection class or a test mode class. 
	/// Each connection type defines the type of xml object managers collection that this class manages and this 
	/// class is the only object the clients need to deal with to get xml objects.
	/// </summary>
	public abstract class XmlObjectManager : IDeviceObject
	{
		public enum ConnectionType { Direct, Network, File };
		public enum SetType { New, Change, Remove, SINGLE_SETTING, SetList };
        public event DeviceConnectedEventHandler DeviceConnected;
        public event DeviceDisconnectedEventHandler DeviceDisconnected;
        

        protected ConnectionType _connType;
		protected string _connectionInfo;
		protected string _port;
		protected bool _exclusiveAccess;
        protected string _key;
		protected string _currentResponseCode = String.Empty;
		protected string _currentResponseCodeMessage = String.Empty;
		protected ulong _duration = 0;
        private bool _usingServiceCommunicator;
        private IBeldaFenService _hsc;
        private ClientDevice _device;
        private string _devGuid;
        private string _pollingUrl;
        private bool _deviceConnected;
        private string _currentRequest;
        private string _currentResponse;
        private string _locationHeader;
        protected string _password;
        protected string _fileLocation;
		protected Com.HP.App.HPTools.LogTools.HPLogger _logger;
		protected object _lockObject;

		/// <summary>
		/// Default constructor.
		/// </summary>
		protected XmlObjectManager() 
		{
			// The other constructors chain here, so _lockObject always exists. They create the
			// logger again after this one.
			_logger = new Com.HP.App.HPTools.LogTools.HPLogger(false);
			_lockObject = new object();
		}

		/// <summary>
		/// Constructor for test mode object managers.
		/// </summary>
		/// <param name="fileLocation">The test file location</param>
		/// <param name="connectionInfo">The connection information.</param>
		/// <param name="port">The port.</param>
		protected XmlObjectManager(string fileLocation, string connectionInfo, string port) : this()
		{
			this._connType = ConnectionType.File;
            if (fileLocation == null)
            {
                fileLocation = string.Empty;
            }
            // Ensures the folder ends in a separator so file names can be appended directly. A
            // null location becomes "\\".
            if (!fileLocation.EndsWith("\\"))
            {
                fileLocation += "\\";
            }
			this._fileLocation = fileLocation;
			this._connectionInfo = connectionInfo;
			this._port = port;
			this._logger = new Com.HP.App.HPTools.LogTools.HPLogger(false);
		}
		/// <summary>
		/// Constructor for direct and network HPXML object managers.
		/// </summary>
		/// <param name="connType">The connection type is @ConnectionType.Direct or @ConnectionType.Network.</param>
		/// <param name="connectionInfo">The connection information.</param>
		/// <param name="port">The port.</param>
		protected XmlObjectManager(ConnectionType connType, string connectionInfo, string port) : this()
		{
			this._connType = connType;
			this._connectionInfo = connectionInfo;
			this._port = port;
			this._logger = new Com.HP.App.HPTools.LogTools.HPLogger(false);
            // Instances built by this constructor never use the service, so the SetData,
            // GetTreeData and GetMultipleTrees helpers always return null for them.
            _usingServiceCommunicator = false;
        }

        /// <summary>
        /// Constructor for discovered devices - which also requires the xml manager switch option
        /// to be set for Service Communicator before calling this constructor
        /// </summary>
        protected XmlObjectManager(ClientDevice device, string devGuid, IBeldaFenService hsc, bool deviceConnected, string pollingUrl) : this()
        {
            _device = device;
            _devGuid = devGuid;
            _hsc = hsc;
            _pollingUrl = pollingUrl;
            _usingServiceCommunicator = true;

            // Support for forcing xml manager to use file
            if (device.OverrideConnection == Com.HP.App.HPToolkit.HPDevice.Device.ConnectionOverride.File)
            {
                _connectionInfo = "File";
                _connType = ConnectionType.File;
            }
            // Not using file, now check if networked
            else if (device.IsNetworked)
            {
                // Are there addresses in addition to port provided from enumeration?
                if (device.AddressesListFromEnumeration.Count > 0)
                {
                    // Prefers the first address found during enumeration over the port name.
                    _connectionInfo = (string)device.AddressesListFromEnumeration[0];
                }
                else
                {
                    _connectionInfo = device.PortName;
                }

                _connType = ConnectionType.Network;
                _port = device.PortNumber.ToString();
            }
            // Not file and not networked - must be direct connect
            else
            {
                _connectionInfo = device.PortName;
                _connType = ConnectionType.Direct;
            }

            _deviceConnected = deviceConnected;
            if (!deviceConnected)
            {
                // "904" is the code this class uses for a disconnected device. The
                // connection-state handler sets it again on disconnect and clears it to null on
                // reconnect.
                _currentResponseCode = "904";
            }
            // Subscribes to the shared device list's event. The handler filters by GUID because
            // every device's connection changes arrive here.
            device.DeviceList.DeviceConnectionStateEvent += new DeviceConnectionStateEventHandler(DeviceConnectionState);
        }

        /// <summary>
        /// Gets the client device object associated with the xml manager.
        /// </summary>
        public ClientDevice Device
        {
            get { return _device; }
        }

        public bool IsDeviceConnected
        {
            get { return _deviceConnected; }
        }

        /// <summary>
        /// Gets the current URL being used by the calling class.
        /// </summary>
        public string CurrentRequest
        {
            get 
            {
                // In file mode the last URL is hidden behind a fixed text.
                if(this._connType == ConnectionType.File)
                {
                    return "Reading from file";
                }
                else
                {
                    return _currentRequest;
                }
            }
        }

        /// <summary>
        /// Gets the current response returned to the calling class.
        /// </summary>
        public virtual string CurrentResponse
        {
            get
            {
                return _currentResponse;
            }
        }

        /// <summary>
        /// Gets the current response code to return to the call.
        /// </summary>
        public string CurrentResponseCode
        {
            get
            {
                return _currentResponseCode;
            }
        }

        public string CurrentResponseCodeMessage
        {
            get
            {
                return _currentResponseCodeMessage;
            }
        }

        public Com.HP.App.HPTools.LogTools.HPLogger CurrentLogger
        {
            get
            {
                return _logger;
            }
        }

        public bool InitiateLogging
        {
            set
            {
                _logger.InitiateLogging = value;
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }

		protected string LocationHeader 
		{
			get
			{
				return _locationHeader;
			}
		}

        // Connection timeout
        public virtual int ConnectionTimeout
        {
            get;
            set;
        }

        // Connection polling interval
        public virtual int ConnectionPollingInterval
        {
            get;
            set;
        }

		/// <summary>
		/// Gets xml file.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <returns></returns>
		protected byte[] GetTreeFromFile(string fileName)
		{
			string fullFileName = this._fileLocation + fileName;
            
            if (File.Exists(fullFileName))
			{
				FileInfo infoFile = new FileInfo(fullFileName);
				byte[] data = new byte[infoFile.Length];
				using (FileStream str = infoFile.OpenRead())
				{
					int cantBytesRead = str.Read(data, 0, (int) infoFile.Length);
					// Read may return fewer bytes than asked, so it loops until the whole file is
					// in the buffer.
					while (cantBytesRead < infoFile.Length)
						cantBytesRead += str.Read(data, cantBytesRead, (int)infoFile.Length - cantBytesRead);
					return data;
				}
			}
			else return null;
		}

        public HPServiceCommunicator.DeviceResponse RawHttpGetRequest(string url)
        {
            HPServiceCommunicator.DeviceResponse response = null;
            // -1 is passed as the timeout for these raw calls. How it is read depends on
            // DeviceRequest.
            HttpGetRequest(url, ref response, -1);
            return response;
        }

        public HPServiceCommunicator.DeviceResponse RawHttpPostRequest(string url, string body)
        {
            HPServiceCommunicator.DeviceResponse response = null;
            HttpPostRequest(url, body, ref response, -1);
            return response;
        }

        public HPServiceCommunicator.DeviceResponse RawHttpPutRequest(string url, string body)
        {
            HPServiceCommunicator.DeviceResponse response = null;
            HttpPutRequest(url, body, ref response, -1);
            return response;
        }

        public HPServiceCommunicator.DeviceResponse RawHttpDeleteRequest(string url, string body)
        {
            HPServiceCommunicator.DeviceResponse response = null;
            HttpDeleteRequest(url, body, ref response, -1);
            return response;
        }

        protected bool HttpGetRequest(string requestUrl, ref HPServiceCommunicator.DeviceResponse response, int timeOut)
        {
            HPServiceCommunicator.DeviceRequest request = new HPServiceCommunicator.DeviceRequest(requestUrl, null, _password, timeOut);
            bool retVal = _hsc.HttpGetRequest(_devGuid, request, ref response);

            return retVal;
        }

        protected bool HttpMultipleGetRequests(ArrayList requests, ref ArrayList responses)
        {
            bool retVal = _hsc.HttpMultipleGetRequests(_devGuid, requests, ref responses);

            return retVal;
        }

        protected bool HttpPutRequest(string requestUrl, string body, ref HPServiceCommunicator.DeviceResponse response, int timeOut)
        {
            HPServiceCommunicator.DeviceRequest request = new HPServiceCommunicator.DeviceRequest(requestUrl, body, _password, timeOut);
            bool retVal = _hsc.HttpPutRequest(_devGuid, request, ref response);

            return retVal;
        }

        protected bool HttpPostRequest(string requestUrl, string body, ref HPServiceCommunicator.DeviceResponse response, int timeOut)
        {
            HPServiceCommunicator.DeviceRequest request = new HPServiceCommunicator.DeviceRequest(requestUrl, body, _password, timeOut);
            bool retVal = _hsc.HttpPostRequest(_devGuid, request, ref response);

            return retVal;
        }

        protected bool HttpDeleteRequest(string requestUrl, string body, ref HPServiceCommunicator.DeviceResponse response, int timeOut)
        {
            HPServiceCommunicator.DeviceRequest request = new HPServiceCommunicator.DeviceRequest(requestUrl, body, _password, timeOut);
            bool retVal = _hsc.HttpDeleteRequest(_devGuid, request, ref response);

            return retVal;
        }

        public bool RawHttpGetRequest(string requestUrl, ref HPServiceCommunicator.DeviceResponse response)
        {
            // This overload builds the request without a timeout argument. Unlike the other HTTP
            // helpers, it returns the transport result and leaves the response state alone.
            HPServiceCommunicator.DeviceRequest request = new HPServiceCommunicator.DeviceRequest(requestUrl, null, _password);
            bool retVal = _hsc.HttpGetRequest(_devGuid, request, ref response);
            return retVal;
        }

        /// <summary>
        /// Device connection state event handler
        /// </summary>
        private void DeviceConnectionState(object sender, EventArgs e)
        {
            // The cast throws if the event is raised with any other EventArgs type.
            string devGuid = ((DevConnectionStateEventArgs)e).DeviceGuid;

            // Only handle device connection state events destined for this device
            if (_device.DevGuid.Equals(devGuid))
            {
                ServiceCommunicator.ConnectionState connection = ((DevConnectionStateEventArgs)e).Connection;
                // Disconnect
                if (connection == ServiceCommunicator.ConnectionState.DISCONNECTED)
                {
                    _deviceConnected = false;
                    _currentResponseCode = "904";
                    // Notify disconnection to user
                    if (DeviceDisconnected != null)
                    {
                        DeviceDisconnected(this, null);
                    }
                }
                // Connect
                else if (connection == ServiceCommunicator.ConnectionState.CONNECTED)
                {
                    _deviceConnected = true;
                    // Null clears the "904" disconnect code so that callers see no pending error.
                    _currentResponseCode = null;
                    // Notify connection to user
                    if (DeviceConnected != null)
                    {
                        DeviceConnected(this, null);
                    }
                }
            }
        }
	
		/// <summary>
		/// Sets the LEDM tree through HTTP request using the service.
		/// </summary>
		/// <param name="requestUrl">Url of the request.</param>
		/// <param name="body">body of the HTTP request.</param>
		/// <param name="setMethod">Defines the method of the http request</param>
		/// <param name="timeOut">Timeout for the request</param>
		/// <returns></returns>
		protected byte[] SetData(string requestUrl, string body, SetType setMethod, int timeOut)
		{
            // When the service is not used or the device is disconnected, nothing is sent and null
            // is returned. A failed transport call also returns null without touching the response
            // state.
            if (_usingServiceCommunicator && _deviceConnected)
			{
                HPServiceCommunicator.DeviceResponse response = null;
				bool success = SendRequest(requestUrl, body, setMethod, ref response, timeOut);
				
				if (success)
				{
					_currentRequest = requestUrl;
					_currentResponse = null;
					_currentResponseCode = null;	// default to null until we know differently
					switch (response.ResponseCode)
					{
						// 200-OK
				        // 201-Created
				        // 202-Accepted
						case HPServiceCommunicator.DeviceResponse.ResponseCodeEnum.HPSC_HTTP_OK:
						case HPServiceCommunicator.DeviceResponse.ResponseCodeEnum.HPSC_HTTP_CREATED:
				        case HPServiceCommunicator.DeviceResponse.ResponseCodeEnum.HPSC_HTTP_ACCEPTED:
							// The code stays null: as after GetTreeData, null means success.
							// This fixed text is stored for every 2xx reply, so LocationHeader
							// never holds a real header value.
							_locationHeader = "NOT SURE IF SERVICE WILL RETURN A LOCATION";
							break;
						case HPServiceCommunicator.DeviceResponse.ResponseCodeEnum.HPSC_HTTP_DEVICE_NOT_FOUND:
							_currentResponseCode = ((int)response.ResponseCode).ToString();
							_deviceConnected = false;
							if (DeviceDisconnected != null)
							{
								DeviceDisconnected(this, null);
							}
							break;
						default:
							_currentResponseCode = ((int)response.ResponseCode).ToString();
							break;
					}

                    if (response.ResponseBuffer != null && response.ResponseBuffer.Length > 0)
                    {
                        _currentResponse = Encoding.UTF8.GetString(response.ResponseBuffer);
                    }

                    // May return null or an empty array even on success. _currentResponse is set
                    // only for a non-empty body, so an empty reply leaves it null.
                    return response.ResponseBuffer;
				}
			}
			
			return null;
		}

        protected byte[] SetData(string requestUrl, string body, SetType setMethod)
        {
            return SetData(requestUrl, body, setMethod, -1);
        }

        private bool SendRequest(string requestUrl, string body, SetType setMethod, ref HPServiceCommunicator.DeviceResponse response, int timeOut)
        {
            bool success = false;
            switch (setMethod)
            {
                case SetType.New:
                    success = HttpPostRequest(requestUrl, body, ref response, timeOut);
                    break;
                case SetType.Change:
                case SetType.SINGLE_SETTING:
                case SetType.SetList:
                    success = HttpPutRequest(requestUrl, body, ref response, timeOut);
                    break;
                case SetType.Remove:
                    success = HttpDeleteRequest(requestUrl, body, ref response, timeOut);
                    break;
                // Reached only for a SetType value cast from an integer outside the enum.
                default:
                    throw new NotSupportedException("MethodFilter value not supported with this method");
            }
            return success;
        }      

		/// <summary>
		/// Gets the LEDM tree through HTTP request using the service using desired (low) timeout
		/// </summary>
		/// <param name="treeUri">The tree URI.</param>
		/// <returns></returns>
        protected virtual byte[] GetTreeData(string treeUri, int timeOut)
        {
            // With no service, a disconnected device or a failed transport call, this returns null
            // and leaves the current response code as it was.
            if (_usingServiceCommunicator && _deviceConnected)
            {
                HPServiceCommunicator.DeviceResponse response = null;
				bool success = HttpGetRequest(treeUri, ref response, timeOut);

                if (success)
                {
                    _currentRequest = treeUri;
                    _currentResponseCode = null;
                    switch (response.ResponseCode)
                    {
                        // 200-OK
                        // 202-Accepted

                        case HPServiceCommunicator.DeviceResponse.ResponseCodeEnum.HPSC_HTTP_OK:
                        case HPServiceCommunicator.DeviceResponse.ResponseCodeEnum.HPSC_HTTP_ACCEPTED:
                            // An OK or Accepted reply with an empty body is treated as a failure.
                            // It records the code and falls through to return null.
                            if (response.ResponseBuffer != null && response.ResponseBuffer.Length > 0)
                            {
                                // A null response code means the last get succeeded. Any other
                                // value is the numeric code of the last failure.
                                _currentResponseCode = null;
                                _currentResponse = Encoding.UTF8.GetString(response.ResponseBuffer);
                                return response.ResponseBuffer;
                            }
                            _currentResponseCode = ((int)response.ResponseCode).ToString();
                            break;
                        case HPServiceCommunicator.DeviceResponse.ResponseCodeEnum.HPSC_HTTP_DEVICE_NOT_FOUND:
                            _currentResponseCode = ((int)response.ResponseCode).ToString(); 
                            _deviceConnected = false;
                            if (DeviceDisconnected != null)
                            {
                                DeviceDisconnected(this, null);
                            }
                            break;
                        default:
                            _currentResponseCode = ((int)response.ResponseCode).ToString();
                            break;
                    }
                }
            }
           
            return null;
        }

        /// <summary>
        /// Get trees matching this request and return them as a table of results
        /// </summary>
        /// <param name="requests">Names and uris of requested trees</param>
        /// <returns>Trees matching this request. Error code in place of byte array signifies error on tree request.</returns>
        protected virtual Hashtable GetMultipleTrees(Hashtable requests, int timeOut)
        {
            Hashtable treeObjects = null;
            // Returns null, not an empty table, when the service is not used or the device is
            // disconnected. Each value in requests must be a DeviceRequest, or the foreach cast
            // throws.
            if (_usingServiceCommunicator && _deviceConnected)
            {
                // Convert hash table to array list
                ArrayList requestPaths = new ArrayList(requests.Count);
                foreach (HPServiceCommunicator.DeviceRequest request in requests.Values)
                {
                    requestPaths.Add(request);
                }

                // Make the request
                ArrayList responses = null;
				bool success = HttpMultipleGetRequests(requestPaths, ref responses);
                
                if (success)
                {
                    // Results come back by position in the list built above. They are paired with
                    // keys by walking requests.Keys in the same order as requests.Values, so a
                    // Hashtable enumerated twice without changes must give matching orders.
                    treeObjects = new Hashtable(responses.Count);

                    int i = 0;
                    _currentResponseCode = null;
                    foreach (string key in requests.Keys)
                    {
                        HPServiceCommunicator.DeviceResponse response = (HPServiceCommunicator.DeviceResponse)responses[i];
                        switch (response.ResponseCode)
                        {
                            // 200-OK
                            // 202-Accepted
                            case HPServiceCommunicator.DeviceResponse.ResponseCodeEnum.HPSC_HTTP_OK:
                            case HPServiceCommunicator.DeviceResponse.ResponseCodeEnum.HPSC_HTTP_ACCEPTED:
                                // A successful entry holds the byte[] body, while a failed entry
                                // holds the int response code. Callers tell the two apart by the
                                // type of the value.
                                treeObjects[key] = response.ResponseBuffer;
                                break;
                            case HPServiceCommunicator.DeviceResponse.ResponseCodeEnum.HPSC_HTTP_DEVICE_NOT_FOUND:
                                _currentResponseCode = ((int)response.ResponseCode).ToString();
                                _deviceConnected = false;
                                treeObjects[key] = (int)response.ResponseCode;
                                if (DeviceDisconnected != null)
                                {
                                    DeviceDisconnected(this, null);
                                }
                                // On device-not-found the loop stops early, so keys after this one
                                // are absent from the result, not marked as errors.
                                return treeObjects;
                            default:
                                treeObjects[key] = (int)response.ResponseCode;
                                break;
                        }
                        i++;
                    }
                }
            }

            return treeObjects;
        }

		/// <summary>
		/// Obtain a UI Element Mapper instance from the specified assembly and the given data model
        /// Optionally specifies whether the tree being mapped is settable 
		/// </summary>
		protected UiElementMapper GetUiElementMapperDataModel(string uiElementMapperName, UiElementMapperClassDataModel dataModel, bool set)
		{
			Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("Enter GetUiElementMapperDataModel with 3 parameters", 3);
			UiElementMapper uiElementMapper = null;
			// The mapper list is read from a resource embedded in the assembly loaded by the name
			// "DMBaseObjects", so that assembly must carry
			// "DMBaseObjects.UiElementMapperClasses.xml". The match needs both the exact,
			// case-sensitive name and the data model, and the first entry that matches wins.
			Stream mapStream = System.Reflection.Assembly.Load("DMBaseObjects").GetManifestResourceStream("DMBaseObjects.UiElementMapperClasses.xml");
			using (mapStream)
			{
				try
				{
					Type dataType = typeof(UiElementMapperClasses);
					System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(dataType);
					UiElementMapperClasses mapClasses = (UiElementMapperClasses)serializer.Deserialize(mapStream);
					// If the XML holds no UiElementMapperClass elements the array is null and this
					// foreach throws, which the catch reports as a deserialization error.
					foreach (UiElementMapperClass mapClass in mapClasses.UiElementMapperClass)
					{
						if (mapClass.name.Equals(uiElementMapperName) && mapClass.dataModel == dataModel)
						{
							string assemblyName = mapClass.assembly;
							string className = mapClass.ClassName;
							System.Reflection.Assembly dataMapperAssembly = System.Reflection.Assembly.Load(assemblyName);
							Type dataMapperType = dataMapperAssembly.GetType(className);
							// Each mapper type must have a public constructor taking (this
							// manager, bool set). Activator.CreateInstance throws if no such
							// constructor exists, and here the catch below turns that into a
							// SerializationException.
							object[] argList = new object[2] { this, set };
							uiElementMapper =
								(UiElementMapper)Activator.CreateInstance(
									dataMapperType,
									argList);
                            Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("GetUiElementMapperDataModel with 3 parameters - success", 3);
							break;
						}
					}
				}
				catch (Exception e)
				{
					StringBuilder str = new StringBuilder();
					str.Append(e.Message);
					// Appends every inner exception message in turn, one per line. For example, an
					// outer "A" wrapping "B" wrapping "C" gives "A\r\nB\r\nC".
					while (e.InnerException != null)
					{
						str.Append("\r\n").Append(e.InnerException.Message);
						e = this.GetInnerException(e);
						if (e == null)
							break;
					}
					Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("GetUiElementMapperDataModel with 3 parameters -  exception error = " + str.ToString(), 3);
					// Every failure here, including a bad assembly or class name in the list,
					// reaches the caller as a SerializationException. A name with no matching
					// entry does not throw and returns null.
					throw new System.Runtime.Serialization.SerializationException("Error while deserializing UiElementMapperClasses.xml: " + str.ToString());
				}
			}
			Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("Exit GetUiElementMapperDataModel with 3 parameters", 3);
			return uiElementMapper;
		}

		/// <summary>
		/// Obtains a Ui Element Mapper from the specified data map type.
		/// </summary>
		/// <param name="uiElementMapperType">Type of the UI element mapper.</param>
		/// <returns></returns>
		public UiElementMapper GetUiElementMapper(Type uiElementMapperType)
		{
            return GetUiElementMapperDataModel(uiElementMapperType, false);
		}

        /// <summary>
        /// Unlike the overload that takes a name, this one swallows all exceptions and returns
        /// null. A null type or a failed construction is only written to the debug output.
        /// </summary>
        protected UiElementMapper GetUiElementMapperDataModel(Type uiElementMapperType, bool set)
        {
            Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine(" Enter GetUiElementMapperDataModel with 2 parameters", 3);
            UiElementMapper uiElementMapper = null;
            try
            {
                if (uiElementMapperType != null)
                {
                    object[] argList = new object[2] { this, set };
                    uiElementMapper =
                        (UiElementMapper)Activator.CreateInstance(
                            uiElementMapperType,
                            argList);
                    Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("GetUiElementMapperDataModel with 2 parameters - success", 3);
                }
                else
                {
                    Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("GetUiElementMapperDataModel with 2 parameters - failure : uiElementMapperType is null", 3);
                }
            }
            catch (Exception e)
            {
                StringBuilder str = new StringBuilder();
                str.Append(e.Message);
                while (e.InnerException != null)
                {
                    str.Append("\r\n").Append(e.InnerException.Message);
                    e = GetInnerException(e);
                    if (e == null)
                        break;
                }
                Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("GetUiElementMapperDataModel with 2 parameters - exception : " + str.ToString(), 3);
            }
            Com.HP.App.HPTools.HPDebug.DebugOutput.WriteLine("Exit GetUiElementMapperDataModel with 2 parameters", 3);
            return uiElementMapper;
        }

		/// <summary>
		/// Gets a Ui Element Mapper to be used for new and modify operations
		/// </summary>
		/// <param name="uiElementMapperType">Type of the UI element mapper.</param>
		/// <returns></returns>
		public UiElementMapper GetNewSettableUiElementMapper(Type uiElementMapperType)
		{
            return GetUiElementMapperDataModel(uiElementMapperType, true);
		}
        protected Exception GetInnerException(Exception e)
        {
            return e.InnerException;
        }

		/// <summary>
		/// Converts xml byte array into object.
		/// </summary>
		/// <param name="treeData">Contents of the tree.</param>
		/// <param name="type">type of object into which the contents of the tree must be converted</param>
		/// <returns></returns>
		// This serialization depends on the data model class being properly decorated
		// with C# XML serialization attributes
		protected object DeserializeXmlIntoObject(byte[] treeData, Type type)
		{
			// Both checks run before the try, so a null argument throws InvalidOperationException,
			// not SerializationException.
			if (treeData == null)
				throw new InvalidOperationException("treeData parameter cannot be null");
			if (type == null)
                throw new InvalidOperationException("type parameter cannot be null");

	        try
			{
                using (Stream xmlStream = new MemoryStream(treeData))
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(type);
                    object objFromXml = serializer.Deserialize(xmlStream);
                    return objFromXml;
                }
			}
			catch (Exception e)
			{
                StringBuilder str = new StringBuilder();
                str.Append(e.Message);
                while (e.InnerException != null)
                {
                    str.Append("\r\n").Append(e.InnerException.Message);
                    e = GetInnerException(e);
                    if (e == null)
                        break;
                }
                // Every XmlSerializer failure, including malformed XML in treeData, is rethrown as
                // SerializationException with the message chain flattened.
                throw new System.Runtime.Serialization.SerializationException("Error while deserializing object: " + str.ToString());
			}
		}

		/// <summary>
		/// Converts object into xml string.
		/// </summary>
		/// <param name="objToSerialize">The object to serialize.</param>
		/// <returns></returns>
		// This serialization depends on the data model class being properly decorated
		// with C# XML serialization attributes
		protected string SerializeObjectIntoXml(object objToSerialize)
		{
			if (objToSerialize == null)
				throw new InvalidOperationException("objToSerialize parameter cannot be null");

			try
			{
                using (MemoryStream str = new MemoryStream())
                {
                    // Create an XmlSerializer for the object type.
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(objToSerialize.GetType());

                    // Serialize the object.
                    serializer.Serialize(str, objToSerialize);

                    // Rewinds after writing so the full serialized stream can be copied out.
                    str.Position = 0;

                    int treeDataSize = (int)str.Length;
                    byte[] treeData = new byte[treeDataSize];
                    int cantBytesRead = str.Read(treeData, 0, treeDataSize);
                    while (cantBytesRead < treeDataSize)
                        cantBytesRead += str.Read(treeData, cantBytesRead, treeDataSize - cantBytesRead);
                    // Decodes as UTF-8, the XmlSerializer's default encoding when writing to a
                    // stream. A leading byte order mark, if written, stays in the string as
                    // U+FEFF.
                    return Encoding.UTF8.GetString(treeData);
                }
			}
			catch(Exception e)
			{
                StringBuilder str = new StringBuilder();
                str.Append(e.Message);
                while (e.InnerException != null)
                {
                    str.Append("\r\n").Append(e.InnerException.Message);
                    e = GetInnerException(e);
                    if (e == null)
                        break;
                }
                throw new System.Runtime.Serialization.SerializationException("Error while serializing object: " + str.ToString());
			}
		}

		public abstract string DevicePort { set; }


		public abstract string DeviceAddress { set; }

		/// <summary>
		/// Gets or sets the type of connection for this connector:
		/// Direct, Network or File (test mode).
		/// </summary>
		/// <value>The type of the device connection.</value>
		public abstract ConnectionType DeviceConnectionType { get; set; }

        /// <summary>
        /// Sets the device file location for test mode.
        /// </summary>
        /// <value>The test file location.</value>
        public abstract string TestFileLocation { set; }

        /// <summary>
        /// Return an xml tree object given a specified timeout
        /// Derived classes must implement this method - this is the public interface for getting a tree object
        /// </summary>
        /// <param name="treeName"></param>
        /// <param name="timeOut"></param>
        /// <returns></returns>
		public abstract XmlDataModel GetTreeObject(string treeName, int timeOut);

        /// <summary>
        /// Gets an XML object given a name for this object type.
        /// Returns an instantiated object of type XmlDataModel.
        /// The derived class must implement this method to return the appropriate object.
        /// </summary>
        /// <param name="treeName"></param>
        /// <returns></returns>
		public abstract XmlDataModel GetTreeObject(string treeName);

        /// <summary>
        /// Gets an XML object given its Type.
        /// Returns an instantiated object of type XmlDataModel.
        /// The derived class must implement this method to return the appropriate object.
        /// </summary>
        /// <param name="treeType"></param>
        /// <param name="timeOut"></param>
        /// <returns></returns>
		public abstract XmlDataModel GetTreeObject(Type treeType, int timeOut);

        /// <summary>
        /// Gets an XML object given its Type.
        /// Returns an instantiated object of type XmlDataModel.
        /// The derived class must implement this method to return the appropriate object.
        /// </summary>
        /// <param name="treeType"></param>
        /// <returns></returns>
		public abstract XmlDataModel GetTreeObject(Type treeType);

		/// <summary>
		/// Gets the current tree object instance from where new values will be obtained prior to setting
		/// </summary>
		/// <param name="treeName">Name of the tree.</param>
		/// <returns>newTree object</returns>
		public abstract XmlDataModel GetNewSettableLedmObject(string treeName);

		/// <summary>
		/// Gets the current tree object instance from where new values will be obtained prior to setting
		/// </summary>
		/// <param name="treeType">Type of the tree.</param>
		/// <returns>newTree object</returns>
		public abstract XmlDataModel GetNewSettableLedmObject(Type treeType);

		/// <summary>
		/// Gets an UiElementMapper object.
		/// Returns an object that implements UiElementMapper.
		/// The derived class must implement this method to return the appropriate object.
		/// </summary>
		/// <param name="uiElementMapperName">Name of the UI element mapper object to be returned.</param>
		/// <returns></returns>
		public abstract UiElementMapper GetUiElementMapper(string uiElementMapperName);

		/// <summary>
		/// Gets an UiElementMapper object to set new and modify values.
		/// Returns an object that implements UiElementMapper.
		/// The derived class must implement this method to return the appropriate object.
		/// </summary>
		/// <param name="uiElementMapperName">Name of the UI element mapper object to be returned.</param>
		/// <returns></returns>
		public abstract UiElementMapper GetNewSettableUiElementMapper(string uiElementMapperName);

		/// <summary>
		/// Sends an HTTP reqeust to apply new values to a given tree
		/// </summary>
		/// <param name="treeName">Name of the object.</param>
		/// <param name="body">Body string to be passed.</param>
		/// <param name="setMethod">Method of set: new, change or remove</param>
		/// <param name="timeOut">Timeout for synchronous requests</param>
		/// <returns></returns>
		public abstract byte[] SetLedmObject(string treeName, string body, SetType setMethod, int timeOut);

		/// <summary>
		/// Sends an HTTP reqeust to apply new values to a given tree
		/// </summary>
		/// <param name="treeName">Name of the object.</param>
		/// <param name="body">Body string to be passed. Client must assure that this is a propper xml </param>
		/// <param name="setMethod">Method of set: new, change or remove</param>
		/// <returns></returns>
		public abstract byte[] SetLedmObject(string treeName, string body, SetType setMethod);

		/// <summary>
		/// Sends a Request to set a new tree from the XmlDataModel information.
		/// The body for the http request is taken as the new tree.
		/// This method assures that the tree datamodel and the body being sent is a propper HPXML object.
		/// The client is responsible of assuring that the new tree doesn't have invalid values.
		/// </summary>
		/// <param name="ledmObj">The new tree object.</param>
		/// <param name="setMethod">Method of set: new or modify</param>
		/// <param name="timeOut">Timeout for synchronous requests</param>
		/// <returns></returns>
		public abstract byte[] SetLedmObject(XmlDataModel ledmObj, SetType setMethod, int timeOut);

		/// <summary>
		/// Sends a Request to set a new tree from the XmlDataModel information.
		/// The body for the http request is taken as the new tree.
		/// This method assures that the tree datamodel and the body being sent is a propper HPXML object.
		/// The client is responsible of assuring that the new tree doesn't have invalid values.
		/// </summary>
		/// <param name="ledmObj">The new tree object.</param>
		/// <param name="setMethod">Method of set: new or modify</param>
		/// <returns></returns>
		public abstract byte[] SetLedmObject(XmlDataModel ledmObj, SetType setMethod);

		/// <summary>
		/// Deletes the request at the specified url.
		/// </summary>
		/// <param name="url">url where to delete.</param>
		public abstract void DeleteRequest(string url);

        /// <summary>
        /// Get the collection of xml trees requested into a hashtable of xml objects.
        /// Each xml object is keyed with its name (egcapabilities, supplyList, etc).
        /// </summary>
        /// <param name="treeNames">An array list with the requested tree names.</param>
        /// <param name="treeObjects">Out parameter that returns the requested trees instantiated.</param>
        /// <param name="treeResponses">Out parameter with the response returned from the trees.</param>
        /// <param name="timeOut">timeOut</param>
        /// <returns>true if all trees were returned. False if at least one of the trees wasn't taken.</returns>
        public abstract bool GetMultipleTreeObjects(ArrayList treeNames, out Hashtable treeObjects, out Hashtable treeResponses, int timeOut);

		/// <summary>
		/// Gets the multiple tree objects.
		/// </summary>
		/// <param name="treeNames">The tree names to retrieve from the device/file.</param>
		/// <param name="treeObjects">The tree objects retrived from the device/file.</param>
		/// <param name="treeResponses">The responses (error codes) for the tree objects.</param>
		/// <returns>
		/// true if all trees were taken without a problem during the synchronous call
		/// </returns>
        public abstract bool GetMultipleTreeObjects(ArrayList treeNames, out Hashtable treeObjects, out Hashtable treeResponses);

		/// <summary>
		/// Gets the multiple tree objects.
		/// </summary>
		/// <param name="treeNames">Name of the tree.</param>
		/// <param name="timeOut">The device or connection timeout.</param>
		/// <returns>
		/// The array with the objects returned.
		/// </returns>
        public abstract Hashtable GetMultipleTreeObjects(ArrayList treeNames, int timeOut);
		/// <summary>
		/// Gets the multiple tree objects.
		/// </summary>
		/// <param name="treeNames">Name of the tree.</param>
		/// <returns>The array with the objects returned.</returns>
		public abstract Hashtable GetMultipleTreeObjects(ArrayList treeNames);

		/// <summary>
		/// Cleans up all resources in the implementing classes.
		/// </summary>
		public abstract void CleanUp();

        public delegate void DeviceConnectedEventHandler(object sender, EventArgs e);

        public delegate void DeviceDisconnectedEventHandler(object sender, EventArgs e);
        
	}
}
