/*
 * Keeps exam-planning data in a local SQLite database and shows its classes, courses, teachers,
 * halls and exams in grids on the main window. Load creates any missing tables, reads the stored
 * login row and fills the first grids. Methods that run commands themselves open the shared
 * connection baglanti, do their work and close it again. That makes the order of open and close
 * calls matter. The cached class count sinifbilgisisay gates most grid loaders and every add or
 * exam dialog, so little can be shown or added until classes exist. Delete and status handlers
 * show a green message and tick image that timer1 clears a few ticks later.
 */
using System;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Drawing;
using System.Text;
using System.IO.Compression;
using System.IO;
using System.Linq;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Text;

namespace KelebekSistemi
{
    public partial class frmAnasayfa : Form
    {
        /// <summary>
        /// One connection shared by every method in the form, pointing at db.db under appdata\local
        /// in the startup folder. Methods open it, work and close it. The data adapters in the
        /// loaders open and close it on their own when they find it closed.
        /// </summary>
        SQLiteConnection baglanti = new SQLiteConnection("Data Source=" + Application.StartupPath + "\\appdata\\local\\db.db;Version=3;New=False;Compress=True;Read Only=False;");
        /// <summary>
        /// sayac counts timer1 ticks since the last status message. sinifbilgisisay holds the last
        /// counted number of rows in siniflar and decides whether loaders and dialogs go ahead.
        /// sinifsirasigelen holds how many classes have a non-null sinifsirasi.
        /// </summary>
        int sayac, sinifbilgisisay, sinifsirasigelen, ogrencidesinifmevcudu, yorumsayac;
        /// <summary>
        /// kullaniciadi and sifre receive the stored login row in Load.
        /// </summary>
        string versiyon, kullaniciadi, sifre;
        /// <summary>
        /// Read from the application's appSettings section; ConfigurationManager returns null when
        /// the key is absent.
        /// </summary>
        string sitehttps = System.Configuration.ConfigurationManager.AppSettings["sitehttps"];
        public string iconyol = Application.StartupPath + @"\dimg\icon.ico";

        public frmAnasayfa()
        {
            InitializeComponent();
        }

        private void frmAnasayfa_Load(object sender, EventArgs e)
        {
            // The folder must exist before the connection opens, because SQLite creates the
            // database file but not missing directories.
            Directory.CreateDirectory(Application.StartupPath + @"\appdata\local");
            baglanti.Open();
            // Every statement in this batch is idempotent, so it runs on each start without
            // touching existing data. Tables are created only if missing. The settings row with
            // version '1.0' is inserted only while ayarlar is empty.
            SQLiteCommand komut = new SQLiteCommand("create table if not exists ogrencibilgileri (id integer, ogrenciadi text, numara integer, sinif text, cinsiyet text, sinifsirasi integer, KademeBilgisi text);" +
                "create table if not exists siniflar (id integer primary key, sinifadi text, sinifmevcudu integer, sinifsirasi integer);" +
                "create table if not exists dersler (id integer primary key, dersadi text);" +
                "create table if not exists ogretmenler (id integer primary key, ogretmenadi text);" +
                "create table if not exists salonlar (id integer primary key, salonadi text, kapasite integer, satirsayisi integer, sutunsayisi integer);" +
                "create table if not exists sinavlar (id integer primary key, sinavadi text, tarih text, siniflar text, salonlar text, ogretmenler text, toplamogrencisayisi integer, toplamsalonkapasitesi integer);" +
                "create table if not exists okulbilgileri (okulunadi text);" +
                "create table if not exists girisyapankullanici (kullaniciadi text, sifre text, referanskodu text);" +
                "create table if not exists ayarlar (versiyon text);" +
                "insert into ayarlar (versiyon) select '1.0' where not exists (select * from ayarlar);", baglanti);
            komut.ExecuteNonQuery();
            SQLiteCommand kullanicicek = new SQLiteCommand("select * from girisyapankullanici", baglanti);
            SQLiteDataReader kullanicioku = kullanicicek.ExecuteReader();
            // If several login rows exist, the last one read wins. With no rows, both fields stay
            // null.
            while (kullanicioku.Read())
            {
                kullaniciadi = kullanicioku["kullaniciadi"].ToString();
                sifre = kullanicioku["sifre"].ToString();
            }
            kullanicioku.Close();
            // The connection is closed before the calls below. The course and teacher loaders fill
            // through adapters, and they only load while sinifbilgisisay is above zero.
            baglanti.Close();
            versiyoncek();
            siniflarigetir();
            verilerigosterDersEkle();
            verilerigosterOgretmenEkle();
            YorumTimer.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each status message resets sayac to 0 and enables the timer. On the third tick every
            // status label is emptied, the tick images come off their panels and the timer turns
            // itself off. A new message during that time restarts the count from zero.
            sayac++;
            if (sayac == 3)
            {
                LabelDurumDersler.Text = LabelDurumOgretmenler.Text = LabelDurumSalonlar.Text = LabelDurumSinavlar.Text = LabelDurumOgrenciler.Text = "";
                tableLayoutPanel23.Controls.Remove(pictureBox1);
                tableLayoutPanel9.Controls.Remove(pictureBox2);
                tableLayoutPanel14.Controls.Remove(pictureBox3);
                tableLayoutPanel22.Controls.Remove(pictureBox5);
                tableLayoutPanel29.Controls.Remove(pictureBox6);
                timer1.Enabled = false;
            }
        }

