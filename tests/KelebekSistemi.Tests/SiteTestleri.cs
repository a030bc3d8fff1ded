/*
 * Starts a local Python stub of the maker's site once for the whole class, points the program's
 * `sitehttps` setting at it, and then checks three features that use the site. These are the
 * account reference code, which must be shown and stored; error reports, which the stub writes to
 * `bildirimler.txt`; and the feedback window, which opens on the twelfth timer tick. The static
 * constructor runs before the first test, so every test sees the same running stub and the same
 * rewritten setting.
 */
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KelebekSistemi;
using Xunit;

// the stand-in of the maker's web site (stubs/site.py), started on a free local port
public class SiteTestleri : Ortam
{
    static readonly string Bildirimler = Path.Combine(Klasor, "bildirimler.txt");
    static readonly Process site;

    static SiteTestleri()
    {
        // Clears reports left by an earlier run, so the `Contains` check in
        // `HataBildirimiSiteyeUlasir` can only pass on a report sent now.
        File.Delete(Bildirimler);
        // The stub is given port 0 and a path for its reports file; standard output is redirected
        // so that the port can be read back.
        site = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Klasor, "../../../../../stubs/site.py") + "\" 0 \"" + Bildirimler + "\"")
            { UseShellExecute = false, RedirectStandardOutput = true });
        // Blocks until the stub writes its first line, which is taken as the port number.
        string port = site.StandardOutput.ReadLine();
        // the program's setting, pointed at the stand-in; Mono keeps the file it read until its cache is dropped
        Configuration ayarlar = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        // Removing the key first leaves it holding only the new local URL.
        ayarlar.AppSettings.Settings.Remove("sitehttps");
        ayarlar.AppSettings.Settings.Add("sitehttps", "http://127.0.0.1:" + port);
        ayarlar.Save();
        // Clears the configuration system's private `cfg` field through reflection, so that the
        // program's next settings read loads the file just saved.
        object sistem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        sistem.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(sistem, null);
        // Kills the stub when the test process exits, so the Python process does not outlive the
        // run.
        System.AppDomain.CurrentDomain.ProcessExit += (s, e) => site.Kill();
    }

    [Fact]
    public void ReferansKoduGosterilirVeSaklanir()
    {
        Sorgu("insert into girisyapankullanici (kullaniciadi, sifre) values ('okul1', 'gizli')");
        frmAnasayfa f = AnaPencere();
        Tikla(f, "btnHesapBilgisi");
        string kod = Al<Label>(f, "lblReferansKodu").Text;
        Assert.StartsWith("KS-", kod);
        // The query has no `where`, so it relies on the single row inserted above.
        Assert.Equal(kod, Sorgu("select referanskodu from girisyapankullanici"));
    }

    [Fact]
    public void HataBildirimiSiteyeUlasir()
    {
        frmHataBildirimi f = new frmHataBildirimi();
        Al<TextBox>(f, "txtMesaj").Text = "Salon silinmiyor";
        var baslik = Cevapla(DialogResult.OK);
        Tikla(f, "btnGonder");
        Assert.Equal("Hata Bildirimi", baslik());
        Assert.Contains("Salon silinmiyor", File.ReadAllText(Bildirimler));
    }

    [Fact]
    public void YorumEkrani12TiktaAcilir()
    {
        // Eleven ticks, each with a null sender and null arguments, must open no window.
        for (int i = 0; i < 11; i++) Cagir(ana, "YorumTimer_Tick", null, null);
        Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is frmHataBildirimi);
        Cagir(ana, "YorumTimer_Tick", null, null);
        Assert.Equal("Program Hakkındaki Görüşleriniz", Application.OpenForms.OfType<frmHataBildirimi>().Single().Text);
    }
}
