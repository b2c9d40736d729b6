/*
 * Shows a modal message dialog with an optional status icon, a wrapped message, and either one OK
 * button or a pair of buttons. Callers use the static Show methods. These build the form, copy in
 * the title, message, button set and icon choice, block on ShowDialog, and return the chosen
 * DialogResult. The constructor builds the designer controls and, for Arabic or Hebrew cultures,
 * mirrors the positions of child controls. OnLoad reads the stored choices: it loads the icon from
 * the application's resources folder, localizes the buttons, removes the unused button panel and
 * grows the window to fit the message.
 */
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.Resources;

using Com.HP.App.HPToolkit;
using Com.HP.App.HPTools;

namespace Com.HP.App.HPAppTools
{
    /// <summary>
    /// The constructor is protected, so code outside this class and its subclasses gets a box only
    /// through the static Show methods.
    /// </summary>
    public class OOVMessageBox : Form
    {
        /// <summary>
        /// Icon choice read once in OnLoad. The constructor sets it to None, and the three-argument
        /// Show leaves it there.
        /// </summary>
        public OOVMessageBoxImageType _selectedImg;
        /// <summary>
        /// Button layout read once in OnLoad; the constructor sets it to Ok.
        /// </summary>
        public OOVMessageBoxButtons   _msgButtons;

        #region private variables
        private Panel mainPanel;
		private Panel pnlInfo;
		private Panel pnlLower;
		/// <summary>
		/// Holds the message text. OnLoad measures this text against the label's width to decide
		/// how much taller the window must be.
		/// </summary>
		public Label lblMessage;
		/// <summary>
		/// Status icon in the table's first column. OnLoad removes it from the table when no icon
		/// is wanted.
		/// </summary>
		private PictureBox picStatusSymbol;
		private System.Windows.Forms.TableLayoutPanel pnlMessage;
		/// <summary>
		/// Holds the single OK button. In Ok mode it is docked to fill pnlLower; otherwise OnLoad
		/// removes it.
		/// </summary>
		private Panel pnlOkButton;
        private OOVGrayBGButton btnOk;
        /// <summary>
        /// Holds the two-button pair used by both OkCancel and YesNo. OnLoad removes it in Ok mode.
        /// </summary>
        private Panel pnlOkCancel;
        /// <summary>
        /// Shared by OkCancel and YesNo. OnLoad sets its caption and its DialogResult to OK or Yes.
        /// </summary>
        private OOVGrayBGButton btnOkCancelOk;
        /// <summary>
        /// Shared by OkCancel and YesNo. OnLoad sets its caption and its DialogResult to Cancel or
        /// No.
        /// </summary>
        private OOVGrayBGButton btnOkCancelCancel;
        private System.ComponentModel.IContainer components;
        #endregion
		
        #region Constructor
        /// <summary>
        /// Constructor for the custom message box class.
        /// </summary>
        protected OOVMessageBox()
        {
            // Must run first, because SetRightToLeft walks the control tree built here.
            InitializeComponent();

            // Mirroring happens before Show sets any text and before OnLoad removes a panel, so
            // positions are computed from the designer sizes.
            SetRightToLeft();

            // Defaults apply until Show overwrites them, and Show does so before ShowDialog
            // triggers OnLoad.
            _msgButtons  = OOVMessageBoxButtons.Ok;
            _selectedImg = OOVMessageBoxImageType.None;
        }
        #endregion

        /// <summary>
        /// Set Right To Left depending upon the culture
        /// </summary>
        private void SetRightToLeft()
        {
            // The layout direction comes from the formatting culture, while OnLoad loads button
            // strings for the UI culture, so the two can come from different settings.
            string culture = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;

            //if culture is arabic or hebrew then set RTL
            if (culture.ToLower().Equals("ar")
                        || culture.ToLower().Equals("he"))
            {
                // RightToLeft flips text direction and RightToLeftLayout mirrors the form; SetRTL
                // then moves the controls inside panels by hand.
                this.RightToLeft = RightToLeft.Yes;
                this.RightToLeftLayout = true;
                SetRTL(true);
            }
        }

