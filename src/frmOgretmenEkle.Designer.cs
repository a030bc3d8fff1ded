using System;
using System.Windows.Forms;

namespace KelebekSistemi
{
    partial class frmOgretmenEkle
    {
        private void InitializeComponent()
        {
            this.btnKaydet = new Button();
            this.txtOgretmenAdi = new TextBox();
            this.lblOgretmenAdi = new Label();
            this.SuspendLayout();
            this.btnKaydet.Dock = DockStyle.Top;
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.Click += new EventHandler(this.btnKaydet_Click);
            this.txtOgretmenAdi.Dock = DockStyle.Top;
            this.lblOgretmenAdi.Dock = DockStyle.Top;
            this.lblOgretmenAdi.Text = "Öğretmen Adı";
            this.ClientSize = new System.Drawing.Size(300, 70);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.txtOgretmenAdi);
            this.Controls.Add(this.lblOgretmenAdi);
            this.Name = "frmOgretmenEkle";
            this.Text = "Öğretmen Ekle";
            this.Load += new EventHandler(this.frmOgretmenEkle_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button btnKaydet;
        private TextBox txtOgretmenAdi;
        private Label lblOgretmenAdi;
    }
}
