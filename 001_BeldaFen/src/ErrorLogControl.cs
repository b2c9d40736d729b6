/*
 * Shows a device's error log as read-only text and plugs into the host's refresh, print, help,
 * page-switch and error-report hooks. The device-bound constructor takes a view processor and an
 * object manager from the device's indexer. When the device is connected, it fetches the error-log
 * mapper and fills the text box; otherwise it stores the current response code for RetrieveError.
 * RefreshSettings repeats the fetch-and-fill, but on a disconnected device it reports the code
 * through ErrorManager instead of storing it. Printing renders the main panel under a localized
 * header through the designer-built dialog and print form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using Com.HP.App.HPToolkit;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPAppTools;
using Com.HP.HPXML;
using Com.HP.HPXML.Mapper;
using TMGDevelopment.Windows.Forms;
using Com.HP.App.HPTools.HPDebug;


namespace BeldaFen
{
    public class ErrorLogControl : UserControl, IToolBarItems, IPrintablePage, IRefreshable, INeedsHelp, IPageSwitch, IDeviceError
    {
        public ErrorLogControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only by the device-bound constructor, so an instance built with the parameterless
        /// constructor has no device, and any member that reads the device indexer fails.
        /// </summary>
        private ClientDevice _theDevice = null;
        /// <summary>
        /// Filled only when the constructor finds the device disconnected; it stays null after a
        /// connected construction, and RefreshSettings never changes it.
        /// </summary>
        private String _error = null;
        /// <summary>
        /// Replaced on every successful fetch; FillForm reads ErrorLogData from it, so it must be
        /// assigned before FillForm runs.
        /// </summary>
        private ErrorLogPageElementMapper _errorLogPageElementMapper = null;
        private StringFactory _resourceMgr;

        public ErrorLogControl(ClientDevice device) :
            this()
        {
            _theDevice = device;

            ViewProcessor viewProcessor = (ViewProcessor)(_theDevice["ViewProcessor"]);
            _resourceMgr = viewProcessor.StringFactory;
            
            XmlObjectManager xmlObjectManager = (XmlObjectManager)(_theDevice["XmlObjectManager"]);

            if (xmlObjectManager.IsDeviceConnected)
            {
                try
                {
                    // Any exception from the fetch or from FillForm is logged at level 2 and
                    // swallowed, leaving the text box in its designer state.
                    _errorLogPageElementMapper = (ErrorLogPageElementMapper)xmlObjectManager.GetUiElementMapper("ErrorLogPageElementMapper");
                    FillForm();
                }
                catch (Exception ex)
                {
                    DebugOutput.WriteLine("ErrorLogControl.ErrorLogControl(): Exception occurred: {0}", 2, ex.Message);
                }
            }
            else
            {
                _error = xmlObjectManager.CurrentResponseCode;
            }
        }

        /// <summary>
        /// This method populates the ErrorLogPageElementMapper data in the textBox_ErrorLogData text area.
        /// </summary>
        private void FillForm()
        {
            DebugOutput.WriteLine("U/I " + this.Name.ToString() + " entered for model " + _theDevice.ModelName + ". PortName = " + _theDevice.PortName, 2);
            // Null and empty are handled alike: an ErrorLogData of "" takes the else branch and
            // shows the localized empty-log message instead of a blank box.
            if (_errorLogPageElementMapper.ErrorLogData != null && !_errorLogPageElementMapper.ErrorLogData.Equals(String.Empty))
            {
                textBox_ErrorLogData.Text = _errorLogPageElementMapper.ErrorLogData ;
                this.Select();
            }
            else
            {
                DebugOutput.WriteLine("PopulateTextBox(): _errorLogPageElementMapper.ErrorLogData is null", 3);
                textBox_ErrorLogData.Text = _resourceMgr.GetString("res_Error_Log_empty");
            }
        }

        /// <summary>
        /// Returns true for a null or empty code. Otherwise it parses the code as an integer,
        /// passes it with the model name to ErrorManager, and returns false. A non-numeric code
        /// such as "abc" makes int.Parse throw to the caller.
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

        #region IRefreshable Members

        /// <summary>
        /// This method reloads the ErrorLogControl page if any changes has been made elsewhere.
        /// </summary>
        public void RefreshSettings()
        {
            // The object manager is fetched again on each refresh, so the connection state is
            // checked at the time of the call.
            XmlObjectManager xmlObjectManager = (XmlObjectManager)(_theDevice["XmlObjectManager"]);

            if (xmlObjectManager.IsDeviceConnected)
            {
                try
                {
                    _errorLogPageElementMapper = (ErrorLogPageElementMapper)xmlObjectManager.GetUiElementMapper("ErrorLogPageElementMapper");
                    FillForm();
                }
                catch (Exception ex)
                {
                    DebugOutput.WriteLine("ErrorLogControl.RefreshSettings(): Exception occurred: {0}", 2, ex.Message);
                }
            }
            else
            {
                // The result is discarded; the box keeps whatever text it last held.
                checkForError(xmlObjectManager.CurrentResponseCode, _theDevice.ModelName, _resourceMgr.GetString("res_Error_Log"));
            }
        }

        #endregion

        #region INeedsHelp Members

        public bool SupportsHelp
        {
            get
            {
                ViewProcessor viewProcessor = (ViewProcessor)(_theDevice["ViewProcessor"]);
                // A missing key means help is supported; only a stored false disables it. A stored
                // value that is not a Boolean throws on the unboxing cast.
                if (viewProcessor.ValueList.ContainsKey("SupportsHelp") && !(Boolean)viewProcessor.ValueList["SupportsHelp"])
                {
                    return false;
                }
                return true;
            }
        }

        public void DisplayHelp()
        {
            DocumentationList documentationList = new DocumentationList(_theDevice);
            String documentFileName = documentationList.GetDocumentFileName();
            String topicLink = documentationList.GetTopicLink("PostScript");

            // Help opens only when both the document file and the topic link are found. The link
            // must parse as an Int32 topic id; a non-numeric link throws from Int32.Parse.
            if (documentFileName != null && topicLink != null)
            {
                Int32 link = Int32.Parse(topicLink);
                Help.ShowHelp(this, documentFileName, HelpNavigator.TopicId, link);
            }
        }
        #endregion


        #region IPrintablePage Members

        /// <summary>
        /// This method will output pop-up the print dialog. The user can print,cancel. 
        /// The print will have an image of the control with a print header
        /// </summary>
        public void PrintPage()
        {
            PrintErrorLogControl();
        }

        private void PrintErrorLogControl()
        {
            if (printDialog.ShowDialog() == DialogResult.OK)
            {

                // StandardPrintController prints without the per-page status dialog that the
                // default controller shows.
                printForm.PrintController = new System.Drawing.Printing.StandardPrintController();
                
                //... create a new header, based on your localized strings
                printForm.HeaderContainer = new PrintHeader(_resourceMgr.GetString( "res_Error_Log" ));
                
                //... setup the printing settings
                printForm.PrinterSettings = printDialog.PrinterSettings;
                
                try
                {
                    // Print failures are logged at level 3 and swallowed, so the user gets no
                    // message.
                    printForm.Print();
                }
                catch (Exception eX)
                {
                    DebugOutput.WriteLine("ErrorLogControl.PrintErrorLogControl(): {0}", 3, eX.Message);
                }
            }
        }

        #endregion

        #region IPageSwitch Members

        public bool SwitchToNextPage()
        {
            // The page holds no editable state, so leaving it is always allowed.
            return true;
        }

        #endregion

        #region IDeviceError Members

        public String RetrieveError()
        {
            // Returns the code captured at construction, or null if the device was connected then.
            return _error;
        }

        #endregion

        #region Component Designer generated code

        private IContainer components = null;
        private Panel panel_errors;
        private Panel panel2;
        private Label label2;
        private PrintDialog printDialog;
        private PrintForm printForm;
        private Panel mainPanel;
        private Panel pnlBottom;
        private TextBox textBox_ErrorLogData;
        private Panel pnlApplyButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// mainPanel is the print form's body container, so a printout contains the label, the
        /// read-only log text box and the two side panels.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ErrorLogControl));
            this.mainPanel = new Panel();
            this.pnlBottom = new Panel();
            this.pnlApplyButton = new Panel();
            this.panel_errors = new Panel();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.printDialog = new PrintDialog();
            this.printForm = new PrintForm(this.components);
            this.textBox_ErrorLogData = new TextBox();
            this.mainPanel.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.panel_errors.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BackColor = Color.White;
            this.mainPanel.Controls.Add(this.pnlBottom);
            this.mainPanel.Controls.Add(this.panel_errors);
            this.mainPanel.Controls.Add(this.panel2);
            this.mainPanel.Name = "mainPanel";
            // 
            // pnlBottom
            // 
            this.pnlBottom.Controls.Add(this.pnlApplyButton);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.Name = "pnlBottom";
            // 
            // pnlApplyButton
            // 
            resources.ApplyResources(this.pnlApplyButton, "pnlApplyButton");
            this.pnlApplyButton.Name = "pnlApplyButton";
            // 
            // panel_errors
            // 
            resources.ApplyResources(this.panel_errors, "panel_errors");
            this.panel_errors.BackColor = Color.White;
            this.panel_errors.Controls.Add(this.textBox_ErrorLogData);
            this.panel_errors.Controls.Add(this.label2);
            this.panel_errors.Name = "panel_errors";
            // 
            // label2
            // 
            this.label2.AccessibleRole = AccessibleRole.StaticText;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.FromArgb(204, 204, 204);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // printDialog
            // 
            this.printDialog.Document = this.printForm;
            // 
            // printForm
            // 
            this.printForm.BodyContainer = this.mainPanel;
            // 
            // textBox_ErrorLogData
            // 
            this.textBox_ErrorLogData.BackColor = SystemColors.Window;
            this.textBox_ErrorLogData.BorderStyle = BorderStyle.None;
            resources.ApplyResources(this.textBox_ErrorLogData, "textBox_ErrorLogData");
            this.textBox_ErrorLogData.Name = "textBox_ErrorLogData";
            this.textBox_ErrorLogData.ReadOnly = true;
            // 
            // ErrorLogControl
            // 
            this.BackColor = Color.FromArgb(204, 204, 204);
            this.Controls.Add(this.mainPanel);
            this.Name = "ErrorLogControl";
            resources.ApplyResources(this, "$this");
            this.mainPanel.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.panel_errors.ResumeLayout(false);
            this.panel_errors.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
