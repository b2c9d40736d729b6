/*
 * Drives the Event Log and Password pages in a hidden host form against a local PrinterServer,
 * after the view is set up from the ModelName preference. Modal dialogs block the test thread, so
 * a 50 ms WinForms timer, whose ticks still run inside a dialog's message loop, answers them from
 * the answers queue. It records each dialog's message or type name in shown. Tests queue answers
 * before the action that opens dialogs, then check the recorded dialogs, the page state and what
 * the device accepts.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BeldaFen;
using Com.HP.App.AppConstants;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPTools;
using Com.HP.FrameworkUI;
using Com.HP.HPXML.DD.LEDMObjects;
using TMGDevelopment.Windows.Forms;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The Event Log and Password pages on a device set up as the start sets it up, against the
	/// stand-in printer. The dialogs they open are answered, in order, by the queued answers.
	/// </summary>
	public class PagesTests : IDisposable
	{
		PrinterFixture printer = new PrinterFixture();
		ViewProcessor viewProcessor;
		Form host = new Form();
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		/// <summary>
		/// Answers are used in order, one per dialog; an empty queue answers Cancel.
		/// </summary>
		Queue<Action<Form>> answers = new Queue<Action<Form>>();
		/// <summary>
		/// Holds the message text of each OOVMessageBox, or the type name of any other dialog, in
		/// the order they appeared.
		/// </summary>
		List<string> shown = new List<string>();

		public PagesTests()
		{
			new ErrorLog("PrinterToolbox", "", "", "", "");
			StringFactory strings = new StringFactory(IHWEPConstants_Fields.GlobalStringsPropertiesFile, CultureInfo.CurrentUICulture.Name);
			viewProcessor = new ViewProcessor(strings);
			// The pages find the view processor through this device entry.
			printer.Device["ViewProcessor"] = viewProcessor;
			viewProcessor.InitializeView((string)Preferences.GetValue("ModelName"));
			// WinForms timer ticks are dispatched by whichever message loop is running, including
			// a modal dialog's, so this timer can close dialogs that PerformClick or
			// RefreshSettings is blocked on.
			timer.Interval = 50;
			timer.Tick += AnswerDialog;
			timer.Start();
		}

		public void Dispose()
		{
			timer.Dispose();
			host.Dispose();
			printer.Dispose();
		}

		/// <summary>
		/// Notes the open modal dialog (an OOVMessageBox by its message, any other by its type) and
		/// answers it with the next queued answer, or Cancel when none is left.
		/// </summary>
		void AnswerDialog(object sender, EventArgs e)
		{
			foreach (Form form in Application.OpenForms)
			{
				// A form whose DialogResult is already set is closing, so it is skipped. That
				// keeps one dialog from being answered twice on consecutive ticks, and only one
				// dialog is answered per tick.
				if (form.Modal && form.Visible && form.DialogResult == DialogResult.None)
				{
					OOVMessageBox box = form as OOVMessageBox;
					shown.Add(box != null ? box.lblMessage.Text : form.GetType().Name);
					(answers.Count > 0 ? answers.Dequeue() : Answer(DialogResult.Cancel))(form);
					return;
				}
			}
		}

		static Action<Form> Answer(DialogResult result)
		{
			return form => form.DialogResult = result;
		}

		static Action<Form> Password(string password)
		{
			// Fills the password dialog and then confirms it; the cast fails if the dialog is some
			// other form.
			return form => { ((PasswordForm)form).Password = password; form.DialogResult = DialogResult.OK; };
		}

		string Text(string key)
		{
			return viewProcessor.StringFactory.GetString(key);
		}

		T Show<T>(T page) where T : Control
		{
			// All tests share one host form. PrintPrintsEachPage clears it between pages so only
			// one page is shown.
			host.Controls.Add(page);
			host.Show();
			return page;
		}

		static T Find<T>(Control page, string name) where T : Control
		{
			// Controls.Find searches child controls recursively; a missing name throws
			// IndexOutOfRangeException at [0].
			return (T)page.Controls.Find(name, true)[0];
		}

		void SetDevicePassword(string password)
		{
			// Changes the server's data file only, so the device then requires this password while
			// the manager keeps whatever password it had.
			File.WriteAllText(printer.DevMgmtFile("SecurityDyn.xml"), "<SecurityDyn><AdminPassword>" + password + "</AdminPassword></SecurityDyn>");
		}

		/// <summary>
		/// Whether the device answers a request made with that password.
		/// </summary>
		bool DeviceAccepts(string password)
		{
			// The manager's password is restored afterwards, so the check does not change what
			// later requests send.
			string held = printer.Manager.Password;
			printer.Manager.Password = password;
			bool accepted = printer.Manager.GetTreeObject(typeof(hpLedmEventLogDyn)) != null;
			printer.Manager.Password = held;
			return accepted;
		}

		void Apply(PasswordControl page, string password, string confirm)
		{
			Find<TextBox>(page, "txtBoxPassword").Text = password;
			Find<TextBox>(page, "txtBoxPasswordConfirm").Text = confirm;
			// PerformClick runs the Apply handler synchronously; any dialog it opens is answered
			// by the timer before this call returns.
			Find<Button>(page, "btnApply").PerformClick();
		}

		[Fact]
		public void EventLogPageShowsTheDeviceLog()
		{
			ErrorLogControl page = Show(new ErrorLogControl(printer.Device));
			TextBox log = Find<TextBox>(page, "textBox_ErrorLogData");
			Assert.Contains("Paper jam in tray 2", log.Text);
			Assert.True(log.Multiline && log.ReadOnly);
			Assert.Equal(ScrollBars.Vertical, log.ScrollBars);
			Assert.Equal("Event Log", Find<Label>(page, "label2").Text);
			Assert.Null(page.RetrieveError());

			File.WriteAllText(printer.DevMgmtFile("EventLogDyn.xml"), "<EventLogDyn />");
			page.RefreshSettings();
			// An empty log shows the localised "empty" string in the text box and opens no dialog.
			Assert.Equal(Text("res_Error_Log_empty"), log.Text);
			Assert.Empty(shown);
		}

		[Fact]
		public void EventLogPageOfAnOfflineDeviceShowsTheError()
		{
			printer.Printer.Stop();
			// Polls for up to 200 × 50 ms = 10 s until the manager notices the server is gone.
			for (int i = 0; i < 200 && printer.Manager.IsDeviceConnected; i++)
			{
				Thread.Sleep(50);
			}
			ErrorLogControl page = new ErrorLogControl(printer.Device);
			Assert.Equal("904", page.RetrieveError());
			page.RefreshSettings();
			// Refreshing an offline page is expected to show exactly one dialog.
			Assert.Single(shown);
		}

		[Fact]
		public void PasswordPageWritesThePassword()
		{
			PasswordControl page = Show(new PasswordControl(printer.Device));
			Assert.Equal('*', Find<TextBox>(page, "txtBoxPassword").PasswordChar);
			Assert.Equal('*', Find<TextBox>(page, "txtBoxPasswordConfirm").PasswordChar);
			// Apply's native window follows Enabled only through the base handler, which raises EnabledChanged.
			int enabledChanges = 0;
			Find<Button>(page, "btnApply").EnabledChanged += delegate { enabledChanges++; };
			Apply(page, "secret", "secret");
			// Two changes are expected: typing enables Apply and a successful apply disables it
			// again.
			Assert.Equal(2, enabledChanges);
			Assert.Empty(shown);
			Assert.Equal("secret", printer.Manager.Password);
			// After the write, the device rejects a request with no password and accepts the new
			// one.
			Assert.False(DeviceAccepts(null));
			Assert.True(DeviceAccepts("secret"));
			Assert.False(Find<Button>(page, "btnApply").Enabled);
		}

		[Fact]
		public void PasswordPageRefusesMismatchedAndNonAsciiText()
		{
			string security = File.ReadAllText(printer.DevMgmtFile("SecurityDyn.xml"));
			PasswordControl page = Show(new PasswordControl(printer.Device));
			Apply(page, "secret", "secreT");
			// The mismatch and the non-ASCII entry each show their own message, and neither write
			// reaches the data file.
			Apply(page, "s\u00e9cret", "s\u00e9cret");
			Assert.Equal(new[] { Text("res_pw_entry_err_descr"), Text("res_invalid_pw_entry") }, shown);
			Assert.Equal(security, File.ReadAllText(printer.DevMgmtFile("SecurityDyn.xml")));
		}

		[Fact]
		public void PasswordPageClearsThePasswordOnlyWhenConfirmed()
		{
			SetDevicePassword("secret");
			printer.Manager.Password = "secret";
			PasswordControl page = Show(new PasswordControl(printer.Device));
			// Clearing the password asks for confirmation. Cancel leaves the device password in
			// place, and OK clears it, so a request with no password then succeeds.
			answers.Enqueue(Answer(DialogResult.Cancel));
			Apply(page, "", "");
			Assert.False(DeviceAccepts(null));
			Assert.False(Find<Button>(page, "btnApply").Enabled);

			answers.Enqueue(Answer(DialogResult.OK));
			Apply(page, "", "");
			Assert.Equal(new[] { Text("res_ok_to_clear_pw"), Text("res_ok_to_clear_pw") }, shown);
			Assert.True(DeviceAccepts(null));
		}

		[Fact]
		public void PasswordPageAsksForTheDevicePasswordUntilAcceptedOrCancelled()
		{
			SetDevicePassword("old");
			PasswordControl page = Show(new PasswordControl(printer.Device));
			// Cancelling the device password prompt stops the apply, and the old password still
			// works.
			answers.Enqueue(Answer(DialogResult.Cancel));
			Apply(page, "new", "new");
			Assert.Equal(new[] { "PasswordForm" }, shown);
			Assert.True(DeviceAccepts("old"));

			// Trace: the wrong password is refused, so the invalid-password message is answered OK
			// and the prompt appears again, where the right one lets the write through. That gives
			// four dialogs, and the manager keeps the new password.
			answers.Enqueue(Password("wrong"));
			answers.Enqueue(Answer(DialogResult.OK));
			answers.Enqueue(Password("old"));
			Apply(page, "new", "new");
			Assert.Equal(new[] { "PasswordForm", "PasswordForm", Text("res_invalid_pw_entry"), "PasswordForm" }, shown);
			Assert.Equal("new", printer.Manager.Password);
			Assert.False(DeviceAccepts("old"));
			Assert.True(DeviceAccepts("new"));
		}

		[Fact]
		public void PasswordPageAsksBeforeLeavingUnappliedText()
		{
			PasswordControl page = Show(new PasswordControl(printer.Device));
			// With both boxes empty there is nothing unapplied, so the page lets the user leave
			// without asking.
			Assert.True(page.SwitchToNextPage());
			Find<TextBox>(page, "txtBoxPassword").Text = "a";
			Find<TextBox>(page, "txtBoxPasswordConfirm").Text = "a";
			answers.Enqueue(Answer(DialogResult.Cancel));
			Assert.False(page.SwitchToNextPage());
			answers.Enqueue(Answer(DialogResult.OK));
			Assert.True(page.SwitchToNextPage());
			Assert.Equal(new[] { Text("res_page_changes_not_saved"), Text("res_page_changes_not_saved") }, shown);

			// In the main window, Cancel keeps the page and its row selected, and asks once.
			using (MainForm form = new MainForm(printer.Device))
			{
				form.Show();
				// Item 1 is the Password page and item 0 the Event Log page.
				form.PageList.Items[1].Selected = true;
				page = (PasswordControl)form.CurrentPage;
				Find<TextBox>(page, "txtBoxPassword").Text = "a";
				Find<TextBox>(page, "txtBoxPasswordConfirm").Text = "a";
				answers.Enqueue(Answer(DialogResult.Cancel));
				// Cancelling the unsaved-changes prompt sets the selection back to the Password
				// row, keeps the same page instance and its text, and adds only one dialog.
				form.PageList.Items[0].Selected = true;
				Assert.True(form.PageList.Items[1].Selected && !form.PageList.Items[0].Selected);
				Assert.Same(page, form.CurrentPage);
				Assert.Equal("a", Find<TextBox>(page, "txtBoxPassword").Text);
				Assert.Equal(3, shown.Count);
				answers.Enqueue(Answer(DialogResult.OK));
				form.PageList.Items[0].Selected = true;
				Assert.IsType<ErrorLogControl>(form.CurrentPage);
				Assert.Equal(4, shown.Count);
			}
		}

		[Fact]
		public void SettingsByModelLooksUpTheModelsValue()
		{
			string file = Path.Combine(printer.DataDir, "SettingsByModel.xml");
			// The second model name contains an apostrophe, to check that such names are still
			// found.
			File.WriteAllText(file, "<SettingsByModel><Model name=\"M40\"><Tray>2</Tray></Model><Model name=\"M'40\"><Tray>3</Tray></Model></SettingsByModel>");
			string value = "none";
			// An unknown model, or a file that does not exist, returns false and leaves value
			// untouched.
			Assert.False(new SettingsByModel(file).lookup("M41", "Tray", ref value));
			Assert.False(new SettingsByModel(file + ".missing").lookup("M40", "Tray", ref value));
			Assert.Equal("none", value);
			Assert.True(new SettingsByModel(file).lookup("M40", "Tray", ref value));
			Assert.Equal("2", value);
			Assert.True(new SettingsByModel(file).lookup("M'40", "Tray", ref value));
			Assert.Equal("3", value);
		}

		[Fact]
		public void PrintPrintsEachPage()
		{
			foreach (IPrintablePage page in new IPrintablePage[] { new ErrorLogControl(printer.Device), new PasswordControl(printer.Device) })
			{
				host.Controls.Clear();
				Show((Control)page);
				// The print form is a private field, so it is read by reflection in order to count
				// PrintPage events.
				PrintForm printForm = (PrintForm)page.GetType().GetField("printForm", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
				int pages = 0;
				printForm.PrintPage += delegate (object sender, PrintPageEventArgs e) { pages++; };
				// Each page's print dialog is answered OK, so two pages give two recorded dialogs.
				answers.Enqueue(Answer(DialogResult.OK));
				page.PrintPage();
				Assert.Equal(1, pages);
				Assert.IsType<PrintHeader>(printForm.HeaderContainer);
			}
			Assert.Equal(2, shown.Count);
		}
	}
}
