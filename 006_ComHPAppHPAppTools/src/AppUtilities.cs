using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Web;
using Microsoft.Win32;

using Com.HP.App.HPTools;
using Com.HP.App.HPTools.HPDebug;
using Com.HP.App.HPToolkit.HPDevice;
using IAssembly_Errors = Com.HP.App.AppConstants.IAssembly_Errors;

namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Static helpers for form encoding, key=value files, fax and display-string checks, host
	/// lookups, HTTP posting, file I/O, launching processes and trimming the working set.
	/// </summary>
	public class AppUtilities
	{
		/// <summary>
		/// Set when the type is first used, so the first RefreshMemory flush can happen only 10
		/// seconds after that; shared by every caller in the process.
		/// </summary>
		public static DateTime savedDate = DateTime.Now;

		public AppUtilities()
			: base()
		{
		}

        /// <summary>
        /// Only values are URL-encoded, keys are appended as given. Example: a="x y", b="1&amp;2"
        /// gives "a=x+y&amp;b=1%262". A key with several values yields them comma-joined before
        /// encoding.
        /// </summary>
        private static string GetKeyValuePairString(NameValueCollection keyValuePairs)
		{
			StringBuilder retVal = new StringBuilder();
			int i = 1;
			foreach (string key in keyValuePairs)
			{
				string value = HttpUtility.UrlEncode(keyValuePairs[key]);
				retVal.Append(key).Append("=").Append(value);
				// The counter keeps a '&' from trailing the last pair.
				if (i < keyValuePairs.Count)
				{
					retVal.Append("&");
				}
				i++;
			}

			return retVal.ToString();
		}

        public static NameValueCollection ReadEmbeddedKeyValueFile(string assemblyName, string fileName)
		{
            NameValueCollection retVal = new NameValueCollection();
            // KeyValue object is much faster but less flexible if the string has a '=' sign in the value portion
			HPDebug.DebugOutput.WriteLine("AppUtilities:NameValueCollection:Assembly.Load: " + assemblyName, 3);
			// fileName must be the full manifest resource name. An unknown name gives a null
			// stream, which makes the StreamReader constructor throw.
			Stream s = Assembly.Load(assemblyName).GetManifestResourceStream(fileName);
			using(StreamReader reader = new StreamReader(s))
			{
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					// Only lines starting with '#' in the first column are comments; neither keys
					// nor values are trimmed.
					if (!line.StartsWith("#") && line.IndexOf('=') != -1)
					{
						// Only the text between the first and second '=' is kept: "a=b=c" stores
						// "b" under "a". A later duplicate key overwrites the earlier value.
						string[] keyValue = line.Split(new char[] { '=' });
						retVal[keyValue[0]] = keyValue[1];
					}
				}
			}
            
			return retVal;
		}

        public static NameValueCollection ReadKeyValueFile(string fileName)
		{
            NameValueCollection retVal = new NameValueCollection();
            // KeyValue object is much faster but less flexible if the string has a '=' sign in the value portion
			StreamReader reader = null;
			try
			{
				reader = new StreamReader(fileName);
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (!line.StartsWith("#") && line.IndexOf('=') != -1)
					{
						string[] keyValue = line.Split(new char[] {'='});
						retVal[keyValue[0]] = keyValue[1];
					}
				}
			}
			catch (Exception e)
			{
				ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer, IHPAppTools_ErrorConstants.Read_Key_Value_File_Error,
				                    "ReadKeyValueFile error: {0}", e.Message);
				// Logged, then rethrown, so callers still see the original exception.
				throw;
			}
			finally
			{
				if (reader != null)
				{
					reader.Close();
				}
			}
            
			return retVal;
		}

		/// <summary>
		/// This function is used to filter unwanted character from FaxNumber string and restrict the length of the FaxNumber,
		/// to the maximum length accepted by the device's LEDm interface.
		/// </summary>
		/// <param name="faxNum">FaxNumber string for the parsed </param>
		/// <param name="maxFieldLength">Max String length accepted by the device.</param>
		/// <returns>A legal String of fax numbers for the device.</returns>
		public static string GetFilteredFaxNumber(string faxNum, int maxFieldLength)
		{
			// Null faxNum throws. maxFieldLength of zero or less means no limit.
			StringBuilder retVal = new StringBuilder();
			char[] faxNumArray = faxNum.ToCharArray();			
			if (faxNumArray.Length > 0)
			{
				//Restrict the length of fax number to the maximum field length of the device.
				if (maxFieldLength > 0 && faxNumArray.Length > maxFieldLength)
				{
					faxNumArray = faxNum.Substring(0, maxFieldLength).ToCharArray();
				}

				//Add only valid numeric and special chars to a string and return.
				foreach (char c in faxNumArray)
				{
					if (IsValidFaxNumberChar(c))
					{
						retVal.Append(c);
					}
				}
			}
			return retVal.ToString();
		}

		/// <summary>
		/// Used to replace a character with a blank character if it is not a valid fax number character.
		/// This function should be used when setting a fax destination number to the device.
		/// </summary>
		/// <param name="faxNum">Fax number to be parsed and escaped.</param>
		/// <param name="maxFieldLength">Max char length accepted by the device.</param>
		/// <returns></returns>
		public static string RemoveCharIfInvalidFaxNumChar(string faxNum, int maxFieldLength)
		{
			// Unlike GetFilteredFaxNumber, this keeps the length: invalid characters become
			// spaces, so "12a34" with limit 4 gives "12 3". A negative limit makes Substring
			// throw, and zero gives an empty string.
			char[] faxNumArray = faxNum.ToCharArray();			
			if (faxNumArray.Length > 0)
			{
				//Restrict the length og fax number to the maximum field length of the device.
				if (faxNumArray.Length > maxFieldLength)
				{
					faxNumArray = faxNum.Substring(0, maxFieldLength).ToCharArray();
				}

				//Replace all non-valid fax numberic and special chars with blank space.
				for (int i = 0; i < faxNumArray.Length; i++)
				{
					if (!IsValidFaxNumberChar(faxNumArray[i]))
					{
						faxNumArray[i] = ' ';
					} 					
				}
				StringBuilder retVal = new StringBuilder();
				retVal.Append(faxNumArray);
				return retVal.ToString();
			}
			else
			{
				return faxNum;
			}
		}


		/// <summary>
		/// Searches a string for non-ascii characters (UTF-8 bytes above 0x7F).
		/// </summary>
		/// <param name="str">String to search</param>
		/// <returns>A bool value that is true if found (bad), false if all characters are ascii.</returns>
		public static bool DoesStringContainNonAsciiChars(string str)
		{
			// Every non-ASCII character encodes to UTF-8 bytes of 0x80 or more, so a per-byte
			// check covers all of them. An empty string gives false.
			byte[] buffer = Encoding.UTF8.GetBytes(str);

			foreach (byte b in buffer)
			{
				if ( b < 0 || b > 0x7F )
				{
					return true;//only allow values up to 0x7F
				}
			}

			return false;
		}


		/// <summary>
		/// Searches a string for invalid non-numeric fax number characters.
		/// </summary>
		/// <param name="faxNum">faxNum to search</param>
		/// <returns>A bool value that is true if found (bad), false if all characters are valid.</returns>
		public static bool DoesStringHaveInvalidFaxNumChars(string faxNum)
		{
			// An empty string reports no invalid characters.
			char[] faxNumArray = faxNum.ToCharArray();			
			if (faxNumArray.Length > 0)
			{				
				//Add only valid numeric and special chars to a string and return.
				foreach (char c in faxNumArray)
				{
					if (!IsValidFaxNumberChar(c))
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Function for validate if a char is a valid fax number character.
		/// Valid characters are: (Space#()*+,-.0123456789RW)
		/// </summary>
		/// <param name="faxNumChar">The char to be tested for valid fax number character membership.</param>
		/// <returns>Returns a bool true if valid char, else false</returns>
		public static bool IsValidFaxNumberChar(char faxNumChar)
		{
			// char.IsDigit also accepts decimal digits from non-Latin scripts, not only 0-9. Only
			// uppercase R and W pass.
			if (char.IsDigit(faxNumChar))
				return true;
			switch (faxNumChar)
			{
				case 'R':	return true;
				case 'W':	return true;

				case ' ': return true;
				case '#': return true;
				case '(': return true;
				case ')': return true;
				case '*': return true;
				case '+': return true;
				case ',': return true;
				case '-': return true;
				case '.': return true;
					default: return false;
			}
		}

		#region GeckoAPI Utility Functions
		/// <summary>
		/// is this a recognized Visible US-Code
		/// </summary>
		/// <param name="inputString">input string to be verified</param>
		/// <returns>true if string is a valid geckoString</returns>
		public static bool IsValidGeckoCharString(string inputString)
		{
			// FindInvalidGeckoChar returns Length + 1 when nothing is invalid, so any smaller
			// result marks a bad character. An empty string counts as valid.
			if (FindInvalidGeckoChar(inputString) < inputString.Length)
				return false;
			return true;
		}
		/// <summary>
		/// Return the Length of the string until an invalid
		/// char has been found.
		/// </summary>
		/// <param name="inputString">input string to be checked</param>
		/// <returns>size of string until @ first non-US visible char</returns>
		public static int FindInvalidGeckoChar(string inputString)
		{
			// Length + 1 is the "none found" sentinel and also ends the loop once an index is
			// stored. Example: "ab\tc" gives 2, "abc" gives 4.
			int value = (inputString.Length + 1);
			char[] localChars = inputString.ToCharArray();

			int counter = 0;

			while ((counter < inputString.Length) && (value > inputString.Length))
			{
				if (!IsValidGeckoChar(localChars[counter]))
				{
					value = counter;
				}
				else
				{
					counter++;
				}
			}
			return value;
		}

		/// <summary>
		/// is this a recognized Visible US-Code
		/// </summary>
		/// <param name="ch">input character</param>
		/// <returns>True if character is valid</returns>
		public static bool IsValidGeckoChar(char ch)
		{
			bool retVal = false;
			// '\n' is the only character below 0x20 that is accepted.
			if ((ch == '\n') ||
				((ch >= '\x0020') &&  (ch <= '\x0023')) ||
				((ch >= '\x0025') &&  (ch <= '\x007a'))  ||
				  (ch == '\x007e') ||
				  (ch == '\x00a1') ||
				  (ch >= '\x00a3' && ch <= '\x00ac') ||
				  (ch == '\x00ae') ||
				  (ch == '\x00af') ||
				  (ch == '\x00b0') ||
				  (ch == '\x00b1') ||
				  (ch == '\x00b3') ||
				  (ch == '\x00b4') ||
				  (ch == '\x00b7') ||
				  (ch == '\x00b8') ||
				  (ch == '\x00ba') ||
				  (ch >= '\x00bb' && ch <= '\x00f6') ||
				  (ch >= '\x00f8' && ch <= '\x00ff') ||
				  (ch == '\x0102') ||
				  (ch == '\x0104') ||
				  (ch == '\x0105') ||
				  (ch == '\x0106') ||
				  (ch == '\x0107') ||
				  (ch >= '\x010c' && ch <= '\x0111') ||
				  (ch == '\x0118') ||
				  (ch == '\x0119') ||
				  (ch == '\x011a') ||
				  (ch == '\x011b') ||
				  (ch == '\x011e') ||
				  (ch == '\x011f') ||
				  (ch == '\x0130') ||
				  (ch == '\x0141') ||
				  (ch == '\x0142') ||
				  (ch == '\x0143') ||
				  (ch == '\x0144') ||
				  (ch == '\x0147') ||
				  (ch == '\x0148') ||
				  (ch == '\x0150') ||
				  (ch == '\x0151') ||
				  (ch == '\x0152') ||
				  (ch == '\x0153') ||
				  (ch == '\x0158') ||
				  (ch == '\x0159') ||
				  (ch == '\x015a') ||
				  (ch == '\x015b') ||
				  (ch == '\x015e') ||
				  (ch == '\x015f') ||
				  (ch == '\x0160') ||
				  (ch == '\x0161') ||
				  (ch == '\x0162') ||
				  (ch == '\x0164') ||
				  (ch == '\x0165') ||
				  (ch == '\x016e') ||
				  (ch == '\x016f') ||
				  (ch == '\x0170') ||
				  (ch == '\x0171') ||
				  (ch == '\x0179') ||
				  (ch == '\x017a') ||
				  (ch == '\x017b') ||
				  (ch == '\x017c') ||
				  (ch == '\x017d') ||
				  (ch == '\x017e') ||
				  (ch == '\x0401') ||
				  (ch >= '\x0405' && ch <= '\x0408') ||
				  (ch >= '\x0410' && ch <= '\x044F') ||
				  (ch == '\x0451') ||
				  (ch == '\x0455') ||
				  (ch == '\x0456') ||
				  (ch == '\x0457') ||
				  (ch == '\x0458') ||
				  (ch == '\x2192') ||	// These two are not native ISO Latin1, but workable
				  (ch == '\x2190'))		// as the printer generates them in GeckoAPI codeset1.
			{
				retVal = true;
			}
			else
			{
				retVal = false;
			}
			return retVal;
		}
		#endregion

		/// <summary>
		/// This method takes a IP address and parses it to make
		/// sure it's valid (4 bytes separated by periods) and
		/// return it in the form of a string array.
		/// </summary>
		/// <param name="rawAddress">IP address in string form</param>
		/// <returns>IP address as a string array, or null if invalid</returns>
		public static string[] ParseIPAddress(string rawAddress)
		{
			string[] retVal;
			// TryParse accepts leading zeros, a leading sign and surrounding spaces. Such parts
			// pass and are returned exactly as typed, not normalized. An empty part fails.
			string[] temp = rawAddress.Split('.');

			if (temp.Length == 4)
			{
				foreach (string s in temp)
				{
					int value;
					if (!int.TryParse(s, out value) || (value > 255) || (value < 0))
					{
						return null;
					}
				}
				retVal = temp;
			}
			else
			{
				retVal = null;
			}
			return retVal;
		}

		/// <summary>
		/// Gets the first address found for the local host.
		/// </summary>
		/// <returns>localhost address as a string or null on failure</returns>
		public static string LocalAddress
		{
			get
			{
				try
				{
					// Returns whatever address the resolver lists first, which may be IPv6 or
					// loopback. An empty list throws inside the try and yields null.
					return Dns.GetHostEntry(Dns.GetHostName()).AddressList[0].ToString();
				}
				catch (Exception e)
				{
					ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer,
					                    IHPAppTools_ErrorConstants.GetHostByName_Error, "LocalAddress error: {0}",
					                    e.Message);

					return null;
				}
			}
		}

		/// <summary>
		/// get name of the computer
		/// </summary>
		/// <returns>Name as a string or NULL</returns>
		public static string LocalHostName
		{
			get
			{
				try
				{
					// On Windows this is the NetBIOS name, limited to 15 characters; ComputerName
					// returns the full DNS host name.
					return Environment.MachineName;
				}
				catch (Exception e)
				{
					ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer,
					                    IHPAppTools_ErrorConstants.MachineName_Error, "LocalHostName error: {0}",
					                    e.Message);
					return null;
				}
			}
		}

		/// <summary>
		/// checks the Domain Name Service to get the name of the computer
		/// </summary>
		/// <returns>Name as a string or NULL</returns>
		public static string ComputerName
		{
			get
			{
				string retVal = null;

				try
				{
					retVal = Dns.GetHostName();
					HPDebug.DebugOutput.WriteLine("Computer name = " + retVal, 3);

					return retVal;
				}
				catch (Exception e)
				{
					ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer,
					                    IHPAppTools_ErrorConstants.ComputerName_Error, "ComputerName error: {0}",
					                    e.Message);

					// return null if exception
					return null;
				}
			}
		}

		/// <summary>
		/// Gets the path to the user's local application data folder.
		/// </summary>
		/// <returns>user's home directory</returns>
		public static string HomeFolderPath
		{
			get
			{
				try
				{
					// This is the per-user, non-roaming application data folder.
					return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
				}
				catch (Exception e)
				{
					ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer,
					                    IHPAppTools_ErrorConstants.HomeFolderPath_Error, "HomeFolderPath error: {0}",
					                    e.Message);
					return null;
				}
			}
		}

		public static bool postDataToURL(string connectURL, string dataToPost)
		{
			bool isSuccessful = false;
			HttpWebResponse response = null;

			if (connectURL == null || dataToPost == null)
			{
				ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer, IHPAppTools_ErrorConstants.postDataToURL_Error,
				                    "postDataToURL error: connectURL and dataToPost cannot be null");
				return false;
			}

			// Outside the try, so a malformed URL throws UriFormatException to the caller. The
			// cast at GetResponse requires an http or https URL.
			WebRequest request = WebRequest.Create(connectURL);

			try
			{
				// The body is sent unchanged under the form content type, so it must already be
				// URL-encoded.
				byte[] postData = Encoding.UTF8.GetBytes(dataToPost);
				request.Method = "POST";
				request.ContentType = "application/x-www-form-urlencoded";
				request.ContentLength = postData.Length;
				using (Stream requestStream = request.GetRequestStream())
				{
					requestStream.Write(postData, 0, postData.Length);
				}
				// Error status codes make GetResponse throw WebException. Any other non-200
				// success code returns false.
				response = (HttpWebResponse) request.GetResponse();

				// did it work?
				if (response.StatusCode == HttpStatusCode.OK)
				{
					// It worked
					isSuccessful = true;
				}
			}
			catch (WebException e)
			{
				// Callers get a WebException carrying the same message, inner exception, status
				// and response.
				throw new WebException(e.Message, e.InnerException, e.Status, e.Response);
			}
			finally
			{
				if (response != null)
				{
					response.Close();
				}
			}
			return isSuccessful;
		}


		/// <summary>
		/// This method saves and XML Html Table to a file so the
		/// user can view the table in most web browsers.
		/// </summary>
		/// <param name="sTree">XMLTree</param>
		/// <param name="sFile">in: filename on user's PC</param>
		public static void saveXMLTreeToAFile(string sTree, string sFile)
		{
			StreamWriter writer = null;

			try
			{
				// Creates or overwrites the file as UTF-8. Errors other than file-not-found and IO
				// are not caught.
				writer = File.CreateText(sFile);
				writer.WriteLine(sTree);
			}
			catch (FileNotFoundException e)
			{
				ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer,
				                    IHPAppTools_ErrorConstants.saveXMLTreeToAFile_File_Not_Found_Error,
				                    "saveXMLTreeToAFile error: {0}", e.Message);
			}
			catch (IOException e)
			{
				ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer, IHPAppTools_ErrorConstants.saveXMLTreeToAFile_IO_Error,
				                    "saveXMLTreeToAFile error: {0}", e.Message);
			}
			finally
			{
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		/// <summary>
		/// This method takes a filename and (if successful) returns an
		/// array of bytes as the return type.
		/// </summary>
		/// <param name="filePath">Fullpath filename of file</param>
		/// <returns>array of bytes on success, null on failure</returns>
		public static char[] readFileToBytes(string filePath)
		{
			FileInfo fileInfo = null;
			char[] byteArray = null;

			if (filePath != null)
			{
				try
				{
					// Returns decoded characters, not raw bytes.
					using (StreamReader streamReader = new StreamReader(filePath))
					{
						fileInfo = new FileInfo(filePath);
						// The byte length is at least the decoded char count for UTF-8 and UTF-16,
						// so the buffer is large enough; it is then cut to the chars read. Files
						// over 2 GB overflow the cast, throw, and give null.
						byteArray = new char[(int) (fileInfo.Length)];
						int charCount = streamReader.ReadBlock(byteArray, 0, (int) (fileInfo.Length));
						Array.Resize(ref byteArray, charCount);
						return byteArray;
					}
				}
				catch (Exception e)
				{
					ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer, IHPAppTools_ErrorConstants.Could_Not_Read_File_Error,
					                    "readFileToBytes error: {0}", e.Message);
				}
			}
			return null;
		}


		public static bool isNetworked(ClientDevice device)
		{
			return device.IsNetworked;
		}


		/// <summary>
		/// Launches native Win32 apps by appName and appParams
		/// </summary>
		/// <param name="appPath">Full pathname to the executable</param>
		/// <param name="appParams">Command-line args</param>
		/// <returns>True -> launch successful, False -> error</returns>
		public static bool LaunchNativeApp(string appPath, string appParams)
		{
			Process process = new Process();
			try
			{
				process.StartInfo.FileName = appPath;
				process.StartInfo.Arguments = appParams;
				process.StartInfo.Verb = "Open";
				process.StartInfo.CreateNoWindow = true;
				process.Start();
				
				// It appears that for win16 apps like 'hpobScan.exe' that there is a need to wait until the app exits:
				HPDebug.DebugOutput.WriteLine("LaunchNativeApp, launching {0}", 3, appParams);
				// Blocks the calling thread until the launched process exits. True means it
				// started and exited, not that its exit code was zero.
				process.WaitForExit();
				HPDebug.DebugOutput.WriteLine("LaunchNativeApp, {0} has now exited", 3, appParams);

				return true;
			}
			catch (Exception e)
			{
				ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer, IHPAppTools_ErrorConstants.Could_Not_Launch_Native_App,
				                    "LaunchNativeApp error: {0}", e.Message);
				return false;
			}
			finally
			{
				if (process != null)
				{
					process.Dispose();
				}
			}
		}


		public static string GetScanAppPath(string productRegKey, string itemKey)
		{
			HPDebug.DebugOutput.WriteLine("GetScanAppPath, productRegKey = {0}, itemKey = {1}", 3, productRegKey, itemKey);

			if ((productRegKey == null) || (itemKey == null))
			{
				return null;
			}
			else
			{
				// Looks under the product's subkey of HKLM\Software. A missing key or value gives
				// null, and a non-string value throws InvalidCastException.
				using (RegistryKey productSubkey = Registry.LocalMachine.OpenSubKey("Software\\MellaDor\\" + productRegKey))
				{
					if (productSubkey != null)
					{
						string productPath = (string) productSubkey.GetValue(itemKey);
						HPDebug.DebugOutput.WriteLine("GetScanAppPath, productPath from registry = {0}", 3, productPath);
						return productPath;
					}
				}
			}

			return null;
		}


		/// <summary>
		/// Forcibly dump the 'working set' on 32-bit systems.  This doesn't
		/// work on pages in the paging file (virtual memory).
		/// See http://support.microsoft.com/default.aspx?scid=kb;en-us;232278
		/// </summary>
		public static void RefreshMemory()
		{
			Mutex mutex = null;
			bool DoFlush = false;

			HPDebug.DebugOutput.WriteLine("AppUtilities:RefreshMemory Called.", 3 );

			try
			{
				// A named mutex serializes the flush across processes in the same session. The
				// 10-second throttle, however, is per process, because savedDate is static.
				mutex = new Mutex(false, "AppUtilities.RefreshMemory");
				mutex.WaitOne();

				//reduce frequency of refreshing released memory
				DateTime now = DateTime.Now;
				if (now.Subtract( savedDate ).TotalSeconds > 10.0)
				{
					DoFlush = true;
					// Updated before the flush is tried, so a failed flush still waits 10 seconds
					// before the next attempt.
					savedDate = now;
				}

				if (DoFlush)
				{
					HPDebug.DebugOutput.WriteLine("AppUtilities:RefreshMemory Executed at Time: {0}.", 3, DateTime.Now.TimeOfDay.ToString());
					try
					{
						// Both preferences must be stored as boxed IntPtr, or the cast throws and
						// the flush is skipped.
						int min = ((IntPtr) Preferences.GetValue("MinWorkingSet")).ToInt32();
						int max = ((IntPtr) Preferences.GetValue("MaxWorkingSet")).ToInt32();

						// Collecting and running finalizers first frees as much managed memory as
						// possible before the working set is trimmed.
						GC.Collect();
						GC.WaitForPendingFinalizers();

						if (Environment.OSVersion.Platform == PlatformID.Win32NT )
						{
							NativeMethods.SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, new IntPtr(min), new IntPtr(max));
							GC.GetTotalMemory(true);
						}
						//otherwise do nothing because not running Windows ...
					}
					catch (Exception e)
					{
						HPDebug.DebugOutput.WriteLine("AppUtilities.RefreshMemory(): {0}", 3, e.Message );
					}
				}

				mutex.ReleaseMutex();
			}
			catch (Exception e)
			{
				HPDebug.DebugOutput.WriteLine("AppUtilities:RefreshMemory: " + e.Message, 3 );
			}
			finally
			{
				if (mutex != null)
				{
					mutex.Close();
				}
			}
		}


		/// <summary>
		/// Displays the Call Stack
		/// </summary>
		public static void DisplayCallStack()
		{
			StackFrame frame;
			string proc = Process.GetCurrentProcess().ProcessName;
			HPDebug.DebugOutput.WriteLine("Process " + proc + " Call Stack", 3);

			StackTrace stackTrace = new StackTrace();

			// Frame 0 is DisplayCallStack itself.
			for (int frameno = 0; frameno < stackTrace.FrameCount; frameno++)
			{
				frame = stackTrace.GetFrame(frameno);

				if (frame != null)
				{
					HPDebug.DebugOutput.WriteLine("Filename: " + frame.GetFileName(), 3);
					HPDebug.DebugOutput.WriteLine("Method: " + frame.GetMethod(), 3);
					HPDebug.DebugOutput.WriteLine("Line: " + frame.GetFileLineNumber(), 3);
				}
			}
		}

		/// <summary>
		/// Shared Function that generates a DateTime for Device Time Date.  Note: This is not the same as the time on the PC!
		/// 
		/// If the device timedate is not 14 characters long, the three characters
		/// following the first 14 are removed.
		/// </summary>
		/// <param name="deviceTimeDate">time-date string sent from device</param>
		/// <returns>converted DateTime Object</returns>
		public static DateTime GetTimeDate(string deviceTimeDate)
		{
			if (deviceTimeDate.Length != 14)	// The length of the device timedate should normally be 14
			{
				// Input that is not 14 characters must be at least 17 long, or Remove throws.
				// Characters 14 to 16 are dropped and anything after them is kept.
				deviceTimeDate = deviceTimeDate.Remove(14, 3);
			}
			// yyyymmddhhmmss  The marshaled result should always be exactly 14 characters.
			int year = int.Parse(deviceTimeDate.Substring(0,4));
			int month = int.Parse(deviceTimeDate.Substring(4,2));
			int day = int.Parse(deviceTimeDate.Substring(6,2));
			int hour = int.Parse(deviceTimeDate.Substring(8,2));
			int minute = int.Parse(deviceTimeDate.Substring(10,2));
			int second = int.Parse(deviceTimeDate.Substring(12,2));
			// Fields are read as yyyyMMddHHmmss. Non-numeric or out-of-range fields throw
			// FormatException or ArgumentOutOfRangeException.
			DateTime dt = new DateTime(year, month, day, hour, minute, second);
			
			return dt;
		}
	}
}
