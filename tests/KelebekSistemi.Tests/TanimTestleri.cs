/*
 * Tests the lesson, teacher and room definitions through the main window. It checks that the
 * teacher and room buttons only warn while no students are loaded. With one student line loaded,
 * it adds rows through their forms, edits and deletes them by clicking grid cells, and compares
 * the grid contents with the database row counts. `Gorunen` reads one grid column in row order.
 * `Ekle` registers an answer that fills and saves the add form, then clicks the add button.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

public class TanimTestleri : Ortam
{
    /// <summary>
    /// Calls `ToString` on every cell value, so a null cell throws instead of being skipped.
    /// </summary>
    string[] Gorunen(string grid, string kolon) =>
        Al<DataGridView>(ana, grid).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[kolon].Value.ToString()).ToArray();

    // opens the add form with `dugme` and saves `ad` in its `kutu`
    void Ekle(string dugme, string kutu, string ad)
    {
        // The handler is registered before the click, so the form opened by the button can be
        // filled and saved.
        Cevapla(DialogResult.OK, f => { Al<TextBox>(f, kutu).Text = ad; Tikla(f, "btnKaydet"); });
        Tikla(ana, dugme);
    }

    [Fact]
    public void OgrenciYokkenOgretmenVeSalonEklenmez()
    {
        var baslik = Cevapla(DialogResult.OK);
        Tikla(ana, "ButtonOgretmenEkle");
        Assert.Equal("ÖĞRENCİ BİLGİLERİNİ EKLEYİNİZ", baslik());
        baslik = Cevapla(DialogResult.OK);
        Tikla(ana, "ButtonSalonEkle");
        Assert.Equal("ÖĞRENCİ BİLGİLERİNİ EKLEYİNİZ", baslik());
    }

    [Theory]
    [InlineData("ButtonDersEkle", "txtDersAdi", "DataGridDersler", "DersAdi", "Ders", "dersler", "LabelDurumDersler")]
    [InlineData("ButtonOgretmenEkle", "txtOgretmenAdi", "DataGridOgretmenler", "OgretmenAdi", "Ogretmen", "ogretmenler", "LabelDurumOgretmenler")]
    public void DersVeOgretmenEklenirDuzenlenirSilinir(string dugme, string kutu, string grid, string kolon, string on, string tablo, string durum)
    {
        // One student line is loaded first, because without students the teacher button only shows
        // the warning tested above.
        Yukle("101;ALİ KAYA;9/A;Erkek");
        Ekle(dugme, kutu, "Matematik");
        Ekle(dugme, kutu, "Fizik");
        Assert.Equal(new[] { "Matematik", "Fizik" }, Gorunen(grid, kolon));
        // The edit form must open already filled with the clicked row's current name.
        Cevapla(DialogResult.OK, f =>
        {
            Assert.Equal("Matematik", Al<TextBox>(f, kutu).Text);
            Al<TextBox>(f, kutu).Text = "Geometri";
            Tikla(f, "btnKaydet");
        });
        // For example, `on` "Ders" clicks the `DersDuzenle` cell in the row whose `DersAdi` is
        // "Matematik".
        Hucre(ana, grid, on + "Duzenle", kolon, "Matematik");
        Assert.Equal(new[] { "Geometri", "Fizik" }, Gorunen(grid, kolon));
        // Clicking the delete column's header must delete nothing, so the count stays at 2.
        Baslik(ana, grid, on + "Sil");
        Assert.Equal("2", Sorgu("select count(*) from " + tablo));
        Hucre(ana, grid, on + "Sil", kolon, "Fizik");
        Assert.Equal(new[] { "Geometri" }, Gorunen(grid, kolon));
        Assert.Equal("1", Sorgu("select count(*) from " + tablo));
        Label etiket = Al<Label>(ana, durum);
        Assert.EndsWith("Silme İşlemi Başarılı", etiket.Text);
        // Three ticks of `timer1_Tick` must empty the status label, and afterwards it must be the
        // only control left in its parent.
        for (int i = 0; i < 3; i++) Cagir(ana, "timer1_Tick", null, null);
        Assert.Equal("", etiket.Text);
        Assert.Single(etiket.Parent.Controls);
    }

    [Fact]
    public void SalonEklenirDuzenlenirSilinir()
    {
        Yukle("101;ALİ KAYA;9/A;Erkek");
        Cevapla(DialogResult.OK, f =>
        {
            Al<TextBox>(f, "txtSalonAdi").Text = "Salon 1";
            Al<NumericUpDown>(f, "numSatir").Value = 3;
            Al<NumericUpDown>(f, "numSutun").Value = 4;
            Tikla(f, "btnKaydet");
        });
        Tikla(ana, "ButtonSalonEkle");
        // The capacity is derived from the grid size: 3 rows × 4 columns gives 12.
        Assert.Equal("Salon 1|12|3|4", Sorgu("select salonadi||'|'||kapasite||'|'||satirsayisi||'|'||sutunsayisi from salonlar"));
        Assert.Equal(new[] { "3" }, Gorunen("DataGridSalonlar", "SatirSayisi"));
        Cevapla(DialogResult.OK, f =>
        {
            Panel siralar = Al<Panel>(f, "panelSiralar");
            // The panel holds one control per seat; changing the column count to 5 redraws it to 3
            // × 5 = 15 before saving.
            Assert.Equal(12, siralar.Controls.Count);
            Al<NumericUpDown>(f, "numSutun").Value = 5;
            Assert.Equal(15, siralar.Controls.Count);
            Al<TextBox>(f, "txtSalonAdi").Text = "Lab";
            Tikla(f, "btnKaydet");
        });
        Hucre(ana, "DataGridSalonlar", "Duzenle", "SalonAdi", "Salon 1");
        // Saving the edit stores the new name and recomputes the capacity from the new size.
        Assert.Equal("Lab|15|3|5", Sorgu("select salonadi||'|'||kapasite||'|'||satirsayisi||'|'||sutunsayisi from salonlar"));
        Assert.Equal(new[] { "Lab" }, Gorunen("DataGridSalonlar", "SalonAdi"));
        // As with lessons and teachers, a header click removes nothing.
        Baslik(ana, "DataGridSalonlar", "SalonSil");
        Assert.Equal("1", Sorgu("select count(*) from salonlar"));
        Hucre(ana, "DataGridSalonlar", "SalonSil", "SalonAdi", "Lab");
        Assert.Empty(Gorunen("DataGridSalonlar", "SalonAdi"));
    }
}
