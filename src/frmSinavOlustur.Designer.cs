using System;
using System.Windows.Forms;

namespace KelebekSistemi
{
    partial class frmSinavOlustur
    {
        private void InitializeComponent()
        {
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.btnSinavOlustur = new Button();
            this.dateTarih = new DateTimePicker();
            this.lblTarih = new Label();
            this.txtSinavAdi = new TextBox();
            this.lblSinavAdi = new Label();
            this.grpSiniflar = new GroupBox();
            this.clbSiniflar = new CheckedListBox();
            this.grpSalonlar = new GroupBox();
            this.clbSalonlar = new CheckedListBox();
            this.grpOgretmenler = new GroupBox();
            this.clbOgretmenler = new CheckedListBox();
            this.grpDersler = new GroupBox();
            this.clbDersler = new CheckedListBox();
            this.SuspendLayout();
            this.flowLayoutPanel1.Controls.AddRange(new Control[] { this.grpSiniflar, this.grpSalonlar, this.grpOgretmenler, this.grpDersler });
            this.flowLayoutPanel1.Dock = DockStyle.Fill;
            this.btnSinavOlustur.Dock = DockStyle.Bottom;
            this.btnSinavOlustur.Text = "Sınavı Oluştur";
            this.btnSinavOlustur.Click += new EventHandler(this.btnSinavOlustur_Click);
            this.dateTarih.Dock = DockStyle.Top;
            this.lblTarih.Dock = DockStyle.Top;
            this.lblTarih.Text = "Sınav Tarihi";
            this.txtSinavAdi.Dock = DockStyle.Top;
            this.lblSinavAdi.Dock = DockStyle.Top;
            this.lblSinavAdi.Text = "Sınav Adı";
            this.grpSiniflar.Controls.Add(this.clbSiniflar);
            this.grpSiniflar.Size = new System.Drawing.Size(220, 330);
            this.grpSiniflar.Text = "Sınıflar";
            this.clbSiniflar.CheckOnClick = true;
            this.clbSiniflar.Dock = DockStyle.Fill;
            this.grpSalonlar.Controls.Add(this.clbSalonlar);
            this.grpSalonlar.Size = new System.Drawing.Size(220, 330);
            this.grpSalonlar.Text = "Sınav Salonları";
            this.clbSalonlar.CheckOnClick = true;
            this.clbSalonlar.Dock = DockStyle.Fill;
            this.grpOgretmenler.Controls.Add(this.clbOgretmenler);
            this.grpOgretmenler.Size = new System.Drawing.Size(220, 330);
            this.grpOgretmenler.Text = "Görevli Öğretmenler";
            this.clbOgretmenler.CheckOnClick = true;
            this.clbOgretmenler.Dock = DockStyle.Fill;
            this.grpDersler.Controls.Add(this.clbDersler);
            this.grpDersler.Size = new System.Drawing.Size(220, 330);
            this.grpDersler.Text = "Dersler";
            this.clbDersler.CheckOnClick = true;
            this.clbDersler.Dock = DockStyle.Fill;
            this.ClientSize = new System.Drawing.Size(920, 480);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.btnSinavOlustur);
            this.Controls.Add(this.dateTarih);
            this.Controls.Add(this.lblTarih);
            this.Controls.Add(this.txtSinavAdi);
            this.Controls.Add(this.lblSinavAdi);
            this.Name = "frmSinavOlustur";
            this.Text = "Sınav Oluştur";
            this.Load += new EventHandler(this.frmSinavOlustur_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private FlowLayoutPanel flowLayoutPanel1;
        private Button btnSinavOlustur;
        private DateTimePicker dateTarih;
        private Label lblTarih;
        private TextBox txtSinavAdi;
        private Label lblSinavAdi;
        private GroupBox grpSiniflar;
        private CheckedListBox clbSiniflar;
        private GroupBox grpSalonlar;
        private CheckedListBox clbSalonlar;
        private GroupBox grpOgretmenler;
        private CheckedListBox clbOgretmenler;
        private GroupBox grpDersler;
        private CheckedListBox clbDersler;
    }
}