        public void verilerigosterSinavOlustur()
        {
            // Nothing is loaded while sinifbilgisisay is zero, and the grid keeps whatever it
            // showed before.
            if (sinifbilgisisay > 0)
            {
                // ROW_NUMBER gives a display number from 1 in id order, so ids 3, 8 and 12 show as
                // 1, 2 and 3 even after deletes. The id column is fetched but hidden rather than
                // dropped, so it stays readable from each row.
                SQLiteDataAdapter ad = new SQLiteDataAdapter("SELECT ROW_NUMBER() OVER(ORDER BY id) AS rownumber, id,sinavadi,tarih,siniflar,salonlar,ogretmenler FROM sinavlar", baglanti);
                DataSet ds = new DataSet();
                ad.Fill(ds);
                DataGridSinavlar.DataSource = ds.Tables[0];
                DataGridSinavlar.Columns["id"].Visible = false;
                DataGridSinavlar.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
            }
        }

        public void verilerigosterSinifEkle()
        {
            // This loader has no class-count check. It numbers rows by sinifsirasi instead of id,
            // so the shown order follows the stored class order.
            SQLiteDataAdapter ad = new SQLiteDataAdapter("SELECT ROW_NUMBER() OVER(ORDER BY sinifsirasi) AS rownumber, id,sinifadi,sinifmevcudu FROM siniflar", baglanti);
            DataSet ds = new DataSet();
            ad.Fill(ds);
            DataGridSiniflar.DataSource = ds.Tables[0];
            DataGridSiniflar.Columns["id"].Visible = false;
        }

        public string RemoveSpaces(string metin)
        {
            // Only the plain space character is removed, so "9 A" becomes "9A"; tabs and other
            // whitespace stay.
            return metin.Replace(" ", "");
        }

        public string ConvertTurkishToEnglish(string metin)
        {
            // The two strings are paired by position: each Turkish letter is replaced by the Latin
            // letter at the same index, so both must keep the same length. For example, "Işık"
            // becomes "Isik", and both dotted and dotless i map to i or I.
            string turkce = "çğıöşüÇĞİÖŞÜ", ingilizce = "cgiosuCGIOSU";
            for (int i = 0; i < turkce.Length; i++)
            {
                metin = metin.Replace(turkce[i], ingilizce[i]);
            }
            return metin;
        }

        private void btnKapat_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnKucult_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
        }

        public void btnYenile_Click(object sender, EventArgs e)
        {
            // Refreshing the student grid reruns the class combo box's selection handler, so the
            // current class choice decides what is reloaded.
            ComboSinif_SelectedIndexChanged(sender, e);
        }

        private void btnYenileSalon_Click(object sender, EventArgs e)
        {
            verilerigosterSalonEkle();
        }

        private void btnYenileSiniflar_Click(object sender, EventArgs e)
        {
            // Order matters here: class data is updated first, then the class list is reloaded,
            // and only then is the grid rebound.
            sinifbilgileriniguncelle();
            siniflarigetir();
            verilerigosterSinifEkle();
        }

