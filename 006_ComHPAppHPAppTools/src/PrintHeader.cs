/*
 * A WinForms control whose designer layout doubles as a print template. DrawHeader paints the
 * logo, title and timestamp onto a Graphics at the positions and sizes the child controls hold,
 * plus a black separator bar. The title constructor fills both labels and turns the separator on;
 * the parameterless one leaves the labels empty and draws no bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace Com.HP.App.HPAppTools
{
	/// <summary>
	/// Summary description for PrintHeader.
	/// </summary>
	public class PrintHeader : System.Windows.Forms.UserControl
	{
		private bool _drawSeparator;
        private System.Windows.Forms.Label lblDateTime;
		private System.Windows.Forms.Panel pnlSeparator;
		private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label lblTitle;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PrintHeader()
		{
			InitializeComponent();
		}

		public PrintHeader(string headerName):this()
		{
			this.lblTitle.Text = headerName;
            // The time is fixed when the header is built, not when it is drawn.
            this.lblDateTime.Text = "printed at " + DateTime.Now.ToString();
			_drawSeparator = true;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PrintHeader));
			this.pnlSeparator = new System.Windows.Forms.Panel();
			this.lblDateTime = new System.Windows.Forms.Label();
			this.pictureBox = new System.Windows.Forms.PictureBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// pnlSeparator
			// 
			this.pnlSeparator.BackColor = System.Drawing.Color.Black;
			this.pnlSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnlSeparator.Location = new System.Drawing.Point(0, 64);
			this.pnlSeparator.Name = "pnlSeparator";
			this.pnlSeparator.Size = new System.Drawing.Size(792, 2);
			this.pnlSeparator.TabIndex = 69;
			// 
			// lblDateTime
			// 
			this.lblDateTime.Location = new System.Drawing.Point(488, 40);
			this.lblDateTime.Name = "lblDateTime";
			this.lblDateTime.Size = new System.Drawing.Size(304, 24);
			this.lblDateTime.TabIndex = 70;
			// 
			// pictureBox
			// 
			this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
			this.pictureBox.Location = new System.Drawing.Point(-8, 0);
			this.pictureBox.Name = "pictureBox";
			this.pictureBox.Size = new System.Drawing.Size(96, 64);
			this.pictureBox.TabIndex = 71;
			this.pictureBox.TabStop = false;
			// 
			// lblTitle
			// 
            this.lblTitle.Font = new System.Drawing.Font("Arial Unicode MS", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(96, 32);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(304, 24);
			this.lblTitle.TabIndex = 72;
			// 
			// PrintHeader
			// 
			this.BackColor = System.Drawing.SystemColors.Window;
			this.Controls.Add(this.lblTitle);
			this.Controls.Add(this.pnlSeparator);
			this.Controls.Add(this.pictureBox);
			this.Controls.Add(this.lblDateTime);
			this.Name = "PrintHeader";
			this.Size = new System.Drawing.Size(800, 72);
			this.ResumeLayout(false);

		}
		#endregion
	
		public void DrawHeader(Graphics g)
		{
			using (StringFormat sf = new StringFormat())
			{
				sf.Trimming = StringTrimming.EllipsisCharacter;
				sf.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.LineLimit;
                // The image is scaled into the picture box's rectangle, which starts at X -8.
                g.DrawImage(pictureBox.Image, pictureBox.Location.X, pictureBox.Location.Y, pictureBox.Size.Width, pictureBox.Size.Height);
                using (SolidBrush titleBrush = new SolidBrush(lblTitle.ForeColor))
                {
                    // Text is drawn from the label's location, not inside its bounds, so the
                    // label's Size does not limit it.
                    g.DrawString(lblTitle.Text, lblTitle.Font, titleBrush, lblTitle.Location.X, lblTitle.Location.Y, sf);
                }
                using (SolidBrush dateTimeBrush = new SolidBrush(lblDateTime.ForeColor))
                {
                    g.DrawString(lblDateTime.Text, lblDateTime.Font, dateTimeBrush, lblDateTime.Location.X, lblDateTime.Location.Y, sf);
                }

				if (_drawSeparator)
				{
					using (SolidBrush brush = new SolidBrush(pnlSeparator.BackColor))
					using (Pen p = new Pen(brush, pnlSeparator.Size.Height))
					{
                        int x = pnlSeparator.Location.X;
                        int y = pnlSeparator.Location.Y;

                        g.DrawLine(p, x, y, x + pnlSeparator.Size.Width, y);
					}
				}
			}
		}
	}
}
