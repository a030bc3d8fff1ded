using System;
using System.Windows.Forms;

namespace KelebekSistemi
{
    partial class frmSalonEkle
    {
        private void InitializeComponent()
        {
            this.btnKaydet = new Button();
            this.numSutun = new NumericUpDown();
            this.lblSutun = new Label();
            this.numSatir = new NumericUpDown();
            this.lblSatir = new Label();
            this.txtSalonAdi = new TextBox();
            this.lblSalonAdi = new Label();
            this.SuspendLayout();
            this.btnKaydet.Dock = DockStyle.Top;
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.Click += new EventHandler(this.btnKaydet_Click);
            this.numSutun.Dock = DockStyle.Top;
            this.numSutun.Minimum = 1;
            this.lblSutun.Dock = DockStyle.Top;
            this.lblSutun.Text = "Sütun Sayısı (yan yana sıra)";
            this.numSatir.Dock = DockStyle.Top;
            this.numSatir.Minimum = 1;
            this.lblSatir.Dock = DockStyle.Top;
            this.lblSatir.Text = "Satır Sayısı (arka arkaya sıra)";
            this.txtSalonAdi.Dock = DockStyle.Top;
            this.lblSalonAdi.Dock = DockStyle.Top;
            this.lblSalonAdi.Text = "Salon Adı";
            this.ClientSize = new System.Drawing.Size(300, 170);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.numSutun);
            this.Controls.Add(this.lblSutun);
            this.Controls.Add(this.numSatir);
            this.Controls.Add(this.lblSatir);
            this.Controls.Add(this.txtSalonAdi);
            this.Controls.Add(this.lblSalonAdi);
            this.Name = "frmSalonEkle";
            this.Text = "Sınav Salonu Ekle";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button btnKaydet;
        private NumericUpDown numSutun;
        private Label lblSutun;
        private NumericUpDown numSatir;
        private Label lblSatir;
        private TextBox txtSalonAdi;
        private Label lblSalonAdi;
    }
}
