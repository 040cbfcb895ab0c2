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
        internal InfoBanner w;
        internal PictureBox aa;
        internal Label z;
        internal Label ac;
        internal Label ad;
        internal Label ae;
        internal Label ag;
        private Button buttonOK;

        public Information(Object Parent)
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.w = new welnoTec.mdINFO.InfoBanner();
            this.aa = new System.Windows.Forms.PictureBox();
            this.z = new System.Windows.Forms.Label();
            this.ac = new System.Windows.Forms.Label();
            this.ad = new System.Windows.Forms.Label();
            this.ae = new System.Windows.Forms.Label();
            this.ag = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // w
            //
            this.w.Location = new System.Drawing.Point(0, 0);
            this.w.Size = new System.Drawing.Size(400, 60);
            this.w.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.w.Cursor = System.Windows.Forms.Cursors.Hand;
            //
            // aa
            //
            this.aa.Location = new System.Drawing.Point(12, 72);
            this.aa.Size = new System.Drawing.Size(32, 32);
            this.aa.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            //
            // z, ac, ad, ae
            //
            this.z.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
            this.z.Location = new System.Drawing.Point(56, 72);
            this.z.Size = new System.Drawing.Size(332, 20);
            this.ac.Location = new System.Drawing.Point(56, 94);
            this.ac.Size = new System.Drawing.Size(332, 20);
            this.ad.Location = new System.Drawing.Point(56, 116);
            this.ad.Size = new System.Drawing.Size(332, 20);
            this.ae.Location = new System.Drawing.Point(56, 138);
            this.ae.Size = new System.Drawing.Size(332, 20);
            //
            // ag
            //
            this.ag.Location = new System.Drawing.Point(56, 166);
            this.ag.Size = new System.Drawing.Size(332, 60);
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
                this.w, this.aa, this.z, this.ac, this.ad, this.ae, this.ag, this.buttonOK});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
