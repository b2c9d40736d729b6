/*
 * Builds LEDM UI element mappers by name through the object manager and checks what they derive
 * from the printer's data files: status messages, the prioritised alert table with typed details,
 * per-colour supply records, the formatted error log, cartridge acknowledgements and password
 * writes. Several tests rewrite or delete files under the DevMgmt directory before asking for a
 * mapper, so the mapper reads the changed data on that request. The three read-only mappers are
 * expected to refuse settable creation.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using Com.HP.HPXML;
using Com.HP.HPXML.DD.LEDMObjects;
using Com.HP.HPXML.Mapper;
using Xunit;
using static Com.HP.HPXML.Mapper.UiElementMapper;

namespace Tests
{
	/// <summary>
	/// The LEDM mappers, created by name through the object manager on the stand-in printer's data.
	/// </summary>
	public class MapperTests : IDisposable
	{
		PrinterFixture printer = new PrinterFixture();

		public void Dispose() { printer.Dispose(); }

		/// <summary>
		/// The cast goes through object so T can be any mapper type; a name that yields another
		/// type throws InvalidCastException, and an unknown name yields null.
		/// </summary>
		T Mapper<T>(string name) { return (T)(object)printer.Manager.GetUiElementMapper(name); }

		/// <summary>
		/// Single throws unless exactly one alert in the table carries that id.
		/// </summary>
		static AlertTableData.UiAlertsDetails[] Details(AlertTableData[] table, UiProductStatusAlertID id)
		{
			return table.Single(a => a.productStatusAlertID == id).alertDetails;
		}

		/// <summary>
		/// Builds one alert element with only an id and a severity, which is enough for the mapper
		/// to assign a priority.
		/// </summary>
		static string Alert(string id, string severity)
		{
			return "<Alert><ProductStatusAlertID>" + id + "</ProductStatusAlertID><Severity>" + severity + "</Severity></Alert>";
		}

		[Fact]
		public void DeviceStatusMapsStatusAlertsAndSupplies()
		{
			DeviceStatusPageElementMapper status = Mapper<DeviceStatusPageElementMapper>("LedmDeviceStatusPageUiElementMapper");
			Assert.Equal(new[] { UiStatusCategory.panelCoverOpen, UiStatusCategory.paperJam, UiStatusCategory.cartridgeLow }, status.StatusMessages);
			Assert.True(status.ColorSupported);
			Assert.False(status.FaxSupported);
			Assert.Equal(new[] { UiConsumableLabelCodes.Black, UiConsumableLabelCodes.Cyan, UiConsumableLabelCodes.Magenta, UiConsumableLabelCodes.Yellow },
				status.SuppliesStatus.Select(s => s.labelCode).ToArray());

			AlertTableData[] table = status.AlertTable;
			// The sample data gives six alerts in descending priority order, and the fourth is
			// expected to carry attention severity.
			Assert.Equal(new[] { 24, 24, 24, 15, 8, 4 }, table.Select(a => a.Priority));
			Assert.Equal(UiAlertSeverity.attention, table[3].alertSeverity);
			// reorderSupplies holds one detail per affected colour, each tagged as a consumable
			// label code, here cyan then yellow.
			Assert.Equal(new object[] { UiConsumableLabelCodes.Cyan, UiConsumableLabelCodes.Yellow }, Details(table, UiProductStatusAlertID.reorderSupplies).Select(d => d._alertDetailsData));
			Assert.All(Details(table, UiProductStatusAlertID.reorderSupplies), d => Assert.Equal(UiAlertDetailsCategory.consumableLabelCode, d._alertDetailsCategory));
			Assert.Equal("49.4C02", Details(table, UiProductStatusAlertID.deviceError).Single()._alertDetailsData);
			AlertTableData.UiAlertsDetails door = Details(table, UiProductStatusAlertID.checkBodyCoverTrayAndCables).Single();
			Assert.Equal(UiAlertDetailsCategory.accessPoint, door._alertDetailsCategory);
			Assert.Equal(UiDoorCoverLocation.genericCover, door._alertDetailsData);
			// The paper jam details mix an enum location, a plain string and a user action, so
			// they are compared as boxed objects.
			Assert.Equal(new object[] { UiJamLocation.cassette, "frontDoor", UiAlertDetailsUserAction.user },
				Details(table, UiProductStatusAlertID.paperJam).Select(d => d._alertDetailsData));
			AlertTableData.UiAlertsDetails[] bin = Details(table, UiProductStatusAlertID.pressBoldGoButtonToResume);
			Assert.Equal(new[] { UiAlertDetailsCategory.trayInfo, UiAlertDetailsCategory.mediaSize, UiAlertDetailsCategory.mediaType, UiAlertDetailsCategory.userAction },
				bin.Select(d => d._alertDetailsCategory).ToArray());
			Assert.Equal(new object[] { UiInputBin.cassette, UiMediaSize.a4, UiMediaType.plain, UiAlertDetailsUserAction.OK }, bin.Select(d => d._alertDetailsData));
			// This is the only alert checked for needing acknowledgement.
			Assert.True(table.Single(a => a.productStatusAlertID == UiProductStatusAlertID.pressBoldGoButtonToResume).needAcknowledgement);
		}

		[Fact]
		public void AlertPrioritiesDependOnSeverityAndNoTableGivesNull()
		{
			// Worked case: the same alert id gets a different priority for each severity. The four
			// alerts come back as 20, 17, 15, 10, and the fatalError one lands second.
			File.WriteAllText(printer.DevMgmtFile("ProductStatusDyn.xml"), "<ProductStatusDyn><AlertTable>" +
				Alert("chooseOriginalOrClone", "warning") + Alert("chooseOriginalOrClone", "fatalError") +
				Alert("sendCancelPressed", "warning") + Alert("sendCancelPressed", "message") + "</AlertTable></ProductStatusDyn>");
			AlertTableData[] table = Mapper<DeviceStatusPageElementMapper>("LedmDeviceStatusPageUiElementMapper").AlertTable;
			Assert.Equal(new[] { 20, 17, 15, 10 }, table.Select(a => a.Priority));
			Assert.Equal(UiAlertSeverity.fatal, table[1].alertSeverity);

			// An empty status tree plus a missing config file gives a null alert table, no status
			// messages and both support flags false, rather than an exception.
			File.WriteAllText(printer.DevMgmtFile("ProductStatusDyn.xml"), "<ProductStatusDyn />");
			File.Delete(printer.DevMgmtFile("ProductConfigCap.xml"));
			DeviceStatusPageElementMapper status = Mapper<DeviceStatusPageElementMapper>("LedmDeviceStatusPageUiElementMapper");
			Assert.Null(status.AlertTable);
			Assert.Empty(status.StatusMessages);
			Assert.False(status.ColorSupported || status.FaxSupported);
		}

		[Fact]
		public void SuppliesGivesOneRecordPerColour()
		{
			SuppliesStatusPageElementMapper supplies = Mapper<SuppliesStatusPageElementMapper>("LedmSuppliesStatusPageUiElementMapper");
			Assert.Equal(4, supplies.getSupportedConsumableLabelCodes().Length);
			// Only the four colours present in the data have records; NotSet gives null.
			Assert.Null(supplies.getConsumableData(UiConsumableLabelCodes.NotSet));

			SuppliesStatusData k = supplies.getConsumableData(UiConsumableLabelCodes.Black);
			Assert.Equal(new object[] { UiConsumablesAuthorizationState.Genuine, UiConsumablesMeasuredQuantityState.High, UiConsumablesBrandOptions.Original, UiConsumableStateAction.AllowStoreContinue },
				new object[] { k.state, k.measuredQuantityState, k.brandOption, k.stateAction });
			// The values are boxed into object arrays and compared with Equals, so
			// percentRemaining has to match as a decimal, which is why the literals carry the m
			// suffix.
			Assert.Equal(new object[] { "SMP-101K", "101", "K0000000001", 72m, 1150, 2431, 1600 },
				new object[] { k.partNumber, k.selectibilityNumber, k.serialNumber, k.percentRemaining, k.pagesRemaining, k.pagesPrinted, k.consumableEstimatedPages });
			Assert.Equal(new[] { new DateTime(2023, 8, 14), new DateTime(2024, 1, 9), new DateTime(2024, 3, 1) }, new[] { k.cartridgeManufacturerDate, k.installDate, k.lastUseDate });
			Assert.True(k.NeedHPGenuineAck);

			SuppliesStatusData c = supplies.getConsumableData(UiConsumableLabelCodes.Cyan);
			Assert.Equal(new object[] { UiConsumablesAuthorizationState.Authenticated, UiConsumablesMeasuredQuantityState.Low, UiConsumableStateAction.Reserved },
				new object[] { c.state, c.measuredQuantityState, c.stateAction });

			SuppliesStatusData m = supplies.getConsumableData(UiConsumableLabelCodes.Magenta);
			Assert.Equal(new object[] { UiConsumablesAuthorizationState.NotSet, UiConsumablesBrandOptions.Compatible, UiConsumableStateAction.InhibitInstallContinue, 45m },
				new object[] { m.state, m.brandOption, m.stateAction, m.percentRemaining });
			// Magenta's data has no install or last-use dates, so both Supported flags are false
			// and no genuine-acknowledgement is needed.
			Assert.False(m.installDateSupported || m.lastUseDateSupported || m.NeedHPGenuineAck);

			SuppliesStatusData y = supplies.getConsumableData(UiConsumableLabelCodes.Yellow);
			Assert.Equal(new object[] { UiConsumablesAuthorizationState.Unauthenticated, UiConsumablesMeasuredQuantityState.Out, UiConsumablesBrandOptions.NotFromHp, UiConsumableStateAction.InstallAllowedUntilEmpty, 0 },
				new object[] { y.state, y.measuredQuantityState, y.brandOption, y.stateAction, y.pagesRemaining });
		}

		[Fact]
		public void AlertsAnswersAsStatusAndReadOnlyMappersRefuseSet()
		{
			AlertsElementMapper alerts = Mapper<AlertsElementMapper>("LedmAlertsUiElementMapper");
			DeviceStatusPageElementMapper status = Mapper<DeviceStatusPageElementMapper>("LedmDeviceStatusPageUiElementMapper");
			Assert.Equal(status.StatusMessages, alerts.StatusMessages);
			// Only the set of priority and id pairs is compared, through sorted strings, so the
			// two mappers may order alerts differently.
			Assert.Equal(status.AlertTable.Select(a => a.Priority + ":" + a.productStatusAlertID).OrderBy(s => s), alerts.AlertTable.Select(a => a.Priority + ":" + a.productStatusAlertID).OrderBy(s => s));
			// Supply records are compared by their ToString text, since the two mappers build
			// separate record objects.
			Assert.Equal(status.SuppliesStatus.Select(s => s.ToString()), alerts.SuppliesStatus.Select(s => s.ToString()));
			Assert.Equal(status.getSupportedConsumableLabelCodes(), alerts.getSupportedConsumableLabelCodes());
			Assert.Equal(new[] { status.ColorSupported, status.FaxSupported }, new[] { alerts.ColorSupported, alerts.FaxSupported });

			foreach (string name in new[] { "LedmAlertsUiElementMapper", "LedmDeviceStatusPageUiElementMapper", "LedmSuppliesStatusPageUiElementMapper" })
			{
				// Each read-only mapper is expected to throw SerializationException with "cannot
				// set elements" in the message instead of returning a settable instance.
				Assert.Contains("cannot set elements", Assert.Throws<SerializationException>(() => printer.Manager.GetNewSettableUiElementMapper(name)).Message);
			}
		}

		[Fact]
		public void CartridgeAcknowledgementsReachTheDevice()
		{
			OCVPageElementMapper settable = (OCVPageElementMapper)printer.Manager.GetNewSettableUiElementMapper("LedmOCVPageElementMapper");
			OCVPageElementMapper read = Mapper<OCVPageElementMapper>("LedmOCVPageElementMapper");
			// Pass one acknowledges through the settable mapper with testmode false, and pass two
			// through the read mapper with testmode true. Each acknowledgement should return an
			// empty string and leave no error code.
			foreach (bool testmode in new[] { false, true })
			{
				OCVPageElementMapper ocv = testmode ? read : settable;
				foreach (Func<bool, string> acknowledge in new Func<bool, string>[] { ocv.BlackCartridgeInsertAcknowledge, ocv.CyanCartridgeInsertAcknowledge, ocv.MagentaCartridgeInsertAcknowledge, ocv.YellowCartridgeInsertAcknowledge })
				{
					Assert.Equal("", acknowledge(testmode));
					Assert.Null(printer.Manager.CurrentResponseCode);
				}
				hpLedmConsumableConfigDyn device = (hpLedmConsumableConfigDyn)printer.Manager.GetTreeObject(typeof(hpLedmConsumableConfigDyn));
				Assert.Equal(new[] { ConsumableLabelCodes.K, ConsumableLabelCodes.C, ConsumableLabelCodes.M, ConsumableLabelCodes.Y }, device.ConsumableInfo.Select(i => i.ConsumableLabelCode).ToArray());
				Assert.All(device.ConsumableInfo, i => Assert.Equal(ConsumableState.Installed, i.ConsumableLifeState.ConsumableState));
				// After the false pass every cartridge's action reads NONE; after the true pass it
				// reads INSTALL_ALLOWED_UNTIL_EMPTY. All four stay Installed.
				Assert.All(device.ConsumableInfo, i => Assert.Equal(testmode ? ConsumableStateAction.INSTALL_ALLOWED_UNTIL_EMPTY : ConsumableStateAction.NONE, i.ConsumableLifeState.ConsumableStateAction));
			}
			// The writes change only the state action, so the yellow product number read from the
			// device is unchanged.
			Assert.Equal("SMP-101Y", ((hpLedmConsumableConfigDyn)printer.Manager.GetTreeObject(typeof(hpLedmConsumableConfigDyn))).GetConsumableInfo(ConsumableLabelCodes.Y).ProductNumber);
		}

		[Fact]
		public void ErrorLogGivesOneLinePerEntryOrEmpty()
		{
			// Splitting with StringSplitOptions.None keeps a trailing empty entry, so three lines
			// means three entries with no newline after the last.
			string[] lines = Mapper<ErrorLogPageElementMapper>("ErrorLogPageElementMapper").ErrorLogData.Split(new[] { Environment.NewLine }, StringSplitOptions.None);
			Assert.Equal(3, lines.Length);
			// Each line is fixed width: the entry number right-aligned in four columns, two
			// spaces, the timestamp, two spaces, then the code padded to twelve columns before the
			// text.
			Assert.Equal("   1  2024-02-26 08:12:40  13.A2.D2    Paper jam in tray 2", lines[0]);
			Assert.EndsWith("49.4C02     Firmware error, printer restarted", lines[2]);

			File.WriteAllText(printer.DevMgmtFile("EventLogDyn.xml"), "<EventLogDyn />");
			// An empty event log gives an empty string, not a line of headings.
			Assert.Equal("", Mapper<ErrorLogPageElementMapper>("ErrorLogPageElementMapper").ErrorLogData);
		}

		[Fact]
		public void PasswordWriteChangesWhatTheDeviceRequires()
		{
			PasswordPageElementMapper password = (PasswordPageElementMapper)printer.Manager.GetNewSettableUiElementMapper("PasswordPageElementMapper");
			password.Password = "secret";
			// The first write succeeds because the device has no password yet. Afterwards the
			// manager still sends none, so both the read and a repeated write get 401.
			password.WriteSettings(XmlObjectManager.SetType.SINGLE_SETTING);
			Assert.Null(printer.Manager.CurrentResponseCode);

			Assert.Null(printer.Manager.GetTreeObject(typeof(hpLedmEventLogDyn)));
			Assert.Equal("401", printer.Manager.CurrentResponseCode);
			password.WriteSettings(XmlObjectManager.SetType.SINGLE_SETTING);
			Assert.Equal("401", printer.Manager.CurrentResponseCode);

			printer.Manager.Password = "secret";
			// Once the manager's password matches, a newly read mapper reports the device
			// password.
			Assert.Equal("secret", Mapper<PasswordPageElementMapper>("PasswordPageElementMapper").Password);
		}
	}
}
