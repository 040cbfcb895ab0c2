/*
 * Wraps an internal time-entry textbox in a bordered, fixed-height user control and exposes its
 * value as a DateTime, a nullable object or a count of seconds. The textbox holds only a time of
 * day on a fixed day, and the control keeps the date part separately in _Value; the getters
 * recombine the two. Text edits and ApplyValue calls inside the textbox raise its ValueChanged,
 * which the control raises again with itself as sender; mouse events are passed on the same way.
 * Layout and painting draw a textbox-style frame around the inner box, whose height follows the
 * font.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using welnoTec.talmeRex;

namespace welnoTec.mdTIMEINPUT {
  [ToolboxBitmapAttribute(typeof(mdTIMEINPUT))]
  [DefaultEvent("ValueChanged")]
  [DefaultProperty("Value")]
  public class mdTIMEINPUT : UserControl {
    /// <summary>
    /// Mirrors the textbox's AllowNull, so the property getter can answer without asking the
    /// textbox.
    /// </summary>
    private bool _AllowDBNull = true;
    /// <summary>
    /// Holds the date part of the last assigned value at midnight. DateTime.MinValue means no date
    /// was assigned, and then Value returns the time on the textbox's fixed day.
    /// </summary>
    private DateTime _Value = DateTime.MinValue;
    private mytextBox textbox1;
    private ContextMenu ContextMenu1;
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// Holds the license returned by LicenseManager.Validate; it is disposed together with the
    /// control.
    /// </summary>
    private License license = null;

    public mdTIMEINPUT() {
      // Validation runs before any other setup, so a failed license check (Validate throws
      // LicenseException) stops construction before the textbox exists.
      license = LicenseManager.Validate(typeof(mdTIMEINPUT), this);
      // Stile konfigurieren
      this.SetStyle(ControlStyles.Opaque, true);
      this.SetStyle(ControlStyles.ResizeRedraw, false);
      this.SetStyle(ControlStyles.Selectable, true);
      this.SetStyle(ControlStyles.UserPaint, true);
      this.SetStyle(ControlStyles.AllPaintingInWmPaint, false);
      this.SetStyle(ControlStyles.ContainerControl, true);
      this.SetStyle(ControlStyles.StandardClick, true);
      this.SetStyle(ControlStyles.StandardDoubleClick, true);
      this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
      // FixedHeight works together with SetBoundsCore below, which replaces every requested
      // height.
      this.SetStyle(ControlStyles.FixedHeight, true);
      InitTextBox();
      // ContextMenu1 is created only in InitTextBox, so this assignment must come after that call.
      textbox1.ContextMenu = ContextMenu1;
      base.BackColor = SystemColors.Window;
    }

    protected override void Dispose(bool disposing) {
      if (disposing) {
        if (license != null) {
          license.Dispose();
          license = null;
        }
        if (components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    [Browsable(true)]
    [Description("Wird ausgelöst, sobald sich der Zeitwert ändert.")]
    public event System.EventHandler ValueChanged;

    /// <summary>
    /// Public, so callers can raise ValueChanged as well. The textbox handler routes through it, so
    /// subscribers see this control, not the inner box, as sender.
    /// </summary>
    public void OnValueChanged(System.EventArgs e) {
      if (ValueChanged != null)
        ValueChanged(this, e);
    }

    private void textBox1_ValueChanged(
      object sender,
      System.EventArgs e) {
      OnValueChanged(e);
    }

    private void InitTextBox() {
      this.components = new System.ComponentModel.Container();
      this.textbox1 = new welnoTec.mdTIMEINPUT.mytextBox();
      this.ContextMenu1 = new System.Windows.Forms.ContextMenu();
      this.SuspendLayout();
      //
      // textbox1
      //
      this.textbox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
      // This position is provisional; OnLayout moves the box to (3, 3) and sizes it to the client
      // area.
      this.textbox1.Location = new System.Drawing.Point(14, 4);
      this.textbox1.Name = StringTable.Segment106Len16();
      this.textbox1.TabIndex = 1;
      this.textbox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
      // These subscriptions are the only path by which textbox edits and mouse activity reach the
      // control's own events.
      this.textbox1.ValueChanged += new System.EventHandler(this.textBox1_ValueChanged);
      this.textbox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.textBox1_MouseDown);
      this.textbox1.MouseMove += new MouseEventHandler(textBox1_MouseMove);
      this.textbox1.MouseEnter += new EventHandler(textBox1_MouseEnter);
      this.textbox1.MouseLeave += new EventHandler(textBox1_MouseLeave);
      this.textbox1.MouseHover += new EventHandler(textBox1_MouseHover);
      this.textbox1.MouseUp += new System.Windows.Forms.MouseEventHandler(textBox1_MouseUp);
      // 
      // divider
      //
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.textbox1});
      this.Name = StringTable.Segment80Len22();
      // Only the width takes effect, because SetBoundsCore replaces the 93 with Font.Height + 7.
      this.Size = new System.Drawing.Size(150, 93);
      this.ResumeLayout(false);
    }

    protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) {
      // The height is derived from the font and the requested height is ignored; a font 13 pixels
      // high makes the control 20 pixels tall.
      int RequiredHeight = Font.Height + 7;
      base.SetBoundsCore(x, y, width, RequiredHeight, specified);
    }

    protected override void OnPaint(PaintEventArgs e) {
      Graphics gr = e.Graphics;
      // With visual styles, the themed textbox background is drawn first, then the content
      // rectangle inside the theme border is filled with the back colour. Without them, a sunken
      // 3D border is drawn over the plain background. In both paths a disabled control that has
      // the default Window colour is filled with the Control colour instead.
      if (Application.RenderWithVisualStyles) {
        System.Windows.Forms.VisualStyles.VisualStyleRenderer renderer = new System.Windows.Forms.VisualStyles.VisualStyleRenderer(System.Windows.Forms.VisualStyles.VisualStyleElement.TextBox.TextEdit.Normal);
        base.OnPaintBackground(e);
        renderer.DrawBackground(gr, this.ClientRectangle, e.ClipRectangle);
        if (base.BackColor != Color.Transparent) {
          if (base.BackColor == SystemColors.Window && !this.Enabled) {
            gr.FillRectangle(SystemBrushes.Control, renderer.GetBackgroundContentRectangle(gr, this.ClientRectangle));
            return;
          }
          using (SolidBrush brush = new SolidBrush(base.BackColor)) {
            gr.FillRectangle(brush, renderer.GetBackgroundContentRectangle(gr, this.ClientRectangle));
          }
        }
      } else {
        if (base.BackColor == SystemColors.Window && !this.Enabled) {
          gr.FillRectangle(SystemBrushes.Control, this.ClientRectangle);
        } else {
          base.OnPaintBackground(e);
        }
        ControlPaint.DrawBorder3D(gr, this.ClientRectangle, Border3DStyle.Sunken);
      }
    }

    protected override void OnFontChanged(EventArgs e) {
      // Running the bounds logic again makes the height follow the new font, since SetBoundsCore
      // recomputes it from Font.Height.
      SetBoundsCore(this.Left, this.Top, this.Width, this.Height, BoundsSpecified.All);
      base.OnFontChanged(e);
    }

    protected override void OnLayout(LayoutEventArgs levent) {
      // Insets the box 3 pixels from the top left and gives it width ClientSize.Width - 5 and
      // height ClientSize.Height - 4; a 150 by 20 client area gives a 145 by 16 box.
      textbox1.SetBounds(
          3, 3,
          this.ClientSize.Width - 1 - 4, this.ClientSize.Height - 4
          );
      base.OnLayout(levent);
    }

    protected override void OnEnabledChanged(EventArgs e) {
      // OnPaint fills a disabled control differently, so the frame must repaint on every change of
      // Enabled.
      this.Invalidate();
      base.OnEnabledChanged(e);
    }

    [Browsable(true)]
    [DefaultValue(true)]
    [Description("Gibt an, ob Sekunden dargestellt werden.")]
    public bool ShowSeconds {
      get {
        return textbox1.ShowSeconds;
      }
      set {
        // The format is rebuilt before ApplyValue, so CurrentTime is rendered again with or
        // without the seconds field.
        textbox1.ShowSeconds = value;
        textbox1.BuildFormat();
        textbox1.ParseTime();
        textbox1.ApplyValue();
      }
    }

    [Description("Setzt/Liefert den dargestellten Zeitwert in Sekunden")]
    [Browsable(false)]
    [Bindable(true)]
    public int Seconds {
      get {
        // An empty control and midnight both give 0 here. For example, 01:02:05 gives 3600 + 120 +
        // 5 = 3725.
        DateTime Aux = textbox1.ParseTime();
        if (Aux != DateTime.MinValue) {
          return Aux.Hour * 3600 + Aux.Minute * 60 + Aux.Second;
        } else {
          return 0;
        }
      }

      set {
        // Clamped to the seconds of one day, 0 to 86399 (23:59:59). 3725 becomes 01:02:05 on the
        // stored date. When no date is stored, that date is the day of DateTime.MinValue, which
        // the Value setter again records as no date.
        if (value < 0) value = 0;
        if (value > 86399) value = 86399;
        Value = new DateTime(_Value.Year, _Value.Month, _Value.Day).AddSeconds(value);
      }
    }

    [Browsable(false)]
    [Bindable(true)]
    [Description("Setzt/Liefert den dargestellten Zeitwert")]
    public object ValueEx {
      get {
        // Combines date and time as Value's getter does, except that an empty control gives
        // DBNull.Value instead of a time, so data binding can see an empty value.
        DateTime Aux = textbox1.ParseTime();
        if (Aux != DateTime.MinValue) {
          if (_Value != DateTime.MinValue) {
            Aux = new DateTime(_Value.Year, _Value.Month, _Value.Day, Aux.Hour, Aux.Minute, Aux.Second, 0);
          }

          return Aux;
        } else {
          return DBNull.Value;
        }
      }

      set {
        // Only an exact DateTime or DBNull is accepted; any other type raises ArgumentException,
        // whose message starts with the type name.
        if (value.GetType() == typeof(DateTime)) {
          DateTime Aux = (DateTime)value;
          _Value = new DateTime(Aux.Year, Aux.Month, Aux.Day);
          // Moving the time onto the fixed day keeps it comparable with the textbox's MinTime and
          // MaxTime, which lie on that day; ApplyValue then clamps and renders it.
          Aux = new DateTime(2000, 1, 1, Aux.Hour, Aux.Minute, Aux.Second, 0);
          textbox1.CurrentTime = Aux;
          textbox1.ApplyValue();
        } else if (value.GetType() == typeof(DBNull)) {
          _Value = DateTime.MinValue;
          textbox1.CurrentTime = DateTime.MinValue;
          textbox1.ApplyValue();
        } else {
          throw new ArgumentException(value.GetType().ToString() + StringTable.Segment130Len58());
        }
      }
    }

    [Description("Setzt/Liefert den dargestellten Zeitwert")]
    [Browsable(true)]
    [Bindable(true)]
    public DateTime Value {
      get {
        // ParseTime returns DateTime.MinValue for empty text, which is the marker tested here.
        DateTime Aux = textbox1.ParseTime();
        if (Aux != DateTime.MinValue) {
          if (_Value != DateTime.MinValue) {
            Aux = new DateTime(_Value.Year, _Value.Month, _Value.Day, Aux.Hour, Aux.Minute, Aux.Second, 0);
          }

          return Aux;
        } else {
          // An empty control never reports empty here; it returns the current time instead, on the
          // stored date if one exists. One clock reading gives every part.
          DateTime d = DateTime.Now;
          if (_Value != DateTime.MinValue) {
            return new DateTime(_Value.Year, _Value.Month, _Value.Day, d.Hour, d.Minute, d.Second, 0);
          } else {
            return new DateTime(d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second, 0);
          }
        }
      }

      set {
        DateTime Aux = value;
        // A value with time 14:30:05 stores its date at midnight in _Value and 14:30:05 on the
        // fixed day in the textbox. Passing DateTime.MinValue stores no date and a time of
        // midnight, so the control shows 00:00:00 instead of becoming empty.
        _Value = new DateTime(Aux.Year, Aux.Month, Aux.Day);
        Aux = new DateTime(2000, 1, 1, Aux.Hour, Aux.Minute, Aux.Second, 0);
        textbox1.CurrentTime = Aux;
        textbox1.ApplyValue();
      }
    }

    [Browsable(true)]
    [Description("Gibt den dargestellten, formatierten Zeitwert zurück.")]
    public string ValueText {
      get {
        // textbox1 is typed as mytextBox, so this reads that class's own Text property, which
        // returns DisplayText rather than the base TextBox text.
        return this.textbox1.Text;
      }
    }


    [Browsable(true)]
    [DefaultValue(true)]
    [Description("Gibt an, ob der Zustand 'DBNull' erlaubt ist.")]
    public bool AllowDBNull {

      get {
        return this._AllowDBNull;
      }

      set {
        _AllowDBNull = value;
        // The textbox checks AllowNull whenever Backspace or Delete would clear it.
        textbox1.AllowNull = _AllowDBNull;
        // When nulls are not allowed and the control is empty it is filled with the current time.
        if (!_AllowDBNull && textbox1.ParseTime() == DateTime.MinValue) {
          textbox1.CurrentTime = new DateTime(2000, 1, 1, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, 0);
          textbox1.ApplyValue();
        }
      }
    }

    public override Color BackColor {
      // The getter reads the textbox. The setter also sets the base colour because OnPaint fills
      // with base.BackColor, and it invalidates so the frame is redrawn.
      get { return textbox1.BackColor; }
      set {
        textbox1.BackColor = value;
        base.BackColor = value;
        this.Invalidate();
      }
    }

    public override Color ForeColor {
      get { return textbox1.ForeColor; }
      set {
        textbox1.ForeColor= value;
        base.ForeColor = value;
      }
    }

    public override ContextMenu ContextMenu {
      // Both reads and writes go to the inner textbox, where a right click lands.
      get { return textbox1.ContextMenu; }
      set { textbox1.ContextMenu = value; }
    }

    #region textBox Events
    /// <summary>
    /// The event args are passed on unchanged, so mouse coordinates are relative to the textbox,
    /// not to this control.
    /// </summary>
    void textBox1_MouseDown(object sender, MouseEventArgs e) { this.OnMouseDown(e); }
    void textBox1_MouseEnter(object sender, EventArgs e) { this.OnMouseEnter(e); }
    void textBox1_MouseHover(object sender, EventArgs e) { this.OnMouseHover(e); }
    void textBox1_MouseLeave(object sender, EventArgs e) { this.OnMouseLeave(e); }
    void textBox1_MouseMove(object sender, MouseEventArgs e) { this.OnMouseMove(e); }
    void textBox1_MouseUp(object sender, MouseEventArgs e) { this.OnMouseUp(e); }
    #endregion

  } //    mdTimeInput

} //   welnoTec.mdTIMEINPUT
