using System;
using System.Windows.Forms;

namespace KelebekSistemi
{
    partial class frmDersEkle
    {
        private void InitializeComponent()
        {
            this.btnKaydet = new Button();
            this.txtDersAdi = new TextBox();
            this.lblDersAdi = new Label();
            this.SuspendLayout();
            this.btnKaydet.Dock = DockStyle.Top;
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.Click += new EventHandler(this.btnKaydet_Click);
            this.txtDersAdi.Dock = DockStyle.Top;
            this.lblDersAdi.Dock = DockStyle.Top;
            this.lblDersAdi.Text = "Ders Adı";
            this.ClientSize = new System.Drawing.Size(300, 70);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.txtDersAdi);
            this.Controls.Add(this.lblDersAdi);
            this.Name = "frmDersEkle";
            this.Text = "Ders Ekle";
            this.Load += new EventHandler(this.frmDersEkle_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button btnKaydet;
        private TextBox txtDersAdi;
        private Label lblDersAdi;
    }
}
