/*
 * Checks the category browser: the startup state, folder listings with icons, opening a picture,
 * going up with the back button and rejecting a file that is not an image. Each test starts a
 * fresh MainForm and moves through the Data tree by activating list items. It then reads the list,
 * the grid row count, the picture box and MainForm's static path fields.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UrunTanitim.Tests
{
    public class KategoriTests : FormTesti
    {
        /// <summary>
        /// Items are sorted before comparison, so the assertions do not depend on the ListView's
        /// display order.
        /// </summary>
        string[] Ogeler() { return Liste.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s).ToArray(); }
        /// <summary>
        /// Single throws when the text is missing or appears twice, so a wrong item name fails at
        /// once.
        /// </summary>
        int Simge(string metin) { return Liste.Items.Cast<ListViewItem>().Single(i => i.Text == metin).ImageIndex; }

        [Fact]
        public void Baslangic_PencereBasligi_DataKlasoru_SureVeKategoriler()
        {
            Baslat();
            Assert.Equal("SELNETEC Ürün Tanıtım s1.02.02.07", form.Text);
            Assert.True(Directory.Exists(DataDizin));
            // The base constructor deleted Sure.txt, so this expects the form to create it holding
            // 2.
            Assert.Equal("2", File.ReadAllText(ExeDizin + "Sure.txt").Trim());
            Assert.Equal(new[] { "Elektronik", "Mobilya" }, Ogeler());
        }

        [Fact]
        public void KategoriAcilir_KlasorVeDosyalarSimgeleriyle_UrunleriYuklenir()
        {
            Baslat();
            // Image index 0 marks folders (Elektronik, Telefon) and 1 marks picture files
            // (Katalog.jpg).
            Assert.Equal(0, Simge("Elektronik"));
            Etkinlestir("Mobilya");
            Assert.Equal(new[] { "Katalog", "MB001", "MB002", "MB003" }, Ogeler());
            Assert.Equal(1, Simge("Katalog"));
            Assert.Equal(4, Satir);

            Tikla("button8");
            Etkinlestir("Elektronik");
            Assert.Equal(new[] { "Telefon" }, Ogeler());
            Assert.Equal(0, Simge("Telefon"));
            // Elektronik itself lists no products; only its Telefon subfolder fills the grid with
            // two rows.
            Assert.Equal(0, Satir);
            Etkinlestir("Telefon");
            Assert.Equal(new[] { "TL001", "TL002" }, Ogeler());
            Assert.Equal(2, Satir);
        }

        [Fact]
        public void ResimDosyasi_ResimSekmesindeDosyaAdiylaGosterilir()
        {
            Baslat();
            Etkinlestir("Mobilya");
            Etkinlestir("Katalog");
            // Activating a picture file jumps to tab 2 with the file name as title, and the box
            // holds that image at its 120-pixel width.
            Assert.Equal(2, Bul<TabControl>("tabControl1").SelectedIndex);
            Assert.Equal("Katalog.jpg", Baslik);
            Assert.Equal(120, form.pc1.Image.Width);
            Assert.Equal(Path.Combine(DataDizin, "Mobilya", "Katalog.jpg"), MainForm.AktifResim);
        }

        [Fact]
        public void GeriDugmesi_UstKlasoreDoner_KokteBirSeyYapmaz()
        {
            Baslat();
            Etkinlestir("Elektronik");
            Etkinlestir("Telefon");
            Tikla("button8");
            Assert.Equal(new[] { "Telefon" }, Ogeler());
            // The first back goes from Telefon to Elektronik, the second to the root, and a third
            // at the root leaves AktifPath and the listing unchanged.
            Tikla("button8");
            Assert.Equal(new[] { "Elektronik", "Mobilya" }, Ogeler());
            Assert.Equal(MainForm.MainPath, MainForm.AktifPath);
            Tikla("button8");
            Assert.Equal(MainForm.MainPath, MainForm.AktifPath);
            Assert.Equal(new[] { "Elektronik", "Mobilya" }, Ogeler());
        }

        [Fact]
        public void ResimOlmayanOge_HataMesajiVerir_ResimGostermez()
        {
            // A stray text file is placed in Data and removed in finally, so later tests see the
            // usual tree.
            string yabanci = Path.Combine(DataDizin, "Fiyat listesi.txt");
            File.WriteAllText(yabanci, "");
            try
            {
                Baslat();
                // The error text is read from the message box's msgbox_text field; afterwards no
                // picture is loaded and the tab stays at 0.
                string mesaj = Yanitla(() => Etkinlestir("Fiyat listesi.txt"), "OK");
                Assert.Equal("Hata : Dosya Formatı Hatalı   : Fiyat listesi.txt", mesaj);
                Assert.Null(form.pc1.Image);
                Assert.Equal("", MainForm.AktifResim);
                Assert.Equal(0, Bul<TabControl>("tabControl1").SelectedIndex);
            }
            finally { File.Delete(yabanci); }
        }
    }
}
