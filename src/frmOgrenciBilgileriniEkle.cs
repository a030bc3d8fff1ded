using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Windows.Forms;
using MiniExcelLibs;

namespace KelebekSistemi
{
    public partial class frmOgrenciBilgileriniEkle : Form
    {
        private SQLiteConnection baglanti = new SQLiteConnection("Data Source=" + Application.StartupPath + "\\appdata\\local\\db.db;Version=3;New=False;Compress=True;Read Only=False;");
        private frmAnasayfa anasayfa;

        public frmOgrenciBilgileriniEkle(frmAnasayfa anasayfa)
        {
            InitializeComponent();
            this.anasayfa = anasayfa;
        }

        private void btnDosyaSec_Click(object sender, EventArgs e)
        {
            OpenFileDialog dosyasec = new OpenFileDialog();
            dosyasec.Filter = "Excel Dosyası (*.xlsx)|*.xlsx";
            if (dosyasec.ShowDialog() == DialogResult.OK)
            {
                ogrencileriyukle(dosyasec.FileName);
                Close();
            }
        }

        /// <summary>
        /// Replaces all students in one transaction. If any row throws, Dispose without Commit
        /// rolls everything back, and the exception reaches the caller.
        /// </summary>
        private void ogrencileriyukle(string dosya)
        {
            List<string> siniflar = new List<string>();
            int id = 0;
            baglanti.Open();
            SQLiteTransaction islem = baglanti.BeginTransaction();
            try
            {
                new SQLiteCommand("delete from ogrencibilgileri", baglanti).ExecuteNonQuery();
                // Rows are keyed by column letter. The first row is skipped as the header.
                foreach (IDictionary<string, object> satir in MiniExcel.Query(dosya).Skip(1))
                {
                    string sinif = satir["C"].ToString();
                    if (!siniflar.Contains(sinif))
                    {
                        siniflar.Add(sinif);
                    }
                    SQLiteCommand komut = new SQLiteCommand("insert into ogrencibilgileri (id,ogrenciadi,numara,sinif,cinsiyet,sinifsirasi) values (@p1,@p2,@p3,@p4,@p5,@p6)", baglanti);
                    // Ids are reassigned 1..n in file order.
                    komut.Parameters.AddWithValue("@p1", ++id);
                    komut.Parameters.AddWithValue("@p2", satir["B"].ToString());
                    komut.Parameters.AddWithValue("@p3", Convert.ToInt32(satir["A"]));
                    komut.Parameters.AddWithValue("@p4", sinif);
                    komut.Parameters.AddWithValue("@p5", satir["D"].ToString());
                    // Class order is the 1-based order of first appearance. For example, 9A, 9B,
                    // 9A gives 1, 2, 1.
                    komut.Parameters.AddWithValue("@p6", siniflar.IndexOf(sinif) + 1);
                    komut.ExecuteNonQuery();
                }
                islem.Commit();
            }
            finally
            {
                islem.Dispose();
                baglanti.Close();
            }
            // The class table and combo are refreshed only after the commit succeeds.
            anasayfa.sinifotomatikduzenle();
            anasayfa.sinifbilgileriniguncelle();
            anasayfa.siniflarigetir();
        }
    }
}
