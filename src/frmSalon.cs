/*
 * Edits an existing hall in salonlar: its name, row count and column count, with capacity stored
 * as rows times columns. The caller sets the public fields before showing the form. Load copies
 * them into the controls and draws a grid of numbered seat labels. Saving updates the row whose id
 * is gelensalonid and refreshes the main form's hall list.
 */
using System;
using System.Data.SQLite;
using System.Drawing;
using System.Windows.Forms;

namespace KelebekSistemi
{
    public partial class frmSalon : Form
    {
        private SQLiteConnection baglanti = new SQLiteConnection("Data Source=" + Application.StartupPath + "\\appdata\\local\\db.db;Version=3;New=False;Compress=True;Read Only=False;");
        private frmAnasayfa anasayfa;
        public string gelensalonid = "";
        public string gelensalonadi = "";
        public int yataysirasayisi;
        public int dikeysirasayisi;
        public string sirayapisi = "";

        public frmSalon(frmAnasayfa anasayfa)
        {
            InitializeComponent();
            this.anasayfa = anasayfa;
        }

        private void frmSalon_Load(object sender, EventArgs e)
        {
            // sirayapisi appears only in the title and is not written on save.
            Text = gelensalonadi + " (" + sirayapisi + ")";
            txtSalonAdi.Text = gelensalonadi;
            numSatir.Value = yataysirasayisi;
            numSutun.Value = dikeysirasayisi;
            siralariciz(sender, e);
        }

        /// <summary>
        /// Rebuilds the whole grid from the current spinner values, numbering seats row by row.
        /// With 3 columns, the seat at row 1, column 0 is 1*3+0+1, labelled Sıra 4.
        /// </summary>
        private void siralariciz(object sender, EventArgs e)
        {
            panelSiralar.Controls.Clear();
            for (int i = 0; i < numSatir.Value; i++)
            {
                for (int j = 0; j < numSutun.Value; j++)
                {
                    Label sira = new Label();
                    sira.Text = "Sıra " + (i * numSutun.Value + j + 1);
                    sira.BorderStyle = BorderStyle.FixedSingle;
                    sira.TextAlign = ContentAlignment.MiddleCenter;
                    // Each cell is 75 by 40 pixels on an 80 by 45 pitch, leaving a 5-pixel gap
                    // between cells and a 5-pixel margin.
                    sira.SetBounds(j * 80 + 5, i * 45 + 5, 75, 40);
                    panelSiralar.Controls.Add(sira);
                }
            }
        }

        private void btnKaydet_Click(object sender, EventArgs e)
        {
            baglanti.Open();
            SQLiteCommand komut = new SQLiteCommand("update salonlar set salonadi=@p1,kapasite=@p2,satirsayisi=@p3,sutunsayisi=@p4 where id=@p5", baglanti);
            komut.Parameters.AddWithValue("@p1", txtSalonAdi.Text);
            // Capacity is recomputed from the spinners at save time, so 5 rows by 6 columns stores
            // 30.
            komut.Parameters.AddWithValue("@p2", (int)(numSatir.Value * numSutun.Value));
            komut.Parameters.AddWithValue("@p3", (int)numSatir.Value);
            komut.Parameters.AddWithValue("@p4", (int)numSutun.Value);
            komut.Parameters.AddWithValue("@p5", gelensalonid);
            komut.ExecuteNonQuery();
            baglanti.Close();
            anasayfa.verilerigosterSalonEkle();
            Close();
        }
    }
}