        /// <summary>
        /// OnLoad() Handler for OOVMessageBox
        /// Fills in the picture and buttons based on the user input.  
        /// Resizes the window depending on the message.
        /// </summary>
        /// <param name="e">Event arguments</param>
        protected override void OnLoad(System.EventArgs e)
        {
            // Supplies the localized button captions and accessible names for the current UI
            // culture from the global strings file.
            StringFactory sFactory =
                new StringFactory(AppConstants.IHWEPConstants_Fields.GlobalStringsPropertiesFile,
                    CultureInfo.CurrentUICulture.Name);

            //Populate picture box...
            switch (_selectedImg)
            {
                case OOVMessageBoxImageType.NotAllowed:
                    {
                        string rootDir = (string) Preferences.GetValue("RootDirectory");
                        string notAllowed = rootDir  + Path.DirectorySeparatorChar
                                                     + "resources" + Path.DirectorySeparatorChar
                                                     + "images" + Path.DirectorySeparatorChar + "status_notallowed_32.png";

                        // Scaled to 26x26 to match the width of picStatusSymbol. The 32-pixel
                        // source is loaded from file each time the box opens, and released
                        // once scaled.
                        using (Image source = Image.FromFile(notAllowed))
                            picStatusSymbol.Image = new Bitmap(source, new System.Drawing.Size(26, 26));
                        break;
                    }
                case OOVMessageBoxImageType.Error:
                    {
                        string rootDir = (string) Preferences.GetValue("RootDirectory");
                        string error = rootDir + Path.DirectorySeparatorChar
                                               + "resources" + Path.DirectorySeparatorChar
                                               + "images" + Path.DirectorySeparatorChar
                                               + "status_critical_32.png";

                        using (Image source = Image.FromFile(error))
                            picStatusSymbol.Image = new Bitmap(source, new System.Drawing.Size(26, 26));
                        break;
                    }
                case OOVMessageBoxImageType.Warning:
                    {
                        string rootDir = (string) Preferences.GetValue("RootDirectory");
                        string warning = rootDir + Path.DirectorySeparatorChar
                                                 + "resources" + Path.DirectorySeparatorChar
                                                 + "images" + Path.DirectorySeparatorChar
                                                 + "status_minor_32.png";

                        using (Image source = Image.FromFile(warning))
                            picStatusSymbol.Image = new Bitmap(source, new System.Drawing.Size(26, 26));
                        break;
                    }
                case OOVMessageBoxImageType.Information:
                     {
                        string rootDir = (string) Preferences.GetValue("RootDirectory");
                        string info = rootDir + Path.DirectorySeparatorChar
                                              + "resources" + Path.DirectorySeparatorChar
                                              + "images" + Path.DirectorySeparatorChar
                                              + "status_informational_32.png";

                        using (Image source = Image.FromFile(info))
                            picStatusSymbol.Image = new Bitmap(source, new System.Drawing.Size(26, 26));
                         break; 
                     }
                case OOVMessageBoxImageType.Question:
                     {
                        string rootDir = (string) Preferences.GetValue("RootDirectory");
                        string question = rootDir + Path.DirectorySeparatorChar
                                                  + "resources" + Path.DirectorySeparatorChar
                                                  + "images" + Path.DirectorySeparatorChar
                                                  + "status_unknown_32.png";

                        using (Image source = Image.FromFile(question))
                            picStatusSymbol.Image = new Bitmap(source, new System.Drawing.Size(26, 26));
                         break;
                     }
                case OOVMessageBoxImageType.None:
                     {
                         // With no icon, the picture box leaves the table and the text is centred;
                         // the label stays in the second column.
                         pnlMessage.Controls.Remove(picStatusSymbol);
                         lblMessage.TextAlign = ContentAlignment.MiddleCenter;
                        
                         break;
                     }
            }  

            //Populate buttons...
            switch (_msgButtons)
            {
                // Enter and Esc both map to btnOk, whose designer DialogResult is OK, so every
                // keyboard exit returns OK. Closing from the title bar still gives Cancel, as with
                // any ShowDialog.
                case OOVMessageBoxButtons.Ok:
                    {
                        btnOk.Text = sFactory.GetString("res_OK");
                        btnOk.AccessibleName = sFactory.GetString("res_508_OK");
                        AcceptButton = btnOk;
                        CancelButton = btnOk;
                        pnlOkButton.Dock = DockStyle.Fill;
                        // Removing the pair's panel hides those buttons and takes them out of the
                        // tab order. The accept and cancel buttons set just above replace the
                        // designer defaults, which pointed at this pair.
                        pnlLower.Controls.Remove(pnlOkCancel);
                        break;
                    }
                // Enter returns OK and Esc returns Cancel.
                case OOVMessageBoxButtons.OkCancel:
                    {
                        btnOkCancelOk.Text = sFactory.GetString("res_OK");
                        btnOkCancelOk.AccessibleName = sFactory.GetString("res_508_OK");
                        btnOkCancelCancel.Text = sFactory.GetString("res_Cancel");
                        btnOkCancelCancel.AccessibleName = sFactory.GetString("res_508_Cancel");
                        btnOkCancelOk.DialogResult = DialogResult.OK;
                        btnOkCancelCancel.DialogResult = DialogResult.Cancel;
                        AcceptButton = btnOkCancelOk;
                        CancelButton = btnOkCancelCancel;
                        pnlOkCancel.Dock = DockStyle.Fill;
                        pnlLower.Controls.Remove(pnlOkButton);
                        break;
                    }
                // Reuses the OkCancel pair under new captions, so callers must test for Yes or No
                // rather than OK or Cancel.
                case OOVMessageBoxButtons.YesNo:
                    {
                        btnOkCancelOk.Text = sFactory.GetString("res_Yes");
                        btnOkCancelOk.AccessibleName = sFactory.GetString("res_508_Yes");
                        btnOkCancelCancel.Text = sFactory.GetString("res_No");
                        btnOkCancelCancel.AccessibleName = sFactory.GetString("res_508_No");
                        btnOkCancelOk.DialogResult = DialogResult.Yes;
                        btnOkCancelCancel.DialogResult = DialogResult.No;
                        AcceptButton = btnOkCancelOk;
                        CancelButton = btnOkCancelCancel;
                        pnlOkCancel.Dock = DockStyle.Fill;
                        pnlLower.Controls.Remove(pnlOkButton);
                        break;
                    }
            }



            //Resize window as needed...
            //First get the size of the message...
            using (System.Drawing.Graphics g = this.CreateGraphics())
            {
                // The text is measured wrapped to the label's current width, inside a layout area
                // 600 pixels high.
                SizeF labelSize = new System.Drawing.SizeF(lblMessage.Size.Width, 600);
                SizeF messageSize = g.MeasureString(lblMessage.Text, lblMessage.Font, labelSize);
                char[] separator = new char[] { '\n' };
                // Counts explicit line breaks. A message ending in '\n' counts one extra, empty
                // line.
                string[] myLines = lblMessage.Text.Split(separator);

                float myLblHeight;
                // Adds one form-font height for each line after the first. A single line also gets
                // one font height, so one-line and two-line messages get the same padding.
                if (myLines.Length > 1)
                {
                    myLblHeight = messageSize.Height + (this.Font.Height * (myLines.Length - 1));
                }
                else
                {
                    myLblHeight = messageSize.Height + (this.Font.Height);
                }

                //Check if the message goes outside the bounds of the label...
                if (myLblHeight > lblMessage.Size.Height)
                {
                    //Resize window...
                    int diff = ((int)(myLblHeight)) - lblMessage.Size.Height + ((2 * this.Font.Height) + 1);

                    // Only the height changes. The width stays as designed, and the window is
                    // never shrunk below its designer size.
                    this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height + diff);
                }
            }

