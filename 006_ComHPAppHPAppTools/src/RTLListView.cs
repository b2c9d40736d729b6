using System;
using System.Windows.Forms;

using System.ComponentModel;

using Com.HP.App.HPTools.HPDebug;
using Com.HP.App.AppConstants;

namespace Com.HP.App.HPAppTools
{
    /// <summary>
    /// Summary description for RTLListView.
    /// </summary>
    public class RTLListView : System.Windows.Forms.ListView
    {
        // Turns on all the properties of right-to-left reading
        // and in addition mirrors the layout
        private const int WS_EX_LAYOUTRTL = 0x400000;

        private System.ComponentModel.Container components = null;


        /// <summary>
        /// Mirroring is off until Mirrored is set to true.
        /// </summary>
        public RTLListView()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        // This property overrides the CreateParams
        // property to turn on extended styles as needed.
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // CreateParams is read when the native handle is created, so a change to Mirrored
                // only shows once the handle is recreated.
                if (Mirrored == true)
                {
                    // turn on WS_EX_LAYOUTRTL extended style to
                    // flip text alignment and draw mirrored.
                    cp.ExStyle |= WS_EX_LAYOUTRTL;
                }
                return cp;
            }
        }



        // This private variable holds the value for 
        // the public Mirrored property.
        private bool _RTL = false;

        // This public property sets the value for RTL style

        [Category("Appearance"), Localizable(true), Description("Change to the right-to-left layout."), Browsable(true), DefaultValue(false)]
        public bool Mirrored
        {
            get
            {
                return _RTL;
            }

            // The event is raised on every assignment, even when the value is unchanged, so
            // handlers must tolerate repeated calls with the same value.
            set
            {
                if (_RTL != value)
                {
                    _RTL = value;
                }
                // when RTL is changed send EventArgs.Empty 
                // which should trigger with every change
                OnRightToLeftChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Items are cleared before the base handler runs, so a recreated handle starts with an
        /// empty list and callers must repopulate it.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            try
            {
                Clear();
                base.OnHandleDestroyed(e);
            }
            catch (Exception ex)
            {
                // Any exception here is logged and dropped, so handle teardown never throws to the
                // caller.
                ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer, IHPAppTools_ErrorConstants.ListView_Error, "Caught ListView OnHandleDestroyed exception and swallowed: " + ex.Message
                    + ",\r\n\r\nStack trace:\r\n" + ex.StackTrace);
            }
        }




        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion



    }
}
