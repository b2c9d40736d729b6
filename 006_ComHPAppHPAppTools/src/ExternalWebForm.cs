using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Shows a URL either in an embedded WebBrowser or, if requested, in the system's default
	/// browser.
	/// </summary>
	public class ExternalWebForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.WebBrowser _WebBrowser;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		protected string _targetURL;
		protected string _title = null;
		protected bool _useStandardBrowser = false;

		public ExternalWebForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Text = "HP Printer Status and Alerts - Browsing the Web";
			_targetURL = "www.hp.com";
			_useStandardBrowser = false;
		}

		public ExternalWebForm(string URL, string pageTitle)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Text = pageTitle;
			_targetURL = URL;
			_useStandardBrowser = false;
		}

		public ExternalWebForm(string URL, string pageTitle, bool useStandardBrowser)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			Text = pageTitle;
			_targetURL = URL;
			_useStandardBrowser = useStandardBrowser;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Hides Form.Show with new instead of overriding it, so a call through a Form reference
		/// skips the browser choice.
		/// </summary>
		public new void Show()
		{
			// A '/' separator identifies a Unix-like system.
			if( _useStandardBrowser && System.IO.Path.DirectorySeparatorChar == '/' )
			{
				// Mono cannot open a file or URL by itself: xdg-open hands it to the user's browser.
				Process.Start( "xdg-open", "\"" + _targetURL.Replace( '\\', '/' ) + "\"" );
			}
			else if( _useStandardBrowser )
			{
				// Starting a URL directly relies on shell execution, the default on .NET
				// Framework. With either browser option the form itself is never shown.
				Process.Start( _targetURL );
			}
			else
			{
				_WebBrowser.Navigate( _targetURL );
				base.Show();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExternalWebForm));
			this._WebBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// _WebBrowser
			// 
			this._WebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
			this._WebBrowser.Location = new System.Drawing.Point(0, 0);
			this._WebBrowser.Size = new System.Drawing.Size(792, 566);
			this._WebBrowser.TabIndex = 0;
			// 
			// ExternalWebForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(792, 566);
			this.Controls.Add(this._WebBrowser);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ExternalWebForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ExternalWebForm";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
