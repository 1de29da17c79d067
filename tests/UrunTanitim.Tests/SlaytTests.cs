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
            File.WriteAllText(ExeDizin + "Sure.txt", sure + "\n");
            Baslat();
            Etkinlestir("Mobilya");
            Sekme(2);
            for (int i = 0; i < satir; i++) Tikla("button6");
        }

        static string Ad(Form s) { return s.Controls.Find("label1", true)[0].Text; }

        static void Dugme(Form s, string ad)
        {
            Button b = (Button)s.Controls.Find(ad, true)[0];
            Assert.True(b.CanSelect, ad + " cannot be clicked");
            b.PerformClick();
        }

        [Fact]
        public void Slayt_SatirdanBaslar_ZamanlaIlerler_SondaDurur_KonumuGeriVerir()
        {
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
                Stopwatch sw = Stopwatch.StartNew();
                Bekle(() => sw.ElapsedMilliseconds > 2200);
                Assert.Equal(3, slayt.P().Position);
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
                Control panel = s.Controls.Find("panelResim", true)[0];
                Assert.False(s.Controls.Find("button3", true)[0].Visible);
                Olay(panel, "OnClick");
                Assert.False(slayt.trBar.Visible);
                Dugme(s, "button3");
                Assert.Equal("Masa Cam", Ad(s));
                Dugme(s, "button3");
                Dugme(s, "button2");
                Assert.Equal("Masa Cam", Ad(s));
                Olay(panel, "OnClick");
                Assert.True(slayt.trBar.Visible);
                Assert.False(s.Controls.Find("button2", true)[0].Visible);
                Dugme(s, "button4");
                Assert.Equal("Sandalye", Ad(s));
                Assert.EndsWith("MB001.jpg", UrunEkle.AktifResim);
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
            Tikla("button6");
            Assert.Equal(3, Satir);
            Modal(() => Tikla("button9"), s =>
            {
                UrunEkle slayt = (UrunEkle)s;
                CheckBox varyant = (CheckBox)s.Controls.Find("checkVar", true)[0];
                Assert.False(varyant.Checked);
                Olay(varyant, "OnClick");
                Assert.Equal(2, slayt.P().Count);
                Assert.Equal("Masa Ahşap", Ad(s));
                Olay(s.Controls.Find("panelResim", true)[0], "OnClick");
                Dugme(s, "button3");
                Assert.Equal("Masa Cam", Ad(s));
                Olay(varyant, "OnClick");
                Assert.Equal(3, slayt.P().Count);
                Assert.Equal(1, slayt.P().Position);
                Assert.Equal("Masa Ahşap", Ad(s));
                s.Close();
            });
            Assert.True(Bul<CheckBox>("checkVr").Checked);
            Assert.Equal(1, form.P().Position);
        }

        [Fact]
        public void BosListe_MesajVerir_SlaytAcmaz()
        {
            Baslat();
            Assert.Equal("Listede Ürün Bulunamadı.", Yanitla(() => Tikla("button3"), "OK"));
            foreach (Form f in Application.OpenForms) Assert.IsNotType<UrunEkle>(f);
        }
    }
}
