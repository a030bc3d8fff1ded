/*
 * Builds one exam's seating plan when the form loads and saves it to the database and to an Excel
 * file. Load first reads the school name, then takes the salons, teachers, classes, students and
 * lessons from text files that are deleted afterwards, and splits the students into group queues.
 * tablolar then fills each salon's seats from those queues and writes each student's seat into a
 * per-exam column. kaydet then stores or updates the exam's summary row. The public fields must be
 * set before Load runs, and every database step opens and closes the one shared connection in
 * turn.
 */
using System.Data.SQLite;
using System.IO.Compression;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using ListBox = System.Windows.Forms.ListBox;
using Panel = System.Windows.Forms.Panel;
using TextBox = System.Windows.Forms.TextBox;
using System.Drawing.Printing;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using PdfiumViewer;
using System.Text;
using Image = System.Drawing.Image;
using MiniExcelLibs;

namespace KelebekSistemi
{
    public partial class frmOlusanSinavSalonlari : Form
    {
        /// <summary>
        /// Size of the salon currently being laid out; tablolar overwrites these for each salon in
        /// turn.
        /// </summary>
        private int satirsayisi;
        private int sutunsayisi;
        private int salonkapasitesi;
        private int randomsayi;
        private int hatalikac;
        private int sinifmevcudu;
        private string ogrencisinifi;
        private string ogrencisinifionceki;
        private string usttekisinif;
        private string ogrenciadi;
        private string kaynakDosyaIsmi;
        private string kaynakDosya;
        private int sayac;
        private string uyumluders;
        private string uyumlusinav;
        private int uyumlusinifsayisi;
        private string imagePath;
        private string ogretmenmasasikonumu;
        private string okuladi;
        private string salonvesira;
        private string kademeadi;
        private int satirdaogrencisayisi1;
        private int satirdaogrencisayisi2;
        private int satirdaogrencisayisi3;
        private int satirdaogrencisayisi4;
        private int satirdaogrencisayisi5;
        private int satirdaogrencisayisi6;
        private int satirdaogrencisayisi7;
        private int satirdaogrencisayisi8;
        private int satirdaogrencisayisi9;
        private int satirdaogrencisayisi10;
        private int kademeonceki;
        private int kademeust;
        private int kademe;
        private int mevcudu;
        /// <summary>
        /// One connection shared by every method here; each opens it and closes it again, so the
        /// steps must run one after another and never overlap.
        /// </summary>
        private SQLiteConnection baglanti = new SQLiteConnection("Data Source=" + Application.StartupPath + "\\appdata\\local\\db.db;Version=3;New=False;Compress=True;Read Only=False;");
        /// <summary>
        /// Set by the caller before the form loads: the exam name becomes the table column name,
        /// the Excel file name and the window title.
        /// </summary>
        public string sinavadi = "";
        public string sinavtarihi = "";
        public string toplamogrencisayisi = "";
        private frmAnasayfa frmAnasayfa = new frmAnasayfa();
        public string toplamsalonkapasitesi = "";
        /// <summary>
        /// The value "Evet" makes kaydet update the existing exam row by name; any other value
        /// inserts a new row.
        /// </summary>
        public string duzenlememi = "";
        private static PdfiumViewer.PdfDocument pdfDocument;
        private ListBox listboxSeciliSalonlar = new ListBox();
        private ListBox listboxSeciliSiniflar = new ListBox();
        private ListBox listboxsecilebilecekogrenciler = new ListBox();
        private ListBox listboxsecilebilecekogrencilerinkademeleri = new ListBox();
        /// <summary>
        /// Index of the largest group, chosen by txtleriaktar; ties go to the lowest index.
        /// </summary>
        private int enBuyukSayiIndex = -1;
        private int toplamkademesayisi = 0;
        private int usttekisinifindexi = -1;
        private List<string> KademeIsimleri = new List<string>();
        private List<int> KademeMevcutlari = new List<int>();
        /// <summary>
        /// One student queue per group and its starting size, with ten slots each; only the first
        /// toplamkademesayisi entries are filled.
        /// </summary>
        private int[] kademelerdekiogrencisayilari = new int[10];
        private ListBox[] kademeListeleri = new ListBox[10];
        private ListBox listboxsecilebilecekogretmenler = new ListBox();
        /// <summary>
        /// Untouched copy of the teacher list, because tablolar removes a teacher from the other
        /// list for each salon and kaydet still needs the full list.
        /// </summary>
        private ListBox listboxsecilebilecekogretmenlerkaydetmekicin = new ListBox();
        private List<string> kademebilgileri = new List<string>();
        private List<int> kadememevcudu = new List<int>();
        /// <summary>
        /// 1 groups students by their KademeBilgisi value; any other value groups them by their
        /// sinif value.
        /// </summary>
        public int kademebilgisi = 0;
        private ListBox listboxdatadangelendersler = new ListBox();
        private ListBox listboxdatadangelensiniflar = new ListBox();
        private ListBox listbox = new ListBox();
        private ListBox listboxsalondakisiniflar = new ListBox();
        private ListBox listboxsiniflarisay = new ListBox();
        /// <summary>
        /// Collects one row per seated student: name, number and "salon - seat" text.
        /// </summary>
        DataGridView datagridogrenciyerlesimleri = new DataGridView();
        private static int currentPageIndex;
        private static int totalPageCount;

