/*
 * Drives the product grid with synthetic mouse presses at cell bounds and checks that the pressed
 * row becomes the grid's current row and that the title label follows it. Each test reaches the
 * grid in one of two ways, by activating a category or by loading all products. It then checks
 * that row picking still works after navigation buttons, reopening folders, empty searches,
 * grouping by main stock code and a slideshow that toggles variants.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UrunTanitim.Tests
{
    /// <summary>The product grid as the user presses it: rows picked by the mouse.</summary>
    public class GridTests : FormTesti
    {
        /// <summary>Presses the mouse inside the first cell of the row, as the grid gets it from the user.</summary>
        void SatiraTikla(int satir)
        {
            // The centre of the first cell keeps the hit test inside row satir and off its
            // borders.
            Rectangle r = Grid.GetCellBounds(satir, 0);
            var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            // Down and up carry the same coordinates, and DoEvents lets any work they queue finish
            // before the caller asserts.
            Olay(Grid, "OnMouseDown", e);
            Olay(Grid, "OnMouseUp", e);
            Application.DoEvents();
        }

        void Secilir(int satir, string ad)
        {
            SatiraTikla(satir);
            Assert.Equal(satir, Grid.CurrentRowIndex);
            Assert.Equal(ad, Baslik);
        }

        [Fact]
        public void Tiklama_SatiriSecer_IleriGridiTasir_CiftTiklamaResmiGosterir()
        {
            Baslat();
            Etkinlestir("Mobilya");
            Sekme(1);
            Secilir(1, "Masa Ahşap");
            // The form's P() binding position has to move together with the grid's current row.
            Assert.Equal(1, form.P().Position);
            // button6 steps one row forward, so both grid and title move from row 1 to row 2.
            Tikla("button6");
            Assert.Equal(2, Grid.CurrentRowIndex);
            Assert.Equal("Masa Cam", Baslik);

            SatiraTikla(0);
            // A double-click is expected to switch to tab 2 and show the picture of the row
            // clicked just before, here row 0.
            Olay(Grid, "OnDoubleClick");
            Assert.Equal(2, Bul<TabControl>("tabControl1").SelectedIndex);
            Assert.Equal("Sandalye", Baslik);
            Assert.EndsWith("MB001.jpg", MainForm.AktifResim);
        }

        [Fact]
        public void Tiklama_YenidenAcma_BosArama_AnaStoklar_SlaytSonrasiDaSecer()
        {
            // Sure.txt is written before Baslat so that the form starts with this stored speed.
            File.WriteAllText(ExeDizin + "Sure.txt", "9\n");
            Baslat();
            Etkinlestir("Mobilya");
            // Entering folders and backing out with button8 several times checks that a reopened
            // Mobilya still accepts row clicks.
            Tikla("button8");
            Etkinlestir("Elektronik");
            Etkinlestir("Telefon");
            Tikla("button8");
            Tikla("button8");
            Etkinlestir("Mobilya");
            Sekme(1);
            Secilir(2, "Masa Cam");

            // The search for Yok is expected to match nothing, and the empty search after it
            // restores all rows; row 3 has an empty title.
            Bul<TextBox>("textBox1").Text = "Yok";
            Tikla("button2");
            Bul<TextBox>("textBox1").Text = "";
            Tikla("button2");
            Secilir(3, "");
            Secilir(1, "Masa Ahşap");

            // checkVr groups the rows by main stock code, and Masa Ahşap is still row 1 under
            // grouping.
            CheckBox anaStok = Bul<CheckBox>("checkVr");
            Olay(anaStok, "OnClick");
            Secilir(1, "Masa Ahşap");
            // Toggling checkVar twice in the slideshow and closing it must leave row 0 pickable; a
            // second checkVr click ungroups, so Masa Cam is back at row 2.
            Modal(() => Tikla("button9"), s =>
            {
                Olay(Bul<CheckBox>("checkVar", s), "OnClick");
                Olay(Bul<CheckBox>("checkVar", s), "OnClick");
                s.Close();
            });
            Secilir(0, "Sandalye");
            Olay(anaStok, "OnClick");
            Secilir(2, "Masa Cam");
        }

        [Fact]
        public void Tiklama_TumUrunlerListesindeSatirSecer_BosAramadanSonraDa()
        {
            Baslat();
            Sekme(1);
            // Answering Yes fills the all-products list. The row is found by scanning column 0
            // instead of assuming an index, and Pfnd() is the binding checked for that list.
            Yanitla(() => Olay(Bul<CheckBox>("checkBox1"), "OnClick"), "Yes");
            int satir = Enumerable.Range(0, Satir).First(i => (string)Grid[i, 0] == "Telefon Siyah");
            Secilir(satir, "Telefon Siyah");
            Assert.Equal(satir, form.Pfnd().Position);
            Bul<TextBox>("textBox1").Text = "Yok";
            Tikla("button2");
            Bul<TextBox>("textBox1").Text = "";
            Tikla("button2");
            satir = Enumerable.Range(0, Satir).First(i => (string)Grid[i, 0] == "Masa Cam");
            Secilir(satir, "Masa Cam");
        }
    }
}
