/*
 * Inserts a new hall into salonlar from a name and row and column counts, storing its capacity as
 * their product. It then refreshes the main form's hall list and closes.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace KelebekSistemi
{
    public partial class frmSalonEkle : Form
    {
        private SQLiteConnection baglanti = new SQLiteConnection("Data Source=" + Application.StartupPath + "\\appdata\\local\\db.db;Version=3;New=False;Compress=True;Read Only=False;");
        private frmAnasayfa anasayfa;

        public frmSalonEkle(frmAnasayfa anasayfa)
        {
            InitializeComponent();
            this.anasayfa = anasayfa;
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            baglanti.Open();
            SQLiteCommand komut = new SQLiteCommand("insert into salonlar (salonadi,kapasite,satirsayisi,sutunsayisi) values (@p1,@p2,@p3,@p4)", baglanti);
            komut.Parameters.AddWithValue("@p1", txtSalonAdi.Text);
            // The product is taken on the decimal spinner values before the cast, so 4 rows by 8
            // columns stores kapasite 32 alongside satirsayisi 4 and sutunsayisi 8.
            komut.Parameters.AddWithValue("@p2", (int)(numSatir.Value * numSutun.Value));
            komut.Parameters.AddWithValue("@p3", (int)numSatir.Value);
            komut.Parameters.AddWithValue("@p4", (int)numSutun.Value);
            komut.ExecuteNonQuery();
            baglanti.Close();
            anasayfa.verilerigosterSalonEkle();
            Close();
        }
    }
}
