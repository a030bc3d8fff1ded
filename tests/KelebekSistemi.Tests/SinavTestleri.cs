/*
 * Tests exam creation on twelve students in three classes, three halls and two teachers. It covers
 * butterfly seating, refusal when there are too few seats, editing, deleting, names with dots and
 * printing. Results are read back from the database and from the workbook that each exam writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KelebekSistemi;
using MiniExcelLibs;
using Xunit;

public class SinavTestleri : Ortam
{
    public SinavTestleri()
    {
        // 9-A and 9-B hold 3 students each, and 10-A holds 6.
        Yukle("101;ALİ;9/A;Erkek", "102;AYŞE;9/A;Kız", "103;EMRE;9/A;Erkek", "201;CAN;9/B;Erkek", "202;ECE;9/B;Kız", "203;NUR;9/B;Kız",
            "301;ONUR;10/A;Erkek", "302;SILA;10/A;Kız", "303;TAN;10/A;Erkek", "304;UMUT;10/A;Erkek", "305;VEDAT;10/A;Erkek", "306;YAREN;10/A;Kız");
        // Salon 1 seats 6 in 2 rows of 3, Salon 2 seats 12 in 3 rows of 4, and Küçük seats 2 in
        // one row.
        Sorgu("insert into salonlar (salonadi,kapasite,satirsayisi,sutunsayisi) values ('Salon 1',6,2,3),('Salon 2',12,3,4),('Küçük',2,1,2)");
        Sorgu("insert into ogretmenler (ogretmenadi) values ('Ahmet Hoca'),('Zehra Hoca'); insert into dersler (dersadi) values ('Matematik')");
        Cagir(ana, "verilerigosterDersEkle");
    }

    static void Isaretle(Form f, string liste, params string[] secilenler)
    {
        CheckedListBox l = Al<CheckedListBox>(f, liste);
        for (int i = 0; i < l.Items.Count; i++) l.SetItemChecked(i, secilenler.Contains(l.Items[i].ToString()));
    }

    // fills frmSinavOlustur and presses its button; the seating window that opens is closed by Cevapla
    static Func<string> Doldur(Form f, string ad, string[] siniflar, params string[] salonlar)
    {
        if (ad != null) Al<TextBox>(f, "txtSinavAdi").Text = ad;
        Isaretle(f, "clbSiniflar", siniflar);
        Isaretle(f, "clbSalonlar", salonlar);
        Isaretle(f, "clbOgretmenler", "Ahmet Hoca", "Zehra Hoca");
        Isaretle(f, "clbDersler", "Matematik");
        // Armed before the click because the seating window is modal and blocks until it is
        // closed.
        var baslik = Cevapla(DialogResult.OK);
        Tikla(f, "btnSinavOlustur");
        return baslik;
    }

    Func<string> Olustur(string ad, string[] siniflar, params string[] salonlar)
    {
        frmSinavOlustur f = new frmSinavOlustur(ana);
        f.Show();
        return Doldur(f, ad, siniflar, salonlar);
    }

    // no seated student has one of the same group (`grup`) on the left or in front
    static void KelebekKurali(string grup, int sutun)
    {
        // Maps each seat, written as a hall name, ' - ' and a number, to the student's group; if a
        // seat is taken twice, ToDictionary throws.
        var yerler = Sorgu("select group_concat(Matematik1||'|'||" + grup + ", ';') from ogrencibilgileri where Matematik1 is not null")
            .Split(';').Select(x => x.Split('|')).ToDictionary(x => x[0], x => x[1]);
        foreach (var y in yerler)
        {
            int ayrac = y.Key.LastIndexOf(" - "), sira = int.Parse(y.Key.Substring(ayrac + 3));
            string salon = y.Key.Substring(0, ayrac + 3), komsu;
            // Seats run row by row. With 3 columns, seat 5 gives (5-1)%3 = 1, so seat 4 is on its
            // left; seat 4 gives 0, so it starts a row and has no left neighbour.
            if ((sira - 1) % sutun > 0 && yerler.TryGetValue(salon + (sira - 1), out komsu)) Assert.NotEqual(y.Value, komsu);
            // Seat 5 is past the first row because 5 > 3, so seat 2 is in front of it.
            if (sira > sutun && yerler.TryGetValue(salon + (sira - sutun), out komsu)) Assert.NotEqual(y.Value, komsu);
        }
    }

    /// <summary>
    /// Each exam writes a workbook named after it, under the USERPROFILE folder that Ortam sets.
    /// </summary>
    string Dosya => Path.Combine(Environment.GetEnvironmentVariable("USERPROFILE"), "Downloads/Kelebek Sistemi/Sınavlar/Matematik 1.xlsx");

    [Fact]
    public void SinavKelebekDuzenindeOlusturulur()
    {
        // The callback fills the form that the main button opens as a modal, and Doldur answers
        // the seating window that opens inside it.
        Cevapla(DialogResult.OK, f => Doldur(f, "Matematik 1", new[] { "9-A", "9-B" }, "Salon 1"));
        Tikla(ana, "ButtonSinavOlustur");
        // The 6 students of 9-A and 9-B fill Salon 1's 6 seats exactly.
        Assert.Equal("9-A,9-B|Salon 1|Ahmet Hoca,Zehra Hoca|6|6", Sorgu("select siniflar||'|'||salonlar||'|'||ogretmenler||'|'||toplamogrencisayisi||'|'||toplamsalonkapasitesi from sinavlar where sinavadi='Matematik 1'"));
        Assert.Equal("6", Sorgu("select count(Matematik1) from ogrencibilgileri"));
        KelebekKurali("sinif", 3);
        Assert.Equal(new[] { "Salon 1" }, MiniExcel.GetSheetNames(Dosya));
        // Each hall gets its own sheet, and a seat cell holds the seat, number, name and class on
        // separate lines.
        Assert.Contains("Sıra 1\n101\nALİ\n9-A", MiniExcel.Query(Dosya, sheetName: "Salon 1").Cast<System.Collections.Generic.IDictionary<string, object>>().First().Values);
        Assert.Equal("Matematik 1", Al<DataGridView>(ana, "DataGridSinavlar").Rows[0].Cells["SinavAdi"].Value);
    }

    [Fact]
    public void TekSinifTekBasinaYerlesir()
    {
        Olustur("Matematik 1", new[] { "10-A" }, "Salon 2");
        // All 6 students of 10-A are seated, even though no other class can sit between them.
        Assert.Equal("6", Sorgu("select count(Matematik1) from ogrencibilgileri where sinif='10-A'"));
    }

    [Fact]
    public void KademeBilgisiVarsaKademeyeGoreYerlesir()
    {
        Tikla(ana, "btnKademeEkle");
        Olustur("Matematik 1", new[] { "9-A", "9-B", "10-A" }, "Salon 2");
        Assert.Equal("12", Sorgu("select count(Matematik1) from ogrencibilgileri"));
        // Grades 9 and 10, with 6 students each, fill all 12 seats, and neighbours must differ in
        // grade.
        KelebekKurali("KademeBilgisi", 4);
    }

    [Fact]
    public void OgrenciSayisiKapasiteyiAsarsaOlusturulmaz()
    {
        // The 6 students do not fit Küçük's 2 seats, so the window that opens is titled Sınav
        // Oluştur and no exam is saved.
        Assert.Equal("Sınav Oluştur", Olustur("Matematik 1", new[] { "10-A" }, "Küçük")());
        Assert.Equal("0", Sorgu("select count(*) from sinavlar"));
    }

    [Fact]
    public void SinavDuzenlenir()
    {
        Olustur("Matematik 1", new[] { "9-A", "9-B" }, "Salon 1");
        // Called before Hucre, which needs the exam's row in DataGridSinavlar.
        Cagir(ana, "verilerigosterSinavOlustur");
        Cevapla(DialogResult.OK, f =>
        {
            // The edit form locks the name and opens with the exam's two classes checked.
            Assert.True(Al<TextBox>(f, "txtSinavAdi").ReadOnly);
            Assert.Equal(2, Al<CheckedListBox>(f, "clbSiniflar").CheckedItems.Count);
            Doldur(f, null, new[] { "9-A" }, "Salon 2");
        });
        Hucre(ana, "DataGridSinavlar", "SinavDuzenle", "SinavAdi", "Matematik 1");
        // There is still one exam, now 9-A in Salon 2 with 3 students; the old seats are cleared
        // and the workbook keeps only the Salon 2 sheet.
        Assert.Equal("1|9-A|Salon 2|3", Sorgu("select count(*)||'|'||siniflar||'|'||salonlar||'|'||toplamogrencisayisi from sinavlar"));
        Assert.Equal("3", Sorgu("select count(Matematik1) from ogrencibilgileri"));
        Assert.Equal(new[] { "Salon 2" }, MiniExcel.GetSheetNames(Dosya));
    }

    [Fact]
    public void SinavSilinir()
    {
        Olustur("Matematik 1", new[] { "9-A" }, "Salon 1");
        Cagir(ana, "verilerigosterSinavOlustur");
        Cevapla(DialogResult.Yes);
        Hucre(ana, "DataGridSinavlar", "SinavSil", "SinavAdi", "Matematik 1");
        Assert.Equal("0", Sorgu("select count(*) from sinavlar"));
        // The exam's seat column is dropped, but all 12 students remain.
        Assert.Equal("0", Sorgu("select count(*) from pragma_table_info('ogrencibilgileri') where name='Matematik1'"));
        Assert.Equal("12", Sorgu("select count(*) from ogrencibilgileri"));
    }

    [Fact]
    public void AdindaNoktaOlanSinavOlusturulurVeSilinir()
    {
        // Column names lose their spaces and ı becomes i, so 1. Yazılı is stored as 1.Yazili and
        // is quoted in SQL because of the dot.
        Olustur("1. Yazılı", new[] { "9-A" }, "Salon 1");
        Olustur("2. Yazılı", new[] { "9-B" }, "Salon 1");
        Cagir(ana, "verilerigosterSinavOlustur");
        Cevapla(DialogResult.Yes);
        Hucre(ana, "DataGridSinavlar", "SinavSil", "SinavAdi", "2. Yazılı");
        // Only 2. Yazılı's column is dropped; 1. Yazılı keeps its 3 seats.
        Assert.Equal("3|0", Sorgu("select count(\"1.Yazili\")||'|'||(select count(*) from pragma_table_info('ogrencibilgileri') where name='2.Yazili') from ogrencibilgileri"));
    }

    [Fact]
    public void SinavCiktisiHerSayfayiYazdirir()
    {
        // Both halls get a sheet, although Salon 1 alone could seat the 3 students of 9-A.
        Olustur("Matematik 1", new[] { "9-A" }, "Salon 1", "Küçük");
        Cagir(ana, "verilerigosterSinavOlustur");
        // Each printed sheet writes one line to the console, which is captured here.
        StringWriter cikti = new StringWriter();
        TextWriter eski = Console.Out;
        Console.SetOut(cikti);
        var baslik = Cevapla(DialogResult.Yes);
        // Marshal.ReleaseComObject then throws under Mono: the stand-in's objects are not COM
        var hata = Assert.Throws<TargetInvocationException>(() => Hucre(ana, "DataGridSinavlar", "CiktiAl", "SinavAdi", "Matematik 1"));
        Console.SetOut(eski);
        Assert.IsType<ArgumentException>(hata.InnerException);
        Assert.Equal("Çıktı Al", baslik());
        // Cutting each line after its last ' - ' leaves the sheet names, in sheet order.
        Assert.Equal(new[] { "Salon 1", "Küçük" }, cikti.ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Substring(s.LastIndexOf(" - ") + 3)));
    }
}
