using System;
using System.Windows.Forms;

namespace KelebekSistemi
{
    partial class frmHataBildirimi
    {
        private void InitializeComponent()
        {
            this.txtMesaj = new TextBox();
            this.btnGonder = new Button();
            this.SuspendLayout();
            this.txtMesaj.Dock = DockStyle.Fill;
            this.txtMesaj.Multiline = true;
            this.btnGonder.Dock = DockStyle.Bottom;
            this.btnGonder.Text = "Gönder";
            this.btnGonder.Click += new EventHandler(this.btnGonder_Click);
            this.ClientSize = new System.Drawing.Size(400, 250);
            this.Controls.Add(this.txtMesaj);
            this.Controls.Add(this.btnGonder);
            this.Name = "frmHataBildirimi";
            this.Text = "Hata Bildirimi";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private TextBox txtMesaj;
        private Button btnGonder;
    }
}
