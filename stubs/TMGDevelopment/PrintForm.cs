// Small replacement of a third-party print component: a PrintDocument that prints images of
// two controls on one page. Not the original component.
#region Namespace Declaration
namespace TMGDevelopment.Windows.Forms
{
	#region System Namespace Declaration
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.Windows.Forms;
	#endregion

	/// <summary>
	/// Prints the image of HeaderContainer at the top of the page's margins and the image of
	/// BodyContainer below it; either may be null. An image wider than the margins, or taller than
	/// the room left, is scaled down to fit.
	/// </summary>
	public class PrintForm : PrintDocument
	{
		#region Members
		private Control _headerContainer;
		private Control _bodyContainer;
		#endregion

		#region Constructor
		public PrintForm(IContainer container)
		{
			container.Add(this);
		}
		#endregion

		#region Properties
		public Control HeaderContainer
		{
			get { return _headerContainer; }
			set { _headerContainer = value; }
		}

		public Control BodyContainer
		{
			get { return _bodyContainer; }
			set { _bodyContainer = value; }
		}
		#endregion

		#region Printing
		/// <summary>
		/// Draws the page, then raises PrintPage, whose handlers may draw over it.
		/// </summary>
		protected override void OnPrintPage(PrintPageEventArgs e)
		{
			Rectangle margins = e.MarginBounds;
			int top = margins.Top;
			foreach (Control control in new Control[] { _headerContainer, _bodyContainer })
			{
				if (control == null || control.Width <= 0 || control.Height <= 0)
				{
					continue;
				}
				using (Bitmap image = new Bitmap(control.Width, control.Height))
				{
					using (Graphics g = Graphics.FromImage(image))
					{
						DrawControl(control, g, Point.Empty);
					}
					float scale = Math.Min(1f, Math.Min((float)margins.Width / image.Width, (float)(margins.Bottom - top) / image.Height));
					int height = (int)(image.Height * scale);
					e.Graphics.DrawImage(image, margins.Left, top, (int)(image.Width * scale), height);
					top += height;
				}
			}
			base.OnPrintPage(e);
		}

		/// <summary>
		/// Draws the control and then its children, back to front, each at its place. Mono's
		/// DrawToBitmap leaves the children out, so each control is drawn on its own.
		/// </summary>
		private static void DrawControl(Control control, Graphics g, Point location)
		{
			using (Bitmap image = new Bitmap(control.Width, control.Height))
			{
				control.DrawToBitmap(image, new Rectangle(Point.Empty, control.Size));
				g.DrawImage(image, location);
			}
			for (int i = control.Controls.Count - 1; i >= 0; i--)
			{
				Control child = control.Controls[i];
				if (child.Visible && child.Width > 0 && child.Height > 0)
				{
					DrawControl(child, g, new Point(location.X + child.Left, location.Y + child.Top));
				}
			}
		}
		#endregion
	}
}
#endregion
