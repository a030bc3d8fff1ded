using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KelebekSistemi;
using MiniExcelLibs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Test helpers: a fresh database and main window for each test, reflection to reach the forms'
// own handlers, and a timer that answers the next modal window (message box or dialog).
public abstract class Ortam : IDisposable
{
    protected static readonly string Klasor = AppDomain.CurrentDomain.BaseDirectory;
    protected frmAnasayfa ana;
    /// <summary>
    /// Static, so Dispose can stop timers left by any earlier test.
    /// </summary>
    static readonly List<Timer> zamanlayicilar = new List<Timer>();

    protected Ortam()
    {
        // Exam files go under USERPROFILE's Downloads; this points them into the test folder.
        Environment.SetEnvironmentVariable("USERPROFILE", Path.Combine(Klasor, "kullanici"));
        // File.Delete does not throw on a missing file. The main window then starts on a new
        // database.
        File.Delete(Path.Combine(Klasor, "appdata/local/db.db"));
        ana = AnaPencere();
    }

    public void Dispose()
    {
        // This stops a waiting timer from answering a window in the next test.
        foreach (Timer t in zamanlayicilar) t.Dispose();
        // Copied first, because disposing forms changes OpenForms.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
    }

    protected static frmAnasayfa AnaPencere()
    {
        frmAnasayfa f = new frmAnasayfa();
        // The form's Load runs on the first Show.
        f.Show();
        return f;
    }

    // imports students written "numara;ad;sinif;cinsiyet" through the import form, as from an e-Okul file
    protected void Yukle(params string[] ogrenciler) => Yukle(new frmOgrenciBilgileriniEkle(ana), ogrenciler);

    protected static void Yukle(frmOgrenciBilgileriniEkle form, params string[] ogrenciler)
    {
        string yol = Path.Combine(Klasor, "ogrenciler.xlsx");
        // A number that does not parse is written as text, so the bad value reaches the import
        // unchanged.
        MiniExcel.SaveAs(yol, ogrenciler.Select(o => o.Split(';')).Select(p => new Dictionary<string, object>
            { ["Numara"] = int.TryParse(p[0], out int n) ? (object)n : p[0], ["Adı Soyadı"] = p[1], ["Sınıfı"] = p[2], ["Cinsiyeti"] = p[3] }), overwriteFile: true);
        Cagir(form, "ogrencileriyukle", yol);
    }

    /// <summary>
    /// Fields are found by name. A wrong name makes GetField return null and GetValue throw.
    /// </summary>
    protected static T Al<T>(object o, string ad) =>
        (T)o.GetType().GetField(ad, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);

    protected static object Cagir(object o, string ad, params object[] a) =>
        o.GetType().GetMethod(ad, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, a);

    /// <summary>
    /// The handler is called directly with a null sender.
    /// </summary>
    protected static void Tikla(object o, string ad) => Cagir(o, ad + "_Click", null, EventArgs.Empty);

    // clicks the cell of column `kolon` on the row whose column `anahtar` shows `deger`
    protected static void Hucre(frmAnasayfa f, string grid, string kolon, string anahtar, string deger)
    {
        DataGridView g = Al<DataGridView>(f, grid);
        // First throws if no row shows deger.
        DataGridViewRow satir = g.Rows.Cast<DataGridViewRow>().First(r => r.Cells[anahtar].Value.ToString() == deger);
        // CurrentCell is set too, in case the handler reads it rather than the event arguments.
        g.CurrentCell = satir.Cells[kolon];
        Cagir(f, grid + "_CellClick", g, new DataGridViewCellEventArgs(g.Columns[kolon].Index, satir.Index));
    }

    // clicks the header cell of column `kolon`
    protected static void Baslik(frmAnasayfa f, string grid, string kolon) =>
        Cagir(f, grid + "_CellClick", null, new DataGridViewCellEventArgs(Al<DataGridView>(f, grid).Columns[kolon].Index, -1));

    protected static string Sorgu(string sql)
    {
        using (SQLiteConnection b = new SQLiteConnection("Data Source=" + Path.Combine(Klasor, "appdata/local/db.db")))
        {
            b.Open();
            // This opens its own connection each call. Multi-statement inserts also go through
            // here; a NULL result comes back as "".
            return Convert.ToString(new SQLiteCommand(sql, b).ExecuteScalar());
        }
    }

    // the next modal window that opens gets `cevap`; returns what it showed (its title)
    protected static Func<string> Cevapla(DialogResult cevap, Action<Form> once = null)
    {
        string baslik = null;
        // A WinForms timer ticks only while a message loop runs, including the modal window's own
        // loop.
        Timer t = new Timer { Interval = 100 };
        zamanlayicilar.Add(t);
        t.Tick += (s, e) =>
        {
            Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
            if (f == null) return;
            // Stopped first because `once` may open a nested modal loop, and the still-open window
            // would be answered again.
            t.Stop();
            baslik = f.Text;
            once?.Invoke(f);
            // Setting DialogResult closes the modal window and returns from ShowDialog.
            f.DialogResult = cevap;
        };
        t.Start();
        // The title is read lazily; it is set only after the window appeared.
        return () => baslik;
    }
}
