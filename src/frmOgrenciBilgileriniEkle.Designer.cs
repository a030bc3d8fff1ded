using System;
using System.Windows.Forms;

namespace KelebekSistemi
{
    partial class frmOgrenciBilgileriniEkle
    {
        private void InitializeComponent()
        {
            this.btnDosyaSec = new Button();
            this.lblBilgi = new Label();
            this.SuspendLayout();
            this.btnDosyaSec.Dock = DockStyle.Fill;
            this.btnDosyaSec.Text = "Excel Dosyasını Seç ve Yükle";
            this.btnDosyaSec.Click += new EventHandler(this.btnDosyaSec_Click);
            this.lblBilgi.Dock = DockStyle.Top;
            this.lblBilgi.Text = "Excel dosyasının ilk sayfası: A Numara, B Adı Soyadı, C Sınıfı, D Cinsiyeti";
            this.ClientSize = new System.Drawing.Size(400, 110);
            this.Controls.Add(this.btnDosyaSec);
            this.Controls.Add(this.lblBilgi);
            this.Name = "frmOgrenciBilgileriniEkle";
            this.Text = "Öğrenci Bilgilerini Ekle";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button btnDosyaSec;
        private Label lblBilgi;
    }
}
