/*
 * Event handlers and helpers of frmAnasayfa for the DataGridSinavlar and DataGridOgrenciler grids,
 * the ComboSinif filter, the txtAra search box, tab switching, and a few settings and account
 * lookups. All database work goes through the shared baglanti connection, which is opened and
 * closed around each use. SQLiteConnection.Open throws if the connection is already open, so these
 * methods cannot be nested. Grid actions are chosen by which named button column was clicked.
 * Deletes change SQLite and then reload the grid through the verilerigoster methods, while edits
 * pass the current row's cell values to a modal dialog. Success feedback reuses shared members:
 * sayac, timer1, a tick image and a green status label.
 */
using System;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Data.SQLite;
using PdfiumViewer;
using System.Net;
using System.IO.Compression;
using System.Security.Principal;
using System.Reflection;

namespace KelebekSistemi
{
    public partial class frmAnasayfa : Form
    {

        /// <summary>
        /// Acts on the current row according to the clicked column. SinavSil deletes the sinavlar
        /// row, its column in ogrencibilgileri and its PDF. SinavDuzenle opens frmSinavOlustur with
        /// the row's values. CiktiAl counts and then prints the sheets of the row's workbook.
        /// </summary>
        private void DataGridSinavlar_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and have no row to act on, so they are
            // ignored.
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == DataGridSinavlar.Columns.IndexOf(DataGridSinavlar.Columns["SinavSil"]))
            {
                DialogResult secim = DialogResult.None;
                // Nothing is deleted unless the user answers Yes; the message warns that the
                // deletion cannot be undone.
                secim = MessageBox.Show(DataGridSinavlar.CurrentRow.Cells["SinavAdi"].Value.ToString() + " Adlı sınavla alakalı tüm bilgiler geri dönderilemeyecek şekilde silinecektir! Onaylıyor musunuz?", "Sınav Sil", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (secim == DialogResult.Yes)
                {
                    baglanti.Open();
                    SQLiteCommand command = new SQLiteCommand("delete from sinavlar where id=@id", baglanti);
                    command.Parameters.AddWithValue("@id", DataGridSinavlar.CurrentRow.Cells["id"].Value.ToString());
                    // The DELETE runs through ExecuteReader, and its reader is closed at once so
                    // the connection is free for the transaction below.
                    SQLiteDataReader dr = command.ExecuteReader();
                    dr.Close();

                    // Sütunu silme
                    string sinavadi =DataGridSinavlar.CurrentRow.Cells["SinavAdi"].Value.ToString();
                     // RemoveSpaces and then ConvertTurkishToEnglish turn SinavAdi into one
                     // derived name. That name is both the column dropped from ogrencibilgileri
                     // and the PDF file name, so it has to match how they were stored, or nothing
                     // is dropped or deleted.
                     string cleanedInput = RemoveSpaces(sinavadi);
                  string englishString = ConvertTurkishToEnglish(cleanedInput);

                    string tableName = "ogrencibilgileri";
                    string columnNameToDelete = englishString;

                    // Drops one column by rebuilding the table in three steps: rename
                    // ogrencibilgileri to ogrencibilgileri_backup, create a new ogrencibilgileri
                    // from a SELECT of every other column, then drop the backup. All three steps
                    // share one transaction and are committed together.
                    using (SQLiteTransaction transaction = baglanti.BeginTransaction())
                    {
                        using (SQLiteCommand cmd = new SQLiteCommand(baglanti))
                        {
                            // Tabloyu geçici bir isimle yeniden adlandırın
                            string tempTableName = tableName + "_backup";
                            cmd.CommandText = $"ALTER TABLE {tableName} RENAME TO {tempTableName}";
                            cmd.ExecuteNonQuery();

                            // Yeni tabloyu sütunu silmek için oluşturun
                            cmd.CommandText = $@"CREATE TABLE {tableName} AS SELECT ";

                            // Verileri geri yüklemek için tüm sütunları seçin
                            using (SQLiteCommand selectCmd = new SQLiteCommand($"PRAGMA table_info({tempTableName})", baglanti))
                            {
                                using (SQLiteDataReader reader = selectCmd.ExecuteReader())
                                {
                                    // first decides where commas go: none before the first kept
                                    // column and ", " before each later one. Example: with columns
                                    // id, ogrenciadi and MAT1, and MAT1 being deleted, the
                                    // statement becomes CREATE TABLE ogrencibilgileri AS SELECT
                                    // "id", "ogrenciadi" FROM ogrencibilgileri_backup.
                                    bool first = true;

                                    while (reader.Read())
                                    {
                                        string columnName = reader["name"].ToString();
                                        // The != comparison is ordinal and case-sensitive, so only
                                        // an exact match is left out. If no column matches, every
                                        // column is copied and the table keeps the same columns.
                                        if (columnName != columnNameToDelete)
                                        {
                                            if (!first)
                                                cmd.CommandText += ", ";

                                            // Each name is wrapped in double quotes, with any
                                            // embedded double quote doubled, so a name with spaces
                                            // or symbols stays a single identifier.
                                            cmd.CommandText += "\"" + columnName.Replace("\"", "\"\"") + "\"";
                                            first = false;
                                        }
                                    }
                                }
                            }

                            // CREATE TABLE ... AS SELECT copies every row of the backup, keeping
                            // only the listed columns.
                            cmd.CommandText += $" FROM {tempTableName}";
                            cmd.ExecuteNonQuery();

                            // Geçici tabloyu silin
                            cmd.CommandText = $@"DROP TABLE {tempTableName}";
                            // The backup is dropped only after the copy has run, so the data
                            // exists in one table or the other at each step.
                            cmd.ExecuteNonQuery();
                        }

                        // An exception before Commit leaves the using block, and disposing an
                        // uncommitted SQLiteTransaction rolls it back.
                        transaction.Commit();
                    }

                    baglanti.Close();

                    // Deletes the PDF from the user's Downloads\Kelebek Sistemi\Sınavlar folder.
                    // File.Delete does nothing if that folder exists but the file does not.
                    File.Delete(Environment.GetEnvironmentVariable("USERPROFILE") + @"\Downloads\Kelebek Sistemi\Sınavlar\" + englishString + ".pdf");
                    // sayac is reset and timer1 started together with the tick image and green
                    // text; the student delete below uses the same sequence.
                    sayac = 0;
                    timer1.Enabled = true;
                    tableLayoutPanel22.Controls.Add(pictureBox5, 0, 0);
                    pictureBox5.ImageLocation = Application.StartupPath + @"\dimg\tik.gif";
                    LabelDurumSinavlar.ForeColor = Color.Green;
                    LabelDurumSinavlar.Text = "Sınav Silme İşlemi Başarılı";
                    // Child controls placed on the grid are removed before
                    // verilerigosterSinavOlustur reloads it.
                    DataGridSinavlar.Controls.Clear();
                    verilerigosterSinavOlustur();
                }
            }
            else if (e.ColumnIndex == DataGridSinavlar.Columns.IndexOf(DataGridSinavlar.Columns["SinavDuzenle"]))
            {
                // The row's cells are copied as strings into the gelen fields before ShowDialog,
                // which blocks until the dialog closes.
                frmSinavOlustur frm = new frmSinavOlustur(this);
                frm.gelensinavadi = DataGridSinavlar.CurrentRow.Cells["SinavAdi"].Value.ToString();
                frm.gelensinavid = DataGridSinavlar.CurrentRow.Cells["id"].Value.ToString();
                frm.gelensinavtarihi = DataGridSinavlar.CurrentRow.Cells["tarih"].Value.ToString();
                frm.gelensinavsiniflari = DataGridSinavlar.CurrentRow.Cells["Siniflar"].Value.ToString();
                frm.gelensinavsalonlari = DataGridSinavlar.CurrentRow.Cells["SinavSalonlari"].Value.ToString();
                frm.gelengorevliogretmenler = DataGridSinavlar.CurrentRow.Cells["GorevliOgretmenler"].Value.ToString();
                frm.ShowDialog();
            }
            else if (e.ColumnIndex == DataGridSinavlar.Columns.IndexOf(DataGridSinavlar.Columns["CiktiAl"]))
            {
                
                            // This first Excel instance opens the workbook named with the SinavAdi
                            // text as it stands. It is used only to read the sheet count shown in
                            // the confirmation.
                            Microsoft.Office.Interop.Excel.Application excelApp = new Microsoft.Office.Interop.Excel.Application();
                            Microsoft.Office.Interop.Excel.Workbook excelWorkbook = excelApp.Workbooks.Open( Environment.GetEnvironmentVariable("USERPROFILE") + @"\Downloads\Kelebek Sistemi\Sınavlar\" +DataGridSinavlar.CurrentRow.Cells["SinavAdi"].Value.ToString() + ".xlsx");

                            // Aktif çalışma sayfasının referansını alın
                            Microsoft.Office.Interop.Excel.Worksheet excelWorksheet = excelApp.ActiveWorkbook.ActiveSheet;

                            // Çalışma sayfası sayısını alın
                            int sheetCount = excelWorkbook.Sheets.Count;

                // The workbook is saved and closed and Excel is quit before the question appears.
                // The print branch below opens the file again in a new instance.
                excelWorkbook.Save();
                excelWorkbook.Close();
                excelApp.Quit();

                DialogResult secim = DialogResult.None;
                // Example: a workbook with 3 sheets gives a prompt for 3 pages. On No, nothing is
                // printed.
                secim = MessageBox.Show(DataGridSinavlar.CurrentRow.Cells["SinavAdi"].Value.ToString() + " adlı sınava ait toplam " + sheetCount.ToString() + " sayfayı yazıcıdan çıktı almak üzeresiniz! Onaylıyor musunuz?", "Çıktı Al", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (secim == DialogResult.Yes)
                {
                    Microsoft.Office.Interop.Excel.Application excelApp2 =new  Microsoft.Office.Interop.Excel.Application();

                    // Excel stays hidden for the whole print run.
                    excelApp2.Visible = false;

                    // Çıktısı alınacak Excel dosyasını açın
                    Microsoft.Office.Interop.Excel.Workbook excelWorkbook2 = excelApp2.Workbooks.Open(Environment.GetEnvironmentVariable("USERPROFILE") + @"\Downloads\Kelebek Sistemi\Sınavlar\" + DataGridSinavlar.CurrentRow.Cells["SinavAdi"].Value.ToString() + ".xlsx");

                    // Excel dosyasındaki tüm sayfaları yazdır
                    foreach (Microsoft.Office.Interop.Excel.Worksheet excelSheet in excelWorkbook2.Sheets)
                    {
                        // With every argument set to Type.Missing, each sheet is printed once
                        // using Excel's defaults for copies, page range and printer.
                        excelSheet.PrintOutEx(
                            Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                            Type.Missing, Type.Missing, Type.Missing, Type.Missing
                        );
                    }

                    // Excel dosyasını kapat
                    excelWorkbook2.Close(false);
                    // The workbook is closed without saving. After Quit, both COM objects are
                    // released so their references no longer hold the Excel process.
                    excelApp2.Quit();

                    // Excel nesnelerini serbest bırak
                    Marshal.ReleaseComObject(excelWorkbook2);
                    Marshal.ReleaseComObject(excelApp2);
                    
                }
            }
        }

        /// <summary>
        /// Sets the hand cursor on one fixed set of buttons plus ComboSinif all at once, whichever
        /// control raised the event. ButtonSinifEkle_MouseLeave returns the same controls to the
        /// default cursor.
        /// </summary>
        private void ButtonSinifEkle_MouseEnter(object sender, EventArgs e)
        {
            ButtonDersEkle.Cursor = Cursors.Hand;
            ButtonSalonEkle.Cursor = Cursors.Hand;
            ButtonOgretmenEkle.Cursor = Cursors.Hand;
            ButtonSinavOlustur.Cursor = Cursors.Hand;
            ButtonOgrenciEkle.Cursor = Cursors.Hand;
            ButtonOgrenciBilgileriEkle.Cursor = Cursors.Hand;
            btnHesapBilgisi.Cursor = Cursors.Hand;
            btnHataBildirimi.Cursor = Cursors.Hand;
            btnYardim.Cursor = Cursors.Hand;
            btnKucult.Cursor = Cursors.Hand;
            btnKapat.Cursor = Cursors.Hand;
            btnYenile.Cursor = Cursors.Hand;
            btnYenileSalon.Cursor = Cursors.Hand;
            btnYenileSiniflar.Cursor = Cursors.Hand;
            btnKademeEkle.Cursor = Cursors.Hand;
            btnOgrenciEkleRehberi.Cursor = Cursors.Hand;
            ComboSinif.Cursor = Cursors.Hand;
        }

        private void ButtonSinifEkle_MouseLeave(object sender, EventArgs e)
        {
            ButtonDersEkle.Cursor = Cursors.Default;
            ButtonSalonEkle.Cursor = Cursors.Default;
            ButtonOgretmenEkle.Cursor = Cursors.Default;
            ButtonSinavOlustur.Cursor = Cursors.Default;
            ButtonOgrenciEkle.Cursor = Cursors.Default;
            ButtonOgrenciBilgileriEkle.Cursor = Cursors.Default;
            btnHesapBilgisi.Cursor = Cursors.Default;
            btnHataBildirimi.Cursor = Cursors.Default;
            btnYardim.Cursor = Cursors.Default;
            btnKucult.Cursor = Cursors.Default;
            btnKapat.Cursor = Cursors.Default;
            btnYenile.Cursor = Cursors.Default;
            btnYenileSalon.Cursor = Cursors.Default;
            btnYenileSiniflar.Cursor = Cursors.Default;
            btnKademeEkle.Cursor = Cursors.Default;
            btnOgrenciEkleRehberi.Cursor = Cursors.Default;
            ComboSinif.Cursor = Cursors.Default;
        }

        /// <summary>
        /// On Yes, every running process named EXCEL is killed at once, with no chance to save, and
        /// then frmOgrenciBilgileriniEkle opens modally. On No, only a reminder is shown.
        /// </summary>
        private void ButtonOgrenciBilgileriEkle_Click(object sender, EventArgs e)
        {
            DialogResult secim = MessageBox.Show("Sonraki adımda varsa çalışan Excel Dosyalarınız kapatılacak ve daha önce öğrencilerle alakalı girdiğiniz öğrenci bilgileri kaybolacaktır. Onaylıyor musunuz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (secim == DialogResult.Yes)
            {
                

                    foreach (Process process in Process.GetProcesses())
                    {
                        // ProcessName carries no extension, so the comparison uses the exact
                        // string EXCEL.
                        if (process.ProcessName == "EXCEL")
                        {
                            process.Kill();
                        }
                    }
                frmOgrenciBilgileriniEkle frm = new frmOgrenciBilgileriniEkle(this);
                frm.ShowDialog();
            }
            else
            {
                MessageBox.Show("Excel dosyalarınız açıkken öğrenci bilgilerini yükleyemezsiniz.", "Hatırlatma", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            
        }

        /// <summary>
        /// Reloads DataGridOgrenciler on every text change. The placeholder text and an empty box
        /// both list all of ogrencibilgileri. Any other text filters the list, and its first
        /// character decides which column is searched.
        /// </summary>
        private void txtAra_TextChanged(object sender, EventArgs e)
        {
            if (txtAra.Text == "Öğrenci Adını veya numarasını giriniz")
            {
                // The placeholder is shown in Consolas 10 and typed text in Microsoft Sans Serif
                // 12. When txtAra_Leave writes the placeholder back, this handler runs and reloads
                // the full list.
                txtAra.Font = new Font("Consolas", 10);
                txtAra.TextAlign = HorizontalAlignment.Left;
                DataGridOgrenciler.Controls.Clear();
                verilerigosterOgrenciEkle("SELECT ROW_NUMBER() OVER(ORDER BY numara) AS rownumber, id,ogrenciadi,numara,sinif,cinsiyet FROM ogrencibilgileri");
            }
            else if (txtAra.Text == "")
            {
                DataGridOgrenciler.Controls.Clear();
                txtAra.Font = new Font("Microsoft Sans Serif", 12);
                verilerigosterOgrenciEkle("SELECT ROW_NUMBER() OVER(ORDER BY numara) AS rownumber, id,ogrenciadi,numara,sinif,cinsiyet FROM ogrencibilgileri");
            }

            else
            {
                DataGridOgrenciler.Visible = true;
                txtAra.Font = new Font("Microsoft Sans Serif", 12);
                txtAra.TextAlign = HorizontalAlignment.Left;
                DataGridOgrenciler.Controls.Clear();
                if (txtAra.Text.Length > 0)
                {
                    // Length > 0 was checked just above, so Substring(0, 1) always has a character
                    // to take.
                    var basharfi = txtAra.Text ?? "";
                    basharfi = basharfi.Substring(0, 1);
                    // Single quotes are doubled so the typed text stays inside one SQL string
                    // literal.
                    string arananmetin = txtAra.Text.Replace("'", "''");
                    // A leading 1 to 9 means a number search by prefix: typing 12 gives numara
                    // LIKE '12%'. Any other first character, including 0, means a name search
                    // anywhere in ogrenciadi, upper-cased: typing ali gives LIKE '%ALI%'.
                    if (basharfi == "1" || basharfi == "2" || basharfi == "3" || basharfi == "4" || basharfi == "5" || basharfi == "6" || basharfi == "7" || basharfi == "8" || basharfi == "9")
                    {verilerigosterOgrenciEkle("select ROW_NUMBER() OVER(ORDER BY numara) AS rownumber, id,ogrenciadi,numara,sinif,cinsiyet from ogrencibilgileri where numara LIKE'" + arananmetin + "%'");
            }
                    else {
                        verilerigosterOgrenciEkle("select ROW_NUMBER() OVER(ORDER BY numara) AS rownumber, id,ogrenciadi,numara,sinif,cinsiyet from ogrencibilgileri WHERE ogrenciadi LIKE'%" + arananmetin.ToUpper() + "%'");
                    }

                    
                }
            }
        }

        private void txtAra_Enter(object sender, EventArgs e)
        {
            if (txtAra.Text == "Öğrenci Adını veya numarasını giriniz")
            {
                txtAra.Text = "";
            }
        }

        private void txtAra_Leave(object sender, EventArgs e)
        {
            if (txtAra.Text == "")
            {
                txtAra.Text = "Öğrenci Adını veya numarasını giriniz";
            }
        }

        /// <summary>
        /// Tüm Okul lists all of ogrencibilgileri ordered by sinifsirasi then numara, and numbers
        /// the rows in that same order. Any other text filters by sinif through a parameter and
        /// numbers the rows by id. SQLiteDataAdapter.Fill opens and closes the closed baglanti by
        /// itself.
        /// </summary>
        private void ComboSinif_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ComboSinif.Text=="Tüm Okul")
            {
                SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT ROW_NUMBER() OVER(ORDER BY sinifsirasi, numara) AS rownumber, id, ogrenciadi,numara, sinif, cinsiyet FROM  ogrencibilgileri ORDER BY  sinifsirasi ASC, numara ASC;", baglanti);
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataGridOgrenciler.DataSource = ds.Tables[0];
                DataGridOgrenciler.Columns["id"].Visible = false;
                DataGridOgrenciler.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
            }
            else
            {
                SQLiteDataAdapter da = new SQLiteDataAdapter("SELECT ROW_NUMBER() OVER(ORDER BY id) AS rownumber, id,ogrenciadi,numara,sinif,cinsiyet FROM ogrencibilgileri where sinif = @sinif", baglanti);
                da.SelectCommand.Parameters.AddWithValue("@sinif", ComboSinif.Text);
                DataSet ds = new DataSet();
                da.Fill(ds);
                DataGridOgrenciler.DataSource = ds.Tables[0];
                DataGridOgrenciler.Columns["id"].Visible = false;
                DataGridOgrenciler.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif",12,FontStyle.Bold);
            }
        }

        /// <summary>
        /// Refills ComboSinif with Tüm Okul first and then each sinifadi from siniflar. The count
        /// read into sinifbilgisisay decides what is loaded. With more than one class, all names
        /// are added and the first class is selected; otherwise only Tüm Okul is offered. Example:
        /// a count of 1 leaves just Tüm Okul, while a count of 4 gives 5 items with the first class
        /// selected.
        /// </summary>
        public void siniflarigetir()
        {
            ComboSinif.Items.Clear();
            ComboSinif.Items.Add("Tüm Okul");
            baglanti.Open();
            SQLiteCommand sinifbilgicek = new SQLiteCommand("select count(*) from siniflar", baglanti);
            SQLiteDataReader sinifbilgicekoku = sinifbilgicek.ExecuteReader();
            while (sinifbilgicekoku.Read())
            {
                // count(*) returns exactly one row, so sinifbilgisisay is set once.
                sinifbilgisisay = Convert.ToInt32(sinifbilgicekoku[0].ToString());
            }
            sinifbilgicekoku.Close();
            baglanti.Close();
            if (sinifbilgisisay > 1)
            {
                SQLiteCommand sinifcek = new SQLiteCommand("select * from siniflar", baglanti);
                baglanti.Open();
                SQLiteDataReader sinifcekkodu = sinifcek.ExecuteReader();

                while (sinifcekkodu.Read())
                {
                    ComboSinif.Items.Add(sinifcekkodu["sinifadi"]);

                }
                sinifcekkodu.Close();
                baglanti.Close();
                // Index 0 holds Tüm Okul, so Items[1] is the first row read from siniflar.
                ComboSinif.Text = ComboSinif.Items[1].ToString();
            }
            else
            {
                ComboSinif.Text = "Tüm Okul";
            }
        }

        private void DataGridOgrenciler_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing on every selection change keeps any row from staying highlighted.
            DataGridOgrenciler.ClearSelection();
        }

        /// <summary>
        /// Each time any row is about to paint, every row is recolored, not just the one being
        /// painted. Even indexes get Beige and odd ones Bisque, so rows 0, 2 and 4 are Beige and
        /// rows 1 and 3 are Bisque whatever filter is loaded.
        /// </summary>
        private void DataGridOgrenciler_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            for (int i = 0; i <= DataGridOgrenciler.Rows.Count - 1; i++)
            {
                if (i % 2 == 0 || i == 0)
                {
                    DataGridOgrenciler.Rows[i].DefaultCellStyle.BackColor = Color.Beige;
                }
                else
                {
                    DataGridOgrenciler.Rows[i].DefaultCellStyle.BackColor = Color.Bisque;
                }
            }
        }

        private void DataGridOgrenciler_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            e.Column.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private void DataGridOgrenciler_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // The hand cursor appears only over the three action columns OgrenciDuzenle,
            // OgrenciSil and SinifDegistir.
            if (e.ColumnIndex == DataGridOgrenciler.Columns.IndexOf(DataGridOgrenciler.Columns["OgrenciDuzenle"]))
            {
                DataGridOgrenciler.Cursor = Cursors.Hand;
            }
            else if (e.ColumnIndex == DataGridOgrenciler.Columns.IndexOf(DataGridOgrenciler.Columns["OgrenciSil"]))
            {
                DataGridOgrenciler.Cursor = Cursors.Hand;
            }
            else if (e.ColumnIndex == DataGridOgrenciler.Columns.IndexOf(DataGridOgrenciler.Columns["SinifDegistir"]))
            {
                DataGridOgrenciler.Cursor = Cursors.Hand;
            }
            else
            {
                DataGridOgrenciler.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Rebuilds siniflar from ogrencibilgileri. All existing rows are deleted, then one row is
        /// inserted per distinct (sinif, sinifsirasi) pair with its student count, in sinifsirasi
        /// order. Example: three students with sinif 9-A and sinifsirasi 1 give the row (9-A, 3,
        /// 1). A class name stored with two different sinifsirasi values produces two siniflar
        /// rows.
        /// </summary>
        public void sinifbilgileriniguncelle()
        {
            // Önce siniflar tablosunu temizleme
            string truncateQuery = "DELETE FROM siniflar";
            using (SQLiteCommand truncateCmd = new SQLiteCommand(truncateQuery, baglanti))
            {
                baglanti.Open();
                truncateCmd.ExecuteNonQuery();
                baglanti.Close();
            }

            // siniflarin bilgilerini çekin ve döngüye girin
            string selectQuery = @"
    SELECT sinif AS sinifadi, sinifsirasi, COUNT(*) AS sinifmevcudu
    FROM ogrencibilgileri
    GROUP BY sinif, sinifsirasi
    ORDER BY sinifsirasi ASC";
            using (SQLiteCommand selectCmd = new SQLiteCommand(selectQuery, baglanti))
            {
                baglanti.Open();
                using (SQLiteDataReader reader = selectCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        string sinifadi = reader["sinifadi"].ToString();
                        int sinifsirasi = Convert.ToInt32(reader["sinifsirasi"]);
                        int sinifmevcudu = Convert.ToInt32(reader["sinifmevcudu"]);

                        // Her bir satır için siniflar tablosuna ekleme yapın
                        string insertQuery = @"
                INSERT INTO siniflar (sinifadi, sinifmevcudu, sinifsirasi)
                VALUES (@sinifadi, @sinifmevcudu, @sinifsirasi)";

                        // The inserts run on the same baglanti while the grouping reader is still
                        // open on it.
                        using (SQLiteCommand insertCmd = new SQLiteCommand(insertQuery, baglanti))
                        {
                            insertCmd.Parameters.AddWithValue("@sinifadi", sinifadi);
                            insertCmd.Parameters.AddWithValue("@sinifmevcudu", sinifmevcudu);
                            insertCmd.Parameters.AddWithValue("@sinifsirasi", sinifsirasi);

                            insertCmd.ExecuteNonQuery();
                        }
                    }
                }
                baglanti.Close();
            }
        }
        /// <summary>
        /// Acts on the current row according to the clicked column. OgrenciSil deletes the student
        /// and lowers the class count. OgrenciDuzenle opens frmOgrenciEkle with the student's
        /// values, and SinifDegistir opens it with only the number.
        /// </summary>
        private void DataGridOgrenciler_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0) return;
            if (e.ColumnIndex == DataGridOgrenciler.Columns.IndexOf(DataGridOgrenciler.Columns["OgrenciSil"]))
            {
                // The class's sinifmevcudu is read into the field ogrencidesinifmevcudu first.
                // Then the student row is deleted and that value minus one is written back; for
                // example, 25 becomes 24. If several siniflar rows share the name, the last one
                // read supplies the value and all of them receive the result.
                baglanti.Open();
                SQLiteCommand silinecekogrencinincinsiyetvesinifibilgisi = new SQLiteCommand("SELECT * from siniflar where sinifadi=@sinifadi", baglanti);
                silinecekogrencinincinsiyetvesinifibilgisi.Parameters.AddWithValue("@sinifadi", DataGridOgrenciler.CurrentRow.Cells["OgrencilerdeSinifAdi"].Value.ToString());
                SQLiteDataReader drinci = silinecekogrencinincinsiyetvesinifibilgisi.ExecuteReader();
                while (drinci.Read())
                {
                    ogrencidesinifmevcudu = Convert.ToInt32(drinci["sinifmevcudu"].ToString());


                }
                drinci.Close();
                SQLiteCommand command = new SQLiteCommand("delete from ogrencibilgileri where id=@id", baglanti);
                command.Parameters.AddWithValue("@id", DataGridOgrenciler.CurrentRow.Cells["id"].Value.ToString());
                SQLiteDataReader dr = command.ExecuteReader();
                dr.Close();
                SQLiteCommand command3 = new SQLiteCommand("update siniflar set sinifmevcudu=@p1 where sinifadi = @sinifadi", baglanti);
                command3.Parameters.AddWithValue("@p1", ogrencidesinifmevcudu-1);
                command3.Parameters.AddWithValue("@sinifadi", DataGridOgrenciler.CurrentRow.Cells["OgrencilerdeSinifAdi"].Value.ToString());
                command3.ExecuteNonQuery();
                baglanti.Close();



                sayac = 0;
                timer1.Enabled = true;
                tableLayoutPanel29.Controls.Add(pictureBox6, 0, 0);
                pictureBox6.ImageLocation = Application.StartupPath + @"\dimg\tik.gif";
                LabelDurumOgrenciler.ForeColor = Color.Green;
                LabelDurumOgrenciler.Text = "Öğrenci Silme İşlemi Başarılı";
                DataGridOgrenciler.Controls.Clear();
                // ComboSinif is set to the deleted student's class, and the grid is reloaded for
                // it with quotes doubled in the literal. verilerigosterSinifEkle then shows the
                // lowered count.
                ComboSinif.Text = DataGridOgrenciler.CurrentRow.Cells["OgrencilerdeSinifAdi"].Value.ToString();
                verilerigosterOgrenciEkle("SELECT ROW_NUMBER() OVER(ORDER BY numara) AS rownumber, id,ogrenciadi,numara,sinif,cinsiyet FROM ogrencibilgileri where sinif = '" + ComboSinif.Text.Replace("'", "''") + "'");
                verilerigosterSinifEkle();
            }
            else if (e.ColumnIndex == DataGridOgrenciler.Columns.IndexOf(DataGridOgrenciler.Columns["OgrenciDuzenle"]))
            {
                frmOgrenciEkle frm = new frmOgrenciEkle(this);
                frm.gelenogrenciadi = DataGridOgrenciler.CurrentRow.Cells["OgrenciAdi"].Value.ToString();
                frm.gelenogrencisinifi = DataGridOgrenciler.CurrentRow.Cells["OgrencilerdeSinifAdi"].Value.ToString();
                frm.gelenogrencicinsiyet = DataGridOgrenciler.CurrentRow.Cells["OgrenciCinsiyet"].Value.ToString();
                // The number and id cells are parsed with Convert.ToInt32, which throws if the
                // cell text is not an integer.
                frm.gelenogrencinumarasi = Convert.ToInt32(DataGridOgrenciler.CurrentRow.Cells["OgrenciNumarasi"].Value.ToString());
                frm.gelenogrenciid = Convert.ToInt32(DataGridOgrenciler.CurrentRow.Cells["id"].Value.ToString());
                frm.ShowDialog();
            }
            else if (e.ColumnIndex == DataGridOgrenciler.Columns.IndexOf(DataGridOgrenciler.Columns["SinifDegistir"]))
            {
                frmOgrenciEkle frm = new frmOgrenciEkle(this);
                // Only sinifdegisimimi, set to the literal Sınıf Değiştir, and the student number
                // are passed here. The edit branch above passes all of the student's fields
                // instead.
                frm.sinifdegisimimi = "Sınıf Değiştir";
                frm.sinifdegisiminumara = DataGridOgrenciler.CurrentRow.Cells["OgrenciNumarasi"].Value.ToString();
                frm.ShowDialog();
            }
        }

        private void ButtonOgrenciEkle_Click(object sender, EventArgs e)
        {
            // Opens frmOgrenciEkle with none of the gelen fields set.
            frmOgrenciEkle frm = new frmOgrenciEkle(this);
            frm.ShowDialog();
        }

        /// <summary>
        /// Reloads the data of whichever tab was just selected. For tabPage7, sinifotomatikduzenle
        /// runs before the student grid is reloaded for the class in ComboSinif, with quotes
        /// doubled in the literal.
        /// </summary>
        private void tabControl3_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl3.SelectedTab == tabPage2)
            {
                verilerigosterSinifEkle();
            }
            else if (tabControl3.SelectedTab == tabPage5)
            {
                verilerigosterSalonEkle();
            }
            else if (tabControl3.SelectedTab == tabPage6)
            {
                verilerigosterSinavOlustur();
            }
            else if (tabControl3.SelectedTab == tabPage7)
            {
                sinifotomatikduzenle();
                verilerigosterOgrenciEkle("SELECT ROW_NUMBER() OVER(ORDER BY numara) AS rownumber, id,ogrenciadi,numara,sinif,cinsiyet FROM ogrencibilgileri where sinif = '" + ComboSinif.Text.Replace("'", "''") + "'");
            }
        }

        private void btnHataBildirimi_Click(object sender, EventArgs e)
        {
            frmHataBildirimi frm = new frmHataBildirimi();
            // Show opens the form modeless, unlike the ShowDialog calls elsewhere in this class.
            frm.Show();
        }

        private void tabControl3_MouseEnter(object sender, EventArgs e)
        {
            
                // The whole form's cursor is set, not just the tab control's.
                this.Cursor = Cursors.Hand;
            
        }

        private void tabControl3_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reads all of ayarlar into a DataSet and shows versiyon in lblversiyon. With several
        /// rows, the last row's value wins; with an empty table, versiyon keeps its earlier value.
        /// </summary>
        private void versiyoncek()
        {
            baglanti.Open();
            DataSet setayarlar = new DataSet();

            String sqlayarlar = "select * from ayarlar";

            SQLiteDataAdapter da = new SQLiteDataAdapter(sqlayarlar, baglanti);

            da.Fill(setayarlar);

            foreach (DataRow DROku in setayarlar.Tables[0].Rows)
            {
                versiyon = DROku["versiyon"].ToString();
            }

            baglanti.Close();
            lblversiyon.Text = "Versiyon: " + versiyon;

        }

        private void btnYardim_Click(object sender, EventArgs e)
        {
            string uri = sitehttps + @"/sss";

            // With shell execution, Process.Start hands the URL built from sitehttps to the
            // system's default handler.
            System.Diagnostics.Process.Start(uri);
        }

        private void YorumTimer_Tick(object sender, EventArgs e)
        {
            // Counts ticks. On the 12th tick, geciciyorumekrani runs once and the timer is
            // switched off, so the delay is 12 times YorumTimer's interval.
            yorumsayac = yorumsayac + 1;
            if (yorumsayac == 12)
            {
                geciciyorumekrani();
                YorumTimer.Enabled = false;
            }
        }

        /// <summary>
        /// Posts iletiadi, kullaniciadi and sifre as form fields to a path under sitehttps. The
        /// reply text is shown in lblReferansKodu and stored in referanskodu. Because the UPDATE
        /// has no WHERE, every girisyapankullanici row is changed.
        /// </summary>
        private void referanskodugetir()
        {
            
            string uri = (sitehttps + @"/nedmin/netting/pikacu.php");
            WebClient client = new WebClient();


            // NameValueCollection değişkeni gönderilecek bilgileri vermek için kullanılır.
            NameValueCollection parameters = new NameValueCollection();
            parameters["iletiadi"] = "ReferansKoduGetir";
            parameters["kullaniciadi"] = kullaniciadi;
            parameters["sifre"] = sifre;

            // gönderim ve geri alma
            var response = client.UploadValues(uri, "POST", parameters);
            // The reply body is decoded as UTF-8 and used unchanged, both for display and for
            // storage.
            string responseString = Encoding.UTF8.GetString(response);
            lblReferansKodu.Text = responseString;
            client.Dispose();
            baglanti.Open();
            SQLiteCommand sorgucek = new SQLiteCommand("update girisyapankullanici set referanskodu=@p1", baglanti);

            sorgucek.Parameters.AddWithValue("@p1", responseString);

            sorgucek.ExecuteNonQuery();
            baglanti.Close();
        }




    }
}
