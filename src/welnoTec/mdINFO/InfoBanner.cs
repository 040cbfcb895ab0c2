namespace welnoTec.mdINFO
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The banner logo of the info dialog. A click calls up the URL that mdINFO puts in Tag.
    /// </summary>
    internal class InfoBanner : PictureBox
    {
        public Bitmap ImageBitmap
        {
            set { this.Image = value; }
            get { return (Bitmap)this.Image; }
        }

        protected override void OnClick(EventArgs e)
        {
            string url = this.Tag as string;
            if (!String.IsNullOrEmpty(url))
            {
                System.Diagnostics.Process.Start(url);
            }
            base.OnClick(e);
        }
    }
}
