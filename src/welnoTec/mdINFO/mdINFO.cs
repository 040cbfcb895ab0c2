/*
 * Provides a designer-placeable component that stores banner, icon and text settings and shows
 * them in a modal Information dialog on demand. The constructor validates a license through
 * LicenseManager, and Dispose releases it. ShowInfo copies every stored value onto a new
 * Information form and chooses the start position from the request and the parent. It then shows
 * the form modally and disposes it afterwards. The properties only store values.
 */
#pragma warning disable 1591

namespace welnoTec.mdINFO
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;

    [ToolboxBitmap(typeof(welnoTec.mdINFO.mdINFO))]
    public class mdINFO : Component
    {
        // Felder

        private System.Drawing.Bitmap bannerImage;        
        private System.Drawing.Icon icon;
        /// <summary>
        /// Set back to null in Dispose, so a second Dispose call does not release the license
        /// twice.
        /// </summary>
        private System.ComponentModel.License license = null;
        private string bannerUrl = String.Empty;
        private string infoTitle = String.Empty;
        private string infoVersion = String.Empty;
        private string infoCompany = String.Empty;
        private string infoCopyright = String.Empty;
        private string infoDescription = String.Empty;


        // ctor und dtor

        public mdINFO() : base()
        {
            // LicenseManager.Validate throws a LicenseException when no valid license is granted,
            // so construction fails instead of yielding an unlicensed instance.
            license = LicenseManager.Validate(typeof(mdINFO), this);
        }
		
        protected override void Dispose(bool disposing)
        {
        if(license!=null){
            license.Dispose();
            license = null;}
            base.Dispose(disposing);
        }

    
        // Methoden
  
        public void ShowInfo(Object Parent)
        {

			// Requests centering on the parent; the other overload may still change that to
			// CenterScreen.
			this.ShowInfo(Parent, FormStartPosition.CenterParent);

        }
        
		public void ShowInfo(Object Parent, FormStartPosition StartPosition)
        {

			Form parentForm     = null;
            Information infoForm = new Information(Parent);

            if(this.bannerImage != null){
				infoForm.bannerPicture.ImageBitmap = this.bannerImage;}
            if(this.icon != null) {
                // ToBitmap makes a new bitmap on each call, which is why that bitmap is disposed
                // once the dialog closes.
                infoForm.iconPicture.Image = this.icon.ToBitmap();}

            infoForm.bannerPicture.Tag            = this.bannerUrl;
            infoForm.titleLabel.Text              = this.infoTitle;
            infoForm.versionLabel.Text            = this.infoVersion;
            infoForm.companyLabel.Text            = this.infoCompany;
            infoForm.copyrightLabel.Text          = this.infoCopyright;
            infoForm.descriptionLabel.Text        = this.infoDescription;
            infoForm.StartPosition                = StartPosition;


            try
            {
                // A null Parent casts to null without error, while any non-Form object throws
                // InvalidCastException, which the catch turns into the no-parent path.
                parentForm = (Form)Parent;
            }
            catch
            {
                parentForm = null;
            }

            
            if(parentForm!=null){
               
                // A minimized parent gives nothing visible to center on, so that case falls back
                // to the screen center; any other requested position is kept.
                if (parentForm.WindowState==FormWindowState.Minimized && infoForm.StartPosition==FormStartPosition.CenterParent){
                    infoForm.StartPosition = FormStartPosition.CenterScreen;}
                

                
                infoForm.ShowDialog(parentForm);}
            else{
                // Without a parent form the requested position is always overridden, since
                // CenterParent has nothing to center on.
                infoForm.StartPosition = FormStartPosition.CenterScreen;
                infoForm.ShowDialog();}

            // A form shown with ShowDialog is only hidden on close, not disposed, so it has to be
            // released here, with the icon's bitmap, which the picture box does not dispose.
            if(infoForm.iconPicture.Image != null){
                infoForm.iconPicture.Image.Dispose();}
            infoForm.Dispose();
        }

        // Eigenschaften

       

        [DefaultValue(null), Description("Liefert/Setzt das Banner-Logo an, das dargestellt werden soll.")]
        public System.Drawing.Bitmap BannerImage{
            // The bitmap is kept by reference and handed to the dialog as is; this component never
            // disposes it.
            set { this.bannerImage = value;}
            get { return this.bannerImage;}
        }

        [Description("Liefert/Setzt die URL, die bei einem Klick auf das Banner-Logo aufgerufen werden soll.")]
        public string BannerURL{
            set { this.bannerUrl = value;}
            get { return this.bannerUrl;}
        }

        [Description("Liefert/Setzt den Info-Titel")]
        public string InfoTitle{
            set { this.infoTitle = value;}
            get { return this.infoTitle;}
        }

        [Description("Liefert/Setzt die Versions-Info")]
        public string InfoVersion{
            set { this.infoVersion = value;}
            get { return this.infoVersion;}
        }

        [Description("Liefert/Setzt die Company-Info")]
        public string InfoCompany{
            set { this.infoCompany = value;}
            get { return this.infoCompany;}
        }

        [Description("Liefert/Setzt die Copyright-Info")]
        public string InfoCopyright{
            set { this.infoCopyright = value;}
            get { return this.infoCopyright;}
        }

        [Description("Liefert/Setzt die Info-Beschreibung")]
        public string InfoDescription{
            set { this.infoDescription = value;}
            get { return this.infoDescription;}
        }


        [Description("Liefert/Setzt das darzustellende Icon")]
        public System.Drawing.Icon Icon{
            set { this.icon = value;}
            get { return this.icon;}
        }

   }

} // end of welnoTec.mdINFO namespace
#pragma warning restore 1591
