/*
 * Lets the user set a new device password through two text boxes that start out holding an
 * asterisk placeholder. Apply is enabled only after both boxes have changed; the TextChanged and
 * Enter handlers track this through two shared flags, and ResetFlags clears them. Apply validates
 * the entries, writes them through a fresh settable mapper, and on a "401" response keeps asking
 * for the current device password and retrying. Assigning Text programmatically raises
 * TextChanged, so every RefreshSettings and every placeholder assignment is followed by ResetFlags
 * to keep Apply disabled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPAppTools;
using TMGDevelopment.Windows.Forms;
using Com.HP.HPXML;
using Com.HP.HPXML.Mapper;
using Com.HP.App.HPTools.HPDebug;

namespace BeldaFen
{
    public class PasswordControl : UserControl, IRefreshable, IPrintablePage, IPageSwitch, IDeviceError
    {
        public PasswordControl()
        {
            InitializeComponent();
        }

        private ClientDevice _theDevice = null;
        private String _error = null;
        
        // Local Strings Resource Manager
        private StringFactory _resourceMgr; 
        /// <summary>
        /// Set by the TextChanged handlers and cleared only by ResetFlags. While false, focusing
        /// the box wipes the placeholder; once true, typed text survives later focus changes.
        /// </summary>
        private bool _passwordChanged; 
        private bool _passwordConfirmChanged;
        /// <summary>
        /// The mask shown in both boxes while nothing has been entered; RefreshSettings restores it
        /// after each apply attempt.
        /// </summary>
        private string _defaultPasswordStr = "**********"; 

        public PasswordControl(ClientDevice device)
            : this()
        {
            _theDevice = device;

            ViewProcessor viewProcessor = (ViewProcessor)(_theDevice["ViewProcessor"]);
            _resourceMgr = viewProcessor.StringFactory;
            // Labels and the Apply button get their localized text before the boxes are filled.
            WriteStrings(_resourceMgr);
            // initialize the password entry controls
            txtBoxPassword.Text = _defaultPasswordStr;
            txtBoxPasswordConfirm.Text = _defaultPasswordStr;
            // Must come after the two Text assignments, since those raise TextChanged and would
            // otherwise mark both boxes changed and enable Apply.
            ResetFlags();
        }

        /// <summary>
        /// Loads local strings to UI elements from resource manager
        /// </summary>
        /// <param name="resourceMgr"></param>
        private void WriteStrings(StringFactory resourceMgr)
        {
            lblConfirmPass.Text = resourceMgr.GetString("res_enter_pw_conf");
            lblConfirmPass.AccessibleName = resourceMgr.GetString("res_508enter_pw_conf");
            
            lblPassword.Text = resourceMgr.GetString("res_pw_entry");
            lblPassword.AccessibleName = resourceMgr.GetString("res_508_pw_entry");
            lblPasswordDesc.Text = resourceMgr.GetString("res_pw_desc2");
            lblPasswordDesc.AccessibleName = resourceMgr.GetString("res_pw_desc2");
            btnApply.Text = resourceMgr.GetString("res_Button_Apply");
            btnApply.AccessibleName = resourceMgr.GetString("res_508_Button_Apply");
        }

        /// <summary>
        /// Returns the page to its unedited state: neither box counts as changed and Apply is
        /// disabled.
        /// </summary>
        private void ResetFlags()
        {
            _passwordConfirmChanged = false;
            _passwordChanged = false;
            btnApply.Enabled = false;
            btnApply.Focus();
        }

        /// <summary>
        /// Example: the user focuses the password box, Enter clears the placeholder, and that Clear
        /// raises this handler, so _passwordChanged becomes true. Apply stays disabled until the
        /// confirm box also changes.
        /// </summary>
        private void txtBoxPassword_TextChanged(object sender, EventArgs e)
        {
            _passwordChanged = true;
            if (_passwordConfirmChanged == true)
            {
                btnApply.Enabled = true;
            }
        }

        private void txtBoxPasswordConfirm_TextChanged(object sender, EventArgs e)
        {
            _passwordConfirmChanged = true;
            if (_passwordChanged == true)
            {
                btnApply.Enabled = true;
            }
        }

        private void txtBoxPassword_Enter(object sender, EventArgs e)
        {
            // Clears only the untouched placeholder, so the user never types after the asterisks.
            if (_passwordChanged == false) txtBoxPassword.Clear();
        }

        private void txtBoxPasswordConfirm_Enter(object sender, EventArgs e)
        {
            if (_passwordConfirmChanged == false) txtBoxPasswordConfirm.Clear();
        }
        /// <summary>
        /// This method will validate and call the appropriate functions to update the password of the device
        /// The function checks if the device is ready and then retrieves a new settable UIElementMapper for the password.
        /// Then performs validations on the passwords entered
        /// Then the settings are written to the device by calling the mapper's WriteSettings()
        /// Prompts the password if password has already been set
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Cleared at the start of each apply attempt.
            _error = null;
            XmlObjectManager xmlObjectManager = (XmlObjectManager)_theDevice["XmlObjectManager"];

            if (xmlObjectManager.IsDeviceConnected)
            {
                try
                {
                    // A new settable mapper is requested on every click, so each attempt writes
                    // only its own value.
                    PasswordPageElementMapper ucPasswordPageElementMapper = (PasswordPageElementMapper)xmlObjectManager.GetNewSettableUiElementMapper("PasswordPageElementMapper");

                    // if both the password control change and confirm controls are empty, prompt user that they will clear existing password if they proceed. if user cancels, bail out.
                    if (txtBoxPassword.Text.Equals(string.Empty) && txtBoxPasswordConfirm.Text.Equals(string.Empty))
                    {
                        OOVMessageBoxButtons okCancel = OOVMessageBoxButtons.OKCancel;
                        string okToClearEmptyPasswordStr = _resourceMgr.GetString("res_ok_to_clear_pw");
                        DialogResult zeroLengthPwResult = OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), okToClearEmptyPasswordStr, okCancel, OOVMessageBoxImageType.Exclamation);
                        if (zeroLengthPwResult == DialogResult.Cancel)
                        {
                            RefreshSettings();
                            ResetFlags();
                            return;
                        }
                    }

                    // make sure the passwords match
                    if (!txtBoxPassword.Text.Equals(txtBoxPasswordConfirm.Text))
                    {
                        OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), _resourceMgr.GetString("res_pw_entry_err_descr"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                        RefreshSettings();
                        ResetFlags();
                    }
                    else
                    {
                        // check for presence of disallowed non-ASCII characters
                        if (AppUtilities.DoesStringContainNonAsciiChars(txtBoxPassword.Text))
                        {
                            OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), _resourceMgr.GetString("res_invalid_pw_entry"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                            RefreshSettings();
                            ResetFlags();
                            return;
                        }

                        // write the password element mapper's password string value to the printer via the XmlObjectManager
                        ucPasswordPageElementMapper.Password = txtBoxPassword.Text;
                        // The write is followed by a check of the manager's CurrentResponseCode,
                        // which the loop and checkForError use to decide the outcome.
                        ucPasswordPageElementMapper.WriteSettings(XmlObjectManager.SetType.SINGLE_SETTING);

                        bool doWeProceed = true;

                        // A "401" response means the device wants its current password. Each pass
                        // shows PasswordForm prefilled with the manager's stored password; on OK
                        // it stores the entered value and retries the write. Leaving the loop with
                        // a null code counts as success, and a code other than "401" is reported
                        // by checkForError below.
                        while ((xmlObjectManager.CurrentResponseCode != null) && xmlObjectManager.CurrentResponseCode.Equals("401"))
                        {
                            // prompt for password
                            using (PasswordForm passwordForm = new PasswordForm(_theDevice))
                            {
                                passwordForm.Password = xmlObjectManager.Password;
                                if (passwordForm.ShowDialog() == DialogResult.OK)
                                {
                                    xmlObjectManager.Password = passwordForm.Password;
                                    ucPasswordPageElementMapper.WriteSettings(XmlObjectManager.SetType.SINGLE_SETTING);
                                }
                                else
                                {
                                    // On cancel the boxes and flags are left unchanged, so Apply
                                    // stays enabled and the entries remain.
                                    doWeProceed = false;
                                    break;
                                }
                            }


                            // the xmlObjectManager.CurrentResponseCode can be nulled by any number
                            // of attempted reads from the printer, e.g. ConsumablesInfo/ProductUsage
                            // polling in SSD, polling in the toolbox, etc.
                            if (xmlObjectManager.CurrentResponseCode == null)
                            {
                                break;
                            }

                            // A retry that is still rejected shows an invalid-password message,
                            // and the loop prompts again.
                            if (xmlObjectManager.CurrentResponseCode.Equals("401"))
                            {
                                OOVMessageBox.Show(_resourceMgr.GetString("res_HPToolboxFX"), _resourceMgr.GetString("res_invalid_pw_entry"), OOVMessageBoxButtons.OK, OOVMessageBoxImageType.Error);
                            }
                        }

                        // Runs only when the user did not cancel and the final code is null or
                        // empty. A non-empty code is reported by ErrorManager and leaves the
                        // entries as they are.
                        if (doWeProceed && checkForError(xmlObjectManager.CurrentResponseCode, _theDevice.ModelName, _resourceMgr.GetString("res_pos_network_security_title")))
                        {
                            // update the xmlObjectManager's password property to reflect the user's valid password update
                            xmlObjectManager.Password = txtBoxPassword.Text;
                            RefreshSettings();
                            ResetFlags();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the mapper, the write, or int.Parse on a non-numeric
                    // response code are logged at level 2 and swallowed.
                    DebugOutput.WriteLine("PasswordControl.btnApply_Click: Exception occurred: {0}", 2, ex.Message);
                }
            }
            else
            {
                // On a disconnected device nothing is written and the entries stay as typed; only
                // the response code is reported.
                checkForError(xmlObjectManager.CurrentResponseCode, _theDevice.ModelName, _resourceMgr.GetString("res_pos_network_security_title"));
            }
            
        }

        /// <summary>
        /// Null or empty counts as success. Any other code is parsed as an integer and shown and
        /// logged by ErrorManager, and a non-numeric code throws.
        /// </summary>
        private bool checkForError(String error, String modelName, String successMessage)
        {
            if (error != null && !error.Equals(String.Empty))
            {
                ErrorManager.ShowAndLogError(int.Parse(error), modelName);
                return false;
            }
            return true;
        }

        #region IPrintablePage Members

        /// <summary>
        /// This method will output pop-up the print dialog. The user can print,cancel. 
        /// The print will have an image of the control with a print header
        /// </summary>
        public void PrintPage()
        {
            PrintPasswordControl();
        }

        private void PrintPasswordControl()
        {
            // Nothing is printed unless the user confirms the print dialog.
            if (printDialog.ShowDialog() == DialogResult.OK)
            {

                // StandardPrintController suppresses the default per-page status dialog during
                // printing.
                printForm.PrintController = new System.Drawing.Printing.StandardPrintController();

                // ... create a new header, based on your localized strings
                printForm.HeaderContainer = new PrintHeader(_resourceMgr.GetString("res_password"));

                // ... setup the printing settings
                printForm.PrinterSettings = printDialog.PrinterSettings;

                try
                {
                    printForm.Print();
                }
                catch (Exception eX)
                {
                    // Print failures are logged at level 3 and not shown to the user.
                    DebugOutput.WriteLine("PasswordControl.PrintPasswordControl(): {0}", 0x3, eX.Message);
                }
            }
        }

        #endregion

        #region IRefreshable Members

        /// <summary>
        /// This method reloads the page if any changes has been made elsewhere.
        /// </summary>
        public void RefreshSettings()
        {
            // show default
            txtBoxPassword.Text = _defaultPasswordStr;
            txtBoxPasswordConfirm.Text = _defaultPasswordStr;
        }

        #endregion

        #region IPageSwitch Members

        public bool SwitchToNextPage()
        {
            // An enabled Apply button is the only marker of unsaved edits. Choosing OK leaves the
            // page and discards them; choosing Cancel stays on the page.
            if (btnApply.Enabled)
            {
                DialogResult result = OOVMessageBox.Show(_resourceMgr.GetString("res_HP_ToolboxFX"), _resourceMgr.GetString("res_page_changes_not_saved"), OOVMessageBoxButtons.OKCancel, OOVMessageBoxImageType.Question);
                if (result == DialogResult.Cancel)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region IDeviceError Members

        public String RetrieveError()
        {
            return _error;
        }

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private PrintDialog printDialog;
        private PrintForm printForm;
        private TextBox txtBoxPasswordConfirm;
        private TextBox txtBoxPassword;
        private Label lblConfirmPass;
        private Label lblPassword;
        private Label lblPasswordDesc;
        private OOVGrayBGButton btnApply;
        private TableLayoutPanel tblPanel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a table with the description spanning three columns in row 0, the password in
        /// row 1, the confirmation in row 2 and Apply at column 2 in row 3. It also wires the
        /// Enter, TextChanged and Click handlers that drive the flags.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordControl));
            this.tblPanel = new TableLayoutPanel();
            this.lblConfirmPass = new Label();
            this.txtBoxPasswordConfirm = new TextBox();
            this.txtBoxPassword = new TextBox();
            this.lblPassword = new Label();
            this.lblPasswordDesc = new Label();
            this.btnApply = new OOVGrayBGButton();
            this.printDialog = new PrintDialog();
            this.printForm = new PrintForm(this.components);
            this.tblPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblPanel
            // 
            resources.ApplyResources(this.tblPanel, "tblPanel");
            this.tblPanel.BackColor = Color.White;
            this.tblPanel.Controls.Add(this.lblConfirmPass, 0, 2);
            this.tblPanel.Controls.Add(this.txtBoxPasswordConfirm, 1, 2);
            this.tblPanel.Controls.Add(this.txtBoxPassword, 1, 1);
            this.tblPanel.Controls.Add(this.lblPassword, 0, 1);
            this.tblPanel.Controls.Add(this.lblPasswordDesc, 0, 0);
            this.tblPanel.Controls.Add(this.btnApply, 2, 3);
            this.tblPanel.Name = "tblPanel";
            // 
            // lblConfirmPass
            // 
            this.lblConfirmPass.AccessibleRole = AccessibleRole.StaticText;
            resources.ApplyResources(this.lblConfirmPass, "lblConfirmPass");
            this.lblConfirmPass.Name = "lblConfirmPass";
            // 
            // txtBoxPasswordConfirm
            // 
            this.txtBoxPasswordConfirm.AccessibleRole = AccessibleRole.Text;
            resources.ApplyResources(this.txtBoxPasswordConfirm, "txtBoxPasswordConfirm");
            this.txtBoxPasswordConfirm.Name = "txtBoxPasswordConfirm";
            this.txtBoxPasswordConfirm.Enter += new EventHandler(this.txtBoxPasswordConfirm_Enter);
            this.txtBoxPasswordConfirm.TextChanged += new EventHandler(this.txtBoxPasswordConfirm_TextChanged);
            // 
            // txtBoxPassword
            // 
            this.txtBoxPassword.AccessibleRole = AccessibleRole.Text;
            resources.ApplyResources(this.txtBoxPassword, "txtBoxPassword");
            this.txtBoxPassword.Name = "txtBoxPassword";
            this.txtBoxPassword.Enter += new EventHandler(this.txtBoxPassword_Enter);
            this.txtBoxPassword.TextChanged += new EventHandler(this.txtBoxPassword_TextChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AccessibleRole = AccessibleRole.StaticText;
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // lblPasswordDesc
            // 
            this.lblPasswordDesc.AccessibleRole = AccessibleRole.StaticText;
            resources.ApplyResources(this.lblPasswordDesc, "lblPasswordDesc");
            this.tblPanel.SetColumnSpan(this.lblPasswordDesc, 3);
            this.lblPasswordDesc.Name = "lblPasswordDesc";
            // 
            // btnApply
            // 
            this.btnApply.AccessibleRole = AccessibleRole.PushButton;
            resources.ApplyResources(this.btnApply, "btnApply");
            this.btnApply.BackColor = Color.White;
            this.btnApply.Cursor = Cursors.Hand;
            this.btnApply.ForeColor = Color.White;
            this.btnApply.Name = "btnApply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new EventHandler(this.btnApply_Click);
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printForm;
            // 
            // PasswordControl
            // 
            this.BackColor = Color.FromArgb(204, 204, 204);
            this.Controls.Add(this.tblPanel);
            this.Name = "PasswordControl";
            resources.ApplyResources(this, "$this");
            this.tblPanel.ResumeLayout(false);
            this.tblPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
