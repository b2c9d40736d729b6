/*
 * Starts a PrinterServer on a free loopback port over a private temporary copy of the sample data
 * in the repository. It then connects it the way the program does: a ServiceCommunicator registers
 * the device, a ClientDeviceList wraps it as a ClientDevice, and a LedmXmlObjectManager is stored
 * on that device under "XmlObjectManager". Tests change device behaviour by editing files under
 * DataDir. They can also stop Printer and replace it with a new server on the same Port and
 * DataDir.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML;
using HPServiceCommunicator;
using Printer;

namespace Tests
{
	/// <summary>
	/// The stand-in printer on a free port with its own copy of the sample data, reached as the
	/// program reaches it: service, device list, client device and LEDM object manager.
	/// </summary>
	public class PrinterFixture : IDisposable
	{
		public const string Guid = "sample-printer";
		public const string PollingUrl = "/DevMgmt/ProductStatusDyn.xml";
		public readonly int Port;
		/// <summary>
		/// A random directory under the temp path keeps each fixture's data separate, so tests may
		/// rewrite or delete files freely.
		/// </summary>
		public readonly string DataDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		/// <summary>
		/// This field is writable so tests can swap in a new server after stopping this one.
		/// </summary>
		public PrinterServer Printer;
		public readonly ServiceCommunicator Service = new ServiceCommunicator(200);
		public readonly ClientDevice Device;
		public readonly LedmXmlObjectManager Manager;

		public PrinterFixture() : this(FreePort())
		{
		}

		public PrinterFixture(int port)
		{
			Port = port;
			string source = Path.Combine(RepositoryRoot(), "stubs", "Printer", "data");
			foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
			{
				// Removing the source prefix keeps each file's path relative to the data root,
				// subfolders included.
				string target = DataDir + file.Substring(source.Length);
				Directory.CreateDirectory(Path.GetDirectoryName(target));
				File.Copy(file, target);
			}
			Printer = new PrinterServer(Port, DataDir);
			Printer.Start();
			// The result of the first connection attempt is passed to the manager as its initial
			// connected state.
			bool connected = Service.AddDevice(Guid, "http://127.0.0.1:" + Port + "/", PollingUrl) == ServiceCommunicator.ConnectionState.CONNECTED;
			PrinterInfo info = new PrinterInfo();
			info.guid = Guid;
			info.modelName = "Sample Printer";
			info.portName = "127.0.0.1";
			info.portNum = (uint)Port;
			info.isNetworked = true;
			Device = new ClientDeviceList(Service).Add(info, Com.HP.App.HPToolkit.HPDevice.Device.ConnectionOverride.None);
			Manager = new LedmXmlObjectManager(Device, Guid, Service, connected, PollingUrl);
			// Pages and mappers reach the manager through this device entry.
			Device["XmlObjectManager"] = Manager;
		}

		public string DevMgmtFile(string name)
		{
			return Path.Combine(DataDir, "DevMgmt", name);
		}

		public static string RepositoryRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the test binaries until it finds the directory holding the solution
			// file. TrimEnd drops a trailing '/' so GetDirectoryName returns the parent and not
			// the same directory.
			while (!File.Exists(Path.Combine(dir, "PrinterToolbox.slnx")))
			{
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			}
			return dir;
		}

		static int FreePort()
		{
			// Binding to port 0 lets the OS pick an unused port. The listener is stopped before
			// the server binds it, so the port is only likely to be free.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		public void Dispose()
		{
			Service.Dispose();
			Printer.Stop();
		}
	}
}
