/*
 * Runs the program's own start-up path, Program.CreateDevice, against a PrinterServer on the port
 * named by the DeviceURL preference. It checks the main window's pages, the offline message and
 * the supplies ordering flow. The browser is replaced by an xdg-open script on PATH that writes
 * the requested URL to a file. A 50 ms timer answers message boxes with OK and password prompts
 * with the password field, or with Cancel when that field is null.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BeldaFen;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPTools;
using Com.HP.FrameworkUI;
using Com.HP.HPXML;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Tests
{
	public class StartTests : IDisposable
	{
		/// <summary>
		/// The port comes from the DeviceURL preference, so a device built by Program.CreateDevice
		/// reaches this server.
		/// </summary>
		readonly PrinterFixture printer = new PrinterFixture(new Uri((string)Preferences.GetValue("DeviceURL")).Port);
		readonly Timer timer = new Timer();
		readonly string opened = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		string messages = "";
		/// <summary>
		/// Null until a test sets it, so the password prompt is cancelled by default.
		/// </summary>
		string password;

		public StartTests()
		{
			// The browser: an xdg-open on PATH that notes what it was asked to open.
			Directory.CreateDirectory(opened);
			// The script writes its first argument, the page to open, into the url file in this
			// directory.
			File.WriteAllText(Path.Combine(opened, "xdg-open"), "#!/bin/sh\necho \"$1\" > " + opened + "/url\n");
			System.Diagnostics.Process.Start("chmod", "+x " + opened + "/xdg-open").WaitForExit();
			// Prepending the directory makes this script the xdg-open found first on PATH.
			Environment.SetEnvironmentVariable("PATH", opened + ":" + Environment.GetEnvironmentVariable("PATH"));
			timer.Interval = 50;
			timer.Tick += CloseDialogs;
			timer.Start();
		}

		public void Dispose()
		{
			timer.Dispose();
			printer.Dispose();
		}

		void CloseDialogs(object sender, EventArgs e)
		{
			// Answers every visible message box and password prompt on each tick; the message
			// texts collect in messages for later assertions.
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray())
			{
				if (form is OOVMessageBox)
				{
					messages += ((OOVMessageBox)form).lblMessage.Text + "\n";
					form.DialogResult = DialogResult.OK;
				}
				else if (form is PasswordForm)
				{
					((PasswordForm)form).Password = password;
					form.DialogResult = password == null ? DialogResult.Cancel : DialogResult.OK;
				}
			}
		}

		[Fact]
		public void StartOpensTheMainWindowWithTheModelsPages()
		{
			ClientDevice device = Program.CreateDevice();
			Assert.IsType<LedmXmlObjectManager>(device["XmlObjectManager"]);
			using (MainForm form = new MainForm(device))
			{
				form.Show();
				Assert.Equal(new[] { "Event Log", "Password" }, form.PageList.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
				form.PageList.Items[0].Selected = true;
				Assert.IsType<ErrorLogControl>(form.CurrentPage);
				form.PageList.Items[1].Selected = true;
				Assert.IsType<PasswordControl>(form.CurrentPage);

				printer.Printer.Stop();
				// Polls for up to 100 × 100 ms = 10 s until the manager sees the device as
				// disconnected.
				for (int i = 0; i < 100 && ((XmlObjectManager)device["XmlObjectManager"]).IsDeviceConnected; i++)
				{
					Thread.Sleep(100);
				}
				// Showing a page while offline should raise the "cannot be reached" message, which
				// the timer records.
				form.ShowPage((PageType)form.PageList.Items[0].Tag);
				Assert.Contains("The printer Sample Printer 2000 cannot be reached.", messages);
				// A fresh server is started on the same port and data before the form is disposed.
				printer.Printer = new Printer.PrinterServer(printer.Port, printer.DataDir);
				printer.Printer.Start();
			}
		}

		[Fact]
		public void OrderSuppliesWritesThePrivacyPageAndOpensIt()
		{
			File.WriteAllText(printer.DevMgmtFile("SecurityDyn.xml"), "<SecurityDyn><AdminPassword>pw</AdminPassword></SecurityDyn>");
			password = "pw";
			ClientDevice device = Program.CreateDevice();
			new SuppliesOrderingWebForm(device, null).Show();
			// The password given at the prompt is expected to end up on the manager.
			Assert.Equal("pw", ((XmlObjectManager)device["XmlObjectManager"]).Password);

			string page = OpenedPage();
			string html = File.ReadAllText(page);
			Assert.Contains("<title>Order Supplies</title>", html);
			Assert.Contains("dir=\"ltr\"", html);
			Assert.Contains("PrivacyPage_ltr.png", html);
			// The page embeds the request XML HTML-escaped, including the referrer element.
			Assert.Contains("&lt;ss:Referrer type=&quot;x-referrer-path&quot;&gt;StatusAlerts_1.0&lt;/ss:Referrer&gt;", html);
			Assert.Contains("GloballyUniqueDeviceModelID", html);
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(page), "PrivacyPage.css")));
			Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(page), "PrivacyPage_ltr.png")));

			// A view without a SuppliesOrdering page opens the page too.
			string configuration = Path.Combine((string)Preferences.GetValue("DefaultsDirectory"), "UIConfiguration", "No Supplies.xml");
			// A temporary view definition with no pages, removed again after the view is
			// initialised.
			File.WriteAllText(configuration, "<UIConfiguration />");
			((ViewProcessor)device["ViewProcessor"]).InitializeView("No Supplies");
			File.Delete(configuration);
			// The old url file is deleted so OpenedPage waits for the second call's write rather
			// than returning the first page.
			File.Delete(Path.Combine(opened, "url"));
			new SuppliesOrderingWebForm(device, null).Show();
			Assert.Equal(page, OpenedPage());
		}

		/// <summary>
		/// The page the browser was asked to open.
		/// </summary>
		string OpenedPage()
		{
			// Polls for up to 100 × 50 ms = 5 s for the script to write the url file.
			for (int i = 0; i < 100 && !File.Exists(Path.Combine(opened, "url")); i++)
			{
				Thread.Sleep(50);
			}
			return File.ReadAllText(Path.Combine(opened, "url")).Trim();
		}

		[Fact]
		public void OrderSuppliesStopsWhenThePasswordIsCancelled()
		{
			File.WriteAllText(printer.DevMgmtFile("SecurityDyn.xml"), "<SecurityDyn><AdminPassword>pw</AdminPassword></SecurityDyn>");
			new SuppliesOrderingWebForm(Program.CreateDevice(), null).Show();
			// With password null the prompt is cancelled, so no page should be opened within half
			// a second.
			Thread.Sleep(500);
			Assert.False(File.Exists(Path.Combine(opened, "url")));
		}
	}
}
