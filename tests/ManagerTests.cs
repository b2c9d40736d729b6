/*
 * Runs the LEDM object manager against a local PrinterServer and checks typed tree reads, batch
 * reads with per-tree status codes, writes, raw HTTP verbs, password-guarded access and
 * connect/disconnect events. Every test gets its own PrinterFixture through the field initializer.
 * A test that deletes or rewrites data files therefore affects only itself, and Dispose stops that
 * test's server.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Threading;
using Com.HP.HPXML;
using Com.HP.HPXML.DD.LEDMObjects;
using HPServiceCommunicator;
using Xunit;

namespace Tests
{
	public class ManagerTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so this gives each test a fresh copy of the
		/// data directory and a fresh port.
		/// </summary>
		PrinterFixture printer = new PrinterFixture();

		public void Dispose() { printer.Dispose(); }

		[Fact]
		public void ReadsTreesFromTheDevice()
		{
			hpLedmProductConfigCap config = (hpLedmProductConfigCap)printer.Manager.GetTreeObject(typeof(hpLedmProductConfigCap));
			Assert.True(config.ColorPrintingSupported);
			// CurrentResponseCode stays null after a successful request and holds the failing
			// status as a string otherwise.
			Assert.Null(printer.Manager.CurrentResponseCode);

			// With the usage file gone the server answers 404 for that tree. The batch read then
			// returns false, but it still fills the event log tree and records 404 under the
			// missing tree's name.
			File.Delete(printer.DevMgmtFile("ProductUsageDyn.xml"));
			Hashtable trees, codes;
			bool all = printer.Manager.GetMultipleTreeObjects(new ArrayList { "hpLedmEventLogDyn", "hpLedmProductUsageDyn" }, out trees, out codes);
			Assert.False(all);
			Assert.Equal(3, ((hpLedmEventLogDyn)trees["hpLedmEventLogDyn"]).Entries.Count);
			Assert.Equal(404, codes["hpLedmProductUsageDyn"]);
		}

		[Fact]
		public void WritesReachTheDeviceAndThePasswordGuardsIt()
		{
			hpLedmEventLogDyn log = (hpLedmEventLogDyn)printer.Manager.GetNewSettableLedmObject("hpLedmEventLogDyn");
			// A new settable event log has no entries, so writing it with Change leaves the device
			// log empty, as the next read shows.
			printer.Manager.SetLedmObject(log, XmlObjectManager.SetType.Change);
			Assert.Null(printer.Manager.CurrentResponseCode);
			Assert.Empty(((hpLedmEventLogDyn)printer.Manager.GetTreeObject("hpLedmEventLogDyn")).Entries);

			hpLedmSecurityDyn security = new hpLedmSecurityDyn();
			security.AdminPassword = "secret";
			// Once the device holds an admin password, requests without one fail with 401 until
			// Manager.Password matches it, and the next successful request clears the code again.
			printer.Manager.SetLedmObject(security, XmlObjectManager.SetType.SINGLE_SETTING);
			Assert.Null(printer.Manager.GetTreeObject(typeof(hpLedmEventLogDyn)));
			Assert.Equal("401", printer.Manager.CurrentResponseCode);
			printer.Manager.Password = "secret";
			Assert.NotNull(printer.Manager.GetTreeObject(typeof(hpLedmEventLogDyn)));
			Assert.Null(printer.Manager.CurrentResponseCode);
		}

		[Fact]
		public void RawRequestsAnswerWithTheDeviceResponse()
		{
			XmlObjectManager manager = printer.Manager;
			// The PUT, POST and DELETE calls return the device response, and the final GET with a
			// ref parameter returns true even though the resource is gone, reporting 404 through
			// the response.
			Assert.Equal(DeviceResponse.ResponseCodeEnum.HPSC_HTTP_OK, manager.RawHttpPutRequest("/Raw/Note.xml", "<Note>a</Note>").ResponseCode);
			manager.RawHttpPostRequest("/Raw/Note.xml", "<Note>b</Note>");
			Assert.Equal("<Note>b</Note>", Encoding.UTF8.GetString(manager.RawHttpGetRequest("/Raw/Note.xml").ResponseBuffer));
			manager.RawHttpDeleteRequest("/Raw/Note.xml", null);
			DeviceResponse response = null;
			Assert.True(manager.RawHttpGetRequest("/Raw/Note.xml", ref response));
			Assert.Equal(DeviceResponse.ResponseCodeEnum.HPSC_HTTP_NOT_FOUND, response.ResponseCode);
		}

		[Fact]
		public void ReportsTheDeviceGoingAwayAndComingBack()
		{
			// Both handlers set one AutoResetEvent, so each WaitOne consumes one transition: first
			// the disconnect, then the reconnect, each within 10 seconds.
			AutoResetEvent changed = new AutoResetEvent(false);
			printer.Manager.DeviceDisconnected += delegate { changed.Set(); };
			printer.Manager.DeviceConnected += delegate { changed.Set(); };

			printer.Printer.Stop();
			Assert.True(changed.WaitOne(10000));
			Assert.False(printer.Manager.IsDeviceConnected);
			Assert.Equal("904", printer.Manager.CurrentResponseCode);
			Assert.Null(printer.Manager.GetTreeObject(typeof(hpLedmEventLogDyn)));

			// A new server is built on the same port and data directory, so the manager's polling
			// finds the device at its old address.
			printer.Printer = new Printer.PrinterServer(printer.Port, printer.DataDir);
			printer.Printer.Start();
			Assert.True(changed.WaitOne(10000));
			Assert.True(printer.Manager.IsDeviceConnected);
			Assert.Null(printer.Manager.CurrentResponseCode);
		}

		[Fact]
		public void UnknownMapperNameGivesNoMapper()
		{
			Assert.Null(printer.Manager.GetUiElementMapper("NoSuchMapper"));
		}
	}
}
