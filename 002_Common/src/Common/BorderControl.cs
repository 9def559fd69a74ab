/*
 * A user control that paints a single border, square or with rounded corners, inside its own
 * client area. The three border properties and the Resize handler each call Invalidate, so any
 * change to colour, width, roundness or size leads to a new Paint. There, BorderControl_Paint
 * recomputes the whole geometry from the current Width and Height.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Common
{
	public class BorderControl : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.Container components = null;
		private System.Drawing.Color borderColor = Color.Black;
		private int borderWidth = 1;
		private int borderRoundness = 10;

		public BorderControl()
		{
			InitializeComponent();

			// Double buffering, with all painting done in WM_PAINT and by the control itself,
			// keeps the border from flickering when it is redrawn on every resize.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true );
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

		private void InitializeComponent()
		{
			
			this.Name = "BorderControl";
			this.Size = new System.Drawing.Size(80, 80);
			this.Resize += new System.EventHandler(this.BorderControl_Resize);
			this.Paint += new System.Windows.Forms.PaintEventHandler( this.BorderControl_Paint );
		}

		[Browsable(true)]
		public System.Drawing.Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				this.borderColor = value;
                Invalidate();
			}
		}

		[Browsable(true)]
		public int BorderWidth
		{
			get
			{
				return this.borderWidth;
			}
			set
			{
				this.borderWidth = value;
                Invalidate();
			}
		}

		[Browsable(true)]
		public int BorderRoundness
		{
			get
			{
				return this.borderRoundness;
			}
			set
			{
				this.borderRoundness = value;
                Invalidate();
			}
		}

        private void BorderControl_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// A width of zero or less draws nothing, which leaves the control blank.
			if( borderWidth > 0 )
			{
				// Gather measurement variables.
				int bw = borderWidth;
				int bwdiv2 = bw/2;
				// The pen stroke is centred on its path, so the path is inset by half the width,
				// rounded down at top-left and up at bottom-right. For width 3 on an 80-pixel
				// control, left is 1 and right is 78, so all three pixels stay inside.
				int bwround = bwdiv2 + ((bw%2) == 1 ? 1 : 0 );
				int r = borderRoundness;
				int r2 = 2*r;

				// Prepare drawing.
				int left = bwdiv2;
				int top = bwdiv2;
				int right = Width  - bwround;
				int bottom = Height  - bwround;

				Pen pen = new Pen( BorderColor, borderWidth );

				if( borderRoundness == 0 )
				{
					e.Graphics.DrawRectangle(pen, left, top, right - bwdiv2, bottom - bwdiv2);
				}
				else
				{
					// Draw using int left, int top, int right, int bottom, int r.
					// Draw straight lines.
					e.Graphics.DrawLine(pen, left + r, top, right - r, top);
					e.Graphics.DrawLine(pen, left + r, bottom, right - r, bottom);
					e.Graphics.DrawLine(pen, left, top + r, left, bottom - r);
					e.Graphics.DrawLine(pen, right, top + r, right, bottom - r);
					// Draw corners.
					e.Graphics.DrawArc(pen, left, top, r2, r2, 180, 90);
					e.Graphics.DrawArc(pen, right - r2, top, r2, r2, 265, 100);
					e.Graphics.DrawArc(pen, right - r2, bottom - r2, r2, r2, 355, 100);
					e.Graphics.DrawArc(pen, left, bottom - r2, r2, r2, 85, 100);
				}
			}
		}

		private void BorderControl_Resize(object sender, System.EventArgs e)
		{
			Invalidate();	// Draw after resize.
		}

	}
}
