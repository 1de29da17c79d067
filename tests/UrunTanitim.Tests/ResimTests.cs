/*
 * Checks what actually reaches the screen for a product picture by sampling one screen pixel and
 * comparing it with the picture file. Cizilir serves both the main form's picture tab and the
 * slideshow window. It relies on single-colour test pictures, so any point inside the drawn area
 * should match the colour at the file's centre.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace UrunTanitim.Tests
{
    /// <summary>What the screen shows of a product picture, in each zoom mode.</summary>
    public class ResimTests : FormTesti
    {
        /// <summary>
        /// Checks the screen at the middle of the picture box's visible part against the colour
        /// at the middle of the (one-colour) picture file, allowing for JPEG rounding.
        /// </summary>
        static void Cizilir(PictureBox pb, string dosya)
        {
            // Refresh followed by DoEvents makes the paint finish before the screen is copied.
            pb.FindForm().Refresh();
            Application.DoEvents();
            Rectangle r = pb.RectangleToScreen(pb.ClientRectangle);
            // After a zoom change the box can extend past its parent, so only the part inside the
            // parent's client area is sampled, and the centre of that part is on screen.
            r.Intersect(pb.Parent.RectangleToScreen(pb.Parent.ClientRectangle));
            Color beklenen, ekran;
            using (var resim = new Bitmap(dosya)) beklenen = resim.GetPixel(resim.Width / 2, resim.Height / 2);
            using (var bm = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bm)) g.CopyFromScreen(r.X + r.Width / 2, r.Y + r.Height / 2, 0, 0, new Size(1, 1));
                ekran = bm.GetPixel(0, 0);
            }
            // A tolerance of 12 per channel absorbs JPEG colour rounding; the failure message
            // names the file and the size mode.
            Assert.True(Math.Abs(ekran.R - beklenen.R) <= 12 && Math.Abs(ekran.G - beklenen.G) <= 12 && Math.Abs(ekran.B - beklenen.B) <= 12,
                Path.GetFileName(dosya) + " " + pb.SizeMode + ": screen " + ekran + ", picture " + beklenen);
        }

        [Fact]
        public void ResimSekmesi_JpgHerYakinlastirmada_BmpOrijinalBoyuttaCizilir()
        {
            Baslat();
            Etkinlestir("Mobilya");
            Sekme(2);
            string jpg = MainForm.AktifResim;
            Assert.EndsWith("MB001.jpg", jpg);
            Cizilir(form.pc1, jpg);
            // Each button1 click moves to the next zoom mode, and the JPEG must be drawn correctly
            // in all three.
            Tikla("button1");
            Assert.Equal("-", Bul<Button>("button1").Text);
            Cizilir(form.pc1, jpg);
            Tikla("button1");
            Assert.Equal("|", Bul<Button>("button1").Text);
            Cizilir(form.pc1, jpg);
            // After two clicks the box is in the | mode, sized to the image, so the bitmap reached
            // with button6 is checked at its original size.
            Tikla("button6");
            Assert.EndsWith("MB002.bmp", MainForm.AktifResim);
            Cizilir(form.pc1, MainForm.AktifResim);
        }

        [Fact]
        public void Slayt_JpgBaslangicKipindeCizilir()
        {
            File.WriteAllText(ExeDizin + "Sure.txt", "9\n");
            Baslat();
            Etkinlestir("Mobilya");
            // The slideshow opened by button3 starts on MB001.jpg and is sampled in its initial
            // zoom mode.
            Modal(() => Tikla("button3"), s =>
            {
                Assert.EndsWith("MB001.jpg", UrunEkle.AktifResim);
                Cizilir(((UrunEkle)s).pc1, UrunEkle.AktifResim);
                s.Close();
            });
        }
    }
}
