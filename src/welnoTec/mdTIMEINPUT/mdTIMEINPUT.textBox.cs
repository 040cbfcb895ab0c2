/*
 * Implements the keyboard- and mouse-driven editor behind the time control: a TextBox whose text
 * follows the layout of Format position by position. BuildFormat derives Format from the current
 * culture's long time pattern. ApplyValue clamps CurrentTime and renders it, and ParseTime reads
 * the fields back from their positions in Format. OnKeyDown does all editing by overwriting single
 * characters in place, OnKeyPress swallows typed characters, and SnapSelection keeps a
 * one-character selection off the separators. DisplayText and PreviousText track the shown text,
 * so ValueChanged is raised only when that text actually changes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

using welnoTec.talmeRex;

namespace welnoTec.mdTIMEINPUT {
	internal class mytextBox : TextBox {

    /// <summary>
    /// Display pattern built by BuildFormat. SnapSelection, ParseTime and OnKeyDown all index
    /// DisplayText by positions in this string.
    /// </summary>
    public string Format;
    /// <summary>
    /// The value shown, always on the fixed day set in the constructor; DateTime.MinValue means
    /// empty.
    /// </summary>
    public DateTime CurrentTime;
    /// <summary>
    /// Clamp bounds, used by ApplyValue and ParseTime only while MinTime is below MaxTime.
    /// </summary>
    public DateTime MinTime;
    public DateTime MaxTime;
    public string DisplayText;
    /// <summary>
    /// Text at the last change notification; ValueChanged fires only when DisplayText differs from
    /// it.
    /// </summary>
    public string PreviousText;
    /// <summary>
    /// One-shot flag that OnGotFocus reads and resets, to skip the select-all on the next focus.
    /// </summary>
    public bool SuppressSelectAll;
    /// <summary>
    /// True after SelectAllText; the next Left, Right, Backspace or digit then acts on the whole
    /// value.
    /// </summary>
    public bool AllSelected;
    /// <summary>
    /// Caret position recorded at mouse down and during drags; OnMouseMove compares against it to
    /// tell the drag direction.
    /// </summary>
    private int selectionstart;

    [Browsable(true)]
    public event System.EventHandler ValueChanged;

    public void RaiseValueChanged(System.EventArgs e) {
      if (ValueChanged != null)
        ValueChanged(this, e);
    }

    public bool AllowNull = true;

    public bool ShowSeconds = true;

    public mytextBox() {
      DisplayText = "";
      PreviousText = "";
      // BuildFormat must run before ApplyValue, because ApplyValue formats CurrentTime with
      // Format.
      CurrentTime = new DateTime(2000, 1, 1, DateTime.Now.Hour, DateTime.Now.Minute, DateTime.Now.Second, 0);
      MinTime = new DateTime(2000, 1, 1, 0, 0, 0, 0);
      MaxTime = new DateTime(2000, 1, 1, 23, 59, 59, 0);
      BuildFormat();
      ApplyValue();
    }


    /// <summary>
    /// Legt die Eingabe und die Anzeige fest.
    /// </summary>
    public void BuildFormat() {
      // Starts from the current culture's long time pattern. It keeps only characters whose
      // lowercase form equals one of three table values, or that equal the time separator, and
      // lowercases the kept letters; every other character is dropped.
      Format = DateTimeFormatInfo.CurrentInfo.LongTimePattern;
      string myFormat = "";
      for (int i = 0; i < Format.Length; i++) {
        if (Format.Substring(i, 1).ToLower() == StringTable.Segment6Len2() || Format.Substring(i, 1).ToLower() == StringTable.Segment0Len2() || Format.Substring(i, 1).ToLower() == StringTable.Segment8Len2() || Format.Substring(i, 1) == DateTimeFormatInfo.CurrentInfo.TimeSeparator) {
          myFormat += Format.Substring(i, 1).ToLower();
        }
      }
      Format = myFormat;
      // Each loop replaces one table string with another until it no longer occurs. ToLower
      // changes no letter at this point, because myFormat is already lowercase.
      while (Format.ToLower().IndexOf(StringTable.Segment122Len6()) != -1) {
        Format = Format.Replace(StringTable.Segment122Len6(), StringTable.Segment102Len4());
      }
      while (Format.ToLower().IndexOf(StringTable.Segment76Len6()) != -1) {
        Format = Format.Replace(StringTable.Segment76Len6(), StringTable.Segment76Len4());
      }
      while (Format.ToLower().IndexOf(StringTable.Segment0Len6()) != -1) {
        Format = Format.Replace(StringTable.Segment0Len6(), StringTable.Segment2Len4());
      }
      string TimeSep = DateTimeFormatInfo.CurrentInfo.TimeSeparator;
      // Collapses runs of separators left behind by dropped characters, so two adjacent separators
      // become one.
      while (Format.IndexOf(TimeSep + TimeSep) != -1) {
        Format = Format.Replace(TimeSep + TimeSep, TimeSep);
      }
      // Where a field is present only in a single-character form, these three replacements widen
      // it to the table string that ParseTime searches for.
      if (Format.ToLower().IndexOf(StringTable.Segment102Len4()) == -1) {
        Format = Format.Replace(StringTable.Segment6Len2(), StringTable.Segment102Len4());
      }
      if (Format.ToLower().IndexOf(StringTable.Segment76Len4()) == -1) {
        Format = Format.Replace(StringTable.Segment8Len2(), StringTable.Segment76Len4());
      }
      if (Format.ToLower().IndexOf(StringTable.Segment2Len4()) == -1) {
        Format = Format.Replace(StringTable.Segment0Len2(), StringTable.Segment2Len4());
      }
      Format = Format.Replace(StringTable.Segment6Len2(), StringTable.Segment188Len2());
      // With seconds hidden, one table value is stripped out. This can leave a separator at either
      // end, and the two checks below trim one from each end.
      if (ShowSeconds == false) {
        Format = Format.Replace(StringTable.Segment0Len2(), "");
      }
      if (Format.Substring(Format.Length - 1, 1) == DateTimeFormatInfo.CurrentInfo.TimeSeparator) {
        Format = Format.Substring(0, Format.Length - 1);
      }
      if (Format.Substring(0, 1) == DateTimeFormatInfo.CurrentInfo.TimeSeparator) {
        Format = Format.Substring(1, Format.Length - 1);
      }
    }

    /// <summary>
    /// Stellt ein gültiges Objekt dar.
    /// </summary>
    public void ApplyValue() {
      // Clamping is skipped for an empty value and for an unusable range, where MinTime is not
      // below MaxTime.
      if (MinTime < MaxTime && CurrentTime != DateTime.MinValue) {
        if (CurrentTime > MaxTime) {
          CurrentTime = MaxTime;
        }
        if (CurrentTime < MinTime) {
          CurrentTime = MinTime;
        }
      }
      if (CurrentTime == DateTime.MinValue)
      {
        DisplayText = "";
      } else {
        // ParseTime and the key handler read this text by positions in Format.
        DisplayText = CurrentTime.ToString(Format);
      }
      // base.Text is set directly, because this class's own Text property is read-only and returns
      // DisplayText.
      base.Text = DisplayText;
      // Change detection compares text, not CurrentTime: applying the same value again, or a value
      // that clamps to the same text, raises nothing.
      if (PreviousText != DisplayText) RaiseValueChanged(System.EventArgs.Empty);
      PreviousText = DisplayText;
    }

    /// <summary>
    /// Wandelt das Anzeigeobjekt in ein Zeitobjekt.
    /// </summary>
    public DateTime ParseTime() {
      // Empty or whitespace-only text parses to DateTime.MinValue, the empty marker used
      // throughout.
      if (DisplayText.Trim().Length == 0) {
        return DateTime.MinValue;
      }
      DateTime result;
      int iHour;
      int iMinute;
      int iSecond;
      // Each field is read as the two characters of DisplayText at the position where its table
      // string starts in Format. int.Parse throws FormatException if those characters are not
      // digits.
      int index = Format.ToLower().IndexOf(StringTable.Segment102Len4());
      iHour = int.Parse(DisplayText.Substring(index, 2));
      index = Format.ToLower().IndexOf(StringTable.Segment76Len4());
      iMinute = int.Parse(DisplayText.Substring(index, 2));
      index = Format.ToLower().IndexOf(StringTable.Segment2Len4());
      // When Format lacks the third field, seconds are 0.
      if (index >= 0) {
        iSecond = int.Parse(DisplayText.Substring(index, 2));
      } else {
        iSecond = 0;
      }

      // Out-of-range fields are capped rather than rejected, so 27:75 reads as 23:59.
      if (iHour > 23) iHour = 23;
      if (iMinute > 59) iMinute = 59;
      if (iSecond > 59) iSecond = 59;
      try {
        result = new DateTime(2000, 1, 1, iHour, iMinute, iSecond);
      } catch {
        result = DateTime.MinValue;
      }
      // The result is then clamped into MinTime to MaxTime, as in ApplyValue.
      if (MinTime < MaxTime) {
        if (result > MaxTime) {
          result = MaxTime;
        }
        if (result < MinTime) {
          result = MinTime;
        }
      }
      return result;
    }

    /// <summary>
    /// Stellt die Zeitkomponenten(Stunden, Minuten, Sekunden) dar.
    /// </summary>
    public void SnapSelection() {
      int pos = this.SelectionStart;
      // With empty text the caret goes to 0 with nothing selected.
      if (DisplayText.Trim().Length == 0)
      {
        this.Select(0, 0);
        AllSelected = false;
        return;
      }
      // Clamps the caret into Format, steps right past any separators, then selects one character;
      // a caret on a separator at index 2 selects index 3.
      if (pos >= Format.Length) {
        pos = Format.Length - 1;
      }
      if (pos < 0) {
        pos = 0;
      }
      while (Format.Substring(pos, 1) == DateTimeFormatInfo.CurrentInfo.TimeSeparator) {
        pos += 1;
      }
      this.Select(pos, 1);
      AllSelected = false;
    }

    /// <summary>
    /// Markiert das Eingabeobjekt komplett.
    /// </summary>
    public void SelectAllText() {
      this.SelectAll();
      AllSelected = true;
    }

    protected override void OnGotFocus(System.EventArgs e) {
      // Focus selects the whole value unless SuppressSelectAll is set, and the flag is cleared
      // either way.
      if (SuppressSelectAll == false) {
        SelectAllText();
      }
      SuppressSelectAll = false;
    }

    public void PressKey(Keys e) {
      // Routes a synthetic key through OnKeyDown, so callers get the same editing behaviour as a
      // real key press.
      KeyEventArgs ke = new KeyEventArgs(e);
      this.OnKeyDown(ke);
    }

    protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {
      bool firstDigit;
      char digit;
      switch (e.KeyCode) {
        case Keys.Left:
          // From a full selection, Left goes to the first character. Otherwise it steps back one,
          // and one more if it lands on a separator.
          if (AllSelected == true) {
            this.SelectionStart = 0;
          } else {
            if (this.SelectionStart > 0) {
              this.SelectionStart -= 1;
            }
            if (Format.Substring(this.SelectionStart, 1) == DateTimeFormatInfo.CurrentInfo.TimeSeparator && this.SelectionStart > 0) {
              this.SelectionStart -= 1;
            }
          }
          SnapSelection();
          AllSelected = false;
          e.Handled = true;
          break;
        case Keys.Home:
          this.SelectionStart = 0;
          SnapSelection();
          AllSelected = false;
          e.Handled = true;
          break;
        case Keys.End:
          this.SelectionStart = Format.Length - 1;
          SnapSelection();
          AllSelected = false;
          e.Handled = true;
          break;
        case Keys.Back:
          // With everything selected, Backspace empties the value if AllowNull allows it;
          // otherwise it only moves to the first character.
          if (AllSelected == true) {
            if (AllowNull) {
              CurrentTime = DateTime.MinValue;
              ApplyValue();
            }
            this.SelectionStart = 0;
            this.SelectionLength = 1;
          } else {
            // Otherwise the selected character is overwritten with a table value, DisplayText is
            // updated and the change is raised directly, then the caret moves to the previous
            // non-separator character.
            this.SelectionLength = 1;
            this.SelectedText = StringTable.Segment128Len2();
            DisplayText = base.Text;
            if (DisplayText != PreviousText) RaiseValueChanged(System.EventArgs.Empty);
            PreviousText = DisplayText;
            this.SelectionStart -= 1;
            if (this.SelectionStart > 0) {
              this.SelectionStart -= 1;
            }
            if (Format.Substring(this.SelectionStart, 1) == DateTimeFormatInfo.CurrentInfo.TimeSeparator && this.SelectionStart > 0) {
              this.SelectionStart -= 1;
            }
          }
          SnapSelection();
          AllSelected = false;
          e.Handled = true;
          break;
        case Keys.Right:
          // Moving past the end is left to SnapSelection, which clamps to the last character.
          if (AllSelected == true) {
            this.SelectionStart = Format.Length - 1;
          } else if (this.SelectionStart < Format.Length) {
            this.SelectionStart += 1;
          }
          SnapSelection();
          AllSelected = false;
          e.Handled = true;
          break;
        case Keys.Delete:
          {
            // Delete only ever empties the whole value, and does nothing when nulls are not
            // allowed.
            if (AllowNull) {
              CurrentTime = DateTime.MinValue;
              ApplyValue();
            }
            e.Handled = true;
            break;
          }
        // Decimal and punctuation keys are swallowed, so they cannot be typed as separators.
        case Keys.Decimal:
        case Keys.OemPeriod:
        case Keys.Oemcomma:
          AllSelected = false;
          e.Handled = true;
          break;

        case Keys.D0:
        case Keys.D1:
        case Keys.D2:
        case Keys.D3:
        case Keys.D4:
        case Keys.D5:
        case Keys.D6:
        case Keys.D7:
        case Keys.D8:
        case Keys.D9:
        case Keys.NumPad0:
        case Keys.NumPad1:
        case Keys.NumPad2:
        case Keys.NumPad3:
        case Keys.NumPad4:
        case Keys.NumPad5:
        case Keys.NumPad6:
        case Keys.NumPad7:
        case Keys.NumPad8:
        case Keys.NumPad9:
          firstDigit = false;
          // Top-row digits have KeyValue 48 to 57, the character codes of '0' to '9', and are
          // ignored when Shift is held. NumPad keys are 96 to 105, so subtracting 48 maps NumPad7
          // (103) to '7' (55).
          if (e.KeyValue >= 48 && e.KeyValue <= 57) {
            digit = (char)e.KeyValue;
            if (e.Shift == false) {
              firstDigit = false;
            } else {
              if (e.Alt == false) e.Handled = true;
              break;
            }
          } else {
            digit = (char)(e.KeyValue - 48);
            firstDigit = false;
          }
          // Typing into an empty control acts like typing over a full selection: the value resets
          // to 00:00:00 and entry starts at the first character.
          if (DisplayText.Trim().Length == 0)
          {
            AllSelected = true;
          }
          if (AllSelected == true) {
            CurrentTime = new DateTime(2000, 1, 1, 0, 0, 0, 0);
            ApplyValue();
            this.SelectionStart = 0;
            this.SelectionLength = 1;
          }
          // The field at the caret is found by comparing Format's character there with table
          // values. firstDigit is true when the two characters at the caret equal that field's
          // wider table string, meaning the caret is on the field's first digit.
          if (Format.Substring(this.SelectionStart, 1).ToLower() == StringTable.Segment6Len2()) {
            firstDigit = false;
            try {
              if (this.SelectionStart + 1 < Format.Length) {
                if (Format.Substring(this.SelectionStart, 2).ToLower() == StringTable.Segment102Len4()) {
                  firstDigit = true;
                }
              }
            } catch {
            }
            if (firstDigit == true) {
              // In this field a first digit of 0, 1 or 2 overwrites in place. When 2 is typed
              // ahead of a second digit above 3, that second digit is overwritten with a table
              // value and the caret returns. A digit from 3 to 9 overwrites both positions with a
              // table value followed by the digit, so typing 7 puts 7 in the second position.
              if (digit == '0' || digit == '1' || digit == '2') {
                this.SelectedText = digit.ToString();
                if (int.Parse(base.Text.Substring(this.SelectionStart, 1)) > 3 && digit == '2') {
                  this.SelectionLength = 1;
                  this.SelectedText = StringTable.Segment128Len2();
                  this.SelectionStart -= 1;
                }
              } else {
                this.SelectionLength = 2;
                this.SelectedText = StringTable.Segment128Len2() + digit.ToString();
                this.SelectionStart += 1;
              }
            } else {
              // For the second digit, after a first digit above 1 only 0 to 3 are taken, and any
              // other digit leaves the text unchanged; after 0 or 1 any digit is accepted.
              if (int.Parse(base.Text.Substring(this.SelectionStart - 1, 1)) > 1) {
                if (digit == '0' || digit == '1' || digit == '2' || digit == '3') {
                  this.SelectedText = digit.ToString();
                }
              } else {
                this.SelectedText = digit.ToString();
              }
            }
          } else if (Format.Substring(this.SelectionStart, 1).ToLower() == StringTable.Segment8Len2()) {
            firstDigit = false;
            try {
              if (this.SelectionStart + 1 < Format.Length) {
                if (Format.Substring(this.SelectionStart, 2).ToLower() == StringTable.Segment76Len4()) {
                  firstDigit = true;
                }
              }
            } catch {
            }
            if (firstDigit == true) {
              // The other two fields take 0 to 5 as a first digit; 6 to 9 is written to the second
              // position behind a table value, as above.
              if (digit == '0' || digit == '1' || digit == '2' || digit == '3' || digit == '4' || digit == '5') {
                this.SelectedText = digit.ToString();
              } else {
                this.SelectionLength = 2;
                this.SelectedText = StringTable.Segment128Len2() + digit.ToString();
                this.SelectionStart += 1;
              }
            } else {
              this.SelectedText = digit.ToString();
            }
          } else if (Format.Substring(this.SelectionStart, 1).ToLower() == StringTable.Segment0Len2()) {
            firstDigit = false;
            try {
              if (this.SelectionStart + 1 < Format.Length) {
                if (Format.Substring(this.SelectionStart, 2).ToLower() == StringTable.Segment2Len4()) {
                  firstDigit = true;
                }
              }
            } catch {
            }
            if (firstDigit == true) {
              if (digit == '0' || digit == '1' || digit == '2' || digit == '3' || digit == '4' || digit == '5') {
                this.SelectedText = digit.ToString();
              } else {
                this.SelectionLength = 2;
                this.SelectedText = StringTable.Segment128Len2() + digit.ToString();
                this.SelectionStart += 1;
              }
            } else {
              this.SelectedText = digit.ToString();
            }
          }
          // The edited base text becomes DisplayText. CurrentTime is left unchanged here, and
          // readers of the typed value go through ParseTime.
          DisplayText = base.Text;
          SnapSelection();
          AllSelected = false;
          e.Handled = true;
          // Typed edits raise ValueChanged here, as Backspace does, because they bypass ApplyValue.
          if (DisplayText != PreviousText) RaiseValueChanged(System.EventArgs.Empty);
          PreviousText = DisplayText;
          break;

        default:

          // Every other key is swallowed unless Alt is held, so Alt shortcuts can still reach the
          // form.
          if (e.Alt == false) e.Handled = true;

          break;
      }
    }

    protected override void OnKeyPress(System.Windows.Forms.KeyPressEventArgs e) {
      // All character input is swallowed, so editing happens only through OnKeyDown.
      e.Handled = true;
    }

    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e) {
      // Records the caret before snapping, so OnMouseMove can compare against it.
      selectionstart = this.SelectionStart;
      SnapSelection();
      base.OnMouseDown(e);
    }

    protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e) {
      SnapSelection();
      base.OnMouseUp(e);
    }

    protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e) {
      // While a button is held, a drag selection collapses to one character. Dragging right from
      // an anchor of 3 to start 3, length 3 keeps index 5; dragging left from an anchor of 4 to
      // start 1, length 3 keeps index 2.
      if (e.Button > MouseButtons.None) {
        if (this.SelectionLength > 1) {
          if (selectionstart > this.SelectionStart) {
            this.SelectionStart = this.SelectionStart + this.SelectionLength - 2;
            this.SelectionLength = 1;
          } else {
            this.SelectionStart = this.SelectionStart + this.SelectionLength - 1;
            this.SelectionLength = 1;
          }
        }
        selectionstart = this.SelectionStart;
        SnapSelection();
      }
      base.OnMouseMove(e);
    }

    protected override void OnDoubleClick(System.EventArgs e) {
      // Double-click selects the whole value, so the next digit starts a fresh entry.
      SelectAllText();
    }

    /// <summary>
    /// Hides TextBox.Text for references typed as mytextBox and returns DisplayText; code that
    /// holds the box as a Control or TextBox still reaches the base property.
    /// </summary>
    public string Text {
      get {
        return DisplayText;
      }
    }
  }

}