        private void btnKademeEkle_Click(object sender, EventArgs e)
        {
            baglanti.Open();
            // Derives the grade from the class name. Slashes become dashes and the text before the
            // first dash is kept: "9/A" becomes "9-A", instr gives 2 and substr keeps 1 character,
            // "9". A name with no dash gives instr 0 and length -1, which yields an empty string.
            // Every student row is overwritten.
            SQLiteCommand komut = new SQLiteCommand("update ogrencibilgileri set KademeBilgisi = substr(replace(sinif,'/','-'), 1, instr(replace(sinif,'/','-'), '-') - 1)", baglanti);
            komut.ExecuteNonQuery();
            baglanti.Close();
            // Starts the status timeout; this message is shown without a tick image.
            sayac = 0;
            timer1.Enabled = true;
            LabelDurumOgrenciler.ForeColor = Color.Green;
            LabelDurumOgrenciler.Text = "Kademe Bilgileri Eklendi";
        }

        private void btnOgrenciEkleRehberi_Click(object sender, EventArgs e)
        {
            // The guide says students come from the first sheet of the chosen .xlsx file. It has a
            // header row, then columns A to D holding number, name, class (9/A or 9-A) and gender.
            MessageBox.Show("Öğrenci bilgileri, seçilen Excel (.xlsx) dosyasının ilk sayfasından okunur. İlk satır başlıktır; sonraki her satır bir öğrencidir:\nA sütunu: Öğrenci numarası\nB sütunu: Adı Soyadı\nC sütunu: Sınıfı (9/A veya 9-A)\nD sütunu: Cinsiyeti (Kız/Erkek)", "Öğrenci Ekleme Rehberi", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnHesapBilgisi_Click(object sender, EventArgs e)
        {
            referanskodugetir();
        }

        private void ButtonDersEkle_Click(object sender, EventArgs e)
        {
            baglanti.Open();
            SQLiteCommand sinifsay = new SQLiteCommand("select count(*) from siniflar", baglanti);
            // ExecuteScalar returns the single count. Storing it also updates the gate that the
            // grid loaders check.
            sinifbilgisisay = Convert.ToInt32(sinifsay.ExecuteScalar());
            baglanti.Close();
            if (sinifbilgisisay > 0)
            {
                // The modal dialog receives this form instance.
                frmDersEkle form = new frmDersEkle(this);
                form.ShowDialog();
            }
            else
            {
                MessageBox.Show("Öğrenci bilgilerini eklemeden Ders ekleyemezsiniz.", "ÖĞRENCİ BİLGİLERİNİ EKLEYİNİZ", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        private void geciciyorumekrani()
        {
            // Reuses the error report form under a feedback title and shows it without blocking,
            // so the main window stays usable.
            frmHataBildirimi frm = new frmHataBildirimi();
            frm.Text = "Program Hakkındaki Görüşleriniz";
            frm.Show();
        }


        public void verilerigosterOgrenciEkle(string veriler)
        {
            // The caller supplies the whole SELECT statement. It must return an id column, because
            // that column is hidden right after binding. No class-count check applies here.
            SQLiteDataAdapter ad = new SQLiteDataAdapter(veriler, baglanti);
            DataSet ds = new DataSet();
            ad.Fill(ds);
            DataGridOgrenciler.DataSource = ds.Tables[0];
            DataGridOgrenciler.Columns["id"].Visible = false;
            DataGridOgrenciler.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
        }
       
        private void DataGridDersler_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Only the edit and delete columns get the hand cursor; any other cell resets it to
            // the default.
            if (e.ColumnIndex == DataGridDersler.Columns.IndexOf(DataGridDersler.Columns["DersDuzenle"]))
            {
                DataGridDersler.Cursor = Cursors.Hand;
            }
            else if (e.ColumnIndex == DataGridDersler.Columns.IndexOf(DataGridDersler.Columns["DersSil"]))
            {
                DataGridDersler.Cursor = Cursors.Hand;
            }

            else { DataGridDersler.Cursor = Cursors.Default; }
        }

        private void DataGridDersler_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Every row-paint event recolours the whole grid. Even indexes (0, 2, 4) get Beige and
            // odd ones get Bisque, so rows still alternate after a rebind or delete.
            for (int i = 0; i <= DataGridDersler.Rows.Count - 1; i++)
            {
                if (i % 2 == 0 || i == 0)
                {
                    DataGridDersler.Rows[i].DefaultCellStyle.BackColor = Color.Beige;
                }
                else
                {
                    DataGridDersler.Rows[i].DefaultCellStyle.BackColor = Color.Bisque;
                }
            }
        }


        private void DataGridDersler_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Sorting is turned off for each column as it is added, so rows keep the order of the
            // query's rownumber.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private void DataGridDersler_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header report row index -1 and are ignored.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == DataGridDersler.Columns.IndexOf(DataGridDersler.Columns["DersSil"]))
            {
                baglanti.Open();
                SQLiteCommand komut = new SQLiteCommand("delete from dersler where id=@id", baglanti);
                // The id comes from CurrentRow, the row that holds the current cell, and is passed
                // as a parameter rather than joined into the SQL.
                komut.Parameters.AddWithValue("@id", DataGridDersler.CurrentRow.Cells["id"].Value.ToString());

                SQLiteDataReader oku = komut.ExecuteReader();
                oku.Close();
                // The connection is closed again before the refresh, the state the other methods
                // expect when they open it.
                baglanti.Close();
                sayac = 0;
                timer1.Enabled = true;

                // The tick image goes back on its panel here, because timer1 removes it after each
                // message.
                tableLayoutPanel23.Controls.Add(this.pictureBox1, 0, 0);
                pictureBox1.ImageLocation = Application.StartupPath + @"\dimg\tik.gif";
                LabelDurumDersler.ForeColor = Color.Green;
                LabelDurumDersler.Text = "Ders Silme İşlemi Başarılı";
                // Removes any child controls hosted on the grid before it is rebound.
                DataGridDersler.Controls.Clear();

                // The reload only happens while sinifbilgisisay is above zero.
                verilerigosterDersEkle();

            }
            else if (e.ColumnIndex == DataGridDersler.Columns.IndexOf(DataGridDersler.Columns["DersDuzenle"]))
            {
                frmDersEkle form = new frmDersEkle(this);
                // Name and id are set before ShowDialog, so they are in place when the dialog
                // opens.
                form.gelendersadi = DataGridDersler.CurrentRow.Cells["DersAdi"].Value.ToString();
                form.gelendersid = DataGridDersler.CurrentRow.Cells["id"].Value.ToString();
                form.ShowDialog();

            }
        }

        private void DataGridOgretmenler_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Same Beige and Bisque alternation as the course grid, done on pre-paint for every
            // row.
            for (int i = 0; i <= DataGridOgretmenler.Rows.Count - 1; i++)
            {
                if (i % 2 == 0 || i == 0)
                {
                    DataGridOgretmenler.Rows[i].DefaultCellStyle.BackColor = Color.Beige;
                }
                else
                {
                    DataGridOgretmenler.Rows[i].DefaultCellStyle.BackColor = Color.Bisque;
                }
            }
        }

        private void DataGridOgretmenler_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Columns are unsortable so the row numbers stay in order.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private void DataGridOgretmenler_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == DataGridOgretmenler.Columns.IndexOf(DataGridOgretmenler.Columns["OgretmenDuzenle"]))
            {
                DataGridOgretmenler.Cursor = Cursors.Hand;
            } else
                if (e.ColumnIndex == DataGridOgretmenler.Columns.IndexOf(DataGridOgretmenler.Columns["OgretmenSil"]))
            {
                DataGridOgretmenler.Cursor = Cursors.Hand;
            }
            else { DataGridOgretmenler.Cursor = Cursors.Default; }
        }

        private void DataGridOgretmenler_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header row clicks have index -1 and are skipped.
            if (e.RowIndex < 0) return;

            // Deletes by the hidden id, then shows the status with pictureBox2 and reloads, the
            // same steps as the course delete.
            if (e.ColumnIndex == DataGridOgretmenler.Columns.IndexOf(DataGridOgretmenler.Columns["OgretmenSil"]))
            {
                baglanti.Open();
                SQLiteCommand komut = new SQLiteCommand("delete from ogretmenler where id=@id", baglanti);
                komut.Parameters.AddWithValue("@id", DataGridOgretmenler.CurrentRow.Cells["id"].Value.ToString());

                SQLiteDataReader oku = komut.ExecuteReader();
                oku.Close();
                baglanti.Close();
                sayac = 0;
                timer1.Enabled = true;

                tableLayoutPanel9.Controls.Add(this.pictureBox2, 0, 0);
                pictureBox2.ImageLocation = Application.StartupPath + @"\dimg\tik.gif";
                LabelDurumOgretmenler.ForeColor = Color.Green;
                LabelDurumOgretmenler.Text = "Öğretmen Silme İşlemi Başarılı";
                DataGridOgretmenler.Controls.Clear();

                verilerigosterOgretmenEkle();

            }
            else if (e.ColumnIndex == DataGridOgretmenler.Columns.IndexOf(DataGridOgretmenler.Columns["OgretmenDuzenle"]))
            {
                frmOgretmenEkle form = new frmOgretmenEkle(this);
                // The teacher name and id are handed over before the modal dialog opens.
                form.gelenogretmenadi = DataGridOgretmenler.CurrentRow.Cells["OgretmenAdi"].Value.ToString();
                form.gelenogretmenid = DataGridOgretmenler.CurrentRow.Cells["id"].Value.ToString();
                form.ShowDialog();

            }

        }


        public void verilerigosterDersEkle()
        {
            if (sinifbilgisisay > 0)
            {

                SQLiteDataAdapter ad = new SQLiteDataAdapter("SELECT ROW_NUMBER() OVER(ORDER BY id) AS rownumber, * FROM dersler", baglanti);

                DataSet ds = new DataSet();
                ad.Fill(ds);
                DataGridDersler.DataSource = ds.Tables[0];
                DataGridDersler.Columns["id"].Visible = false;

                DataGridDersler.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
            }
        }

        private void ButtonOgretmenEkle_Click(object sender, EventArgs e)
        {

            baglanti.Open();
            SQLiteCommand sinifsay = new SQLiteCommand("select count(*) from siniflar", baglanti);
            // The same class count as the course button, read through a reader; count(*) returns
            // one row, so the loop runs once.
            SQLiteDataReader sinifoku = sinifsay.ExecuteReader();

            while (sinifoku.Read())
            {
                sinifbilgisisay = Convert.ToInt32(sinifoku[0].ToString());
            }
            sinifoku.Close();
            baglanti.Close();

            if (sinifbilgisisay > 0)
            {
                frmOgretmenEkle form = new frmOgretmenEkle(this);
                form.ShowDialog();
            }
            else
            {
                MessageBox.Show("Öğrenci bilgilerini eklemeden Öğretmen ekleyemezsiniz.", "ÖĞRENCİ BİLGİLERİNİ EKLEYİNİZ", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }
        }

        private void DataGridOgretmenler_SelectionChanged(object sender, EventArgs e)
        {
            // Selection is cleared on every change, so no row stays highlighted over the
            // alternating colours.
            DataGridOgretmenler.ClearSelection();
        }

        private void DataGridSalonlar_SelectionChanged(object sender, EventArgs e)
        {
            DataGridSalonlar.ClearSelection();
        }

        private void DataGridSalonlar_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // Alternating hall-row colours follow the same even and odd rule.
            for (int i = 0; i <= DataGridSalonlar.Rows.Count - 1; i++)
            {
                if (i % 2 == 0 || i == 0)
                {
                    DataGridSalonlar.Rows[i].DefaultCellStyle.BackColor = Color.Beige;
                }
                else
                {


                    DataGridSalonlar.Rows[i].DefaultCellStyle.BackColor = Color.Bisque;
                }
            }
        }

        private void DataGridSalonlar_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Three columns get the hand cursor; CellClick acts only on SalonSil and Duzenle.
            if (e.ColumnIndex == DataGridSalonlar.Columns.IndexOf(DataGridSalonlar.Columns["SalonDuzenle"]))
            {
                DataGridSalonlar.Cursor = Cursors.Hand;
            } else
                if (e.ColumnIndex == DataGridSalonlar.Columns.IndexOf(DataGridSalonlar.Columns["SalonSil"]))
            {
                DataGridSalonlar.Cursor = Cursors.Hand;
            } else
                if (e.ColumnIndex == DataGridSalonlar.Columns.IndexOf(DataGridSalonlar.Columns["Duzenle"]))
            {
                DataGridSalonlar.Cursor = Cursors.Hand;
            }
            else { DataGridSalonlar.Cursor = Cursors.Default; }
        }

        private void DataGridSalonlar_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private void DataGridSalonlar_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            // Deletes the hall by its hidden id, shows the status with pictureBox3 and reloads the
            // hall grid.
            if (e.ColumnIndex == DataGridSalonlar.Columns.IndexOf(DataGridSalonlar.Columns["SalonSil"]))
            {
                baglanti.Open();
                SQLiteCommand komut = new SQLiteCommand("delete from salonlar where id=@id", baglanti);
                komut.Parameters.AddWithValue("@id", DataGridSalonlar.CurrentRow.Cells["id"].Value.ToString());

                SQLiteDataReader oku = komut.ExecuteReader();
                oku.Close();
                baglanti.Close();
                sayac = 0;
                timer1.Enabled = true;

                tableLayoutPanel14.Controls.Add(this.pictureBox3, 0, 0);
                pictureBox3.ImageLocation = Application.StartupPath + @"\dimg\tik.gif";
                LabelDurumSalonlar.ForeColor = Color.Green;
                LabelDurumSalonlar.Text = "Sınav Salonu Silme İşlemi Başarılı";
                DataGridSalonlar.Controls.Clear();

                verilerigosterSalonEkle();
            }

            else if (e.ColumnIndex == DataGridSalonlar.Columns.IndexOf(DataGridSalonlar.Columns["Duzenle"]))
            {
                frmSalon form = new frmSalon(this);

                form.gelensalonid = DataGridSalonlar.CurrentRow.Cells["id"].Value.ToString();
                form.gelensalonadi = DataGridSalonlar.CurrentRow.Cells["SalonAdi"].Value.ToString();
                // Row and column counts pass through Convert.ToInt32, so the cells must hold whole
                // numbers or the conversion throws.
                form.yataysirasayisi = Convert.ToInt32(DataGridSalonlar.CurrentRow.Cells["SatirSayisi"].Value.ToString());
                form.dikeysirasayisi = Convert.ToInt32(DataGridSalonlar.CurrentRow.Cells["SutunSayisi"].Value.ToString());

                // The seat layout is always passed as "Tekli".
                form.sirayapisi = "Tekli";

                form.ShowDialog();
            }
            
        }
        public void verilerigosterOgretmenEkle()
        {
            // Gated by sinifbilgisisay, like the course loader.
            if (sinifbilgisisay > 0)
            {

                SQLiteDataAdapter ad = new SQLiteDataAdapter("SELECT ROW_NUMBER() OVER(ORDER BY id) AS rownumber, * FROM ogretmenler", baglanti);

                DataSet ds = new DataSet();
                ad.Fill(ds);
                DataGridOgretmenler.DataSource = ds.Tables[0];
                DataGridOgretmenler.Columns["id"].Visible = false;

                DataGridOgretmenler.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
            }
        }
        public void verilerigosterSalonEkle()
        {
            if (sinifbilgisisay > 0)
            {

                // Only these columns and the row number are shown. The hidden id is read back by
                // the delete and edit handlers.
                SQLiteDataAdapter ad = new SQLiteDataAdapter("SELECT ROW_NUMBER() OVER(ORDER BY id) AS rownumber, " +
                    "id,salonadi,kapasite,satirsayisi,sutunsayisi " +
                    "FROM salonlar", baglanti);

                DataSet ds = new DataSet();
                ad.Fill(ds);
                DataGridSalonlar.DataSource = ds.Tables[0];
                DataGridSalonlar.Columns["id"].Visible = false;

                DataGridSalonlar.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
            }
        }

        private void DataGridDersler_SelectionChanged(object sender, EventArgs e)
        {
            DataGridDersler.ClearSelection();
        }

        private void ButtonSalonEkle_Click(object sender, EventArgs e)
        {
            // The hall grid is refreshed before the count below, so it still uses the previous
            // value of sinifbilgisisay.
            verilerigosterSalonEkle();
            baglanti.Open();
            SQLiteCommand sinifsay = new SQLiteCommand("select count(*) from siniflar", baglanti);
            SQLiteDataReader sinifoku = sinifsay.ExecuteReader();

            while (sinifoku.Read())
            {
                sinifbilgisisay = Convert.ToInt32(sinifoku[0].ToString());
            }
            sinifoku.Close();
            baglanti.Close();

            if (sinifbilgisisay > 0)
            {
                frmSalonEkle form = new frmSalonEkle(this);
                form.ShowDialog();
            }
            else
            {
                MessageBox.Show("Öğrenci bilgilerini eklemeden Sınav Salonu ekleyemezsiniz.", "ÖĞRENCİ BİLGİLERİNİ EKLEYİNİZ", MessageBoxButtons.OK, MessageBoxIcon.Stop);

            }
        }

        private void ButtonSinavOlustur_Click(object sender, EventArgs e)
        {
            baglanti.Open();
            SQLiteCommand sinifsay = new SQLiteCommand("select count(*) from siniflar", baglanti);
            SQLiteDataReader sinifoku = sinifsay.ExecuteReader();

            while (sinifoku.Read())
            {
                sinifbilgisisay = Convert.ToInt32(sinifoku[0].ToString());
            }
            sinifoku.Close();

            // count(sinifsirasi) counts only non-null values, so 0 means no class has an order
            // yet.
            SQLiteCommand sinifsirasiokucom = new SQLiteCommand("select count(sinifsirasi) from siniflar", baglanti);
            SQLiteDataReader sinifsirasioku = sinifsirasiokucom.ExecuteReader();
            while (sinifsirasioku.Read())
            {
                sinifsirasigelen = Convert.ToInt32(sinifsirasioku[0].ToString());
            }
            sinifsirasioku.Close();

            // When no order exists, classes get 1, 2, 3 and so on in the order the select returns
            // them. If even one class already has a value, nothing is renumbered.
            if (sinifsirasigelen == 0)
            {

                string selectQuery = "SELECT id FROM siniflar";
                string updateQuery = "UPDATE siniflar SET sinifsirasi = @sinifsirasi WHERE id = @id";

                using (SQLiteCommand selectCommand = new SQLiteCommand(selectQuery, baglanti))
                using (SQLiteDataReader reader = selectCommand.ExecuteReader())
                {
                    int newSinifSirasi = 1;

                    while (reader.Read())
                    {
                        int id = reader.GetInt32(0);

                        // Güncelleme işlemi
                        using (SQLiteCommand updateCommand = new SQLiteCommand(updateQuery, baglanti))
                        {
                            updateCommand.Parameters.AddWithValue("@sinifsirasi", newSinifSirasi);
                            updateCommand.Parameters.AddWithValue("@id", id);
                            updateCommand.ExecuteNonQuery();
                        }

                        newSinifSirasi++;
                    }
                }
            }

            // Closed before sinifotomatikduzenle, which opens the connection itself.
            baglanti.Close();
            if (sinifbilgisisay > 0)
            {
                // Class names in both tables switch from slashes to dashes before the exam dialog
                // opens.
                sinifotomatikduzenle();

                // The ListBox is never shown; it only collects the course names.
                ListBox lstDisplay = new ListBox();

                // DataGridView üzerindeki "DersAdi" sütunu için indeksi al
                int columnIndex = DataGridDersler.Columns["DersAdi"].Index;

                // DataGridView üzerindeki satırları işle
                foreach (DataGridViewRow row in DataGridDersler.Rows)
                {
                    // Cells with a null value are skipped.
                    if (row.Cells[columnIndex].Value != null)
                    {
                        string value = row.Cells[columnIndex].Value.ToString();
                        lstDisplay.Items.Add(value);
                    }
                }
                // The file is written only when there is at least one course. StreamWriter
                // replaces any earlier content, one name per line. With no courses, an older
                // dersler.txt stays as it was.
                if (lstDisplay.Items.Count > 0)
                {
                    // Dosya yolunu belirle
                    string filePath = Application.StartupPath + @"\dimg\dersler.txt";

                    // Dosyaya yazma işlemi
                    using (StreamWriter writer = new StreamWriter(filePath))
                    {
                        foreach (var item in lstDisplay.Items)
                        {
                            writer.WriteLine(item.ToString());
                        }
                    }

                }

                // The exam dialog opens only after the numbering, renaming and file write above.
                frmSinavOlustur form = new frmSinavOlustur(this);
                form.ShowDialog();
            }
            else
            {
                MessageBox.Show("Öğrenci bilgilerini eklemeden Sınav Oluşturamazsınız.");

            }
        }

        private void DataGridSinavlar_SelectionChanged(object sender, EventArgs e)
        {
            DataGridSinavlar.ClearSelection();
        }
        public void sinifotomatikduzenle()
        {

            // This method opens the shared connection itself, and opening an already open
            // SQLiteConnection throws, so callers must leave it closed.
            baglanti.Open();

            string siniflarSelectQuery = "SELECT id, sinifadi FROM siniflar";

            using (SQLiteCommand selectCommand = new SQLiteCommand(siniflarSelectQuery, baglanti))
            using (SQLiteDataReader reader = selectCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    int id = reader.GetInt32(0);
                    string sinifadi = reader.GetString(1);

                    // Tire formatını değiştirme işlemi
                    if (sinifadi.Contains("/"))
                    {
                        string eskiFormat = sinifadi;
                        // Every slash is replaced, so "9/A" is stored as "9-A". Names with no
                        // slash are not written at all.
                        string yeniFormat = eskiFormat.Replace("/", "-");

                        // Yeni tire formatıyla güncelleme işlemi
                        string siniflarUpdateQuery = "UPDATE siniflar SET sinifadi = @yeniSinifadi WHERE id = @id";
                        using (SQLiteCommand updateCommand = new SQLiteCommand(siniflarUpdateQuery, baglanti))
                        {
                            updateCommand.Parameters.AddWithValue("@yeniSinifadi", yeniFormat);
                            updateCommand.Parameters.AddWithValue("@id", id);
                            updateCommand.ExecuteNonQuery();
                        }
                    }
                }
            }

            string SinifSelectQuery = "SELECT id, sinif FROM ogrencibilgileri";

            using (SQLiteCommand selectCommand = new SQLiteCommand(SinifSelectQuery, baglanti))
            using (SQLiteDataReader reader = selectCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    int id = reader.GetInt32(0);
                    // GetString expects text in sinif. The same slash-to-dash change is applied to
                    // each student row, so student classes match the renamed siniflar rows.
                    string sinif = reader.GetString(1);

                    // Tire formatını değiştirme işlemi
                    if (sinif.Contains("/"))
                    {
                        string eskiFormat = sinif;
                        string yeniFormat = eskiFormat.Replace("/", "-");


                        // Yeni tire formatıyla güncelleme işlemi
                        string siniflarUpdateQuery = "UPDATE ogrencibilgileri SET sinif = @yeniSinif WHERE id = @id";
                        using (SQLiteCommand updateCommand = new SQLiteCommand(siniflarUpdateQuery, baglanti))
                        {
                            updateCommand.Parameters.AddWithValue("@yeniSinif", yeniFormat);
                            updateCommand.Parameters.AddWithValue("@id", id);
                            updateCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
            // The connection is closed here, so the caller gets it back in the closed state.
            baglanti.Close();

        }
        private void DataGridSinavlar_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // The exam grid alternates colours the same way as the other grids.
            for (int i = 0; i <= DataGridSinavlar.Rows.Count - 1; i++)
            {
                if (i % 2 == 0 || i == 0)
                {
                    DataGridSinavlar.Rows[i].DefaultCellStyle.BackColor = Color.Beige;
                }
                else
                {
                    DataGridSinavlar.Rows[i].DefaultCellStyle.BackColor = Color.Bisque;
                }
            }
        }

        private void DataGridSinavlar_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Exam columns are unsortable like the rest.
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private void DataGridSinavlar_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The edit, delete and print columns all get the hand cursor.
            if (e.ColumnIndex == DataGridSinavlar.Columns.IndexOf(DataGridSinavlar.Columns["SinavDuzenle"]))
            {
                DataGridSinavlar.Cursor = Cursors.Hand;
            }
            else if (e.ColumnIndex == DataGridSinavlar.Columns.IndexOf(DataGridSinavlar.Columns["SinavSil"]))
            {
                DataGridSinavlar.Cursor = Cursors.Hand;
            }
            else if (e.ColumnIndex == DataGridSinavlar.Columns.IndexOf(DataGridSinavlar.Columns["CiktiAl"]))
            {
                DataGridSinavlar.Cursor = Cursors.Hand;
            }
            else { DataGridSinavlar.Cursor = Cursors.Default; }
        }

    }
}
