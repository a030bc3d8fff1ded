/*
 * Tests the student screens on four imported students: class counts, grid filtering and search,
 * adding, editing, moving and deleting, a failed import and grades. Cevapla is armed before each
 * click that opens a modal dialog, because the dialog blocks until it is closed.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using KelebekSistemi;
using Xunit;

public class OgrenciTestleri : Ortam
{
    /// <summary>
    /// 101, 102 and 103 go to 9/A, which is stored as 9-A; 201 goes to 10-B.
    /// </summary>
    public OgrenciTestleri()
    {
        Yukle("101;ALİ KAYA;9/A;Erkek", "102;AYŞE DEMİR;9/A;Kız", "201;CAN ÖZ;10-B;Erkek", "103;EMRE SARI;9/A;Erkek");
    }

    string[] Gorunen(string kolon = "OgrenciNumarasi") =>
        Al<DataGridView>(ana, "DataGridOgrenciler").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[kolon].Value.ToString()).ToArray();

    [Fact]
    public void ExceldenYuklenenSiniflarSayilir()
    {
        // 9-A holds 3 students and is numbered 1; 10-B holds 1 and is numbered 2.
        Assert.Equal("9-A:3:1,10-B:1:2", Sorgu("select group_concat(sinifadi||':'||sinifmevcudu||':'||sinifsirasi) from siniflar"));
        Assert.Equal("4", Sorgu("select count(distinct id) from ogrencibilgileri"));
        // At first the grid shows only 9-A, which leaves out 201.
        Assert.Equal(new[] { "101", "102", "103" }, Gorunen());
    }

    [Fact]
    public void SinifaGoreListelenirVeAranir()
    {
        ComboBox sinif = Al<ComboBox>(ana, "ComboSinif");
        sinif.Text = "10-B";
        Assert.Equal(new[] { "201" }, Gorunen());
        sinif.Text = "Tüm Okul";
        // Tüm Okul shows every class, and 201 now comes after 103 even though it was imported
        // before it.
        Assert.Equal(new[] { "101", "102", "103", "201" }, Gorunen());
        TextBox ara = Al<TextBox>(ana, "txtAra");
        ara.Text = "10";
        // Search matches the number: 10 keeps 101, 102 and 103 and drops 201, although 201's class
        // is 10-B.
        Assert.Equal(new[] { "101", "102", "103" }, Gorunen());
        ara.Text = "DEM";
        // Names are matched too, so DEM finds only AYŞE DEMİR.
        Assert.Equal(new[] { "AYŞE DEMİR" }, Gorunen("OgrenciAdi"));
    }

    [Fact]
    public void OgrenciEklenir()
    {
        Cevapla(DialogResult.OK, f =>
        {
            Al<TextBox>(f, "txtOgrenciAdi").Text = "ZEYNEP AK";
            Al<NumericUpDown>(f, "numNumara").Value = 202;
            Al<ComboBox>(f, "ComboSinif").Text = "10-B";
            Al<ComboBox>(f, "ComboCinsiyet").Text = "Kız";
            Tikla(f, "btnKaydet");
        });
        Tikla(ana, "ButtonOgrenciEkle");
        // Id 5 follows the four imported students, order 2 is 10-B's, and 10-B's count rises from
        // 1 to 2.
        Assert.Equal("5|ZEYNEP AK|10-B|Kız|2", Sorgu("select id||'|'||ogrenciadi||'|'||sinif||'|'||cinsiyet||'|'||sinifsirasi from ogrencibilgileri where numara=202"));
        Assert.Equal("2", Sorgu("select sinifmevcudu from siniflar where sinifadi='10-B'"));
    }

    [Fact]
    public void OgrenciDuzenlenir()
    {
        Cevapla(DialogResult.OK, f =>
        {
            // The edit form opens filled with the clicked student, 101.
            Assert.Equal(101, Al<NumericUpDown>(f, "numNumara").Value);
            Al<TextBox>(f, "txtOgrenciAdi").Text = "ALİ YILMAZ";
            Al<ComboBox>(f, "ComboSinif").Text = "10-B";
            Tikla(f, "btnKaydet");
        });
        Hucre(ana, "DataGridOgrenciler", "OgrenciDuzenle", "OgrenciNumarasi", "101");
        Assert.Equal("ALİ YILMAZ|10-B|2", Sorgu("select ogrenciadi||'|'||sinif||'|'||sinifsirasi from ogrencibilgileri where id=1"));
        // Moving 101 to 10-B leaves 2 students in each class, and the 9-A grid no longer shows
        // 101.
        Assert.Equal("2,2", Sorgu("select group_concat(sinifmevcudu) from siniflar"));
        Assert.Equal(new[] { "102", "103" }, Gorunen());
    }

    [Fact]
    public void SinifDegistirilir()
    {
        Cevapla(DialogResult.OK, f =>
        {
            // The class-change form hides the name box.
            Assert.False(Al<TextBox>(f, "txtOgrenciAdi").Visible);
            Al<ComboBox>(f, "ComboSinif").Text = "10-B";
            Tikla(f, "btnKaydet");
        });
        Hucre(ana, "DataGridOgrenciler", "SinifDegistir", "OgrenciNumarasi", "102");
        Assert.Equal("AYŞE DEMİR|10-B|2", Sorgu("select ogrenciadi||'|'||sinif||'|'||sinifsirasi from ogrencibilgileri where numara=102"));
        Assert.Equal("2,2", Sorgu("select group_concat(sinifmevcudu) from siniflar"));
    }

    [Fact]
    public void OgrenciSilinir()
    {
        // A click on the header, row -1, deletes nothing.
        Baslik(ana, "DataGridOgrenciler", "OgrenciSil");
        Assert.Equal("4", Sorgu("select count(*) from ogrencibilgileri"));
        Hucre(ana, "DataGridOgrenciler", "OgrenciSil", "OgrenciNumarasi", "102");
        // Deleting 102 lowers 9-A's count from 3 to 2.
        Assert.Equal("2", Sorgu("select sinifmevcudu from siniflar where sinifadi='9-A'"));
        Assert.Equal(new[] { "101", "103" }, Gorunen());
    }

    [Fact]
    public void HataliDosyaEskiBilgileriSilmez()
    {
        var form = new frmOgrenciBilgileriniEkle(ana);
        // 30X stays text in the workbook, so the import throws, wrapped in a
        // TargetInvocationException by reflection.
        Assert.Throws<TargetInvocationException>(() => Yukle(form, "301;YENİ ER;11/A;Kız", "30X;NUMARASI HATALI;11/A;Erkek"));
        Tikla(ana, "btnKademeEkle");
        // All four earlier students still exist, so each of them takes a grade.
        Assert.Equal("4", Sorgu("select count(KademeBilgisi) from ogrencibilgileri"));
        Yukle(form, "301;YENİ ER;11/A;Kız");
        // A valid import replaces the list, so only 301 remains.
        Assert.Equal("1", Sorgu("select count(*) from ogrencibilgileri"));
    }

    [Fact]
    public void KademeBilgisiYazilir()
    {
        Tikla(ana, "btnKademeEkle");
        // Grades are 9 for 9-A and 10 for 10-B, listed in id order 101, 102, 201, 103.
        Assert.Equal("9,9,10,9", Sorgu("select group_concat(KademeBilgisi) from ogrencibilgileri"));
        Assert.NotEqual("", Al<Label>(ana, "LabelDurumOgrenciler").Text);
    }

    [Fact]
    public void RehberDosyaDuzeniniSoyler()
    {
        // Armed first so the guide window's title can be read after it has closed.
        var baslik = Cevapla(DialogResult.OK);
        Tikla(ana, "btnOgrenciEkleRehberi");
        Assert.Equal("Öğrenci Ekleme Rehberi", baslik());
    }
}