            // The base OnLoad runs last, so Load handlers see the final icon, buttons and size.
            base.OnLoad(e);
        }

        /// <summary>
        /// Displays a new instance of the OOVMessageBox with a given title, message, button types, and image
        /// 
        /// title    : The desired title of the OOVMessageBox.
        /// msg      : The desired message to be displayed.
        /// msgButton: The desired combination of buttons to be displayed.  
        ///               OOVMessageBoxButtons.Ok
        ///               OOVMessageBoxButtons.YesNo
        ///               OOVMessageBoxButtons.OkCancel
        /// imageType: The desired image to accompaign the text.  
        ///               OOVMessageBoxImageType.NotAllowed
        ///               OOVMessageBoxImageType.Error
        ///               OOVMessageBoxImageType.Warning
        ///               OOVMessageBoxImageType.Information
        ///               OOVMessageBoxImageType.Question
        ///               OOVMessageBoxImageType.None
        /// 
        /// Returns desired result as a DialogResult.
        /// </summary>
        public static DialogResult Show(string title, string msg, OOVMessageBoxButtons msgButtons, OOVMessageBoxImageType imageType)
        {
            DialogResult myDialogResult = System.Windows.Forms.DialogResult.None;

            // Every field must be set before ShowDialog, because OnLoad reads them during the
            // dialog's load. The result is copied out before the using block disposes the form.
            using (OOVMessageBox myMessageBox = new OOVMessageBox())
            {
                myMessageBox.Text                  = title;
                myMessageBox.lblMessage.Text       = msg;
                myMessageBox._msgButtons           = msgButtons;
                myMessageBox._selectedImg          = imageType;
                // The accessible names repeat the title and message so screen readers announce
                // both.
                myMessageBox.AccessibleName        = title;
                myMessageBox.lblMessage.AccessibleName = msg;

                myDialogResult = myMessageBox.ShowDialog();
            }

            return myDialogResult;
        }

