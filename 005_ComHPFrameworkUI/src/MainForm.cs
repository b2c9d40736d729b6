/*
 * Builds the main window for one ClientDevice and switches the page shown for it. The constructor
 * reads the device's ViewProcessor before InitializeComponent runs, because the tool bar labels
 * come from its StringFactory. It then fills the page list from the model's pages. Selecting a row
 * calls ShowPage, which creates the page control by reflection and then refreshes the tool bar.
 * Each of Print, Refresh and Help is enabled only while the current page implements the interface
 * that button's click handler casts to.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Com.HP.App.HPAppTools;
using Com.HP.App.HPToolkit.HPDevice;
using Com.HP.App.HPTools;

namespace Com.HP.FrameworkUI
{
    /// <summary>
    /// The main window: the model's pages on the left, the selected page beside them, and the
    /// tool bar with Print, Refresh, Help and Order Supplies.
    /// </summary>
    public class MainForm : Form
    {
        #region member data
        private ClientDevice _device;
        private ViewProcessor _viewProcessor;
        private RTLToolBar _toolBar;
        private ToolBarButton _printButton;
        private ToolBarButton _refreshButton;
        private ToolBarButton _helpButton;
        private ToolBarButton _suppliesButton;
        private RTLListView _pageList;
        private Panel _pagePanel;
        private Control _currentPage;
        private PageType _currentPageType;
        #endregion

        public MainForm(ClientDevice device)
        {
            _device = device;
            // Must come before InitializeComponent, which reads its StringFactory.
            _viewProcessor = (ViewProcessor)device["ViewProcessor"];
            InitializeComponent();
            Text = (string)Preferences.GetValue("AppName") + " - " + device.ModelName;
            // PageList is null until InitializeView has run, so the ViewProcessor must already be
            // initialized.
            foreach (PageType page in _viewProcessor.PageList)
            {
                // A page with no control type name is left out, since ShowPage needs Content.Value
                // to find the class to create.
                if (page.Content != null && page.Content.Value != null)
                {
                    // The row title is a string key: the content's pageName when set, else the
                    // page's own name.
                    ListViewItem item = new ListViewItem(_viewProcessor.StringFactory.GetString(page.Content.pageName ?? page.name));
                    item.Tag = page;
                    _pageList.Items.Add(item);
                }
            }
            // No page is shown yet, so Print, Refresh and Help start disabled; Order Supplies is
            // never changed here.
            EnableToolBar();
        }

        public RTLListView PageList
        {
            get { return _pageList; }
        }

        public Control CurrentPage
        {
            get { return _currentPage; }
        }

        /// <summary>
        /// Asks the current page whether it may be left, then builds the page from its content
        /// type with the device and shows the error the device gave it, if any. When the current
        /// page stays, its row is selected again; the page already shown is not built again.
        /// </summary>
        public void ShowPage(PageType page)
        {
            // A reference comparison, so clicking the row of the page already shown does nothing.
            if (page == _currentPageType)
            {
                return;
            }
            IPageSwitch pageSwitch = _currentPage as IPageSwitch;
            if (pageSwitch != null && !pageSwitch.SwitchToNextPage())
            {
                foreach (ListViewItem item in _pageList.Items)
                {
                    // Reselecting the current row raises SelectedIndexChanged again, but that call
                    // stops at the first check because the page type is unchanged.
                    item.Selected = item.Tag == _currentPageType;
                }
                return;
            }
            // The named type must exist and have a public constructor taking a ClientDevice, since
            // it is created with the device as its only argument.
            Type pageClass = Assembly.Load(page.Content.assembly).GetType(page.Content.Value);
            Control newPage = (Control)Activator.CreateInstance(pageClass, new object[] { _device });
            newPage.Dock = DockStyle.Fill;
            // The old page is taken off the panel before it is disposed.
            _pagePanel.Controls.Clear();
            if (_currentPage != null)
            {
                _currentPage.Dispose();
            }
            _pagePanel.Controls.Add(newPage);
            _currentPage = newPage;
            _currentPageType = page;
            EnableToolBar();

            IDeviceError deviceError = newPage as IDeviceError;
            // The error text must parse as an integer, as "904" becomes ShowAndLogError(904, model
            // name).
            if (deviceError != null && !String.IsNullOrEmpty(deviceError.RetrieveError()))
            {
                ErrorManager.ShowAndLogError(Int32.Parse(deviceError.RetrieveError()), _device.ModelName);
            }
        }

        private void EnableToolBar()
        {
            INeedsHelp needsHelp = _currentPage as INeedsHelp;
            _printButton.Enabled = _currentPage is IPrintablePage;
            _refreshButton.Enabled = _currentPage is IRefreshable;
            _helpButton.Enabled = needsHelp != null && needsHelp.SupportsHelp;
        }

        private void pageList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With MultiSelect off, a change can briefly leave no row selected; only a single
            // selected row opens a page.
            if (_pageList.SelectedItems.Count == 1)
            {
                ShowPage((PageType)_pageList.SelectedItems[0].Tag);
            }
        }

        private void toolBar_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            // Each cast relies on EnableToolBar having enabled that button only for a page
            // implementing the matching interface.
            if (e.Button == _printButton)
            {
                ((IPrintablePage)_currentPage).PrintPage();
            }
            else if (e.Button == _refreshButton)
            {
                ((IRefreshable)_currentPage).RefreshSettings();
            }
            else if (e.Button == _helpButton)
            {
                ((INeedsHelp)_currentPage).DisplayHelp();
            }
            else if (e.Button == _suppliesButton)
            {
                // Order Supplies is always enabled and opens a new window on each click.
                new SuppliesOrderingWebForm(_device, (string)Preferences.GetValue("SuppliesBaseURL")).Show();
            }
        }

        /// <summary>
        /// The fill panel is added first so the list and tool bar, added after it, claim their
        /// docked edges first and the panel takes the space that is left.
        /// </summary>
        private void InitializeComponent()
        {
            _toolBar = new RTLToolBar();
            _printButton = new ToolBarButton(_viewProcessor.StringFactory.GetString("res_toolbar_print"));
            _refreshButton = new ToolBarButton(_viewProcessor.StringFactory.GetString("res_toolbar_refresh"));
            _helpButton = new ToolBarButton(_viewProcessor.StringFactory.GetString("res_toolbar_help"));
            _suppliesButton = new ToolBarButton(_viewProcessor.StringFactory.GetString("res_toolbar_order_supplies"));
            _pageList = new RTLListView();
            _pagePanel = new Panel();
            SuspendLayout();

            _toolBar.Buttons.AddRange(new ToolBarButton[] { _printButton, _refreshButton, _helpButton, _suppliesButton });
            _toolBar.TextAlign = ToolBarTextAlign.Right;
            _toolBar.ButtonClick += new ToolBarButtonClickEventHandler(toolBar_ButtonClick);

            _pageList.Dock = DockStyle.Left;
            _pageList.Width = 180;
            _pageList.View = View.List;
            _pageList.MultiSelect = false;
            _pageList.HideSelection = false;
            _pageList.SelectedIndexChanged += new EventHandler(pageList_SelectedIndexChanged);

            _pagePanel.Dock = DockStyle.Fill;

            ClientSize = new Size(800, 560);
            Controls.Add(_pagePanel);
            Controls.Add(_pageList);
            Controls.Add(_toolBar);
            ResumeLayout(false);
        }
    }
}
