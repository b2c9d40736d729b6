/*
 * Exercises four toolkit pieces with xUnit facts: model lookup from per-folder driver lists,
 * flattening of an XML document into dotted keys, notification of registered polling clients, and
 * message formatting of a communication exception. Each fact builds its own inputs, so no state
 * passes between them.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.HPXML;
using Xunit;

namespace Tests
{
	public class ToolkitTests
	{
		[Fact]
		public void ModelFinderLoadsEachFolderDriverList()
		{
			// A random name gives each run a fresh folder; "Empty" holds no DriverList.xml.
			string basePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(Path.Combine(basePath, "A"));
			Directory.CreateDirectory(Path.Combine(basePath, "B"));
			Directory.CreateDirectory(Path.Combine(basePath, "Empty"));
			File.WriteAllText(Path.Combine(basePath, "A", "DriverList.xml"),
				"<DriverList><Model name=\"ModelA\" inherits=\"Base\"><Driver>Driver A1</Driver><Driver>Driver A2</Driver></Model></DriverList>");
			File.WriteAllText(Path.Combine(basePath, "B", "DriverList.xml"),
				"<DriverList><Model name=\"ModelB\"><Driver>Driver B</Driver></Model><Model name=\"ModelC\" inherits=\"ModelB\" /></DriverList>");

			// A finder that went through serialization still records parents.
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream stream = new MemoryStream();
			formatter.Serialize(stream, new ModelFinder());
			stream.Position = 0;
			ModelFinder finder = (ModelFinder)formatter.Deserialize(stream);
			// The expected 2 matches the two folders with a DriverList.xml, not the three models
			// they declare.
			Assert.Equal(2, finder.LoadModels(basePath));
			Assert.Equal("ModelB", finder.Parents["ModelC"]);
			Assert.Equal("ModelA", finder["Driver A2"].name);
			Assert.Equal("ModelB", finder["Driver B"].name);
			Assert.Null(finder["Unknown"]);
			Assert.Equal("Base", finder.Parents["ModelA"]);
			// A model without an inherits attribute has a null parent.
			Assert.Null(finder.Parents["ModelB"]);
			// A missing folder yields zero instead of throwing.
			Assert.Equal(0, new ModelFinder().LoadModels(Path.Combine(basePath, "Missing")));
		}

		[Fact]
		public void HPXmlDocumentKeysElementPathsAndIds()
		{
			HPXmlDocument document = new HPXmlDocument("<r><a><b>5</b></a><x><id>2</id><v>7</v></x><e/></r>");
			// Keys join element names with dots; an element with an id child is keyed by that id's
			// value, so x/v becomes "x.2.v".
			Hashtable table = document.GetDataTable(null);
			Assert.Null(document.LastError);
			Assert.Equal("5", table["a.b"]);
			Assert.Equal("7", table["x.2.v"]);
			Assert.True(table.ContainsKey(".e"));
			// The "x." prefix keeps only the one entry under x.
			Assert.Single(document.GetDataTable("x."));
			Assert.Null(document.GetDataTable("nothing"));
			Assert.Null(document.GetEntryEnumerator("nothing"));
			Assert.Equal("res_xml_parse_exception", new HPXmlDocument("<r><a></r>").LastError);
		}

		class Client : IFUSEvents
		{
			public ArrayList Calls = new ArrayList();
			/// <summary>
			/// Records each EnablePolling flag in call order.
			/// </summary>
			public void FUSCallBack(object sender, DevicePollingEventArgs e) { Calls.Add(e.EnablePolling); }
		}

		[Fact]
		public void FUSManagerRaisesPollingEventsToRegisteredClients()
		{
			FUSManager manager = new FUSManager();
			Client client = new Client();
			// With no client registered yet, this call leaves no record, so the expected list
			// starts with true.
			manager.DisableDevicePolling();
			manager.Register(client);
			manager.Register(new Client());
			manager.EnableDevicePolling();
			manager.DisableDevicePolling();
			Assert.Equal(new object[] { true, false }, client.Calls.ToArray());

			manager.UnRegister(client);
			manager.EnableDevicePolling();
			Assert.Equal(2, client.Calls.Count);

			manager.ShutDown();
			Assert.True(manager.ModuleDisposed);
			manager.UnRegister(client);
			// After shutdown, unregistering is silent but registering throws.
			Assert.Throws<NullReferenceException>(() => manager.Register(client));
		}

		[Fact]
		public void ServiceCommunicationExceptionFallsBackToRawMessage()
		{
			Assert.Equal("device 7 failed", new ServiceCommunicationException("device {0} failed", 7).Message);
			// Formatting fails because index 1 has no argument, so the raw text is kept.
			Assert.Equal("bad {1}", new ServiceCommunicationException("bad {1}", 7).Message);
			Exception inner = new Exception("inner");
			Assert.Same(inner, new ServiceCommunicationException(inner, "x {0}", 1).InnerException);
		}
	}
}
