/*
 * Runs the app tools against the sample model's data files and against the pages served by
 * PrinterFixture, and checks what they return, log, show and print. The constructor starts a
 * Windows Forms timer that fires every 50 ms while a modal box pumps messages. Each tick finds the
 * visible OOVMessageBox and records its title, message, picture and sorted button texts in boxes,
 * its image type in images, and any button lying outside its parent. It then clicks the accept
 * button, or the cancel button when cancel is set, so Show returns and the test can assert on what
 * was recorded. xUnit builds a new instance for each test and disposes it afterwards, so these
 * lists start empty in every test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Com.HP.App.AppConstants;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPTools;
using Com.HP.HPXML.Mapper;
using Xunit;
using static Com.HP.HPXML.Mapper.UiElementMapper;

namespace Tests
{
	/// <summary>
	/// The app tools on the sample model's data files (shipped under 005_ComHPFrameworkUI, copied
	/// next to Tests.dll) and on the mapper output of a stand-in printer. Message boxes are
	/// noted and closed by a timer, with the accept button or, when Cancel is set, the cancel one.
	/// </summary>
	public class AppToolsTests : IDisposable
	{
		/// <summary>
		/// Model is passed both to ViewProcessor.InitializeView and to the device, and the finders
		/// look up per-model entries by it. BaseModel selects the per-base-model files; tests pass
		/// "OtherPrinter" to reach the case where no such files exist.
		/// </summary>
		const string Model = "Sample Printer 2000";
		const string BaseModel = "SamplePrinter";
		/// <summary>
		/// Root is the folder that the finder constructors search for the base model's files.
		/// </summary>
		static readonly string Root = (string)Preferences.GetValue("RootDirectory");
		/// <summary>
		/// One StringFactory over the global strings file, shared by every ViewProcessor the tests
		/// create.
		/// </summary>
		static readonly StringFactory Strings = new StringFactory(IHWEPConstants_Fields.GlobalStringsPropertiesFile, "");
		/// <summary>
		/// This is a Windows Forms timer, so its ticks run on the test thread and only while a
		/// message loop runs, such as the one of a modal box. Without it, each Show call would
		/// block the test.
		/// </summary>
		readonly Timer timer = new Timer();
		/// <summary>
		/// Each entry is "title|message|picture or none|buttons", one per box closed, in the order
		/// the boxes were shown.
		/// </summary>
		readonly List<string> boxes = new List<string>();
		readonly List<OOVMessageBoxImageType> images = new List<OOVMessageBoxImageType>();
		/// <summary>
		/// Holds the texts of visible buttons whose bounds fall outside their parent's client area.
		/// The right-to-left layout test expects it to stay empty.
		/// </summary>
		readonly List<string> buttonsOutside = new List<string>();
		/// <summary>
		/// Chooses the button the timer clicks. A test that sets it keeps it for the rest of that
		/// test only, because each test gets a new instance.
		/// </summary>
		bool cancel;

		public AppToolsTests()
		{
			// Gives ErrorLog the texts its error boxes start with before any test runs. The box
			// from ErrorLog.WriteLine in ErrorLogAndErrorManagerShowAndLogErrors begins with
			// exactly these strings.
			new ErrorLog("Toolbox problem", "Something went wrong.", "It was logged.", "Toolbox", "System");
			timer.Interval = 50;
			timer.Tick += CloseMessageBox;
			timer.Start();
		}

		/// <summary>
		/// Stops the timer so it no longer polls once the test that owns it has finished.
		/// </summary>
		public void Dispose()
		{
			timer.Dispose();
		}

		/// <summary>
		/// Notes title|message|picture or none|buttons of the open message box and clicks one of its buttons.
		/// </summary>
		void CloseMessageBox(object sender, EventArgs e)
		{
			// Only one box is handled per tick. A box that is not yet visible is left for a later
			// tick.
			OOVMessageBox box = Application.OpenForms.OfType<OOVMessageBox>().FirstOrDefault(form => form.Visible);
			if (box != null)
			{
				// The whole control tree is searched, so a picture nested inside a panel still
				// counts. A box shown without an image type is recorded as "none".
				bool picture = Controls(box).OfType<PictureBox>().Any(p => p.Image != null);
				// Sorting makes the entry independent of layout and reading direction: an
				// OK/Cancel box always records "Cancel,OK".
				string buttons = String.Join(",", Controls(box).OfType<OOVGrayBGButton>().Select(b => b.Text).OrderBy(t => t));
				boxes.Add(box.Text + "|" + box.lblMessage.Text + "|" + (picture ? "picture" : "none") + "|" + buttons);
				images.Add(box._selectedImg);
				// Bounds are in the parent's client coordinates, so ClientRectangle.Contains is
				// false for any button that is even partly clipped.
				buttonsOutside.AddRange(Controls(box).OfType<OOVGrayBGButton>().Where(button => button.Visible && !button.Parent.ClientRectangle.Contains(button.Bounds)).Select(button => button.Text));
				((Button)(cancel ? box.CancelButton : box.AcceptButton)).PerformClick();
			}
		}

		/// <summary>
		/// Yields every descendant depth-first, each control before its own children; the parent
		/// itself is not included.
		/// </summary>
		static IEnumerable<Control> Controls(Control parent)
		{
			return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
		}

		/// <summary>
		/// Builds a device for Model with an initialized ViewProcessor and the given base model
		/// name stored under the keys that the processors and DocumentationList read. A base model
		/// without files gives a device whose per-model lookups come back empty.
		/// </summary>
		static ClientDevice NewDevice(string baseModel)
		{
			PrinterInfo info = new PrinterInfo();
			info.modelName = Model;
			ClientDevice device = new ClientDevice(info, null, Com.HP.App.HPToolkit.HPDevice.Device.ConnectionOverride.None);
			ViewProcessor viewProcessor = new ViewProcessor(Strings);
			viewProcessor.InitializeView(Model);
			device["ViewProcessor"] = viewProcessor;
			device["BaseModelName"] = baseModel;
			return device;
		}

		/// <summary>
		/// Returns the pixel as an ARGB int. Color.Equals also compares whether a color is named,
		/// so Color.White would not equal a read-back white pixel, while their ToArgb values match.
		/// </summary>
		static int Pixel(Bitmap page, int x, int y)
		{
			return page.GetPixel(x, y).ToArgb();
		}

		/// <summary>
		/// For example, Gray(102) is opaque gray with all three channels at 102, in the same ARGB
		/// form that Pixel returns.
		/// </summary>
		static int Gray(int level)
		{
			return Color.FromArgb(level, level, level).ToArgb();
		}

		#region view, documentation
		/// <summary>
		/// PageList stays null until InitializeView reads the model's files, and a model without
		/// files throws FileNotFoundException. Missing pages and topics come back as null rather
		/// than throwing, and a base model without files has no document file.
		/// </summary>
		[Fact]
		public void ViewProcessorAndDocumentationListReadTheModelFiles()
		{
			ViewProcessor viewProcessor = new ViewProcessor(Strings);
			Assert.Null(viewProcessor.PageList);
			viewProcessor.InitializeView(Model);
			Assert.Equal(new[] { "Event Log", "Password", "SuppliesOrdering" }, viewProcessor.PageList.Select(p => p.name));
			Assert.Equal("BeldaFen.PasswordControl", viewProcessor.GetPage("Password").Content.Value);
			Assert.Null(viewProcessor.GetPage("SuppliesOrdering").PasswordPage);
			Assert.Null(viewProcessor.GetPage("Status"));
			Assert.Equal(true, viewProcessor.ValueList["SupportsHelp"]);
			Assert.Throws<FileNotFoundException>(() => viewProcessor.InitializeView("Other Printer"));

			DocumentationList documentation = new DocumentationList(NewDevice(BaseModel));
			Assert.True(File.Exists(documentation.GetDocumentFileName()));
			Assert.Equal("1", documentation.GetTopicLink("PostScript"));
			Assert.Null(documentation.GetTopicLink("Fax"));
			Assert.Null(new DocumentationList(NewDevice("OtherPrinter")).GetDocumentFileName());
		}
		#endregion

		#region status and alerts, supplies
		/// <summary>
		/// The table's critical alert supplies both status and alert text. DeviceStatusMessages
		/// always holds four lines padded with empty strings, and AlertMessages holds only the
		/// lines with text. With an empty alert table the processor falls back to the status
		/// messages and reports severity unknown with no help code.
		/// </summary>
		[Fact]
		public void StatusAndAlertsProcessorShowsTheCriticalAlertOfTheTableOrTheStatus()
		{
			using (PrinterFixture printer = new PrinterFixture())
			{
				LedmAlertsUiElementMapper mapper = (LedmAlertsUiElementMapper)printer.Manager.GetUiElementMapper("LedmAlertsUiElementMapper");
				StatusAndAlertsProcessor processor = new StatusAndAlertsProcessor(NewDevice(BaseModel), mapper.AlertTable, mapper.StatusMessages, false);
				Assert.Equal(new[] { "The printer has an error.", "Error code: 49.4C02", "", "" }, processor.DeviceStatusMessages);
				Assert.Equal(new[] { "The printer has an error.", "Error code: 49.4C02" }, processor.AlertMessages);
				Assert.Equal("Printer error", processor.SystrayMessage);
				Assert.Equal(UiAlertSeverity.critical, processor.Severity);
				Assert.False(processor.SupplyAlert);
				Assert.Equal("1000", processor.HelpLinkCode);
				Assert.Equal("printer_error.png", processor.DynamicPicture);
				Assert.False(processor.OrderSuppliesLink || processor.SuppliesStatusLink || processor.FraudLink);

				processor = new StatusAndAlertsProcessor(NewDevice(BaseModel), new AlertTableData[0], mapper.StatusMessages, false);
				Assert.False(processor.isAlertPresent());
				Assert.Equal(new[] { "A cover is open", "", "", "" }, processor.DeviceStatusMessages);
				Assert.Equal(UiAlertSeverity.unknown, processor.Severity);
				Assert.Null(processor.HelpLinkCode);
			}
		}

		/// <summary>
		/// This constructor describes the one alert it is given instead of picking one from the
		/// table. The jam's three status lines fill three of the four slots, and the alert text is
		/// the first two of them.
		/// </summary>
		[Fact]
		public void StatusAndAlertsProcessorDescribesAGivenAlert()
		{
			using (PrinterFixture printer = new PrinterFixture())
			{
				LedmAlertsUiElementMapper mapper = (LedmAlertsUiElementMapper)printer.Manager.GetUiElementMapper("LedmAlertsUiElementMapper");
				AlertTableData jam = mapper.AlertTable.Single(a => a.productStatusAlertID == UiProductStatusAlertID.jamInPrinter);
				StatusAndAlertsProcessor processor = new StatusAndAlertsProcessor(mapper, NewDevice(BaseModel), jam, mapper.StatusMessages);
				Assert.Equal(new[] { "Paper jam in tray 2.", "Open the front door to clear the jam.", "Press OK on the printer to continue.", "" }, processor.DeviceStatusMessages);
				Assert.Equal(new[] { "Paper jam in tray 2.", "Open the front door to clear the jam." }, processor.AlertMessages);
				Assert.Equal("Paper jam. Clear the jam.", processor.SystrayMessage);
				Assert.Equal(UiAlertSeverity.fatal, processor.Severity);
				Assert.Equal("1001", processor.HelpLinkCode);
				Assert.Equal("jam_tray2.png", processor.DynamicPicture);
				Assert.Equal(UiConsumableLabelCodes.Unknown, processor.MarkerColor);
				Assert.Null(processor.DetailConditionBody);

				// Another base model has no per-model files: no help code, picture or links.
				processor = new StatusAndAlertsProcessor(mapper, NewDevice("OtherPrinter"), jam, mapper.StatusMessages);
				Assert.Null(processor.HelpLinkCode);
				Assert.Null(processor.DynamicPicture);
			}
		}

		[Fact]
		public void StatusAndAlertsProcessorDescribesTheCartridgeOfASupplyAlert()
		{
			using (PrinterFixture printer = new PrinterFixture())
			{
				string status = printer.DevMgmtFile("ProductStatusDyn.xml");
				// The status file is rewritten before GetUiElementMapper is called, so the mapper
				// reads the changed colour. The test then expects MarkerColor to follow the file,
				// showing Magenta instead of Cyan.
				File.WriteAllText(status, File.ReadAllText(status).Replace(">Cyan</AlertDetailsMarkerColor>", ">Magenta</AlertDetailsMarkerColor>"));
				LedmAlertsUiElementMapper mapper = (LedmAlertsUiElementMapper)printer.Manager.GetUiElementMapper("LedmAlertsUiElementMapper");
				AlertTableData reorder = mapper.AlertTable.Single(a => a.productStatusAlertID == UiProductStatusAlertID.reorderSupplies);
				StatusAndAlertsProcessor processor = new StatusAndAlertsProcessor(mapper, NewDevice(BaseModel), reorder, mapper.StatusMessages);
				Assert.True(processor.SupplyAlert);
				Assert.Equal(UiAlertSeverity.warning, processor.Severity);
				Assert.Equal("1002", processor.HelpLinkCode);
				Assert.True(processor.OrderSuppliesLink && processor.SuppliesStatusLink);
				Assert.False(processor.FraudLink || processor.ReturnAndRecyclingLink || processor.SuppliesOffersLink);
				Assert.Equal(UiConsumableLabelCodes.Magenta, processor.MarkerColor);
				Assert.Equal("A cartridge from another maker is installed; its level may not be right.", processor.DetailConditionBody);
				Assert.Equal("SMP-101M", processor.SupplyPartNumber);
				Assert.Equal("550 *", processor.SupplyPagesRemaining);
			}
		}

		/// <summary>
		/// Each cartridge becomes one string of title, level, pages left, the two gauge flags and
		/// severity. A cartridge from another maker shows "--" pages and the sliver gauge instead
		/// of the normal gauge.
		/// </summary>
		[Fact]
		public void SuppliesStatusProcessorDescribesEachCartridge()
		{
			using (PrinterFixture printer = new PrinterFixture())
			{
				LedmSuppliesStatusPageUiElementMapper mapper = (LedmSuppliesStatusPageUiElementMapper)printer.Manager.GetUiElementMapper("LedmSuppliesStatusPageUiElementMapper");
				ClientDevice device = NewDevice(BaseModel);
				string[] cartridges = mapper.getSupportedConsumableLabelCodes().Select(label =>
				{
					SuppliesStatusProcessor processor = new SuppliesStatusProcessor(device, mapper.getConsumableData(label));
					return String.Join("|", processor.getCartridgeTitleString(), processor.getSupplyLevelString(), processor.getApproximatePagesRemainingString(),
						processor.showNormalGasGage(), processor.showSliverGasGage(), processor.StateSeverity);
				}).ToArray();
				Assert.Equal(new[] {
					"Black cartridge|OK|1150|True|False|Severity_none",
					"Cyan cartridge|Low|150|True|False|Severity_low",
					"Magenta cartridge|OK|550|True|False|Severity_none",
					"Yellow cartridge from another maker|Replace|--|False|True|Severity_high" }, cartridges);
			}
		}
		#endregion

		#region finders
		/// <summary>
		/// Each finder reads the base model's file and keeps only the entries for Model. Another
		/// model gives empty values, and a missing base-model file gives empty values or, for
		/// AlertLinksNeededFinder, a false SuccessInGettingNewFile. SuppliesOffersTable is null
		/// when the file has no such table, even though the other tables are filled.
		/// </summary>
		[Fact]
		public void FindersReadTheModelsEntriesOfTheBaseModelsFiles()
		{
			Assert.Equal("1000", new HelpCodeFinder(Root, BaseModel, Model).Values["Default"]);
			Assert.Empty(new HelpCodeFinder(Root, BaseModel, "Other Printer").Values);
			Assert.Empty(new HelpCodeFinder(Root, "OtherPrinter", Model).Values);

			OcvVerificationTypeFinder ocv = new OcvVerificationTypeFinder(Root, BaseModel, Model);
			Assert.Equal(new object[] { "signature", "false", "rsaSignature", "true" },
				new[] { ocv.Values["Black"], ocv.Values["BlackSSN"], ocv.Values["Cyan"], ocv.Values["CyanSSN"] });
			Assert.Empty(new OcvVerificationTypeFinder(Root, "OtherPrinter", Model).Values);

			AlertLinksNeededFinder links = new AlertLinksNeededFinder(Root, BaseModel, Model);
			Assert.True(links.SuccessInGettingNewFile);
			Assert.True(links.OrderSuppliesTable.ContainsKey("replaceCartridge") && links.ReturnAndRecyclingTable.ContainsKey("replaceCartridge"));
			Assert.Equal(new object[] { "replaceOrReinstallCartridge" }, links.FraudInformationTable.Keys.Cast<object>());
			Assert.Equal(2, links.SuppliesStatusTable.Count);
			Assert.Null(links.SuppliesOffersTable);
			Assert.Empty(new AlertLinksNeededFinder(Root, BaseModel, "Other Printer").OrderSuppliesTable);
			Assert.False(new AlertLinksNeededFinder(Root, "OtherPrinter", Model).SuccessInGettingNewFile);
		}
		#endregion

		#region app utilities
		/// <summary>
		/// GetFilteredFaxNumber drops characters outside the fax set, here the x and the ?. A
		/// non-zero second argument cuts the result to that many characters: "+1 (555) 123" with 5
		/// gives "+1 (5". RemoveCharIfInvalidFaxNumChar turns the invalid "a" into a space, and
		/// FindInvalidGeckoChar gives the index of the first rejected character, 3 for "$" in
		/// "abc$d".
		/// </summary>
		[Fact]
		public void AppUtilitiesCheckFaxNumbersAndText()
		{
			Assert.Equal("+1 (555) 123-45#", AppUtilities.GetFilteredFaxNumber("+1 (555) 123-45x#?", 0));
			Assert.Equal("+1 (5", AppUtilities.GetFilteredFaxNumber("+1 (555) 123", 5));
			Assert.Equal("12 3W", AppUtilities.RemoveCharIfInvalidFaxNumChar("12a3W", 20));
			Assert.True(AppUtilities.DoesStringHaveInvalidFaxNumChars("555-CALL"));
			Assert.False(AppUtilities.DoesStringHaveInvalidFaxNumChars("9,555 0100R"));
			Assert.True(AppUtilities.DoesStringContainNonAsciiChars("pass\u00e9"));
			Assert.False(AppUtilities.DoesStringContainNonAsciiChars("password"));
			Assert.True(AppUtilities.IsValidGeckoCharString("Stra\u00dfe 12\n\u0416"));
			Assert.Equal(3, AppUtilities.FindInvalidGeckoChar("abc$d"));
			Assert.False(AppUtilities.IsValidGeckoCharString("a{b"));
		}

		/// <summary>
		/// ParseIPAddress returns the four parts only when there are exactly four decimal parts,
		/// each 0 to 255. GetTimeDate ignores a zone suffix after the fourteen digits. The
		/// key-value reader skips comments, blank lines and lines without "=", which leaves two
		/// entries, and keeps spaces inside values. A missing file makes ReadKeyValueFile throw but
		/// makes readFileToBytes return null.
		/// </summary>
		[Fact]
		public void AppUtilitiesParseAddressesDatesAndKeyValueFiles()
		{
			Assert.Equal(new[] { "127", "0", "0", "1" }, AppUtilities.ParseIPAddress("127.0.0.1"));
			Assert.Null(AppUtilities.ParseIPAddress("127.0.0.256"));
			Assert.Null(AppUtilities.ParseIPAddress("127.0.1"));
			Assert.Null(AppUtilities.ParseIPAddress("127.0.a.1"));
			Assert.Equal(new DateTime(2024, 3, 1, 13, 5, 9), AppUtilities.GetTimeDate("20240301130509"));
			Assert.Equal(new DateTime(2024, 3, 1, 13, 5, 9), AppUtilities.GetTimeDate("20240301130509+01"));

			string file = Path.GetTempFileName();
			File.WriteAllLines(file, new[] { "# comment", "", "a=1", "no value", "b=two words" });
			Assert.Equal("two words", AppUtilities.ReadKeyValueFile(file)["b"]);
			Assert.Equal(2, AppUtilities.ReadKeyValueFile(file).Count);
			Assert.Throws<FileNotFoundException>(() => AppUtilities.ReadKeyValueFile(file + ".missing"));
			// The mappers' embedded string map holds only comments and a blank line.
			Assert.Empty(AppUtilities.ReadEmbeddedKeyValueFile("LEDMMapperObjects", "LEDMMapperObjects.LedmStringMap.properties"));
			AppUtilities.saveXMLTreeToAFile("<r/>", file);
			Assert.Equal("<r/>" + Environment.NewLine, new string(AppUtilities.readFileToBytes(file)));
			Assert.Null(AppUtilities.readFileToBytes(file + ".missing"));
		}

		/// <summary>
		/// The fixture stores the body of a request posted to a DevMgmt path in that file, so
		/// reading it back shows what postDataToURL sent.
		/// </summary>
		[Fact]
		public void AppUtilitiesPostsDataToAUrl()
		{
			using (PrinterFixture printer = new PrinterFixture())
			{
				Assert.True(AppUtilities.postDataToURL("http://127.0.0.1:" + printer.Port + "/DevMgmt/Posted.xml", "a=1&b=2"));
				Assert.Equal("a=1&b=2", File.ReadAllText(printer.DevMgmtFile("Posted.xml")));
			}
		}
		#endregion

		#region error log, error list, error manager
		/// <summary>
		/// Builds the path of a log file inside the app's folder under the common application data
		/// folder; the file name is the app name followed by the given name.
		/// </summary>
		static string LogFile(string name)
		{
			string app = (string)Preferences.GetValue("AppName");
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MellaDor", app, app + name);
		}

		/// <summary>
		/// Both files are deleted first so their contents come only from this test. The test
		/// expects the live log to write "Error Code:" with no space and the rotated store file to
		/// write it with a space. MaxSize is static and shared with the other tests, so it goes
		/// back to its large value in finally even when the write fails. None of these writes is
		/// expected to open a box.
		/// </summary>
		[Fact]
		public void ErrorLogFileWritesEntriesAndMovesAFullFileAside()
		{
			File.Delete(LogFile("ErrorLog.txt"));
			File.Delete(LogFile("ErrorLogStore.txt"));
			ErrorLogFile log = new ErrorLogFile("Log started");
			log.WriteLine("1001", "Reading {0} failed", "the key file");
			string text = File.ReadAllText(LogFile("ErrorLog.txt"));
			Assert.Contains("Log started", text);
			Assert.Contains("Error Code:1001" + Environment.NewLine + "Description: Reading the key file failed", text);

			ErrorLogFile.MaxSize = 1;
			try
			{
				log.WriteLine("1002", "Full");
			}
			finally
			{
				ErrorLogFile.MaxSize = 20000000;
			}
			Assert.False(File.Exists(LogFile("ErrorLog.txt")));
			Assert.Contains("Error Code: 1002", File.ReadAllText(LogFile("ErrorLogStore.txt")));
			ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer, "99", "After {0}", "rotation");
			Assert.Contains("Error Code:1099" + Environment.NewLine + "Description: After rotation", File.ReadAllText(LogFile("ErrorLog.txt")));
			Assert.Empty(boxes);
		}

		/// <summary>
		/// The log folder is replaced by a file so the log cannot create its file. Clearing the
		/// private static m_errorOutput makes the next ErrorLog act as the first of a run. Of the
		/// three calls, exactly one is expected to show a box, and none may throw.
		/// </summary>
		[Fact]
		public void ErrorLogThatCannotCreateItsFileStillTakesErrors()
		{
			// The first ErrorLog of a run, where a file stands in the way of the log folder.
			string folder = Path.GetDirectoryName(LogFile(""));
			Directory.Delete(folder, true);
			File.WriteAllText(folder, "");
			typeof(ErrorLog).GetField("m_errorOutput", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			try
			{
				new ErrorLog("Toolbox problem", "Something went wrong.", "It was logged.", "Toolbox", "System");
				ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer, "99", "Not {0}", "written");
				ErrorLog.WriteLine(IAssembly_Errors.HPAppTools_ErrorVer, "99", "Not written");
				Assert.Single(boxes);
			}
			finally
			{
				// The file is removed and a new ErrorLog is created, so later tests get a log that
				// can write again.
				File.Delete(folder);
				new ErrorLog("Toolbox problem", "Something went wrong.", "It was logged.", "Toolbox", "System");
			}
		}

		/// <summary>
		/// Each of the three calls shows one box. The codes logged are 1014 for ListView_Error, and
		/// 10904 and 10418 for the two ErrorManager errors. The message for error 904 names the
		/// model, and the log entry prefixes it with the model as well.
		/// </summary>
		[Fact]
		public void ErrorLogAndErrorManagerShowAndLogErrors()
		{
			ErrorType[] errors = new ErrorList().GetErrorListArray();
			Assert.Contains(errors, e => e.getErrorID() == 904 && e.getErrorText1Key() == "res_error_device_not_found");
			Assert.Contains(errors, e => e.getErrorID() == 403 && e.getErrorText2Key() == null);

			ErrorLog.WriteLine(IAssembly_Errors.HPAppTools_ErrorVer, IHPAppTools_ErrorConstants.ListView_Error, "List failed");
			ErrorManager.ShowAndLogError(904, Model);
			ErrorManager.ShowAndLogError(418, Model);
			Assert.Equal(3, boxes.Count);
			Assert.StartsWith("Toolbox problem|Something went wrong.\r\n\r\nIt was logged.\r\n\r\nSystem ", boxes[0]);
			Assert.EndsWith("Toolbox " + Preferences.GetValue("AppVersion") + "|picture|OK", boxes[0]);
			Assert.Equal("Printer Toolbox|The printer Sample Printer 2000 cannot be reached.\r\n\r\n" +
				"Check that the printer is turned on and connected to the network.|picture|OK", boxes[1]);
			Assert.Equal(OOVMessageBoxImageType.Error, images[1]);
			Assert.StartsWith("Printer Toolbox|The printer Sample Printer 2000 reported an error.", boxes[2]);
			string log = File.ReadAllText(LogFile("ErrorLog.txt"));
			Assert.Contains("Error Code: 1014" + Environment.NewLine + "Description: List failed", log);
			Assert.Contains("Error Code: 10904" + Environment.NewLine + "Description: Sample Printer 2000: The printer Sample Printer 2000 cannot be reached.", log);
			Assert.Contains("Error Code: 10418", log);
		}
		#endregion

		#region message box, button, mirroring
		/// <summary>
		/// The first four boxes are closed with the accept button, the last two with the cancel
		/// button, which on a Yes/No box answers No. The test expects Exclamation and WARNING both
		/// to be recorded as Warning, and a Show without an image type to record None and no
		/// picture.
		/// </summary>
		[Fact]
		public void OOVMessageBoxShowsTheButtonsAndImageAskedFor()
		{
			Assert.Equal(DialogResult.OK, OOVMessageBox.Show("T", "Done", OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Information));
			Assert.Equal(DialogResult.OK, OOVMessageBox.Show("T", "Sure?", OOVMessageBoxButtons.OKCancel, OOVMessageBoxImageType.Exclamation));
			Assert.Equal(DialogResult.Yes, OOVMessageBox.Show("T", "Keep?", OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.Question));
			Assert.Equal(DialogResult.OK, OOVMessageBox.Show("T", "Plain", OOVMessageBoxButtons.Ok));
			cancel = true;
			Assert.Equal(DialogResult.Cancel, OOVMessageBox.Show("T", "Sure?", OOVMessageBoxButtons.OkCancel, OOVMessageBoxImageType.NotAllowed));
			Assert.Equal(DialogResult.No, OOVMessageBox.Show("T", "Keep?", OOVMessageBoxButtons.YesNo, OOVMessageBoxImageType.WARNING));
			Assert.Equal(new[] { "T|Done|picture|OK", "T|Sure?|picture|Cancel,OK", "T|Keep?|picture|No,Yes", "T|Plain|none|OK",
				"T|Sure?|picture|Cancel,OK", "T|Keep?|picture|No,Yes" }, boxes);
			Assert.Equal(new[] { OOVMessageBoxImageType.Information, OOVMessageBoxImageType.Warning, OOVMessageBoxImageType.Question,
				OOVMessageBoxImageType.None, OOVMessageBoxImageType.NotAllowed, OOVMessageBoxImageType.Warning }, images.ToArray());
		}

		/// <summary>
		/// he-IL is a right-to-left culture, so the second box lays out its buttons mirrored. The
		/// thread's culture is restored in finally because it affects everything else that later
		/// runs on this thread.
		/// </summary>
		[Fact]
		public void OOVMessageBoxKeepsOkAndCancelInsideTheirPanelInEitherDirection()
		{
			CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			try
			{
				foreach (string name in new[] { "en-US", "he-IL" })
				{
					System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo(name);
					OOVMessageBox.Show("T", "Sure?", OOVMessageBoxButtons.OkCancel);
				}
			}
			finally
			{
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
			Assert.Equal(2, boxes.Count);
			Assert.Empty(buttonsOutside);
		}

		/// <summary>
		/// OnPaint and the mouse handlers are protected, so they are called by reflection. Each
		/// state is then read from pixel (2, 2) of the painted face: gray 102 normal, 51 under the
		/// mouse, and 204 with a No cursor while disabled. Both clicks go through OnClick, but only
		/// the first, made while enabled, raises Click.
		/// </summary>
		[Fact]
		public void OOVGrayBGButtonPaintsItsStateAndIgnoresClicksWhileDisabled()
		{
			using (OOVGrayBGButton button = new OOVGrayBGButton())
			using (Bitmap face = new Bitmap(86, 21))
			{
				int clicks = 0;
				button.Click += delegate { clicks++; };
				Func<string, int> paint = handler =>
				{
					if (handler != null)
					{
						typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
					}
					using (Graphics g = Graphics.FromImage(face))
					{
						typeof(Control).GetMethod("OnPaint", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { new PaintEventArgs(g, button.ClientRectangle) });
					}
					return Pixel(face, 2, 2);
				};
				Assert.Equal(Gray(102), paint(null));
				Assert.Equal(Gray(51), paint("OnMouseEnter"));
				Assert.Equal(Gray(102), paint("OnMouseLeave"));
				paint("OnClick");
				button.Enabled = false;
				Assert.Equal(Gray(204), paint("OnMouseEnter"));
				Assert.Equal(Cursors.No, button.Cursor);
				paint("OnClick");
				Assert.Equal(1, clicks);
			}
		}

		[Fact]
		public void RTLListViewAndToolBarMirrorWhenAsked()
		{
			// The bit in CreateParams.ExStyle that the test reads to see whether a control asks
			// for mirrored layout.
			const int LayoutRtl = 0x400000;
			// CreateParams is protected, so it is read through reflection each time it is checked.
			PropertyInfo createParams = typeof(Control).GetProperty("CreateParams", BindingFlags.NonPublic | BindingFlags.Instance);
			using (RTLListView list = new RTLListView())
			using (RTLToolBar toolBar = new RTLToolBar())
			{
				int changes = 0;
				list.RightToLeftChanged += delegate { changes++; };
				toolBar.RightToLeftChanged += delegate { changes++; };
				Assert.Equal(0, ((CreateParams)createParams.GetValue(list, null)).ExStyle & LayoutRtl);
				list.Mirrored = true;
				toolBar.Mirrored = true;
				// Mirrored is set three times in all, once on the list and twice on the tool bar,
				// and the test expects three RightToLeftChanged events in all.
				toolBar.Mirrored = true;
				Assert.Equal(LayoutRtl, ((CreateParams)createParams.GetValue(list, null)).ExStyle & LayoutRtl);
				Assert.Equal(LayoutRtl, ((CreateParams)createParams.GetValue(toolBar, null)).ExStyle & LayoutRtl);
				Assert.Equal(3, changes);

				list.Items.Add("entry");
				// Calling OnHandleDestroyed directly is expected to empty the list's items.
				typeof(Control).GetMethod("OnHandleDestroyed", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
				Assert.Empty(list.Items);
			}
		}
		#endregion

		#region printing
		/// <summary>
		/// Eighty rows do not fit on one page, so the first call returns false and asks for more
		/// pages with rowCount between 20 and 99. The second printer starts at that row and
		/// finishes the list. The row spacing is found from the first dark scan line of each inked
		/// run between y 120 and 179: tops[2] minus tops[1] must be at least the print font's line
		/// height.
		/// </summary>
		[Fact]
		public void ListViewPrinterDrawsTheListPageByPage()
		{
			using (ListView list = new ListView())
			using (PrintDocument document = new PrintDocument())
			using (Bitmap page = new Bitmap(850, 1200))
			using (Graphics g = Graphics.FromImage(page))
			{
				list.Columns.Add("Time", 200);
				list.Columns.Add("Event", 300);
				for (int i = 0; i < 80; i++)
				{
					list.Items.Add(new ListViewItem(new[] { "2024-03-01 12:" + i, "Event " + i }));
				}
				g.Clear(Color.White);
				PrintPageEventArgs e = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1100), new Rectangle(0, 0, 850, 1200), document.DefaultPageSettings);
				ListViewPrinter printer = new ListViewPrinter(list, document, 0, "Event Log", e, 100);
				Assert.False(printer.DrawListView());
				Assert.True(e.HasMorePages);
				Assert.InRange(printer.rowCount, 20, 99);
				Assert.Equal(Color.Gray.ToArgb(), Pixel(page, 5, 102));
				Assert.Contains(Enumerable.Range(0, 200).Select(x => Pixel(page, x, printer.currentPrinterLineLocation - 8)), c => Color.FromArgb(c).R < 128);
				// The rows lie at least a line of the 10-point print font apart: the text of each
				// row starts that far below the text of the row before it.
				int[] inked = Enumerable.Range(120, 60).Where(y => Enumerable.Range(0, 200).Any(x => Color.FromArgb(Pixel(page, x, y)).R < 128)).ToArray();
				int[] tops = inked.Where(y => !inked.Contains(y - 1)).ToArray();
				using (Font rowFont = new Font("Arial Unicode MS", 10))
				{
					Assert.InRange(tops[2] - tops[1], rowFont.GetHeight(g), 100);
				}

				// Each page gets new event arguments, so the HasMorePages checked below reflects
				// only the second page.
				e = new PrintPageEventArgs(g, e.MarginBounds, e.PageBounds, e.PageSettings);
				int portraitRows = printer.rowCount;
				printer = new ListViewPrinter(list, document, printer.rowCount, "Event Log", e, 100);
				Assert.True(printer.DrawListView());
				Assert.False(e.HasMorePages);

				// A landscape page, as chosen for the document, holds fewer rows.
				document.DefaultPageSettings.Landscape = true;
				e = new PrintPageEventArgs(g, e.MarginBounds, e.PageBounds, document.DefaultPageSettings);
				printer = new ListViewPrinter(list, document, 0, "Event Log", e, 100);
				Assert.False(printer.DrawListView());
				Assert.InRange(printer.rowCount, 1, portraitRows - 1);
			}
		}

		/// <summary>
		/// "Event" is passed as an ignored column. DrawDataGrid returns true while rows remain: the
		/// first page holds between 1 and 79 rows, and the second call reaches all 80.
		/// </summary>
		[Fact]
		public void DataGridPrinterDrawsHeaderAndRows()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Time");
			table.Columns.Add("Event");
			table.Columns.Add("Code");
			for (int i = 0; i < 80; i++)
			{
				table.Rows.Add("12:" + i, "Event " + i, i.ToString());
			}
			using (DataGrid grid = new DataGrid())
			using (PrintDocument document = new PrintDocument())
			using (Bitmap page = new Bitmap(850, 1200))
			using (Graphics g = Graphics.FromImage(page))
			{
				g.Clear(Color.White);
				grid.Location = new Point(100, 40);
				DataGridPrinter printer = new DataGridPrinter(grid, document, table, new System.Collections.ArrayList { "Event" });
				Assert.True(printer.DrawDataGrid(g));
				Assert.InRange(printer.RowCount, 1, 79);
				Assert.Equal(grid.HeaderBackColor.ToArgb(), Pixel(page, printer.PgWidth - 2, printer.MarginTop + 2));
				Func<int, int, int, bool> inked = (left, right, top) => Enumerable.Range(left, right - left).Any(x => Enumerable.Range(top, 15).Any(y => Color.FromArgb(Pixel(page, x, y)).R < 128));
				// The first row's text lies in that row, below the header, whatever the grid's Y;
				// the visible columns Time and Code share the page right of the grid's X, and the
				// ignored Event column is left out, so the Code column holds only its short code.
				int code = (printer.PgWidth + grid.Left) / 2;
				Assert.True(inked(grid.Left, code, printer.MarginTop + 20));
				Assert.True(inked(code, code + 20, printer.MarginTop + 20));
				Assert.False(inked(code + 20, printer.PgWidth, printer.MarginTop + 20));
				// No row is drawn past the bottom margin.
				Assert.False(inked(0, printer.PgWidth, printer.PgHeight - printer.MarginBottom + 1));
				// The page number goes up before the next call so the printer continues after the
				// rows it has already drawn.
				printer.PageNumber++;
				g.Clear(Color.White);
				Assert.False(printer.DrawDataGrid(g));
				Assert.Equal(80, printer.RowCount);
			}
		}

		[Fact]
		public void PrintHeaderDrawsLogoTitleAndSeparator()
		{
			using (PrintHeader header = new PrintHeader("Event Log"))
			using (Bitmap page = new Bitmap(850, 100))
			using (Graphics g = Graphics.FromImage(page))
			{
				// A red background shows which pixels the header paints itself. The checks are
				// white at (40, 30) where the logo is expected, a black separator at y 64, and
				// dark title text somewhere in x 96 to 295 at y 44.
				g.Clear(Color.Red);
				header.DrawHeader(g);
				Assert.Equal(Color.White.ToArgb(), Pixel(page, 40, 30));
				Assert.Equal(Color.Black.ToArgb(), Pixel(page, 400, 64));
				Assert.Contains(Enumerable.Range(96, 200).Select(x => Pixel(page, x, 44)), c => Color.FromArgb(c).R < 128);
			}
		}
		#endregion
	}
}
