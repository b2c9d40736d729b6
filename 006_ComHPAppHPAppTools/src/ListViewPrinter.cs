using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing.Text;

using Com.HP.App.HPTools.HPDebug;
using Com.HP.App.AppConstants;

namespace Com.HP.App.HPAppTools
{
    public class ListViewPrinter
    {
        // The document used for printing:
        private PrintDocument _thePrintDocument;

        // The number of rows printed so far:
        private int _rowCount;

        // The listView name
        private string _listViewName;

        // The listview to print: 
        private ListView _currentListView;

        private string _headerText;


        // Keeps track of the current location on the print page so that the ranges of text are printed in the correct order
        private int _CurrentPrinterYLocation;

        private int _PageWidth;
        private int _PageHeight;
        // Margins are space that add whitespace around the page
        private int _TopMargin = 0;
        private int _BottomMargin = 50; // just to give room at the bottom of the page

        // Printable Height is derived using the Margins:
        private int _PrintableHeight;
        private int _rowHeight;


        // the arguments for the PrintHandler (PrintPage) Event that is triggered by the triggering of the page to render to the printer graphics object:
        private PrintPageEventArgs _eventArgs;

        private int _printColumnCount;

        /// <summary>
        /// Build one of these per PrintPage event, passing the row index reached on the previous
        /// page as rowCount.
        /// </summary>
        public ListViewPrinter(ListView listView, PrintDocument aPrintDocument, int rowCount, string headerText, PrintPageEventArgs e, int TopLocation)
        {
            _thePrintDocument = aPrintDocument;
            _currentListView = listView;
            _rowCount = rowCount;
            _headerText = headerText;
            _eventArgs = e;
            _TopMargin = TopLocation;

            _PageWidth = _eventArgs.PageSettings.Bounds.Width;
            _PageHeight = _eventArgs.PageSettings.Bounds.Height;

            _BottomMargin = 50; // just to give room at the bottom of the page

            // Example: a page 1100 high with TopLocation 100 leaves 1100 - 100 - 50 = 950 for the
            // header and rows.
            _PrintableHeight = _PageHeight - _TopMargin - _BottomMargin;

            // Row spacing is the height of the fixed 10-point font the rows are drawn with.
            using (Font rowFont = new Font("Arial Unicode MS", 10, FontStyle.Regular))
                _rowHeight = (int)Math.Ceiling(rowFont.GetHeight(_eventArgs.Graphics));
            _listViewName = _currentListView.Name;

        }

        public string listViewName
        {
            get
            {
                return _listViewName;
            }
            set
            {
                _listViewName = value;
            }
        }

        public int rowCount
        {
            get
            {
                return _rowCount;
            }
            set
            {
                _rowCount = value;
            }
        }


        /// <summary>
        /// Zero prints every subitem; a positive value prints only that many leading columns.
        /// </summary>
        public int printColumnCount
        {
            get
            {
                return _printColumnCount;
            }
            set
            {
                _printColumnCount = value;
            }
        }






        // This variable keeps track of the current line location
        public int currentPrinterLineLocation
        {
            get
            {
                return _CurrentPrinterYLocation;
            }
            set
            {
                _CurrentPrinterYLocation = value;
            }
        }




        // FUNCTIONS *******************************************************

        /// <summary>
        /// Function to draw the Listview to the printer graphics object after each
        /// page Render until it has done all the rows.
        /// </summary>
        /// <returns></returns>
        public bool DrawListView()
        {
            // Returning true means every row is now printed; false means another page is needed or
            // an error was logged.
            bool moreRows = false;

            try
            {

                moreRows = DrawListViewHeader();

                if (moreRows)
                {
                    moreRows = DrawListViewRows();
                }
            }
            catch (Exception e)
            {
                // A failure is logged and reported as false without setting HasMorePages, so
                // printing stops after this page.
                ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer, IHPAppTools_ErrorConstants.ListView_Error, "ListViewPrinter error: {0}", new object[] { e.Message });
            }

            return moreRows;
        }



