using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace UrunTanitim.Tests
{
    public class KategoriTests : FormTesti
    {
        string[] Ogeler() { return Liste.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(s => s).ToArray(); }

        [Fact]
        public void Baslangic_PencereBasligi_DataKlasoru_SureVeKategoriler()
        {
            Baslat();
            Assert.Equal("SELNETEC Ürün Tanıtım s1.02.02.07", form.Text);
            Assert.True(Directory.Exists(DataDizin));
            Assert.Equal("2", File.ReadAllText(ExeDizin + "Sure.txt").Trim());
            Assert.Equal(new[] { "Elektronik", "Mobilya" }, Ogeler());
        }
    }
}
