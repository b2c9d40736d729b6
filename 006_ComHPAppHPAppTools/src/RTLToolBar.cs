using System;
using System.Windows.Forms;

using System.ComponentModel;

namespace Com.HP.App.HPAppTools
{
    /// <summary>
    /// Toolbar counterpart of RTLListView, using the same mirroring through the extended window
    /// style.
    /// </summary>
    public class RTLToolBar : System.Windows.Forms.ToolBar
    {
        private System.ComponentModel.Container components = null;



        // This private variable holds the value for 
        // the public Mirrored property.
        private bool _RTL = false;
        // The extended window syles that correspond to 
        // this class has.
        private const int WS_EX_LAYOUTRTL = 0x400000;

        public RTLToolBar()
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
                CreateParams createParams = base.CreateParams;
                // This is read only when the handle is created, so setting Mirrored after that has
                // no visible effect until the handle is recreated.
                if (Mirrored == true)
                {
                    // turn on WS_EX_LAYOUTRTL extended style to
                    // flip text alignment and draw mirrored.
                    createParams.ExStyle |= WS_EX_LAYOUTRTL;
                }
                return createParams;
            }
        }
        // This public property sets the value for RTL style


        [Browsable(true), Description("Change to the right-to-left layout."), DefaultValue(false), Localizable(true), Category("Appearance")]
        public bool Mirrored
        {
            get
            {
                return _RTL;
            }

            // The event is raised even when the value is unchanged.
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