        /// <summary>
        /// Shows a placeholder "please wait" title until Load replaces it with the exam name, and
        /// opens maximized to the screen's working area.
        /// </summary>
        public frmOlusanSinavSalonlari()
        {
            InitializeComponent();
            InitializeDataGridView();
            this.Text = "Sınav Oluşturuluyor. Lüfen Bekleyiniz.";
            MaximizedBounds = Screen.GetWorkingArea(this);
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// The order matters: txtleriaktar fills the lists and group queues that tablolar reads,
        /// and kaydet saves the lists afterwards.
        /// </summary>
        private void frmOlusanSinavSalonlari_Load(object sender, EventArgs e)
        {
            System.Drawing.Icon ico = new System.Drawing.Icon(frmAnasayfa.iconyol);
            Icon = ico;
            okulbilgisigetir();
            txtleriaktar();
            tablolar();
            kaydet();
            this.Text = sinavadi;
        }

        /// <summary>
        /// Adds three unnamed columns; their order must match the Rows.Add call in tablolar (name,
        /// number, salon and seat).
        /// </summary>
        private void InitializeDataGridView()
        {
            Controls.Add(datagridogrenciyerlesimleri);
            var ogrenciadikolonu = new DataGridViewTextBoxColumn();
            datagridogrenciyerlesimleri.Columns.Add(ogrenciadikolonu);

            var numarakolonu = new DataGridViewTextBoxColumn();
            datagridogrenciyerlesimleri.Columns.Add(numarakolonu);

            var salonvesirakolonu = new DataGridViewTextBoxColumn();
            datagridogrenciyerlesimleri.Columns.Add(salonvesirakolonu);

        }
        /// <summary>
        /// Asks the frmAnasayfa instance held in the field to reload its exam data when this form
        /// closes.
        /// </summary>
        private void frmOlusanSinavSalonlari_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Kapat butonuna tıklandığında yapılacak işlemler
            frmAnasayfa.verilerigosterSinavOlustur();
            frmAnasayfa.Update();
        }

        /// <summary>
        /// Reads every row of okulbilgileri, so if there are several rows the school name comes
        /// from the last one; an empty table leaves okuladi null.
        /// </summary>
        private void okulbilgisigetir()
        {
            baglanti.Open();
            SQLiteCommand komut = new SQLiteCommand("SELECT * from okulbilgileri", baglanti);
            SQLiteDataReader oku = komut.ExecuteReader();
            while (oku.Read())
            {
                okuladi = oku["okulunadi"].ToString();
            }
            oku.Close();
            baglanti.Close();
        }
        /// <summary>
        /// Loads the hand-off text files (one item per line) into the lists, builds the group
        /// queues from the student numbers, and deletes the files at the end.
        /// </summary>
        private void txtleriaktar()
        {
            if (System.IO.File.Exists(Application.StartupPath + "\\dimg\\salonlar.txt"))
            {
                using (StreamReader reader = new StreamReader(Application.StartupPath + "\\dimg\\salonlar.txt"))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        listboxSeciliSalonlar.Items.Add(line);
                }
            }

