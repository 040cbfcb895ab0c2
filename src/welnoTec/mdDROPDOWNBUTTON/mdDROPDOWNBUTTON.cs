/*
 * Draws a standalone combo-box drop-down arrow button and tracks a three-way look from mouse
 * events. The mouse overrides write buttonState and vbMouseEnter, then call Invalidate so OnPaint
 * redraws from that state. OnPaint uses the themed ComboBox drop-down parts when visual styles are
 * active, and ControlPaint.DrawComboButton otherwise. The colour, image, font and text properties
 * are hidden and their setters discard values, so the look depends only on the state and Enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.Windows.Forms;

namespace welnoTec.mdDROPDOWNBUTTON
{
    [ToolboxBitmap(typeof(mdDROPDOWNBUTTON))]
    [DefaultEvent("Click")]
    public class mdDROPDOWNBUTTON : Control
    {
        /// <summary>
        /// Visual state: Normal when idle, Checked used as the hover (hot) look, and Pushed while
        /// the left button is down. It starts at Normal, the enum's zero value.
        /// </summary>
        private System.Windows.Forms.ButtonState buttonState;
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// True while the pointer is inside the control; OnMouseUp reads it to choose between the
        /// hot look and Normal after a release.
        /// </summary>
        private bool vbMouseEnter = false;

        public mdDROPDOWNBUTTON()
        {
            // Opaque together with UserPaint and AllPaintingInWmPaint means no background erase,
            // so OnPaint must cover the whole client area itself.
            SetStyle(System.Windows.Forms.ControlStyles.Opaque, true);
            SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
            // Not selectable, so clicking it does not move keyboard focus onto it.
            SetStyle(System.Windows.Forms.ControlStyles.Selectable, false);
            SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(System.Windows.Forms.ControlStyles.ContainerControl, false);
            // The base class raises Click; with StandardDoubleClick off, a quick second click is
            // reported as another Click, not as DoubleClick.
            SetStyle(System.Windows.Forms.ControlStyles.StandardClick, true);
            SetStyle(System.Windows.Forms.ControlStyles.StandardDoubleClick, false);
            SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics objGraphics = e.Graphics;
            if (System.Windows.Forms.Application.RenderWithVisualStyles)
            {
                System.Windows.Forms.VisualStyles.VisualStyleRenderer objVisualStyleRenderer = null;
                if (Enabled)
                {
                    // Checked maps to the Hot part. A state outside these three leaves the
                    // renderer null, and the check below then draws nothing.
                    switch (buttonState)
                    {
                        case System.Windows.Forms.ButtonState.Normal:
                            objVisualStyleRenderer = new VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.ComboBox.DropDownButton.Normal);
                            break;
                        case System.Windows.Forms.ButtonState.Checked:
                            objVisualStyleRenderer = new VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.ComboBox.DropDownButton.Hot);
                            break;
                        case System.Windows.Forms.ButtonState.Pushed:
                            objVisualStyleRenderer = new VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.ComboBox.DropDownButton.Pressed);
                            break;
                    }
                }
                else
                {
                    objVisualStyleRenderer = new VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.ComboBox.DropDownButton.Disabled);
                }
                if (null != objVisualStyleRenderer)
                {
                    // The drawn rectangle reaches one pixel past each client edge, clipped to the
                    // invalid region: a 17x21 client area draws at (-1,-1) with size 19x23.
                    objVisualStyleRenderer.DrawBackground(e.Graphics, new Rectangle(ClientRectangle.Left - 1, ClientRectangle.Top - 1, ClientRectangle.Width + 2, ClientRectangle.Height + 2), e.ClipRectangle);
                }
            }
            else
            {
                // Classic drawing has no hot look, so Checked draws like Normal; a disabled
                // control draws as Inactive.
                if (Enabled)
                {
                    if (buttonState == System.Windows.Forms.ButtonState.Pushed)
                    {
                        System.Windows.Forms.ControlPaint.DrawComboButton(objGraphics, ClientRectangle, System.Windows.Forms.ButtonState.Pushed);
                    }
                    else
                    {
                        System.Windows.Forms.ControlPaint.DrawComboButton(objGraphics, ClientRectangle, System.Windows.Forms.ButtonState.Normal);
                    }
                }
                else
                {
                    System.Windows.Forms.ControlPaint.DrawComboButton(objGraphics, ClientRectangle, System.Windows.Forms.ButtonState.Inactive);
                }
            }
        }

        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            // Only the left button shows the pressed look; other buttons still pass on to
            // base.OnMouseDown.
            if (e.Button == MouseButtons.Left)
            {
                buttonState = System.Windows.Forms.ButtonState.Pushed;
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // Runs for any mouse button and ends a Pushed state: releasing inside gives the hot
            // look, and releasing outside gives Normal.
            if (vbMouseEnter)
            {
                buttonState = System.Windows.Forms.ButtonState.Checked;
            }
            else
            {
                buttonState = System.Windows.Forms.ButtonState.Normal;
            }
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(System.EventArgs e)
        {
            vbMouseEnter = false;
            // A Pushed look is kept when the pointer leaves, so dragging out stays pressed until
            // OnMouseUp.
            if (buttonState != System.Windows.Forms.ButtonState.Pushed)
            {
                buttonState = System.Windows.Forms.ButtonState.Normal;
                Invalidate();
            }
            base.OnMouseLeave(e);
        }

        protected override void OnMouseEnter(System.EventArgs e)
        {
            vbMouseEnter = true;
            // Entering while pressed keeps Pushed; otherwise it switches to the hot look.
            if (buttonState != System.Windows.Forms.ButtonState.Pushed)
            {
                buttonState = System.Windows.Forms.ButtonState.Checked;
                Invalidate();
            }
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// These five overrides hide the property from the designer, serialization and
        /// IntelliSense. Each setter drops the value, so each getter returns the base value as it
        /// stood.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Image BackgroundImage
        {
            get
            {
                return base.BackgroundImage;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string Text
        {
            // Always empty, whatever was assigned.
            get
            {
                return string.Empty;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
            }
        }
    }
}
