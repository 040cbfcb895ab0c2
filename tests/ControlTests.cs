/*
 * Checks the separator by rendering it to a bitmap and reading pixels, and the drop-down button by
 * feeding it raw mouse messages.
 */
using System.Drawing;
using System.Windows.Forms;
using welnoTec.mdDROPDOWNBUTTON;
using welnoTec.zalbeFen;
using Xunit;

public class ControlTests
{
    static Bitmap Draw(zalbeFen line)
    {
        line.BackColor = Color.White;
        line.LineColor1 = Color.Red;
        line.LineColor2 = Color.Blue;
        Bitmap bitmap = new Bitmap(line.Width, line.Height);
        line.DrawToBitmap(bitmap, new Rectangle(0, 0, line.Width, line.Height));
        return bitmap;
    }

    [Fact]
    public void SeparatorDrawsAcrossWhenWiderThanHigh()
    {
        // Wider than high: row 1 takes LineColor2, row 2 LineColor1, and row 3 keeps the
        // background.
        Bitmap bitmap = Draw(new zalbeFen { Size = new Size(20, 4) });
        Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(10, 1).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(10, 2).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(10, 3).ToArgb());
    }

    [Fact]
    public void SeparatorDrawsDownOtherwise()
    {
        // A square counts as not wider, so the same colours fall in columns 1, 2 and 3.
        Bitmap bitmap = Draw(new zalbeFen { Size = new Size(4, 4) });
        Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(1, 2).ToArgb());
        Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(2, 2).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(3, 2).ToArgb());
    }

    class PressedButton : mdDROPDOWNBUTTON
    {
        public void Send(int message, int buttons)
        {
            // lParam packs y in the high word and x in the low: 5 << 16 | 5 is the point (5, 5),
            // inside the 17 by 21 button.
            Message m = Message.Create(Handle, message, (System.IntPtr)buttons, (System.IntPtr)(5 << 16 | 5));
            WndProc(ref m);
        }
    }

    [Fact]
    public void DropDownButtonRaisesClickOnLeftButtonDownAndUp()
    {
        using (Form form = new Form())
        {
            PressedButton button = new PressedButton { Size = new Size(17, 21) };
            form.Controls.Add(button);
            form.Show();
            int clicks = 0;
            button.Click += delegate { clicks++; };
            // 0x201 is left-button-down with the left button flagged, 0x202 left-button-up with
            // none held, and the pair must count as one click.
            button.Send(0x201, 1);
            button.Send(0x202, 0);
            Assert.Equal(1, clicks);
        }
    }
}
