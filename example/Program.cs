/*
 * Lets the example run only when no other copy holds the single-instance name, and releases that
 * name with Quit once the window closes. ExampleForm fills an mdINFO that a drop-down button
 * opens. It also draws a separator and passes the text in a box through TimeField.ProcessText to a
 * label.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Stimulsoft.Base.Drawing;
using talreVel;
using welnoTec.mdDROPDOWNBUTTON;
using welnoTec.mdINFO;
using welnoTec.mdSINGLEINSTANCE;
using welnoTec.zalbeFen;

static class Program
{
    [STAThread]
    static void Main()
    {
        mdSINGLEINSTANCE instance = new mdSINGLEINSTANCE();
        if (!instance.IsFirstInstance)
        {
            MessageBox.Show("The welnoTec example is running already.");
            // A second copy leaves at once and never calls Quit.
            return;
        }
        Application.Run(new ExampleForm());
        instance.Quit();
    }
}

class ExampleForm : Form
{
    readonly mdINFO info = new mdINFO();
    /// <summary>
    /// Never placed in a report; only its ProcessText is used, to turn seconds into a time.
    /// </summary>
    readonly TimeField timeField = new TimeField(new RectangleD(0, 0, 2, 0.5));
    /// <summary>
    /// 3723 seconds is 1 h 2 min 3 s, so the label starts at 01, 02 and 03 joined by the culture's
    /// time separator.
    /// </summary>
    readonly TextBox seconds = new TextBox { Location = new Point(12, 60), Width = 100, Text = "3723" };
    readonly Label time = new Label { Location = new Point(124, 63), Width = 150 };

    public ExampleForm()
    {
        Text = "welnoTec example";
        StartPosition = FormStartPosition.CenterScreen;
        ClientSize = new Size(300, 100);

        Bitmap banner = new Bitmap(400, 60);
        using (Graphics g = Graphics.FromImage(banner))
        using (Brush brush = new LinearGradientBrush(new Rectangle(0, 0, 400, 60), Color.SteelBlue, Color.White, 0f))
        {
            g.FillRectangle(brush, 0, 0, 400, 60);
            g.DrawString("welnoTec", new Font(FontFamily.GenericSansSerif, 20, FontStyle.Bold), Brushes.White, 12, 14);
        }
        info.BannerImage = banner;
        info.BannerURL = "http://localhost/";
        info.Icon = SystemIcons.Information;
        info.InfoTitle = "welnoTec controls";
        info.InfoVersion = "Version 1.0";
        info.InfoCompany = "welnoTec";
        info.InfoCopyright = "Copyright 2026 welnoTec";
        info.InfoDescription = "Single instance, info dialog, separator, drop-down button, time input and a time report field.";

        Label about = new Label { Text = "About:", Location = new Point(12, 15), AutoSize = true };
        mdDROPDOWNBUTTON dropDown = new mdDROPDOWNBUTTON { Location = new Point(60, 12), Size = new Size(17, 21) };
        // Passing the form makes it the dialog's owner, and the dialog is centred on it unless the
        // form is minimized.
        dropDown.Click += delegate { info.ShowInfo(this); };
        zalbeFen line = new zalbeFen { Location = new Point(12, 44), Size = new Size(276, 4) };

        seconds.TextChanged += delegate { time.Text = timeField.ProcessText(seconds.Text); };
        // The text was set before the handler was attached, so the label is filled once here by
        // hand.
        time.Text = timeField.ProcessText(seconds.Text);

        Controls.AddRange(new Control[] { about, dropDown, line, seconds, time });
    }
}
