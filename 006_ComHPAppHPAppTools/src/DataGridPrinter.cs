/*
 * Prints the rows of a DataTable shown in a WinForms DataGrid onto a Graphics surface, one page
 * per call. Each page gets a header band at the top margin, then rows below it with alternating
 * backgrounds and optional grid lines, in equal-width columns that run from the grid's X to the
 * page width. The public RowCount carries the position from one call to the next, so each
 * DrawDataGrid call draws the next page and returns true while rows remain. Columns named in the
 * ignore list are skipped. Colors and fonts come from the DataGrid, and drawing errors are logged
 * through ErrorLog and reported as false.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Data;

namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Summary description for DataGridPrinter.
	/// </summary>
	public class DataGridPrinter
	{
		private const int kVerticalCellLeeway = 10;

		private PrintDocument ThePrintDocument;
		private DataTable TheTable;
		private DataGrid TheDataGrid;
		/// <summary>
		/// Null when the four-argument constructor is used; every drawing method then switches from
		/// column styles (MappingName, HeaderText) to the DataTable's own columns taken by
		/// position.
		/// </summary>
		private DataGridTableStyle TheTableStyle;
		/// <summary>
		/// Column names to leave out, matched exactly by IgnoreColumn; may be null. Its length is
		/// also subtracted from the column count when column widths are computed.
		/// </summary>
		private ArrayList _ignoreColumns;
		
		/// <summary>
		/// Width used for column widths and right-edge clipping. It starts as the default paper
		/// width in PrintDocument units, so a new value must be set before DrawDataGrid runs to
		/// affect that page.
		/// </summary>
		public int PgWidth
		{
			get
			{
				return PageWidth;
			}
			set
			{
				PageWidth = value;
			}
		}

		/// <summary>
		/// Read only by the page-break test in DrawRows.
		/// </summary>
		public int PgHeight
		{
			get
			{
				return PageHeight;
			}
			set
			{
				PageHeight = value;
			}
		}

		/// <summary>
		/// Y of the header band; body rows and vertical lines are placed from it too.
		/// </summary>
		public int MarginTop
		{
			get
			{
				return TopMargin;
			}
			set
			{
				TopMargin = value;
			}
		}

		/// <summary>
		/// Read only by the page-break test, which subtracts both margins from PageHeight.
		/// </summary>
		public int MarginBottom
		{
			get
			{
				return BottomMargin;
			}
			set
			{
				BottomMargin = value;
			}
		}

		/// <summary>
		/// Index of the next DataTable row to draw. DrawRows advances it and leaves it at the first
		/// undrawn row when it breaks a page, so the next call resumes there; nothing here resets
		/// it, so reprinting needs it set back to 0.
		/// </summary>
		public int RowCount = 0;
		private int PageWidth;
		private int PageHeight;
		private int TopMargin;
		private int BottomMargin;
		/// <summary>
		/// Neither changed nor read in this class; the page-break limit in DrawRows counts only the
		/// rows drawn on the current page.
		/// </summary>
		public int PageNumber = 1;
		/// <summary>
		/// Bottom Y of each row drawn on the current page, stored as boxed floats;
		/// DrawHorizontalLines reads them and DrawRows clears the list at the end of each page.
		/// </summary>
		public ArrayList Lines = new ArrayList(); 
		
		/// <summary>
		/// Without a table style, headers and cells come from the DataTable's columns. Page size
		/// and margins are copied once from the document's default page settings, so later changes
		/// there are seen only if the Pg and Margin properties are set.
		/// </summary>
		public DataGridPrinter(DataGrid aGrid, PrintDocument aPrintDocument, DataTable aTable, ArrayList ignoreColumns)
		{
			TheDataGrid = aGrid;
			ThePrintDocument = aPrintDocument;
			TheTable = aTable;
			_ignoreColumns = ignoreColumns;

			PageWidth = ThePrintDocument.DefaultPageSettings.PaperSize.Width;
			PageHeight = ThePrintDocument.DefaultPageSettings.PaperSize.Height;
			TopMargin = ThePrintDocument.DefaultPageSettings.Margins.Top;
			BottomMargin = ThePrintDocument.DefaultPageSettings.Margins.Bottom;

		}
		
		/// <summary>
		/// Same as the other constructor, but columns follow the style's column styles in their
		/// order.
		/// </summary>
		public DataGridPrinter(DataGrid aGrid, PrintDocument aPrintDocument, DataGridTableStyle aTableStyle, DataTable aTable, ArrayList ignoreColumns)
		{
			TheDataGrid = aGrid;
			ThePrintDocument = aPrintDocument;
			TheTableStyle = aTableStyle;
			TheTable = aTable;
			_ignoreColumns = ignoreColumns;

			PageWidth = ThePrintDocument.DefaultPageSettings.PaperSize.Width;
			PageHeight = ThePrintDocument.DefaultPageSettings.PaperSize.Height;
			TopMargin = ThePrintDocument.DefaultPageSettings.Margins.Top;
			BottomMargin = ThePrintDocument.DefaultPageSettings.Margins.Bottom;
		}

		/// <summary>
		/// Prints out the header of the DataGrid
		/// </summary>
		/// <param name="g"></param>
		public void DrawTableHeader(Graphics g)
		{
            // Draws one header band at TopMargin: a full-width background strip, then each visible
            // column's title, then a grid line under it; brushes, pen and format are disposed when
            // the block ends.
            using (SolidBrush headerTextBrush = new SolidBrush(TheDataGrid.HeaderForeColor))
            using (SolidBrush headerBackgroundBrush = new SolidBrush(TheDataGrid.HeaderBackColor))
            using (Pen lineColor = new Pen(TheDataGrid.GridLineColor, 1))
            using (StringFormat format = new StringFormat())
            {
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;

                int columnwidth = 0;
                int lColumnCount = 0;

                if (TheTableStyle != null)
                {
                    lColumnCount = TheTableStyle.GridColumnStyles.Count;
                    if (_ignoreColumns != null)
                    {
                        lColumnCount = TheTableStyle.GridColumnStyles.Count - _ignoreColumns.Count;
                    }

                    // Integer division of the page right of the grid's X over the visible columns:
                    // PageWidth 850, X 0 and 4 columns give 212, leaving 2 units unused. A count of
                    // zero throws DivideByZeroException, which DrawDataGrid logs. The ignore list
                    // length is subtracted as is, so each entry is expected to name a real column.
                    columnwidth = (PageWidth - TheDataGrid.Location.X) / lColumnCount;
                }
                else
                {
                    lColumnCount = TheTable.Columns.Count;
                    if (_ignoreColumns != null)
                    {
                        lColumnCount = TheTable.Columns.Count - _ignoreColumns.Count;
                    }
                    columnwidth = (PageWidth - TheDataGrid.Location.X) /lColumnCount;
                }

                // To get rid of compile warning on RectangleF CellBounds
                RectangleF CellBounds = new RectangleF(0, 0, 0, 0);

                // lRowCount equals RowCount here, so (RowCount - lRowCount) in the Y sums below is
                // 0 and the header always sits at TopMargin.
                int lRowCount = RowCount;
                float xpos = TheDataGrid.Location.X;
                RectangleF rect = new RectangleF(0, 0, 0, 0);
                RectangleF rowRect = new RectangleF(0, 0, 0, 0);

                // print the region of the table behind the header to the set color
                rowRect.X = TheDataGrid.Location.X;
                rowRect.Y = TopMargin + ((RowCount - lRowCount) * (TheDataGrid.Font.SizeInPoints + 10));
                // The band uses the body font's point size plus 10, while header cells use the
                // header font's size plus 10, so with different fonts the two heights differ.
                rowRect.Height = TheDataGrid.Font.SizeInPoints + 10;
                rowRect.Width = PageWidth;
                g.FillRectangle(headerBackgroundBrush, rowRect);


                if (TheTableStyle != null)
                {
                    foreach (DataGridColumnStyle cs in TheTableStyle.GridColumnStyles)
                    {
                        // Style columns are matched against the ignore list by MappingName but
                        // labelled with HeaderText.
                        string name = cs.MappingName;

                        if (!IgnoreColumn(name))
                        {

                            string headertext = cs.HeaderText;
                            // Print the header text
                            // CellBounds

                            CellBounds = new RectangleF(xpos, TopMargin + ((RowCount - lRowCount) * (TheDataGrid.Font.SizeInPoints + 10)), columnwidth, TheDataGrid.HeaderFont.SizeInPoints + 10);
                            rect = CellBounds;
                            // A column whose right edge passes PageWidth gets no text, yet xpos
                            // still advances, so every later column is skipped too.
                            if (xpos + columnwidth <= PageWidth)
                                g.DrawString(headertext, TheDataGrid.HeaderFont, headerTextBrush, CellBounds, format);
                            xpos += columnwidth;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < TheTable.Columns.Count; i++)
                    {
                        // The label is the DataColumn's ToString text, while ignore matching uses
                        // ColumnName.
                        string name = TheTable.Columns[i].ToString();
                        if (IgnoreColumn(TheTable.Columns[i].ColumnName))
                            continue;

                        // CellBounds
                        CellBounds = new RectangleF(xpos, TopMargin + ((RowCount - lRowCount) * (TheDataGrid.Font.SizeInPoints + 10)), columnwidth, TheDataGrid.HeaderFont.SizeInPoints + 10);
                        rect = CellBounds;
                        if (xpos + columnwidth <= PageWidth)
                        {
                            g.DrawString(name, TheDataGrid.HeaderFont, headerTextBrush, CellBounds, format);
                        }
                        xpos += columnwidth;
                    }
                }

                if (TheDataGrid.GridLineStyle != System.Windows.Forms.DataGridLineStyle.None)
                {
                    // rect holds the last visible column's cell, so the line lies at the header
                    // cell's bottom and spans from the grid's X to PageWidth.
                    g.DrawLine(lineColor, TheDataGrid.Location.X, rect.Bottom, PageWidth, rect.Bottom);
                }
            }
        }

		/// <summary>
		/// Prints out the rows of the DataGrid
		/// </summary>
		/// <param name="g"></param>
		public bool DrawRows(Graphics g)
		{
			// Bottom of the last cell actually drawn, where the vertical lines end; it stays
			// TopMargin if no cell is drawn, which gives zero-length lines.
			int tempBottomOfTable=TopMargin;

            try
            {
                using (SolidBrush aFont = new SolidBrush(TheDataGrid.ForeColor))
                using (SolidBrush aBrush = new SolidBrush(TheDataGrid.BackColor))
                using (SolidBrush alternatingBrush = new SolidBrush(TheDataGrid.AlternatingBackColor))
                using (Pen lineColor = new Pen(TheDataGrid.GridLineColor, 1))
                using (StringFormat format = new StringFormat())
                {
                    format.Trimming = StringTrimming.EllipsisCharacter;
                    format.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;

                    int columnwidth = 0;

                    int lColumnCount = 0;

                    if (TheTableStyle != null)
                    {
                        lColumnCount = TheTableStyle.GridColumnStyles.Count;
                        if (_ignoreColumns != null)
                        {
                            lColumnCount = TheTableStyle.GridColumnStyles.Count - _ignoreColumns.Count;
                        }

                        columnwidth = (PageWidth - TheDataGrid.Location.X) / lColumnCount;
                    }
                    else
                    {
                        lColumnCount = TheTable.Columns.Count;
                        if (_ignoreColumns != null)
                        {
                            lColumnCount = TheTable.Columns.Count - _ignoreColumns.Count;
                        }
                        columnwidth = (PageWidth - TheDataGrid.Location.X) /lColumnCount;
                    }

                    // lRowCount marks the first row of this page, so RowCount - lRowCount counts
                    // the rows already placed on it.
                    int lRowCount = RowCount; // Note - declared public so save our current state
                    RectangleF rect = new RectangleF(0, 0, 0, 0);

                    // Starts at the saved row so each call continues where the last page stopped;
                    // if RowCount is already at or past Rows.Count the loop is skipped and the
                    // method returns false after drawing empty line sets.
                    for (int i = lRowCount; i < TheTable.Rows.Count; i++)
                    {
                        DataRow row = TheTable.Rows[i];
                        float xpos = TheDataGrid.Location.X;
                        rect.X = TheDataGrid.Location.X;
                        // The +1 keeps the first slot for the header. Example: TopMargin 100 and
                        // an 8-point font give 18-unit rows, so a page's first row starts at 118
                        // and its second at 136.
                        rect.Y = TopMargin + ((RowCount - lRowCount + 1) * (TheDataGrid.Font.SizeInPoints + 10));
                        rect.Height = TheDataGrid.Font.SizeInPoints + 10;
                        rect.Width = PageWidth;
                        // Recorded before painting so that DrawHorizontalLines later draws a line
                        // under every row on the page.
                        Lines.Add(rect.Bottom);

                        // Paint

                        if (i % 2 == 0)
                        {
                            g.FillRectangle(aBrush, rect);
                        }
                        else
                        {
                            g.FillRectangle(alternatingBrush, rect);
                        }


                        if (TheTableStyle != null)
                        {
                            foreach (DataGridColumnStyle cs in TheTableStyle.GridColumnStyles)
                            {
                                string name = cs.MappingName;

                                if (!IgnoreColumn(name))
                                {
                                    RectangleF CellBounds = new RectangleF(xpos, TopMargin + ((RowCount - lRowCount + 1) * (TheDataGrid.Font.SizeInPoints + 10)), columnwidth, TheDataGrid.Font.SizeInPoints + 10);
                                    if (xpos + columnwidth <= PageWidth)
                                    {
                                        // Cells are read by MappingName, so each style that is not
                                        // ignored must name a column of the table.
                                        g.DrawString(row[name].ToString(), TheDataGrid.Font, aFont, CellBounds, format);
                                        tempBottomOfTable = (int)CellBounds.Bottom;
                                    }

                                    xpos += columnwidth;
                                }
                            
                            }

                        }
                        else
                        {
                            for (int j = 0; j < TheTable.Columns.Count; j++)
                            {
                                if (IgnoreColumn(TheTable.Columns[j].ColumnName))
                                    continue;
                                // CellBounds
                                RectangleF CellBounds = new RectangleF(xpos, TopMargin + ((RowCount - lRowCount + 1) * (TheDataGrid.Font.SizeInPoints + 10)), columnwidth, TheDataGrid.Font.SizeInPoints + 10);
                                if (xpos + columnwidth <= PageWidth)
                                {
                                    // Without a style, cells are read by position j, in the same
                                    // order as the header.
                                    g.DrawString(row[j].ToString(), TheDataGrid.Font, aFont, CellBounds, format);
                                    tempBottomOfTable = (int)CellBounds.Bottom;
                                }
                                xpos += columnwidth;

                            }
                        }

                        // Counted before the break test so that, on return, RowCount already
                        // points at the next row to print.
                        RowCount++;

                        // The page breaks when the next row, below the header slot and this page's
                        // rows, would end past the bottom margin. Example: 18-unit rows, PageHeight
                        // 1100 and both margins 100 give a limit of 900, so each page holds the
                        // header and 49 rows, since (1 + 49) × 18 = 900 is not greater.
                        if ((RowCount - lRowCount + 2) * (TheDataGrid.Font.SizeInPoints + 10) > PageHeight - (BottomMargin + TopMargin))
                        {
                            // Lines are drawn and then cleared before returning, so each page gets
                            // lines for its own rows only.
                            DrawHorizontalLines(g, Lines);
                            Lines.Clear();
                            DrawVerticalGridLines(g, lineColor, columnwidth, tempBottomOfTable);

                            // true tells the caller that another page is needed.
                            return true;

                        }

                    }
                    // All rows are done, so the grid lines for this last page are finished here.
                    DrawHorizontalLines(g, Lines);
                    Lines.Clear();
                    DrawVerticalGridLines(g, lineColor, columnwidth, tempBottomOfTable);
                    // No more pages needed

                    return false;
                }
            }
            catch (Exception e)
            {
                // Any drawing failure is logged without a message box and returned as false, which
                // ends printing as if no rows remained.
                Com.HP.App.HPAppTools.ErrorLog.WriteEvent(Com.HP.App.AppConstants.IAssembly_Errors.HPAppTools_ErrorVer,
                    IHPAppTools_ErrorConstants.Draw_Data_Grid_Row_Error,
                    "DataGridPrinter error: {0}", e.Message);
                return false;
            }
		}
		
		/// <summary>
		/// True when an entry equals the name exactly (ordinal, case-sensitive); a null list
		/// ignores nothing. Each entry must be a non-null string, or the cast or the Equals call
		/// throws.
		/// </summary>
		private bool IgnoreColumn(string mappingName)
		{
			if (null != _ignoreColumns)
			{
				foreach (string str in _ignoreColumns)
				{                     
					if (str.Equals(mappingName)) 
					{
						return true;                 
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Draws one full-width line at each recorded row bottom, and none when the grid's line
		/// style is None.
		/// </summary>
		private void DrawHorizontalLines(Graphics g, ArrayList lines)
		{
            using (Pen lineColor = new Pen(TheDataGrid.GridLineColor, 1))
            {

                if (TheDataGrid.GridLineStyle == System.Windows.Forms.DataGridLineStyle.None)
                {
                    return;
                }

                for (int i = 0; i < lines.Count; i++)
                {
                    // The entries were added as float, so the unboxing cast matches.
                    g.DrawLine(lineColor, TheDataGrid.Location.X, (float)lines[i], PageWidth, (float)lines[i]);
                }
            }
        }

		/// <summary>
		/// Draws a line at the left edge of each visible column, from TopMargin down to bottom.
		/// Example: X 0, width 212 and 4 visible columns give lines at 0, 212, 424 and 636.
		/// </summary>
		private void DrawVerticalGridLines(Graphics g, Pen TheLinePen, int columnwidth, int bottom)
		{
			if (TheDataGrid.GridLineStyle == System.Windows.Forms.DataGridLineStyle.None)
			{
				return;
			}

			// The count uses the DataTable's columns minus the ignore list, even when a table
			// style decides the columns.
			for (int i = 0; i < TheTable.Columns.Count - (_ignoreColumns == null ? 0 : _ignoreColumns.Count); i++)
			{
					g.DrawLine(TheLinePen, TheDataGrid.Location.X + (i * columnwidth), TopMargin, TheDataGrid.Location.X + (i * columnwidth), bottom ); 
			}
		}

		/// <summary>
		/// Draws the datagrid
		/// </summary>
		public bool DrawDataGrid(Graphics g)
		{
			// Header first, then rows, once per page, so the header is redrawn at TopMargin on
			// every page; the result is DrawRows' answer to whether another page is needed.
			try
			{
				DrawTableHeader(g);
				return DrawRows(g);
			}
			catch (Exception e)
			{
					// Catches failures in DrawTableHeader, such as a visible column count of zero;
					// DrawRows logs its own errors.
					Com.HP.App.HPAppTools.ErrorLog.WriteEvent(Com.HP.App.AppConstants.IAssembly_Errors.HPAppTools_ErrorVer,
						IHPAppTools_ErrorConstants.Draw_Data_Grid_Error, 
						"DataGridPrinter error: {0}", e.Message);
				return false;
			}
		}

        
	}
}
