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
			if( borderWidth > 0 )
			{
				// Gather measurement variables.
				int bw = borderWidth;
				int bwdiv2 = bw/2;
				int bwround = bwdiv2 + ((bw%2) == 1 ? 1 : 0 );
				int r = borderRoundness;
				int r2 = 2*r;
				int Width = base.Width;
				int Height = base.Height;

				// Prepare drawing.
				int left = bwdiv2;
				int btm = bwdiv2;
				int right = Width  - bwround;
				int top = Height  - bwround;

				Pen pen = new Pen( BorderColor, borderWidth );

				if( borderRoundness == 0 )
				{
					e.Graphics.DrawRectangle(pen, left, btm, right - bwdiv2, top - bwdiv2);
				}
				else
				{
					// Draw using int left, int btm, int right, int top, int r.
					// Draw straight lines.
					e.Graphics.DrawLine(pen, left + r, btm, right - r, btm);
					e.Graphics.DrawLine(pen, left + r, top, right - r, top);
					e.Graphics.DrawLine(pen, left, btm + r, left, top - r);
					e.Graphics.DrawLine(pen, right, btm + r, right, top - r);
					// Draw corners.
					e.Graphics.DrawArc(pen, left, btm, r2, r2, 180, 90);
					e.Graphics.DrawArc(pen, right - r2, btm, r2, r2, 265, 100);
					e.Graphics.DrawArc(pen, right - r2, top - r2, r2, r2, 355, 100);
					e.Graphics.DrawArc(pen, left, top - r2, r2, r2, 85, 100);
				}
			}
		}

		private void BorderControl_Resize(object sender, System.EventArgs e)
		{
			Invalidate();	// Draw after resize.
		}

	}
}