        /// <summary>
        /// Function to Prints the listview Column header
        /// </summary>
        /// <returns></returns>
        private bool DrawListViewHeader()
        {
            try
            {
                // The header is redrawn at the top of every page before the rows that continue
                // from rowCount.
                _CurrentPrinterYLocation = _TopMargin; // this is the first time we are starting to print the header so start at the top

                // avoid row running over the bottom:
                if ((_CurrentPrinterYLocation + _rowHeight) > (_TopMargin + _PrintableHeight))
                {
                    DebugOutput.WriteLine("ListViewPrinter.DrawListViewHeader(): ListView header will not fit on this page, returning false to print next page.", 3);

                    _eventArgs.HasMorePages = true;
                    // Returning false without moving rowCount makes the next page start with the
                    // header and the same row.
                    return false;
                }

                // Report Header - Fill rectangle type
                Rectangle theHeaderRectangle = new Rectangle(0, _CurrentPrinterYLocation, _PageWidth, _rowHeight + 10);
                using (SolidBrush headerBrush = new SolidBrush(Color.Gray))
                    _eventArgs.Graphics.FillRectangle(headerBrush, theHeaderRectangle);


                // Draw Header text:
                using (SolidBrush theHeaderTextBrush = new SolidBrush(Color.White))
                {
                    // The header band is the row height plus 10 units, and rows start right below
                    // it.
                    _CurrentPrinterYLocation = _CurrentPrinterYLocation + _rowHeight + 10;

                    // Report Column Levels
                    using (Font theHForeFont = new Font("Arial Unicode MS", 12, FontStyle.Bold))
                    using (StringFormat sfh = new StringFormat())
                    {
                        sfh.LineAlignment = StringAlignment.Center;

                        _eventArgs.Graphics.DrawString(_headerText, theHForeFont, theHeaderTextBrush, theHeaderRectangle, sfh);
                    }
                }
                return true;

            }
            // ERROR handling
            catch (Exception e)
            {
                ErrorLog.WriteEvent(IAssembly_Errors.HPAppTools_ErrorVer, IHPAppTools_ErrorConstants.ListView_Row_Error, "ListViewPrinter error: {0}", new object[] { e.Message });
                return false;
            }
        }


        private bool DrawListViewRows()
        {
            using (Font ListViewRowFont = new Font("Arial Unicode MS", 10, FontStyle.Regular))
            {
                int x = 0;


                // Print the SubItems of each row in the list view from where
                // we left off, the count right now is (rowCount) and we start with it
                // and go on with the next ones ....

                for (int i = _rowCount; i < _currentListView.Items.Count; i++)
                {
                    // Each row starts at the list view's X position on its form, not at the page
                    // edge.
                    x = _currentListView.Bounds.X;
                    // avoid row running over the bottom:
                    if ((_CurrentPrinterYLocation + _rowHeight) > (_TopMargin + _PrintableHeight))
                    {
                        DebugOutput.WriteLine("ListViewPrinter.DrawListViewRows(): in the middle of printing rows, returning false to print next page.", 3);

                        _eventArgs.HasMorePages = true;
                        // Saving the first unprinted row lets the next page resume from there;
                        // callers must keep this instance or read rowCount back.
                        _rowCount = i;
                        return false;
                    }

                    // now draw this row:
                    for (int j = 0; j < _currentListView.Items[i].SubItems.Count; j++)
                    {
                        // Column widths are only added for printed columns, so columns beyond the
                        // limit take no space.
                        if (_printColumnCount == 0 || j < _printColumnCount)
                        {
                            using (StringFormat sf = new StringFormat())
                            {
                                _eventArgs.Graphics.DrawString(_currentListView.Items[i].SubItems[j].Text, ListViewRowFont, Brushes.Black, x + 3, _CurrentPrinterYLocation, sf);
                            }
                            // Columns[j] is indexed by the subitem index, so a row with more
                            // subitems than columns would throw here.
                            x += _currentListView.Columns[j].Width; // jump by the current columns width
                        }
                    }
                    // ok done with this rows printing so move _CurrentPrinterYLocation by the row height and start the next row:
                    _CurrentPrinterYLocation = _CurrentPrinterYLocation + _rowHeight;
                }   // done listview rows loop

                DebugOutput.WriteLine("ListViewPrinter.DrawListViewRows(): finished printing, returning true", 3);

            }   // Font
            return true;
        }


    }
}
