using System;
using System.Windows.Forms;

namespace KelebekSistemi
{
    partial class frmSalon
    {
        private void InitializeComponent()
        {
            this.panelSiralar = new Panel();
            this.btnKaydet = new Button();
            this.numSutun = new NumericUpDown();
            this.lblSutun = new Label();
            this.numSatir = new NumericUpDown();
            this.lblSatir = new Label();
            this.txtSalonAdi = new TextBox();
            this.lblSalonAdi = new Label();
            this.SuspendLayout();
            this.panelSiralar.AutoScroll = true;
            this.panelSiralar.Dock = DockStyle.Fill;
            this.btnKaydet.Dock = DockStyle.Top;
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.Click += new EventHandler(this.btnKaydet_Click);
            this.numSutun.Dock = DockStyle.Top;
            this.numSutun.Minimum = 1;
            this.numSutun.ValueChanged += new EventHandler(this.siralariciz);
            this.lblSutun.Dock = DockStyle.Top;
            this.lblSutun.Text = "Sütun Sayısı (yan yana sıra)";
            this.numSatir.Dock = DockStyle.Top;
            this.numSatir.Minimum = 1;
            this.numSatir.ValueChanged += new EventHandler(this.siralariciz);
            this.lblSatir.Dock = DockStyle.Top;
            this.lblSatir.Text = "Satır Sayısı (arka arkaya sıra)";
            this.txtSalonAdi.Dock = DockStyle.Top;
            this.lblSalonAdi.Dock = DockStyle.Top;
            this.lblSalonAdi.Text = "Salon Adı";
            this.ClientSize = new System.Drawing.Size(600, 450);
            this.Controls.Add(this.panelSiralar);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.numSutun);
            this.Controls.Add(this.lblSutun);
            this.Controls.Add(this.numSatir);
            this.Controls.Add(this.lblSatir);
            this.Controls.Add(this.txtSalonAdi);
            this.Controls.Add(this.lblSalonAdi);
            this.Name = "frmSalon";
            this.Text = "Sınav Salonu";
            this.Load += new EventHandler(this.frmSalon_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Panel panelSiralar;
        private Button btnKaydet;
        private NumericUpDown numSutun;
        private Label lblSutun;
        private NumericUpDown numSatir;
        private Label lblSatir;
        private TextBox txtSalonAdi;
        private Label lblSalonAdi;
    }
}
