/*
 * Adds a row to the dersler table of the local SQLite database or renames an existing one, then
 * asks the main form to refresh its course list and closes. The caller sets gelendersadi to
 * prefill the text box and gelendersid to pick the mode before showing the form.
 */
using System;
using System.Data.SQLite;
using System.Windows.Forms;

namespace KelebekSistemi
{
    public partial class frmDersEkle : Form
    {
        private SQLiteConnection baglanti = new SQLiteConnection("Data Source=" + Application.StartupPath + "\\appdata\\local\\db.db;Version=3;New=False;Compress=True;Read Only=False;");
        private frmAnasayfa anasayfa;
        public string gelendersadi = "";
        public string gelendersid = "";

        public frmDersEkle(frmAnasayfa anasayfa)
        {
            InitializeComponent();
            this.anasayfa = anasayfa;
        }

        private void frmDersEkle_Load(object sender, EventArgs e)
        {
            txtDersAdi.Text = gelendersadi;
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            baglanti.Open();
            // The mode depends only on whether gelendersid is empty, so any non-empty value, even
            // "0", takes the update path.
            SQLiteCommand komut = new SQLiteCommand(gelendersid == "" ? "insert into dersler (dersadi) values (@p1)" : "update dersler set dersadi=@p1 where id=@p2", baglanti);
            komut.Parameters.AddWithValue("@p1", txtDersAdi.Text);
            komut.Parameters.AddWithValue("@p2", gelendersid);
            komut.ExecuteNonQuery();
            baglanti.Close();
            anasayfa.verilerigosterDersEkle();
            Close();
        }
    }
}
