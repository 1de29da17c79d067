/*
 * Exercises the slideshow window UrunEkle, which MainForm opens modally from button3 or button9.
 * Hazirla stores a speed in Sure.txt and starts the form on Mobilya at a chosen row. The tests
 * then act on the slideshow's title label, picture box, speed bar and binding position from inside
 * Modal's callback. Most of them finally check which position MainForm keeps once the window
 * closes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace UrunTanitim.Tests
{
    public class SlaytTests : FormTesti
    {
        /// <summary>Opens Mobilya at the given row with the slideshow speed stored in Sure.txt.</summary>
        void Hazirla(string sure, int satir)
        {
            // Sure.txt has to be written before Baslat, because the speed bar starts from the
            // stored value.
            File.WriteAllText(ExeDizin + "Sure.txt", sure + "\n");
            Baslat();
            Etkinlestir("Mobilya");
            Sekme(2);
            // Each button6 click steps one row forward, so satir becomes the starting position.
            for (int i = 0; i < satir; i++) Tikla("button6");
        }

        string Ad(Form s) { return Bul<Label>("label1", s).Text; }

        [Fact]
        public void Slayt_SatirdanBaslar_ZamanlaIlerler_SondaDurur_KonumuGeriVerir()
        {
            // With speed 0 and button3 the show advances on its own from row 1: Masa Ahşap, then
            // Masa Cam, then Dolap, which has no picture.
            Hazirla("0", 1);
            Sekme(0);
            Modal(() => Tikla("button3"), s =>
            {
                UrunEkle slayt = (UrunEkle)s;
                Assert.Equal("Masa Ahşap", Ad(s));
                Assert.EndsWith("MB002.bmp", UrunEkle.AktifResim);
                Assert.NotNull(slayt.pc1.Image);
                Bekle(() => Ad(s) == "Masa Cam");
                Assert.EndsWith("MB003.gif", UrunEkle.AktifResim);
                Bekle(() => Ad(s) == "Dolap");
                Assert.Null(slayt.pc1.Image);
                // Waiting more than 2.2 seconds on the last row checks that the show stays at
                // position 3 instead of wrapping to row 0.
                Stopwatch sw = Stopwatch.StartNew();
                Bekle(() => sw.ElapsedMilliseconds > 2200);
                Assert.Equal(3, slayt.P().Position);
                // The second context menu item closes the show, and MainForm takes over position
                // 3, whose title there is empty.
                slayt.pc1.ContextMenu.MenuItems[1].PerformClick();
            });
            Assert.Equal(3, form.P().Position);
            Assert.Equal("", Baslik);
        }

        [Fact]
        public void Tiklama_DurdururVeSurdurur_AdimDugmeleri_BasaDon()
        {
            Hazirla("9", 1);
            Modal(() => Tikla("button9"), s =>
            {
                UrunEkle slayt = (UrunEkle)s;
                Control panel = Bul<Control>("panelResim", s);
                // button3 stays hidden until a click on panelResim hides the speed bar and brings
                // in the step controls.
                Assert.False(Bul<Control>("button3", s).Visible);
                Olay(panel, "OnClick");
                Assert.False(slayt.trBar.Visible);
                // After stepping once to Masa Cam, pressing button3 and then button2 must still
                // leave Masa Cam showing.
                Tikla("button3", s);
                Assert.Equal("Masa Cam", Ad(s));
                Tikla("button3", s);
                Tikla("button2", s);
                Assert.Equal("Masa Cam", Ad(s));
                // A second panel click shows the speed bar again and hides button2; button4 then
                // returns to the first row, Sandalye.
                Olay(panel, "OnClick");
                Assert.True(slayt.trBar.Visible);
                Assert.False(Bul<Control>("button2", s).Visible);
                Tikla("button4", s);
                Assert.Equal("Sandalye", Ad(s));
                Assert.EndsWith("MB001.jpg", UrunEkle.AktifResim);
                // A double-click on the panel closes the window, and MainForm adopts position 0.
                Olay(panel, "OnDoubleClick");
            });
            Assert.Equal(0, form.P().Position);
            Assert.Equal("Sandalye", Baslik);
        }

        [Fact]
        public void HizCubugu_SureTxtyeYazar_SonrakiSlaytOkur()
        {
            Hazirla("2", 0);
            Modal(() => Tikla("button9"), s =>
            {
                // The bar starts at the stored 2. Setting it to 7 rewrites Sure.txt immediately,
                // and the second slideshow reads 7 back.
                Assert.Equal(2, ((UrunEkle)s).trBar.Value);
                ((UrunEkle)s).trBar.Value = 7;
                Assert.Equal("7", File.ReadAllText(ExeDizin + "Sure.txt").Trim());
                s.Close();
            });
            Modal(() => Tikla("button9"), s =>
            {
                Assert.Equal(7, ((UrunEkle)s).trBar.Value);
                s.Close();
            });
        }

        [Fact]
        public void Varyantlar_AyniAnaStokKodunuGosterir_BirakilincaGrupluListeyeDoner()
        {
            Hazirla("9", 0);
            Olay(Bul<CheckBox>("checkVr"), "OnClick");
            // With grouping on there are three rows, and button6 moves to row 1.
            Tikla("button6");
            Assert.Equal(3, Satir);
            Modal(() => Tikla("button9"), s =>
            {
                UrunEkle slayt = (UrunEkle)s;
                CheckBox varyant = Bul<CheckBox>("checkVar", s);
                Assert.False(varyant.Checked);
                // checkVar narrows the show to the products that share the current main stock
                // code: two Masa rows, starting at Masa Ahşap.
                Olay(varyant, "OnClick");
                Assert.Equal(2, slayt.P().Count);
                Assert.Equal("Masa Ahşap", Ad(s));
                Olay(Bul<Control>("panelResim", s), "OnClick");
                Tikla("button3", s);
                Assert.Equal("Masa Cam", Ad(s));
                // Unchecking restores the three grouped rows at position 1, shown as Masa Ahşap,
                // even though Masa Cam was on screen.
                Olay(varyant, "OnClick");
                Assert.Equal(3, slayt.P().Count);
                Assert.Equal(1, slayt.P().Position);
                Assert.Equal("Masa Ahşap", Ad(s));
                s.Close();
            });
            // Closing the slideshow leaves the main form grouped and at position 1.
            Assert.True(Bul<CheckBox>("checkVr").Checked);
            Assert.Equal(1, form.P().Position);
        }

        [Fact]
        public void Varyantlar_AnaStokKodundaKesme_IkiListedeDeSuzer()
        {
            // A temporary Italyan folder holds a main stock code containing an apostrophe, and
            // both lists must filter on it; the folder is deleted in finally.
            string klasor = Path.Combine(DataDizin, "Italyan");
            Directory.CreateDirectory(klasor);
            string xml = "";
            foreach (string[] u in new[] { new[] { "Fincan Beyaz", "IT001", "D'ORO" }, new[] { "Fincan Siyah", "IT002", "D'ORO" }, new[] { "Tabak", "IT003", "TABAK" } })
                xml += "<Table1><STOK_ADI>" + u[0] + "</STOK_ADI><STOKKODU>" + u[1] + "</STOKKODU><ANA_STOKKKODU>" + u[2] + "</ANA_STOKKKODU></Table1>";
            File.WriteAllText(Path.Combine(klasor, "Data.xml"), "<NewDataSet>" + xml + "</NewDataSet>");
            try
            {
                File.WriteAllText(ExeDizin + "Sure.txt", "9\n");
                Baslat();
                Etkinlestir("Italyan");
                Sekme(1);
                Olay(Bul<CheckBox>("checkVr"), "OnClick");
                // The two main stock codes, D'ORO and TABAK, give two grouped rows.
                Assert.Equal(2, Satir);
                Action varyantlar = () => Modal(() => Tikla("button9"), s =>
                {
                    UrunEkle slayt = (UrunEkle)s;
                    Olay(Bul<CheckBox>("checkVar", s), "OnClick");
                    // vKontrol decides which binding the slideshow is on, P() or Pfnd(); either
                    // way the D'ORO variants number two.
                    Assert.Equal(2, MainForm.vKontrol ? slayt.P().Count : slayt.Pfnd().Count);
                    Assert.Equal("Fincan Beyaz", Ad(s));
                    s.Close();
                });
                varyantlar();
                // The same in the all-products list, grouped again and searched down to the D'ORO row.
                Yanitla(() => Olay(Bul<CheckBox>("checkBox1"), "OnClick"), "Yes");
                Olay(Bul<CheckBox>("checkVr"), "OnClick");
                Bul<TextBox>("textBox1").Text = "Fincan";
                Tikla("button2");
                // After Yes, grouping and the search for Fincan, only the D'ORO row is left, and
                // the same slideshow check runs on it.
                Assert.Equal(1, Satir);
                varyantlar();
            }
            finally { Directory.Delete(klasor, true); }
        }

        [Fact]
        public void BosListe_MesajVerir_SlaytAcmaz()
        {
            Baslat();
            // At startup no category is open, so button3 only shows this message and no UrunEkle
            // window is left open.
            Assert.Equal("Listede Ürün Bulunamadı.", Yanitla(() => Tikla("button3"), "OK"));
            foreach (Form f in Application.OpenForms) Assert.IsNotType<UrunEkle>(f);
        }
    }
}
