using System;
using System.Windows.Forms;

namespace KelebekSistemi
{
    partial class frmOgrenciEkle
    {
        private void InitializeComponent()
        {
            this.btnKaydet = new Button();
            this.ComboCinsiyet = new ComboBox();
            this.lblCinsiyet = new Label();
            this.ComboSinif = new ComboBox();
            this.lblSinif = new Label();
            this.numNumara = new NumericUpDown();
            this.lblNumara = new Label();
            this.txtOgrenciAdi = new TextBox();
            this.lblOgrenciAdi = new Label();
            this.SuspendLayout();
            this.btnKaydet.Dock = DockStyle.Top;
            this.btnKaydet.Text = "Kaydet";
            this.btnKaydet.Click += new EventHandler(this.btnKaydet_Click);
            this.ComboCinsiyet.Dock = DockStyle.Top;
            this.ComboCinsiyet.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboCinsiyet.Items.AddRange(new object[] { "Kız", "Erkek" });
            this.lblCinsiyet.Dock = DockStyle.Top;
            this.lblCinsiyet.Text = "Cinsiyeti";
            this.ComboSinif.Dock = DockStyle.Top;
            this.ComboSinif.DropDownStyle = ComboBoxStyle.DropDownList;
            this.lblSinif.Dock = DockStyle.Top;
            this.lblSinif.Text = "Sınıfı";
            this.numNumara.Dock = DockStyle.Top;
            this.numNumara.Maximum = 1000000;
            this.lblNumara.Dock = DockStyle.Top;
            this.lblNumara.Text = "Numarası";
            this.txtOgrenciAdi.Dock = DockStyle.Top;
            this.lblOgrenciAdi.Dock = DockStyle.Top;
            this.lblOgrenciAdi.Text = "Adı Soyadı";
            this.ClientSize = new System.Drawing.Size(300, 230);
            this.Controls.Add(this.btnKaydet);
            this.Controls.Add(this.ComboCinsiyet);
            this.Controls.Add(this.lblCinsiyet);
            this.Controls.Add(this.ComboSinif);
            this.Controls.Add(this.lblSinif);
            this.Controls.Add(this.numNumara);
            this.Controls.Add(this.lblNumara);
            this.Controls.Add(this.txtOgrenciAdi);
            this.Controls.Add(this.lblOgrenciAdi);
            this.Name = "frmOgrenciEkle";
            this.Text = "Öğrenci Ekle";
            this.Load += new EventHandler(this.frmOgrenciEkle_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private Button btnKaydet;
        private ComboBox ComboCinsiyet;
        private Label lblCinsiyet;
        private ComboBox ComboSinif;
        private Label lblSinif;
        private NumericUpDown numNumara;
        private Label lblNumara;
        private TextBox txtOgrenciAdi;
        private Label lblOgrenciAdi;
    }
}
