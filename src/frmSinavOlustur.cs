/*
 * Gathers the classes, halls, teachers and courses for an exam, checks that the chosen students
 * fit the chosen halls, and hands off to frmOlusanSinavSalonlari to build the seating. Load fills
 * four checked lists and pre-ticks entries named in the comma-separated gelen fields. The create
 * button sums class sizes and hall capacities and reads the matching students, sorting them by
 * level when possible. It then enforces two limits, writes the selections to text files under
 * dimg, and shows the result dialog modally before refreshing the main form.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace KelebekSistemi
{
    public partial class frmSinavOlustur : Form
    {
        private SQLiteConnection baglanti = new SQLiteConnection("Data Source=" + Application.StartupPath + "\\appdata\\local\\db.db;Version=3;New=False;Compress=True;Read Only=False;");
        private frmAnasayfa anasayfa;
        public string gelensinavadi = "";
        public string gelensinavid = "";
        public string gelensinavtarihi = "";
        public string gelensinavsiniflari = "";
        public string gelensinavsalonlari = "";
        public string gelengorevliogretmenler = "";

        public frmSinavOlustur(frmAnasayfa anasayfa)
        {
            InitializeComponent();
            this.anasayfa = anasayfa;
        }

        private void frmSinavOlustur_Load(object sender, EventArgs e)
        {
            listeyidoldur(clbSiniflar, "select sinifadi from siniflar order by sinifsirasi", gelensinavsiniflari);
            listeyidoldur(clbSalonlar, "select salonadi from salonlar", gelensinavsalonlari);
            listeyidoldur(clbOgretmenler, "select ogretmenadi from ogretmenler", gelengorevliogretmenler);
            // Courses come from a text file with one per line. The list stays empty if the file is
            // absent, and courses are never pre-ticked.
            if (File.Exists(Application.StartupPath + @"\dimg\dersler.txt"))
            {
                clbDersler.Items.AddRange(File.ReadAllLines(Application.StartupPath + @"\dimg\dersler.txt"));
            }
            if (gelensinavid != "")
            {
                Text = "Sınav Düzenle";
                txtSinavAdi.Text = gelensinavadi;
                txtSinavAdi.ReadOnly = true;
                dateTarih.Text = gelensinavtarihi;
            }
        }

        /// <summary>
        /// Adds each first-column value of sorgu and ticks it when it exactly matches one entry of
        /// the comma-separated secililer. An empty secililer splits into a single empty entry, so
        /// only an empty value would be ticked.
        /// </summary>
        private void listeyidoldur(CheckedListBox liste, string sorgu, string secililer)
        {
            baglanti.Open();
            SQLiteCommand komut = new SQLiteCommand(sorgu, baglanti);
            SQLiteDataReader oku = komut.ExecuteReader();
            while (oku.Read())
            {
                liste.Items.Add(oku[0].ToString(), secililer.Split(',').Contains(oku[0].ToString()));
            }
            oku.Close();
            baglanti.Close();
        }

        private int toplamgetir(string sorgu, CheckedListBox liste)
        {
            int toplam = 0;
            baglanti.Open();
            foreach (object secili in liste.CheckedItems)
            {
                SQLiteCommand komut = new SQLiteCommand(sorgu, baglanti);
                komut.Parameters.AddWithValue("@p1", secili.ToString());
                toplam += Convert.ToInt32(komut.ExecuteScalar());
            }
            baglanti.Close();
            return toplam;
        }

        private void btnSinavOlustur_Click(object sender, EventArgs e)
        {
            int toplamogrencisayisi = toplamgetir("select sinifmevcudu from siniflar where sinifadi=@p1", clbSiniflar);
            int toplamsalonkapasitesi = toplamgetir("select kapasite from salonlar where salonadi=@p1", clbSalonlar);
            List<string[]> ogrenciler = new List<string[]>();
            baglanti.Open();
            // Students are read in class order and then by number, and kept only if their class is
            // ticked. Each kept entry is [numara, KademeBilgisi].
            SQLiteCommand komut = new SQLiteCommand("select numara, sinif, KademeBilgisi from ogrencibilgileri order by sinifsirasi, numara", baglanti);
            SQLiteDataReader oku = komut.ExecuteReader();
            while (oku.Read())
            {
                if (clbSiniflar.CheckedItems.Contains(oku["sinif"].ToString()))
                {
                    ogrenciler.Add(new string[] { oku["numara"].ToString(), oku["KademeBilgisi"].ToString() });
                }
            }
            oku.Close();
            baglanti.Close();
            // Level sorting is on only when every kept student has a non-empty level. With no
            // students at all, All returns true and the flag is 1.
            int kademebilgisi = ogrenciler.All(o => o[1] != "") ? 1 : 0;
            if (kademebilgisi == 1)
            {
                // Levels are compared as strings, so a level "10" sorts before "9". Numbers within
                // a level are compared as integers.
                ogrenciler = ogrenciler.OrderBy(o => o[1]).ThenBy(o => Convert.ToInt32(o[0])).ToList();
            }
            // The fit check uses the stored sinifmevcudu totals, not the number of student rows
            // read above.
            if (toplamogrencisayisi > toplamsalonkapasitesi)
            {
                MessageBox.Show("Seçilen sınıflardaki " + toplamogrencisayisi + " öğrenci, seçilen salonların " + toplamsalonkapasitesi + " kişilik kapasitesine sığmıyor.", "Sınav Oluştur", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // The limit of 10 counts distinct levels when level sorting is on, and ticked classes
            // otherwise.
            if ((kademebilgisi == 1 ? ogrenciler.Select(o => o[1]).Distinct().Count() : clbSiniflar.CheckedItems.Count) > 10)
            {
                MessageBox.Show("Bir sınavda en fazla 10 sınıf (veya kademe) seçebilirsiniz.", "Sınav Oluştur", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            string dimg = Application.StartupPath + @"\dimg\";
            File.WriteAllLines(dimg + "salonlar.txt", clbSalonlar.CheckedItems.Cast<string>());
            File.WriteAllLines(dimg + "ogretmenler.txt", clbOgretmenler.CheckedItems.Cast<string>());
            File.WriteAllLines(dimg + "DatadanGelenSiniflar.txt", clbSiniflar.CheckedItems.Cast<string>());
            File.WriteAllLines(dimg + "ogrenciler.txt", ogrenciler.Select(o => o[0]));
            File.WriteAllLines(dimg + "DatadanGelenDersler.txt", clbDersler.CheckedItems.Cast<string>());
            frmOlusanSinavSalonlari frm = new frmOlusanSinavSalonlari();
            frm.sinavadi = txtSinavAdi.Text;
            frm.sinavtarihi = dateTarih.Text;
            frm.toplamogrencisayisi = toplamogrencisayisi.ToString();
            frm.toplamsalonkapasitesi = toplamsalonkapasitesi.ToString();
            frm.duzenlememi = gelensinavid != "" ? "Evet" : "";
            frm.kademebilgisi = kademebilgisi;
            frm.ShowDialog();
            frm.Dispose();
            anasayfa.verilerigosterSinavOlustur();
            Close();
        }
    }
}