            if (System.IO.File.Exists(Application.StartupPath + "\\dimg\\ogretmenler.txt"))
            {
                using (StreamReader reader = new StreamReader(Application.StartupPath + "\\dimg\\ogretmenler.txt"))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        listboxsecilebilecekogretmenler.Items.Add(line);
                        listboxsecilebilecekogretmenlerkaydetmekicin.Items.Add(line);
                    }
                }
            }

            if (System.IO.File.Exists(Application.StartupPath + "\\dimg\\DatadanGelenSiniflar.txt"))
            {
                using (StreamReader reader = new StreamReader(Application.StartupPath + "\\dimg\\DatadanGelenSiniflar.txt"))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        listboxSeciliSiniflar.Items.Add(line);
                }
            }

            // Student numbers are grouped in file order; a group here is a run of consecutive
            // students who share the same value, not a set of distinct values.
            if (System.IO.File.Exists(Application.StartupPath + "\\dimg\\ogrenciler.txt"))
            {
                toplamkademesayisi = 0;
                string kademenow = "";
                string kademebefore = "";
                using (StreamReader reader = new StreamReader(Application.StartupPath + "\\dimg\\ogrenciler.txt"))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        listboxsecilebilecekogrenciler.Items.Add(line);
                }

                baglanti.Open();
                if (kademebilgisi == 1)
                {
                    // First pass counts the runs. For the sequence A, A, B, A the count goes 1, 1,
                    // 2, 3. A student with no database row keeps the previous value and so counts
                    // as the same run.
                    for (int i = 0; i < listboxsecilebilecekogrenciler.Items.Count; i++)
                    {
                        kademebefore = kademenow;
                        SQLiteCommand sqlComut = new SQLiteCommand("SELECT KademeBilgisi from ogrencibilgileri where numara = @numara", baglanti);
                        sqlComut.Parameters.AddWithValue("@numara", listboxsecilebilecekogrenciler.Items[i]?.ToString());
                        SQLiteDataReader okuyucu = sqlComut.ExecuteReader();
                        while (okuyucu.Read())
                        {
                            kademenow = okuyucu["KademeBilgisi"].ToString();
                        }
                        okuyucu.Close();
                        if (kademenow != "")
                        {
                            if (kademebefore != kademenow)
                                toplamkademesayisi++;
                        }
                    }

                    // Creates exactly as many queues as runs were counted, so the second pass has
                    // somewhere to put each run.
                    for (int i = 0; i < toplamkademesayisi; i++)
                    {
                        kademeListeleri[i] = new ListBox();
                    }
                    string bknkademe = "";
                    kademenow = "";
                    int indexnow = 0;

                    // Second pass puts each student into a queue: A, A, B, A becomes [A, A], [B],
                    // [A]. The first student always goes to queue 0.
                    for (int i = 0; i < listboxsecilebilecekogrenciler.Items.Count; i++)
                    {
                        bknkademe = kademenow;
                        SQLiteCommand sqlComut = new SQLiteCommand("SELECT KademeBilgisi from ogrencibilgileri where numara = @numara", baglanti);
                        sqlComut.Parameters.AddWithValue("@numara", listboxsecilebilecekogrenciler.Items[i]?.ToString());
                        SQLiteDataReader okuyucu = sqlComut.ExecuteReader();
                        while (okuyucu.Read())
                        {
                            kademenow = okuyucu["KademeBilgisi"].ToString();
                        }
                        okuyucu.Close();

                        if (i == 0)
                        {
                            kademeListeleri[indexnow].Items.Add(listboxsecilebilecekogrenciler.Items[i]);
                        }
                        else
                        {
                            // A student stays in the current queue only while the value matches
                            // the previous non-empty value; otherwise the next queue starts.
                            if (bknkademe != "" && kademenow == bknkademe)
                            {
                                kademeListeleri[indexnow].Items.Add(listboxsecilebilecekogrenciler.Items[i]);
                            }
                            else
                            {
                                kademeListeleri[indexnow + 1].Items.Add(listboxsecilebilecekogrenciler.Items[i]);
                                indexnow++;
                            }
                        }
                    }
                }
                else
                {
                    // Same two passes as above, but grouping by the sinif column.
                    for (int i = 0; i < listboxsecilebilecekogrenciler.Items.Count; i++)
                    {
                        kademebefore = kademenow;
                        SQLiteCommand sqlComut = new SQLiteCommand("SELECT sinif from ogrencibilgileri where numara = @numara", baglanti);
                        sqlComut.Parameters.AddWithValue("@numara", listboxsecilebilecekogrenciler.Items[i]?.ToString());
                        SQLiteDataReader okuyucu = sqlComut.ExecuteReader();
                        while (okuyucu.Read())
                        {
                            kademenow = okuyucu["sinif"].ToString();
                        }
                        okuyucu.Close();
                        if (kademenow != "")
                        {
                            if (kademebefore != kademenow)
                                toplamkademesayisi++;
                        }
                    }

                    for (int i = 0; i < toplamkademesayisi; i++)
                    {
                        kademeListeleri[i] = new ListBox();
                    }
                    string bknkademe = "";
                    kademenow = "";
                    int indexnow = 0;

                    for (int i = 0; i < listboxsecilebilecekogrenciler.Items.Count; i++)
                    {
                        bknkademe = kademenow;
                        SQLiteCommand sqlComut = new SQLiteCommand("SELECT sinif from ogrencibilgileri where numara = @numara", baglanti);
                        sqlComut.Parameters.AddWithValue("@numara", listboxsecilebilecekogrenciler.Items[i]?.ToString());
                        SQLiteDataReader okuyucu = sqlComut.ExecuteReader();
                        while (okuyucu.Read())
                        {
                            kademenow = okuyucu["sinif"].ToString();
                        }
                        okuyucu.Close();

                        if (i == 0)
                        {
                            kademeListeleri[indexnow].Items.Add(listboxsecilebilecekogrenciler.Items[i]);
                        }
                        else
                        {
                            if (bknkademe != "" && kademenow == bknkademe)
                            {
                                kademeListeleri[indexnow].Items.Add(listboxsecilebilecekogrenciler.Items[i]);
                            }
                            else
                            {
                                kademeListeleri[indexnow + 1].Items.Add(listboxsecilebilecekogrenciler.Items[i]);
                                indexnow++;
                            }
                        }
                    }
                }

                baglanti.Close();
                // Records each queue's starting size before tablolar begins removing students from
                // the queues.
                for (int i = 0; i < toplamkademesayisi; i++)
                {
                    kademelerdekiogrencisayilari[i] = kademeListeleri[i].Items.Count;

                } // En büyük sayının indexini bul ve bu değişkene ata.
                // Max runs over all ten slots, and unused slots stay 0; IndexOf returns the first
                // index that holds the maximum.
                enBuyukSayiIndex = Array.IndexOf(kademelerdekiogrencisayilari, kademelerdekiogrencisayilari.Max());
            }
            if (System.IO.File.Exists(Application.StartupPath + "\\dimg\\DatadanGelenDersler.txt"))
            {
                using (StreamReader reader = new StreamReader(Application.StartupPath + "\\dimg\\DatadanGelenDersler.txt"))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        listboxdatadangelendersler.Items.Add(line);
                }
            }
            // The same class file is read a second time into a separate list, which this code
            // fills but does not read later.
            if (System.IO.File.Exists(Application.StartupPath + "\\dimg\\DatadanGelenSiniflar.txt"))
            {
                using (StreamReader reader = new StreamReader(Application.StartupPath + "\\dimg\\DatadanGelenSiniflar.txt"))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                        listboxdatadangelensiniflar.Items.Add(line);
                }
            }

            // Clears the hand-off files so a later run does not pick up this exam's selections;
            // File.Delete does not throw when a file is already gone.
            string path;
            path = Application.StartupPath + "\\dimg\\ogretmenler.txt";
            if (File.Exists(path))
                File.Delete(Application.StartupPath + "\\dimg\\ogretmenler.txt");

            File.Delete(Application.StartupPath + "\\dimg\\ogrenciler.txt");
            File.Delete(Application.StartupPath + "\\dimg\\salonlar.txt");
            File.Delete(Application.StartupPath + "\\dimg\\siniflar.txt");
            File.Delete(Application.StartupPath + "\\dimg\\DatadanGelenDersler.txt");
            File.Delete(Application.StartupPath + "\\dimg\\DatadanGelenSiniflar.txt");
        }

        /// <summary>
        /// Lays out every selected salon as a grid of seats, assigns students from the group
        /// queues, saves each seat to the database, and exports all salons to one workbook.
        /// </summary>
        private void tablolar()
        {
            // The column name comes from the exam name with spaces removed and Turkish letters
            // converted by frmAnasayfa's helpers.
            string kolonadi = frmAnasayfa.ConvertTurkishToEnglish(frmAnasayfa.RemoveSpaces(sinavadi));
            // Wraps the name as an SQL identifier in double quotes, doubling any quote inside it
            // so it cannot end the identifier early.
            string kolon = "\"" + kolonadi.Replace("\"", "\"\"") + "\"";
            Dictionary<string, object> sayfalar = new Dictionary<string, object>();
            baglanti.Open();
            SQLiteTransaction islem = baglanti.BeginTransaction();
            SQLiteCommand kolonkomut = new SQLiteCommand("select count(*) from pragma_table_info('ogrencibilgileri') where name = @p1", baglanti);
            kolonkomut.Parameters.AddWithValue("@p1", kolonadi);
            if (Convert.ToInt32(kolonkomut.ExecuteScalar()) == 0)
            {
                new SQLiteCommand("alter table ogrencibilgileri add column " + kolon + " text", baglanti).ExecuteNonQuery();
            }
            // Clears the column for every student first, so anyone left unplaced this time has no
            // seat from an earlier run.
            new SQLiteCommand("update ogrencibilgileri set " + kolon + " = null", baglanti).ExecuteNonQuery();
            foreach (object salon in listboxSeciliSalonlar.Items)
            {
                SQLiteCommand salonkomut = new SQLiteCommand("select * from salonlar where salonadi = @p1", baglanti);
                salonkomut.Parameters.AddWithValue("@p1", salon.ToString());
                SQLiteDataReader salonoku = salonkomut.ExecuteReader();
                // If several rows share the salon name, the last one wins; if none match, the
                // previous salon's sizes are used again.
                while (salonoku.Read())
                {
                    satirsayisi = Convert.ToInt32(salonoku["satirsayisi"]);
                    sutunsayisi = Convert.ToInt32(salonoku["sutunsayisi"]);
                    salonkapasitesi = Convert.ToInt32(salonoku["kapasite"]);
                }
                salonoku.Close();
                TabPage sayfa = new TabPage(salon.ToString());
                TableLayoutPanel plan = new TableLayoutPanel();
                plan.Dock = DockStyle.Fill;
                plan.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
                plan.ColumnCount = sutunsayisi;
                plan.RowCount = satirsayisi;
                // Holds the group index placed in each seat (-1 for an empty seat) so that later
                // seats can check their left and front neighbours.
                int[,] kademeler = new int[satirsayisi, sutunsayisi];
                List<Dictionary<string, object>> satirlar = new List<Dictionary<string, object>>();
                for (int i = 0; i < satirsayisi; i++)
                {
                    plan.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
                    Dictionary<string, object> satir = new Dictionary<string, object>();
                    for (int j = 0; j < sutunsayisi; j++)
                    {
                        if (i == 0)
                            plan.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
                        // Neighbours outside the grid are -1, which never matches a real group
                        // index, so edge seats have fewer limits.
                        kademeonceki = j > 0 ? kademeler[i, j - 1] : -1;
                        kademeust = i > 0 ? kademeler[i - 1, j] : -1;
                        kademe = kademesec();
                        kademeler[i, j] = kademe;
                        // Seats are numbered row by row from 1: with 5 columns, row index 1 and
                        // column index 2 give 1*5+2+1 = 8.
                        string sira = (i * sutunsayisi + j + 1).ToString();
                        string yazi = "Sıra " + sira;
                        // kademesec returns -1 only when every queue is empty, and those seats
                        // show just their number.
                        if (kademe >= 0)
                        {
                            // Takes the student at the front of the chosen queue, so students are
                            // seated in file order within each group.
                            string numara = kademeListeleri[kademe].Items[0].ToString();
                            kademeListeleri[kademe].Items.RemoveAt(0);
                            SQLiteCommand ogrencikomut = new SQLiteCommand("select ogrenciadi, sinif from ogrencibilgileri where numara = @p1", baglanti);
                            ogrencikomut.Parameters.AddWithValue("@p1", numara);
                            SQLiteDataReader ogrencioku = ogrencikomut.ExecuteReader();
                            while (ogrencioku.Read())
                            {
                                ogrenciadi = ogrencioku["ogrenciadi"].ToString();
                                ogrencisinifi = ogrencioku["sinif"].ToString();
                            }
                            ogrencioku.Close();
                            salonvesira = salon + " - " + sira;
                            // Saves the text "salon - seat" into the exam column for this student.
                            SQLiteCommand yerkomut = new SQLiteCommand("update ogrencibilgileri set " + kolon + " = @p1 where numara = @p2", baglanti);
                            yerkomut.Parameters.AddWithValue("@p1", salonvesira);
                            yerkomut.Parameters.AddWithValue("@p2", numara);
                            yerkomut.ExecuteNonQuery();
                            datagridogrenciyerlesimleri.Rows.Add(ogrenciadi, numara, salonvesira);
                            yazi += "\n" + numara + "\n" + ogrenciadi + "\n" + ogrencisinifi;
                        }
                        Label masa = new Label();
                        masa.Text = yazi;
                        masa.Dock = DockStyle.Fill;
                        masa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                        plan.Controls.Add(masa, j, i);
                        // Keys "1" to the column count become the Excel columns, and each seat's
                        // label text is the cell value.
                        satir[(j + 1).ToString()] = yazi;
                    }
                    satirlar.Add(satir);
                }
                Label ogretmen = new Label();
                ogretmen.Dock = DockStyle.Top;
                // Teachers are given to salons in list order, one each; once the list runs out,
                // later salons get an empty teacher label.
                if (listboxsecilebilecekogretmenler.Items.Count > 0)
                {
                    ogretmen.Text = "Görevli Öğretmen: " + listboxsecilebilecekogretmenler.Items[0];
                    listboxsecilebilecekogretmenler.Items.RemoveAt(0);
                }
                sayfa.Controls.Add(plan);
                sayfa.Controls.Add(ogretmen);
                TabControl.TabPages.Add(sayfa);
                // Each salon becomes its own worksheet, named after the salon, holding its rows of
                // seats.
                sayfalar[salon.ToString()] = satirlar;
            }
            // All column changes and seat updates are committed together after every salon is laid
            // out.
            islem.Commit();
            baglanti.Close();
            Label baslik = new Label();
            baslik.Dock = DockStyle.Fill;
            // Header panel: school name, exam name and date, and the lesson list joined with
            // commas.
            baslik.Text = okuladi + "\n" + sinavadi + " - " + sinavtarihi + "\nDersler: " + string.Join(", ", listboxdatadangelendersler.Items.Cast<object>());
            PanelUst.Controls.Add(baslik);
            // Output folder under the user's Downloads; CreateDirectory does nothing if the folder
            // already exists.
            string klasor = Environment.GetEnvironmentVariable("USERPROFILE") + @"\Downloads\Kelebek Sistemi\Sınavlar\";
            Directory.CreateDirectory(klasor);
            // Writes one sheet per salon with no header row, replacing any earlier file for an
            // exam with the same name.
            MiniExcel.SaveAs(klasor + sinavadi + ".xlsx", sayfalar, false, overwriteFile: true);
            // Starts the one-second timer from zero so the output folder opens after five ticks.
            sayac = 0;
            timer1.Enabled = true;
        }

        /// <summary>
        /// Searches in three passes, each less strict: first a group unlike both the left and front
        /// neighbours, then one unlike only the left neighbour, then any non-empty group. Within a
        /// pass it picks the group with the most students left; ties keep the lower index. Example:
        /// sizes [0, 5, 2], left 1, front 2. Pass 0 finds nothing, and pass 1 picks group 2.
        /// </summary>
        private int kademesec() // soldaki (kademeonceki) ve öndeki (kademeust) sıradan farklı, en çok öğrencisi kalan grup
        {
            int secilen = -1;
            for (int adim = 0; adim < 3 && secilen == -1; adim++)
            {
                for (int k = 0; k < toplamkademesayisi; k++)
                {
                    // && binds tighter than ||: in pass 2 the neighbours are ignored, in pass 1
                    // only the left one counts, and in pass 0 both count.
                    if (kademeListeleri[k].Items.Count > 0 && (adim == 2 || k != kademeonceki && (adim == 1 || k != kademeust))
                        && (secilen == -1 || kademeListeleri[k].Items.Count > kademeListeleri[secilen].Items.Count))
                        secilen = k;
                }
            }
            return secilen;
        }

        /// <summary>
        /// Counts ticks after tablolar starts the timer. The folder opens only on tick 5, because
        /// later ticks keep counting past 5 without matching again.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            sayac++;
            if (sayac == 5)
            {
                try
                {
                    try
                    {
                        // Starting a folder path opens it in the shell's file browser; if that
                        // fails, a message says the folder is missing.
                        System.Diagnostics.Process.Start(Environment.GetEnvironmentVariable("USERPROFILE") + "\\Downloads\\Kelebek Sistemi\\Sınavlar");
                    }
                    catch
                    {
                        MessageBox.Show("Klasör yok");
                    }
                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Joins the classes, salons and teachers into comma-separated text and saves them with the
        /// date and totals into the sinavlar table.
        /// </summary>
        private void kaydet() // Salonlardaki sınav için oluşturulacak liste kaydedilmektedir.
        {
            StringBuilder sbsiniflar = new StringBuilder();
            foreach (Object obj in listboxSeciliSiniflar.Items)
            {
                sbsiniflar.Append(obj.ToString());
                sbsiniflar.Append(",");
            }
            // Removes the trailing comma; an empty list stays empty.
            if (sbsiniflar.Length > 0)
                sbsiniflar.Length--;
            StringBuilder sbsalonlar = new StringBuilder();
            foreach (Object obj in listboxSeciliSalonlar.Items)
            {
                sbsalonlar.Append(obj.ToString());
                sbsalonlar.Append(",");
            }
            if (sbsalonlar.Length > 0)
                sbsalonlar.Length--;

            StringBuilder sbogretmenler = new StringBuilder();
            // Uses the saved copy because tablolar has already removed teachers from the working
            // list.
            foreach (Object obj in listboxsecilebilecekogretmenlerkaydetmekicin.Items)
            {
                sbogretmenler.Append(obj.ToString());
                sbogretmenler.Append(",");
            }
            if (sbogretmenler.Length > 0)
                sbogretmenler.Length--;

            // When editing, the existing row is matched by exam name and every other column is
            // overwritten; otherwise a new row is added.
            if (duzenlememi == "Evet")
            {
                baglanti.Open();
                SQLiteCommand cmd = new SQLiteCommand("update sinavlar set tarih=@p2,siniflar=@p3,salonlar=@p4,ogretmenler=@p5,toplamogrencisayisi=@p6,toplamsalonkapasitesi=@p7 where sinavadi = @p1", baglanti);

                cmd.Parameters.AddWithValue("@p1", sinavadi);
                cmd.Parameters.AddWithValue("@p2", sinavtarihi);
                cmd.Parameters.AddWithValue("@p3", sbsiniflar);
                cmd.Parameters.AddWithValue("@p4", sbsalonlar);
                cmd.Parameters.AddWithValue("@p5", sbogretmenler);
                cmd.Parameters.AddWithValue("@p6", toplamogrencisayisi);
                cmd.Parameters.AddWithValue("@p7", toplamsalonkapasitesi);
                cmd.ExecuteNonQuery();
                baglanti.Close();
            }
            else
            {
                baglanti.Open();
                SQLiteCommand cmd = new SQLiteCommand("insert into sinavlar (sinavadi,tarih,siniflar,salonlar,ogretmenler,toplamogrencisayisi,toplamsalonkapasitesi) values (@p1,@p2,@p3,@p4,@p5,@p6,@p7)", baglanti);
                cmd.Parameters.AddWithValue("@p1", sinavadi);
                cmd.Parameters.AddWithValue("@p2", sinavtarihi);
                cmd.Parameters.AddWithValue("@p3", sbsiniflar);
                cmd.Parameters.AddWithValue("@p4", sbsalonlar);
                cmd.Parameters.AddWithValue("@p5", sbogretmenler);
                cmd.Parameters.AddWithValue("@p6", toplamogrencisayisi);
                cmd.Parameters.AddWithValue("@p7", toplamsalonkapasitesi);
                cmd.ExecuteNonQuery();
                baglanti.Close();
            }
        }
    }
}
