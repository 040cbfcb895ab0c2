/*
 * A fixed-size dialog with a clickable banner on top, an icon, four one-line labels and a taller
 * description label.
 */
namespace welnoTec.mdINFO
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The dialog that mdINFO.ShowInfo fills and shows: banner, icon, five info lines and OK.
    /// </summary>
    internal class Information : Form
    {
        internal InfoBanner bannerPicture;
        internal PictureBox iconPicture;
        internal Label titleLabel;
        internal Label versionLabel;
        internal Label companyLabel;
        internal Label copyrightLabel;
        internal Label descriptionLabel;
        private Button buttonOK;

        public Information(Object Parent)
        {
            InitializeComponent();
        }

        /// <summary>
        /// OK is both accept and cancel button, so Enter, Esc and a click all close the dialog with
        /// DialogResult.OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.bannerPicture = new welnoTec.mdINFO.InfoBanner();
            this.iconPicture = new System.Windows.Forms.PictureBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.companyLabel = new System.Windows.Forms.Label();
            this.copyrightLabel = new System.Windows.Forms.Label();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // bannerPicture
            //
            this.bannerPicture.Location = new System.Drawing.Point(0, 0);
            this.bannerPicture.Size = new System.Drawing.Size(400, 60);
            this.bannerPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.bannerPicture.Cursor = System.Windows.Forms.Cursors.Hand;
            //
            // iconPicture
            //
            this.iconPicture.Location = new System.Drawing.Point(12, 72);
            this.iconPicture.Size = new System.Drawing.Size(32, 32);
            this.iconPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            //
            // titleLabel, versionLabel, companyLabel, copyrightLabel
            //
            this.titleLabel.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.titleLabel.Location = new System.Drawing.Point(56, 72);
            this.titleLabel.Size = new System.Drawing.Size(332, 20);
            this.versionLabel.Location = new System.Drawing.Point(56, 94);
            this.versionLabel.Size = new System.Drawing.Size(332, 20);
            this.companyLabel.Location = new System.Drawing.Point(56, 116);
            this.companyLabel.Size = new System.Drawing.Size(332, 20);
            this.copyrightLabel.Location = new System.Drawing.Point(56, 138);
            this.copyrightLabel.Size = new System.Drawing.Size(332, 20);
            //
            // descriptionLabel
            //
            this.descriptionLabel.Location = new System.Drawing.Point(56, 166);
            this.descriptionLabel.Size = new System.Drawing.Size(332, 60);
            //
            // buttonOK
            //
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(313, 236);
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            //
            // Information
            //
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonOK;
            this.ClientSize = new System.Drawing.Size(400, 271);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.bannerPicture, this.iconPicture, this.titleLabel, this.versionLabel,
                this.companyLabel, this.copyrightLabel, this.descriptionLabel, this.buttonOK});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
