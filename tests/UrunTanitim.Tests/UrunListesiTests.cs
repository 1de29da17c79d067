/*
 * Checks the Mobilya product list in MainForm: the grid contents and column header, searching, row
 * navigation on the picture tab, zoom modes, and main-stock-code grouping that persists in
 * AnaStok.txt. MobilyaAc starts the form and opens Mobilya. Ara fills the search box and submits
 * it through button2 or an Enter key press, then returns the resulting row count.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace UrunTanitim.Tests
{
    public class UrunListesiTests : FormTesti
    {
        void MobilyaAc()
        {
            Baslat();
            Etkinlestir("Mobilya");
        }

        int Ara(string metin, bool enter = false)
        {
            Bul<TextBox>("textBox1").Text = metin;
            // Enter is sent as '\r' through OnKeyPress, the same route a real key press in the box
            // takes.
            if (enter) Olay(Bul<TextBox>("textBox1"), "OnKeyPress", new KeyPressEventArgs('\r'));
            else Tikla("button2");
            return Satir;
        }

        [Fact]
        public void Grid_KlasorunUrunleriniTurkceBaslikla_Gosterir()
        {
            MobilyaAc();
            Sekme(1);
            Assert.Equal(4, Satir);
            Assert.Equal("Sandalye", Grid[0, 0]);
            Assert.Equal("MB004", Grid[3, 1]);
            // The STOK_ADI column is shown under the header Stok Adı through the grid's first
            // table style.
            Assert.Equal("Stok Adı", Grid.TableStyles[0].GridColumnStyles["STOK_ADI"].HeaderText);
        }

        [Fact]
        public void Arama_OnEkleSuzer_EnterAyni_BosHepsi_JokerlerHarfiyen()
        {
            MobilyaAc();
            Sekme(1);
            // The search matches from the start of the name: Masa gives two rows, Sand gives one
            // and an empty search gives all four.
            Assert.Equal(2, Ara("Masa"));
            Assert.Equal(1, Ara("Sand", enter: true));
            Assert.Equal(4, Ara(""));
            // %, an apostrophe and [M] are matched as plain characters, so none of them finds a
            // row or breaks the filter.
            Assert.Equal(0, Ara("Ma%"));
            Assert.Equal(0, Ara("%"));
            Assert.Equal(0, Ara("Masa'"));
            Assert.Equal(0, Ara("[M]"));
        }

        [Fact]
        public void Gezinme_UclardaDoner_ResimVeBaslikSatiriIzler()
        {
            MobilyaAc();
            Sekme(2);
            Assert.Equal("Sandalye", Baslik);
            Assert.EndsWith("MB001.jpg", MainForm.AktifResim);
            Tikla("button6");
            Assert.Equal("Masa Ahşap", Baslik);
            Assert.EndsWith("MB002.bmp", MainForm.AktifResim);
            Tikla("button6");
            Assert.Equal("Masa Cam", Baslik);
            Assert.EndsWith("MB003.gif", MainForm.AktifResim);
            Assert.NotNull(form.pc1.Image);
            // Row 3, MB004, has no title and no picture. One more button6 wraps to row 0, and
            // button7 steps backwards, wrapping from 0 to 3.
            Tikla("button6");
            Assert.Equal(3, form.P().Position);
            Assert.Equal("", Baslik);
            Assert.Null(form.pc1.Image);
            Tikla("button6");
            Assert.Equal(0, form.P().Position);
            Assert.Equal("Sandalye", Baslik);
            Tikla("button7");
            Assert.Equal(3, form.P().Position);
            Tikla("button7");
            Assert.Equal("Masa Cam", Baslik);
            // button4 jumps to the first row and button5 to the last.
            Tikla("button4");
            Assert.Equal(0, form.P().Position);
            Tikla("button5");
            Assert.Equal(3, form.P().Position);
        }

        [Fact]
        public void Yakinlastirma_DugmeMetniDonerek_Degisir()
        {
            MobilyaAc();
            Sekme(2);
            // Zoom cycles through three states labelled --, - and |: stretch, centre, and a box
            // sized to the image, then back to stretch.
            Assert.Equal("--", Bul<Button>("button1").Text);
            Tikla("button1");
            Assert.Equal("-", Bul<Button>("button1").Text);
            Assert.Equal(PictureBoxSizeMode.CenterImage, form.pc1.SizeMode);
            Tikla("button1");
            Assert.Equal("|", Bul<Button>("button1").Text);
            Assert.Equal(form.pc1.Image.Size, form.pc1.Size);
            Tikla("button1");
            Assert.Equal("--", Bul<Button>("button1").Text);
            Assert.Equal(PictureBoxSizeMode.StretchImage, form.pc1.SizeMode);
        }

        [Fact]
        public void AnaStoklar_HerAnaStokKodundanBirSatir_SecimSaklanir()
        {
            MobilyaAc();
            Sekme(1);
            CheckBox anaStok = Bul<CheckBox>("checkVr");
            Olay(anaStok, "OnClick");
            // Grouping leaves three rows and writes 1 to AnaStok.txt; clearing it writes 0 and
            // restores four rows.
            Assert.Equal(3, Satir);
            Assert.Equal("Masa Ahşap", Grid[1, 0]);
            Assert.Equal("1", File.ReadAllText(ExeDizin + "AnaStok.txt").Trim());
            Olay(anaStok, "OnClick");
            Assert.Equal(4, Satir);
            Assert.Equal("0", File.ReadAllText(ExeDizin + "AnaStok.txt").Trim());
            // The box is ticked again before closing, so the new MainForm reads AnaStok.txt and
            // opens Mobilya already grouped.
            Olay(anaStok, "OnClick");
            form.Close();
            form.Dispose();

            MobilyaAc();
            Assert.True(Bul<CheckBox>("checkVr").Checked);
            Assert.Equal(3, Satir);
        }
    }
}
