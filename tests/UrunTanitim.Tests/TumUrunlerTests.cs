/*
 * Covers the all-products list. Ticking checkBox1 on tab 1 asks whether to load products, and a
 * Yes fills MainForm.findTable from the XML files under Data. The tests answer through Yanitla,
 * then check the table's stock codes, the grid row count, searching and grouping. They also check
 * that pictures are found in each product's own folder.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UrunTanitim.Tests
{
    public class TumUrunlerTests : FormTesti
    {
        CheckBox Kutu { get { return Bul<CheckBox>("checkBox1"); } }

        string Yukle(string yanit)
        {
            Sekme(1);
            // Visibility is asserted first, so the question comes from a control the user can
            // reach on that tab.
            Assert.True(Kutu.Visible);
            return Yanitla(() => Olay(Kutu, "OnClick"), yanit);
        }

        /// <summary>
        /// Codes are sorted, so the comparison ignores the load order.
        /// </summary>
        string[] Kodlar() { return MainForm.findTable.Rows.Cast<DataRow>().Select(r => (string)r["STOKKODU"]).OrderBy(s => s).ToArray(); }

        [Fact]
        public void Evet_HerDataXmlBirKezYuklenir_AranirVeResimGrupKlasorundenBulunur()
        {
            Baslat();
            Assert.Equal("Ürün akrarımı yapılmamış. Aktarım yapılsın mı ? ", Yukle("Yes"));
            // Six products load: four from Mobilya and two from Telefon.
            Assert.Equal(new[] { "MB001", "MB002", "MB003", "MB004", "TL001", "TL002" }, Kodlar());
            Assert.Equal(6, Satir);
            Bul<TextBox>("textBox1").Text = "Telefon B";
            Tikla("button2");
            Assert.Equal(1, Satir);
            // The search for Telefon B leaves only TL002, whose picture is taken from
            // Elektronik/Telefon even though no folder was opened.
            Assert.Equal("TL002", Grid[0, 1]);
            Assert.Equal("Telefon Beyaz", Baslik);
            Assert.Equal(Path.Combine(DataDizin, "Elektronik", "Telefon", "TL002.gif"), MainForm.AktifResim);
        }

        [Fact]
        public void Slayt_TumUrunlerde_ResimGrupKlasorundenBulunur()
        {
            File.WriteAllText(ExeDizin + "Sure.txt", "9\n");
            Baslat();
            Yukle("Yes");
            Bul<TextBox>("textBox1").Text = "Telefon S";
            Tikla("button2");
            Modal(() => Tikla("button9"), s =>
            {
                // The search for Telefon S leaves TL001, and the slideshow finds its JPEG in the
                // product's group folder as well.
                Assert.Equal("Telefon Siyah", Bul<Label>("label1", s).Text);
                Assert.Equal(Path.Combine(DataDizin, "Elektronik", "Telefon", "TL001.jpg"), UrunEkle.AktifResim);
                Assert.NotNull(((UrunEkle)s).pc1.Image);
                s.Close();
            });
        }

        [Fact]
        public void Hayir_HicbirSeyYuklemez_KutuBirakilincaKlasorListesiDoner()
        {
            Baslat();
            Etkinlestir("Mobilya");
            // Answering No leaves findTable empty and the grid on Mobilya's four rows; unticking,
            // answering Yes and unticking again goes from six rows back to Mobilya.
            Yukle("No");
            Assert.Empty(MainForm.findTable.Rows);
            Assert.Equal(4, Satir);
            Olay(Kutu, "OnClick");
            Yukle("Yes");
            Assert.Equal(6, Satir);
            Olay(Kutu, "OnClick");
            Assert.Equal(4, Satir);
            Assert.Equal("Sandalye", Grid[0, 0]);
        }

        [Fact]
        public void AnaStoklar_TumUrunlerde_HerAnaStokKodundanBirSatir()
        {
            Baslat();
            Yukle("Yes");
            CheckBox anaStok = Bul<CheckBox>("checkVr");
            Olay(anaStok, "OnClick");
            // Grouping keeps one row per main stock code, and one of the four codes is empty.
            Assert.Equal(4, Satir);
            Assert.Equal(new[] { "", "MASA", "SANDALYE", "TELEFON" }, MainForm.findTable.Rows.Cast<DataRow>().Select(r => r["ANA_STOKKKODU"].ToString()).OrderBy(s => s).ToArray());
            Olay(anaStok, "OnClick");
            Assert.Equal(6, Satir);
        }

        [Fact]
        public void YirmiBirXml_HerUrunBirKez()
        {
            string toplu = Path.Combine(DataDizin, "Toplu");
            Directory.CreateDirectory(toplu);
            try
            {
                // Twenty-one single-product files with codes T01 to T21, added to the six
                // catalogue products, give 27 rows; Distinct shows that none was loaded twice.
                for (int i = 1; i <= 21; i++)
                    File.WriteAllText(Path.Combine(toplu, "Urun" + i + ".xml"),
                        "<NewDataSet><Table1><STOK_ADI>Urun " + i + "</STOK_ADI><STOKKODU>T" + i.ToString("00") + "</STOKKODU></Table1></NewDataSet>");
                Baslat();
                Yukle("Yes");
                Assert.Equal(27, Satir);
                Assert.Equal(27, Kodlar().Distinct().Count());
            }
            finally { Directory.Delete(toplu, true); }
        }
    }
}
