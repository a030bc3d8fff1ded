/*
 * Inserts a teacher name into ogretmenler or renames an existing row, then refreshes the main
 * form's teacher list and closes. The caller sets gelenogretmenadi to prefill the text box and
 * gelenogretmenid to pick the mode. An empty id inserts, and any other value updates the row with
 * that id.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace KelebekSistemi
{
    public partial class frmOgretmenEkle : Form
    {
        private SQLiteConnection baglanti = new SQLiteConnection("Data Source=" + Application.StartupPath + "\\appdata\\local\\db.db;Version=3;New=False;Compress=True;Read Only=False;");
        private frmAnasayfa anasayfa;
        public string gelenogretmenadi = "";
        public string gelenogretmenid = "";

        public frmOgretmenEkle(frmAnasayfa anasayfa)
        {
            InitializeComponent();
            this.anasayfa = anasayfa;
        }

        private void frmOgretmenEkle_Load(object sender, EventArgs e)
        {
            txtOgretmenAdi.Text = gelenogretmenadi;
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            baglanti.Open();
            SQLiteCommand komut = new SQLiteCommand(gelenogretmenid == "" ? "insert into ogretmenler (ogretmenadi) values (@p1)" : "update ogretmenler set ogretmenadi=@p1 where id=@p2", baglanti);
            komut.Parameters.AddWithValue("@p1", txtOgretmenAdi.Text);
            komut.Parameters.AddWithValue("@p2", gelenogretmenid);
            komut.ExecuteNonQuery();
            baglanti.Close();
            // The refresh runs after the statement has executed and the connection is closed, so
            // the main form reads the new value.
            anasayfa.verilerigosterOgretmenEkle();
            Close();
        }
    }
}
