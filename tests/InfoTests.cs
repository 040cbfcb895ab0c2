/*
 * Runs mdINFO.ShowInfo for real and inspects the open dialog's owner, start position, label texts
 * and images, with a form parent, a non-form parent and a minimized form as parent.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using welnoTec.mdINFO;
using Xunit;

public class InfoTests
{
    class Shown
    {
        public Form Owner;
        public FormStartPosition StartPosition;
        public string[] Texts;
        public Image[] Images;
        /// <summary>
        /// Set to false only when the dialog is seen again on a later tick after OK was pressed.
        /// </summary>
        public bool ClosedByOK = true;
    }

    /// <summary>
    /// Calls ShowInfo and, from a timer in its modal loop, reads the open dialog and presses OK.
    /// </summary>
    static Shown ShowAndPressOK(mdINFO info, object parent)
    {
        Shown shown = null;
        using (Timer timer = new Timer { Interval = 50 })
        {
            timer.Tick += delegate
            {
                // Matched by type name because the dialog class is internal; ticks before it is
                // visible do nothing.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "Information" && f.Visible);
                if (dialog == null)
                    return;
                // Seeing it again means OK did not close it, so it is closed here to let ShowInfo
                // return.
                if (shown != null)
                {
                    shown.ClosedByOK = false;
                    dialog.Close();
                    return;
                }
                shown = new Shown
                {
                    Owner = dialog.Owner,
                    StartPosition = dialog.StartPosition,
                    Texts = dialog.Controls.OfType<Label>().Select(l => l.Text).ToArray(),
                    Images = dialog.Controls.OfType<PictureBox>().Select(p => p.Image).ToArray(),
                };
                ((Button)dialog.AcceptButton).PerformClick();
            };
            timer.Start();
            // Blocks until the dialog closes while the timer ticks in its modal loop; shown stays
            // null if no dialog ever appears.
            info.ShowInfo(parent);
        }
        return shown;
    }

    [Fact]
    public void ShowInfoShowsEveryPropertyOwnedByTheForm()
    {
        Bitmap banner = new Bitmap(40, 10);
        mdINFO info = new mdINFO
        {
            BannerImage = banner,
            BannerURL = "http://localhost/",
            Icon = SystemIcons.Information,
            InfoTitle = "Title",
            InfoVersion = "1.2",
            InfoCompany = "Company",
            InfoCopyright = "(c) 2026",
            InfoDescription = "Description",
        };
        using (Form form = new Form())
        {
            form.Show();
            Shown shown = ShowAndPressOK(info, form);
            Assert.Same(form, shown.Owner);
            Assert.Equal(FormStartPosition.CenterParent, shown.StartPosition);
            Assert.Equal(new[] { "Title", "1.2", "Company", "(c) 2026", "Description" }, shown.Texts);
            Assert.Contains(banner, shown.Images);
            // Banner plus icon: neither picture box may be empty.
            Assert.Equal(2, shown.Images.Count(i => i != null));
            Assert.True(shown.ClosedByOK);
        }
    }

    [Fact]
    public void ShowInfoCentresOnScreenWithoutAFormParent()
    {
        // A string is not a form, so the dialog gets no owner.
        Shown shown = ShowAndPressOK(new mdINFO(), "no form");
        Assert.Null(shown.Owner);
        Assert.Equal(FormStartPosition.CenterScreen, shown.StartPosition);
    }

    [Fact]
    public void ShowInfoCentresOnScreenWithAMinimizedParent()
    {
        // Even as owner, a minimized form is not centred on; the screen is used.
        using (Form form = new Form { WindowState = FormWindowState.Minimized })
        {
            Shown shown = ShowAndPressOK(new mdINFO(), form);
            Assert.Same(form, shown.Owner);
            Assert.Equal(FormStartPosition.CenterScreen, shown.StartPosition);
        }
    }
}
