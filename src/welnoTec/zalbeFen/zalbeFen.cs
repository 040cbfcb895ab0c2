/*
 * Draws a two-tone etched separator line in a custom-painted WinForms control. The line is
 * horizontal when the control is wider than tall and vertical otherwise. Both colors are
 * designer-visible properties whose setters repaint at once.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace welnoTec.zalbeFen
{
    [System.Drawing.ToolboxBitmap(typeof(zalbeFen))]
	public class zalbeFen : System.Windows.Forms.Control{
		private Color colLight = SystemColors.ControlLightLight;
		private Color colDark = SystemColors.ControlDark;

		public zalbeFen(){
			// With Opaque off and SupportsTransparentBackColor on, BackColor may be transparent;
			// ResizeRedraw repaints the line after every resize.
			SetStyle(ControlStyles.Opaque, false);
			SetStyle(ControlStyles.ResizeRedraw, true);
			// No focus and no standard click or double-click events, so the control only
			// decorates.
			SetStyle(ControlStyles.Selectable, false);
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, false);
			SetStyle(ControlStyles.ContainerControl, false);
			SetStyle(ControlStyles.StandardClick, false);
			SetStyle(ControlStyles.StandardDoubleClick, false);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = SystemColors.Control;
		}


		protected override void OnPaint(PaintEventArgs pevent){
			Pen penLight = new Pen(colLight);
			Pen penDark = new Pen(colDark);
			// For a control 100 wide and 10 high, the dark line is drawn at y=4 and the light line
			// at y=5, from x=1 to the right edge.
			if (Width > Height){
				pevent.Graphics.DrawLine(penDark, 1, Height/2-1, Width, Height/2-1);
				pevent.Graphics.DrawLine(penLight, 1, Height/2, Width, Height/2);
			}
			else{
				pevent.Graphics.DrawLine(penDark, Width/2-1, 1, Width/2-1, Height);
				pevent.Graphics.DrawLine(penLight, Width/2, 1, Width/2, Height);
			}
			// Pens are created on each paint and disposed here to release their GDI handles.
			penLight.Dispose();
			penDark.Dispose();
		}

		[Browsable(true), Description("Farbe der hellen Linie")]
		public Color LineColor1{
			get {
				return colLight;
			}

			set{
				colLight = value;
				// Refresh repaints synchronously, so the new color shows immediately.
				Refresh();
			}
		}

		[Browsable(true), Description("Farbe der dunklen Linie")]
		public Color LineColor2{
			get {
				return colDark;
			}

			set{
				colDark = value;
				Refresh();
			}
		}

  }
}
