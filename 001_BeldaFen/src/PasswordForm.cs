/*
 * Builds a fixed-size modal dialog with a masked text box and two buttons, then relabels it with
 * strings from the device's string factory. InitializeComponent creates and places the controls
 * and gives each button its DialogResult. The constructor then fills in the localized texts. The
 * caller reads Password once the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPAppTools;

namespace BeldaFen
{
    /// <summary>
    /// Asks for the device's password after the device refused a request (401). ShowDialog
    /// returns OK with the entered text in Password, or Cancel.
    /// </summary>
    public class PasswordForm : BasePasswordForm
    {
        public PasswordForm(ClientDevice device)
        {
            // Must come first: it creates the label and buttons that the lines below relabel, and
            // until then they are still null.
            InitializeComponent();

            // The device must hold a ViewProcessor under this key; a missing one gives null, and
            // reading StringFactory from it throws. A key missing from the properties file shows
            // up as the key text itself.
            StringFactory resourceMgr = ((ViewProcessor)device["ViewProcessor"]).StringFactory;
            this.Text = resourceMgr.GetString("res_HPToolboxFX");
            this.AccessibleName = this.Text;
            lblPassword.Text = resourceMgr.GetString("res_pw_entry");
            lblPassword.AccessibleName = resourceMgr.GetString("res_508_pw_entry");
            btnOk.Text = resourceMgr.GetString("res_OK");
            btnOk.AccessibleName = resourceMgr.GetString("res_508_OK");
            btnCancel.Text = resourceMgr.GetString("res_Cancel");
            btnCancel.AccessibleName = resourceMgr.GetString("res_508_Cancel");
        }

        /// <summary>
        /// The text of the password box.
        /// </summary>
        public string Password
        {
            get { return txtBoxPassword.Text; }
            set { txtBoxPassword.Text = value; }
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private Panel mainPanel;
        private Label lblPassword;
        private TextBox txtBoxPassword;
        private OOVGrayBGButton btnOk;
        private OOVGrayBGButton btnCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// AcceptButton and CancelButton let Enter and Escape press OK and Cancel, and each
        /// button's DialogResult closes the dialog with that result.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainPanel = new Panel();
            this.lblPassword = new Label();
            this.txtBoxPassword = new TextBox();
            this.btnOk = new OOVGrayBGButton();
            this.btnCancel = new OOVGrayBGButton();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = Color.White;
            this.mainPanel.Controls.Add(this.lblPassword);
            this.mainPanel.Controls.Add(this.txtBoxPassword);
            this.mainPanel.Controls.Add(this.btnOk);
            this.mainPanel.Controls.Add(this.btnCancel);
            this.mainPanel.Dock = DockStyle.Fill;
            this.mainPanel.Name = "mainPanel";
            // 
            // lblPassword
            // 
            this.lblPassword.AccessibleRole = AccessibleRole.StaticText;
            this.lblPassword.Location = new Point(16, 16);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(288, 20);
            this.lblPassword.TabIndex = 0;
            // 
            // txtBoxPassword
            // 
            this.txtBoxPassword.AccessibleRole = AccessibleRole.Text;
            this.txtBoxPassword.Location = new Point(16, 40);
            this.txtBoxPassword.Name = "txtBoxPassword";
            this.txtBoxPassword.PasswordChar = '*';
            this.txtBoxPassword.Size = new Size(288, 20);
            this.txtBoxPassword.TabIndex = 1;
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = AccessibleRole.PushButton;
            this.btnOk.BackColor = Color.White;
            this.btnOk.Cursor = Cursors.Hand;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.FlatStyle = FlatStyle.Flat;
            this.btnOk.ForeColor = Color.White;
            this.btnOk.Location = new Point(122, 76);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(86, 21);
            this.btnOk.TabIndex = 2;
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.BackColor = Color.White;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(218, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(86, 21);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // PasswordForm
            // 
            this.AcceptButton = this.btnOk;
            this.AccessibleRole = AccessibleRole.Dialog;
            this.BackColor = Color.FromArgb(204, 204, 204);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 112);
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
