/*
 * Checks that the main window opens on a fresh database: version 1.0 is stored and shown in its
 * label, and no students exist.
 */
using System.Windows.Forms;
using Xunit;

public class AnasayfaTestleri : Ortam
{
    [Fact]
    public void BosVeritabanindaAcilir()
    {
        Assert.Equal("1.0", Sorgu("select versiyon from ayarlar"));
        Assert.Equal("Versiyon: 1.0", Al<Label>(ana, "lblversiyon").Text);
        Assert.Equal("0", Sorgu("select count(*) from ogrencibilgileri"));
    }
}
