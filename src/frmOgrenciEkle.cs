/*
 * One form covers three modes for a row in ogrencibilgileri: adding a student, editing one, and
 * moving one to another class. The caller sets the public fields before showing it.
 * sinifdegisimimi equal to "Sınıf Değiştir" selects a class change. Otherwise a positive
 * gelenogrenciid selects edit, and anything else inserts. Load fills the class combo from
 * siniflar. Save runs the matching SQL and then refreshes three views on the main form.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace KelebekSistemi
{
    public partial class frmOgrenciEkle : Form
    {
        private SQLiteConnection baglanti = new SQLiteConnection("Data Source=" + Application.StartupPath + "\\appdata\\local\\db.db;Version=3;New=False;Compress=True;Read Only=False;");
        private frmAnasayfa anasayfa;
        public string gelenogrenciadi = "";
        public string gelenogrencisinifi = "";
        public string gelenogrencicinsiyet = "";
        public int gelenogrencinumarasi;
        public int gelenogrenciid;
        public string sinifdegisimimi = "";
        public string sinifdegisiminumara = "";

        public frmOgrenciEkle(frmAnasayfa anasayfa)
        {
            InitializeComponent();
            this.anasayfa = anasayfa;
        }

        private void frmOgrenciEkle_Load(object sender, EventArgs e)
        {
            baglanti.Open();
            // Class names are listed in sinifsirasi order, so the combo shows them in their
            // configured sequence.
            SQLiteCommand sinifcek = new SQLiteCommand("select sinifadi from siniflar order by sinifsirasi", baglanti);
            SQLiteDataReader sinifoku = sinifcek.ExecuteReader();
            while (sinifoku.Read())
            {
                ComboSinif.Items.Add(sinifoku["sinifadi"].ToString());
            }
            sinifoku.Close();
            baglanti.Close();
            // A class change hides every input except the class combo, because that mode writes
            // only sinif and sinifsirasi.
            if (sinifdegisimimi == "Sınıf Değiştir")
            {
                Text = sinifdegisimimi;
                lblOgrenciAdi.Visible = txtOgrenciAdi.Visible = lblNumara.Visible = numNumara.Visible = lblCinsiyet.Visible = ComboCinsiyet.Visible = false;
            }
            else if (gelenogrenciid > 0)
            {
                Text = "Öğrenci Düzenle";
                txtOgrenciAdi.Text = gelenogrenciadi;
                numNumara.Value = gelenogrencinumarasi;
                ComboSinif.Text = gelenogrencisinifi;
                ComboCinsiyet.Text = gelenogrencicinsiyet;
            }
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            // The new id is max(id)+1, or 1 on an empty table, computed inside the insert.
            // sinifsirasi is copied from the class row named by @p3 and is NULL if no class has
            // that name.
            string sorgu = "insert into ogrencibilgileri (id,ogrenciadi,numara,sinif,cinsiyet,sinifsirasi) values ((select ifnull(max(id),0)+1 from ogrencibilgileri),@p1,@p2,@p3,@p4,(select sinifsirasi from siniflar where sinifadi=@p3))";
            if (sinifdegisimimi == "Sınıf Değiştir")
            {
                // This mode matches on student number rather than id, so every row carrying
                // sinifdegisiminumara is moved.
                sorgu = "update ogrencibilgileri set sinif=@p3,sinifsirasi=(select sinifsirasi from siniflar where sinifadi=@p3) where numara=@p5";
            }
            else if (gelenogrenciid > 0)
            {
                sorgu = "update ogrencibilgileri set ogrenciadi=@p1,numara=@p2,sinif=@p3,cinsiyet=@p4,sinifsirasi=(select sinifsirasi from siniflar where sinifadi=@p3) where id=@p6";
            }
            baglanti.Open();
            SQLiteCommand komut = new SQLiteCommand(sorgu, baglanti);
            komut.Parameters.AddWithValue("@p1", txtOgrenciAdi.Text);
            komut.Parameters.AddWithValue("@p2", (int)numNumara.Value);
            komut.Parameters.AddWithValue("@p3", ComboSinif.Text);
            komut.Parameters.AddWithValue("@p4", ComboCinsiyet.Text);
            // All six parameters are bound whatever the mode, and each statement uses only its own
            // subset of them.
            komut.Parameters.AddWithValue("@p5", sinifdegisiminumara);
            komut.Parameters.AddWithValue("@p6", gelenogrenciid);
            komut.ExecuteNonQuery();
            baglanti.Close();
            anasayfa.sinifbilgileriniguncelle();
            anasayfa.verilerigosterSinifEkle();
            anasayfa.btnYenile_Click(sender, e);
            Close();
        }
    }
}