        /// <summary>
        /// Displays a new instance of the OOVMessageBox with a given title, message, button types, and image
        /// 
        /// title    : The desired title of the OOVMessageBox.
        /// msg      : The desired message to be displayed.
        /// msgButton: The desired combination of buttons to be displayed.  
        ///               OOVMessageBoxButtons.Ok
        ///               OOVMessageBoxButtons.YesNo
        ///               OOVMessageBoxButtons.OkCancel
        /// 
        /// Returns desired result as a DialogResult.
        /// </summary>
        public static DialogResult Show(string title, string msg, OOVMessageBoxButtons msgButtons)
        {
            // Same as the four-argument overload but without an icon choice. _selectedImg stays at
            // the constructor's None, so the message is centred with no icon.
            DialogResult myDialogResult = System.Windows.Forms.DialogResult.None;

            using (OOVMessageBox myMessageBox = new OOVMessageBox())
            {
                myMessageBox.Text                  = title;
                myMessageBox.lblMessage.Text       = msg;
                myMessageBox._msgButtons           = msgButtons;
                myMessageBox.AccessibleName        = title;
                myMessageBox.lblMessage.AccessibleName = msg;

                myDialogResult = myMessageBox.ShowDialog();
            }

            return myDialogResult;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Child components are released only on an explicit Dispose, not during finalization.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	this.mainPanel = new System.Windows.Forms.Panel();
        	this.pnlInfo = new System.Windows.Forms.Panel();
        	this.pnlMessage = new System.Windows.Forms.TableLayoutPanel();
        	this.pnlLower = new System.Windows.Forms.Panel();
        	this.pnlOkCancel = new System.Windows.Forms.Panel();
        	this.btnOkCancelCancel = new Com.HP.App.HPAppTools.OOVGrayBGButton();
        	this.btnOkCancelOk = new Com.HP.App.HPAppTools.OOVGrayBGButton();
        	this.pnlOkButton = new System.Windows.Forms.Panel();
        	this.btnOk = new Com.HP.App.HPAppTools.OOVGrayBGButton();
        	this.picStatusSymbol = new System.Windows.Forms.PictureBox();
        	this.lblMessage = new System.Windows.Forms.Label();
        	this.mainPanel.SuspendLayout();
        	this.pnlInfo.SuspendLayout();
        	this.pnlMessage.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.picStatusSymbol)).BeginInit();
        	this.pnlLower.SuspendLayout();
        	this.pnlOkCancel.SuspendLayout();
        	this.pnlOkButton.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// mainPanel
        	// 
        	this.mainPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
        	this.mainPanel.Controls.Add(this.pnlInfo);
        	this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.mainPanel.Location = new System.Drawing.Point(0, 0);
        	this.mainPanel.Name = "mainPanel";
        	this.mainPanel.Size = new System.Drawing.Size(400, 200);
        	this.mainPanel.TabIndex = 1;
        	// 
        	// pnlInfo
        	// 
        	this.pnlInfo.BackColor = System.Drawing.Color.White;
        	this.pnlInfo.Controls.Add(this.pnlMessage);
        	this.pnlInfo.Controls.Add(this.pnlLower);
        	this.pnlInfo.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.pnlInfo.Location = new System.Drawing.Point(0, 0);
        	this.pnlInfo.Name = "pnlInfo";
        	this.pnlInfo.Size = new System.Drawing.Size(400, 200);
        	this.pnlInfo.TabIndex = 11;
        	// 
        	// pnlMessage
        	// 
        	this.pnlMessage.ColumnCount = 2;
        	this.pnlMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
        	this.pnlMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 80F));
        	this.pnlMessage.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
        	this.pnlMessage.Controls.Add(this.lblMessage, 1, 0);
        	this.pnlMessage.Controls.Add(this.picStatusSymbol, 0, 0);
        	this.pnlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.pnlMessage.Location = new System.Drawing.Point(0, 0);
        	this.pnlMessage.Name = "pnlMessage";
        	this.pnlMessage.Padding = new System.Windows.Forms.Padding(0, 20, 0, 20);
        	this.pnlMessage.RowCount = 1;
        	this.pnlMessage.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 329F));
        	this.pnlMessage.Size = new System.Drawing.Size(400, 168);
        	this.pnlMessage.TabIndex = 2;
        	// 
        	// pnlLower
        	// 
        	this.pnlLower.Controls.Add(this.pnlOkCancel);
        	this.pnlLower.Controls.Add(this.pnlOkButton);
        	this.pnlLower.Dock = System.Windows.Forms.DockStyle.Bottom;
        	this.pnlLower.Location = new System.Drawing.Point(0, 168);
        	this.pnlLower.Name = "pnlLower";
        	this.pnlLower.Size = new System.Drawing.Size(400, 32);
        	this.pnlLower.TabIndex = 13;
        	// 
        	// pnlOkCancel
        	// 
        	this.pnlOkCancel.BackColor = System.Drawing.Color.White;
        	this.pnlOkCancel.Controls.Add(this.btnOkCancelCancel);
        	this.pnlOkCancel.Controls.Add(this.btnOkCancelOk);
        	this.pnlOkCancel.Dock = System.Windows.Forms.DockStyle.Fill;
        	this.pnlOkCancel.Location = new System.Drawing.Point(0, 0);
        	this.pnlOkCancel.Name = "pnlOkCancel";
        	this.pnlOkCancel.Size = new System.Drawing.Size(400, 32);
        	this.pnlOkCancel.TabIndex = 7;
        	// 
        	// btnOkCancelCancel
        	// 
        	this.btnOkCancelCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        	this.btnOkCancelCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
        	this.btnOkCancelCancel.BackColor = System.Drawing.Color.White;
        	this.btnOkCancelCancel.Cursor = System.Windows.Forms.Cursors.Hand;
        	this.btnOkCancelCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        	this.btnOkCancelCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        	this.btnOkCancelCancel.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.btnOkCancelCancel.ForeColor = System.Drawing.Color.White;
        	this.btnOkCancelCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.btnOkCancelCancel.Location = new System.Drawing.Point(204, 0);
        	this.btnOkCancelCancel.Name = "btnOkCancelCancel";
        	this.btnOkCancelCancel.Size = new System.Drawing.Size(86, 21);
        	this.btnOkCancelCancel.TabIndex = 9;
        	this.btnOkCancelCancel.Text = "Cancel";
        	this.btnOkCancelCancel.UseVisualStyleBackColor = false;
        	// 
        	// btnOkCancelOk
        	// 
        	this.btnOkCancelOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        	this.btnOkCancelOk.Anchor = System.Windows.Forms.AnchorStyles.None;
        	this.btnOkCancelOk.BackColor = System.Drawing.Color.White;
        	this.btnOkCancelOk.Cursor = System.Windows.Forms.Cursors.Hand;
        	this.btnOkCancelOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        	this.btnOkCancelOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        	this.btnOkCancelOk.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.btnOkCancelOk.ForeColor = System.Drawing.Color.White;
        	this.btnOkCancelOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.btnOkCancelOk.Location = new System.Drawing.Point(110, 0);
        	this.btnOkCancelOk.Name = "btnOkCancelOk";
        	this.btnOkCancelOk.Size = new System.Drawing.Size(88, 21);
        	this.btnOkCancelOk.TabIndex = 8;
        	this.btnOkCancelOk.Text = "OK";
        	this.btnOkCancelOk.UseVisualStyleBackColor = false;
        	// 
        	// pnlOkButton
        	// 
        	this.pnlOkButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        	this.pnlOkButton.BackColor = System.Drawing.Color.White;
        	this.pnlOkButton.Controls.Add(this.btnOk);
        	this.pnlOkButton.Location = new System.Drawing.Point(8, 8);
        	this.pnlOkButton.Name = "pnlOkButton";
        	this.pnlOkButton.Size = new System.Drawing.Size(338, 32);
        	this.pnlOkButton.TabIndex = 12;
        	// 
        	// btnOk
        	// 
        	this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        	this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.None;
        	this.btnOk.BackColor = System.Drawing.Color.White;
        	this.btnOk.Cursor = System.Windows.Forms.Cursors.Hand;
        	this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
        	this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        	this.btnOk.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        	this.btnOk.ForeColor = System.Drawing.Color.White;
        	this.btnOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.btnOk.Location = new System.Drawing.Point(125, 0);
        	this.btnOk.Name = "btnOk";
        	this.btnOk.Size = new System.Drawing.Size(88, 21);
        	this.btnOk.TabIndex = 8;
        	this.btnOk.Text = "OK";
        	this.btnOk.UseVisualStyleBackColor = false;
        	// 
        	// picStatusSymbol
        	// 
        	this.picStatusSymbol.Anchor = System.Windows.Forms.AnchorStyles.Top;
        	this.picStatusSymbol.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.picStatusSymbol.Location = new System.Drawing.Point(16, 23);
        	this.picStatusSymbol.Name = "picStatusSymbol";
        	this.picStatusSymbol.Size = new System.Drawing.Size(26, 107);
        	this.picStatusSymbol.TabIndex = 17;
        	this.picStatusSymbol.TabStop = false;
        	// 
        	// lblMessage
        	// 
        	this.lblMessage.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
        	this.lblMessage.Font = new System.Drawing.Font("Arial Unicode MS", 9.75F);
        	this.lblMessage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        	this.lblMessage.Location = new System.Drawing.Point(59, 20);
        	this.lblMessage.Name = "lblMessage";
        	this.lblMessage.Size = new System.Drawing.Size(400, 200);
        	this.lblMessage.TabIndex = 16;
        	// 
        	// OOVMessageBox
        	// 
        	this.AcceptButton = this.btnOkCancelOk;
        	this.AccessibleRole = System.Windows.Forms.AccessibleRole.Alert;
        	this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        	this.CancelButton = this.btnOkCancelCancel;
        	this.ClientSize = new System.Drawing.Size(400, 200);
        	this.Controls.Add(this.mainPanel);
        	this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        	this.MaximizeBox = false;
        	this.MinimizeBox = false;
        	this.Name = "OOVMessageBox";
        	this.ShowInTaskbar = false;
        	this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        	this.mainPanel.ResumeLayout(false);
        	this.pnlInfo.ResumeLayout(false);
        	this.pnlMessage.ResumeLayout(false);
        	((System.ComponentModel.ISupportInitialize)(this.picStatusSymbol)).EndInit();
        	this.pnlLower.ResumeLayout(false);
        	this.pnlOkCancel.ResumeLayout(false);
        	this.pnlOkButton.ResumeLayout(false);
        	this.ResumeLayout(false);
        }

        /// <summary>
        /// Returns a Point with swapped distance of X coordinate from the right.
        /// Parent's Width - Control's Width - X = converted X coordinate
        /// </summary>
        /// <param name="currentPoint">Current point of the item</param>
        /// <param name="parentSize">Size of parent control</param>
        /// <param name="currentSize">Size of current control</param>
        /// <returns></returns>
        private Point CalculateRTL(Point currentPoint, Size parentSize, Size currentSize)
        {
            // Mirrors X within the parent. For example, btnOkCancelOk at X 110, width 88, in the
            // 400-wide pnlOkCancel moves to 400 - 88 - 110 = 202. btnOkCancelCancel at X 204,
            // width 86, moves to 110, so the two buttons swap sides. btnOk at X 125, width 88, in
            // the 338-wide pnlOkButton stays at 125.
            return new Point(parentSize.Width - currentSize.Width - currentPoint.X, currentPoint.Y);
        }

        /// <summary>
        /// Applies RTL on all the panels/ groupboxes inside the passed container
        /// </summary>
        /// <param name="yes">Actual flag whether RTL is true or false</param>
        /// <param name="startControl">Control for which RTL needs to be applied</param>
        private void ApplyRTL(bool yes, Control startControl)
        {
            // Only the children of a Panel or GroupBox are moved, so the form's own child,
            // mainPanel, keeps its place. TableLayoutPanel derives from Panel, so the table's
            // children are also moved.
            if (startControl is Panel || startControl is GroupBox)
            {
                foreach (Control control in startControl.Controls)
                {
                    // handle RTL for controls
                    control.Location = CalculateRTL(control.Location, startControl.Size, control.Size);
                }
            }
            // iterate into all child controls to update RTL
            foreach (Control control in startControl.Controls)
            {
                // Recurses depth-first into every child, whatever its type, so panels nested
                // inside any control are reached.
                ApplyRTL(yes, control);
            }
        }

        /// <summary>
        /// Sets RTL on passed flag value
        /// </summary>
        /// <param name="setRTL">TRUE if we have to set RTL on otherwise false</param>
        private void SetRTL(bool setRTL)
        {
            // Starts at the form, so the walk covers the whole tree that InitializeComponent
            // built.
            ApplyRTL(setRTL, this);
        }
    }
}
