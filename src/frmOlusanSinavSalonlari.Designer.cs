using PdfiumViewer;

namespace KelebekSistemi
{
    partial class frmOlusanSinavSalonlari
    {
        /// <summary>
        ///Gerekli tasarımcı değişkeni.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Kullanılan tüm kaynakları temizleyin.
        /// </summary>
        /// <param name="disposing">yönetilen kaynaklar dispose edilmeliyse doğru; aksi halde yanlış.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Tasarımcı desteği için gerekli metot - bu metodun 
        ///içeriğini kod düzenleyici ile değiştirmeyin.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.PanelDip = new System.Windows.Forms.Panel();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.PanelUst = new System.Windows.Forms.Panel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // PanelDip
            // 
            this.PanelDip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelDip.Location = new System.Drawing.Point(0, 90);
            this.PanelDip.Name = "PanelDip";
            this.PanelDip.Size = new System.Drawing.Size(992, 557);
            this.PanelDip.TabIndex = 1;
            // 
            // TabControl
            // 
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(0, 90);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(992, 557);
            this.TabControl.TabIndex = 2;
            // 
            // PanelUst
            // 
            this.PanelUst.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelUst.Location = new System.Drawing.Point(0, 0);
            this.PanelUst.Name = "PanelUst";
            this.PanelUst.Size = new System.Drawing.Size(992, 90);
            this.PanelUst.TabIndex = 0;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmOlusanSinavSalonlari
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(992, 647);
            this.Controls.Add(this.TabControl);
            this.Controls.Add(this.PanelDip);
            this.Controls.Add(this.PanelUst);
            this.Name = "frmOlusanSinavSalonlari";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmOlusanSinavSalonlari_FormClosed);
            this.Load += new System.EventHandler(this.frmOlusanSinavSalonlari_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel PanelDip;
        private System.Windows.Forms.TabControl TabControl;
        private System.Windows.Forms.Panel PanelUst;
        private System.Windows.Forms.Timer timer1;
    }
}
