using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using UrunTanitim;
using Xunit;

// MainForm keeps its state in static fields, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UrunTanitim.Tests
{
    /// <summary>
    /// Opens the real MainForm on the catalogue in Data next to the UrunTanitim.exe the run loads,
    /// and drives its controls as a user does.
    /// </summary>
    public abstract class FormTesti : IDisposable
    {
        protected static readonly string ExeDizin = Path.GetDirectoryName(new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath) + Path.DirectorySeparatorChar;
        protected static readonly string DataDizin = Path.Combine(ExeDizin, "Data");
        static Exception donguHatasi;
        static bool isleniyor;
        System.Windows.Forms.Timer bekci;
        protected MainForm form;

        static FormTesti()
        {
            Application.ThreadException += (s, e) => donguHatasi = e.Exception;
        }

        protected FormTesti()
        {
            donguHatasi = null;
            File.Delete(ExeDizin + "AnaStok.txt");
            File.Delete(ExeDizin + "Sure.txt");
        }

        protected MainForm Baslat()
        {
            // Closes a modal window that no test answers, so the run fails instead of hanging.
            Form onceki = null;
            bekci = new System.Windows.Forms.Timer { Interval = 3000 };
            bekci.Tick += (s, e) =>
            {
                Form acik = isleniyor ? null : Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (acik != null && acik == onceki)
                {
                    donguHatasi = new InvalidOperationException("unanswered window: " + acik.Text);
                    acik.Close();
                }
                onceki = acik;
            };
            bekci.Start();
            form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public virtual void Dispose()
        {
            if (bekci != null) bekci.Dispose();
            if (form != null) { form.Close(); form.Dispose(); }
            Application.DoEvents();
            if (donguHatasi != null) ExceptionDispatchInfo.Capture(donguHatasi).Throw();
        }

        protected T Bul<T>(string ad, Control kok = null) where T : Control
        {
            return (T)(kok ?? form).Controls.Find(ad, true)[0];
        }

        /// <summary>Raises a protected event method such as OnClick, as the control does on user input.</summary>
        protected static void Olay(Control c, string ad, EventArgs e = null)
        {
            c.GetType().GetMethod(ad, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e ?? EventArgs.Empty });
        }

        protected void Tikla(string dugme, Control kok = null)
        {
            Button b = Bul<Button>(dugme, kok);
            Assert.True(b.CanSelect, dugme + " cannot be clicked");
            b.PerformClick();
        }

        protected void Sekme(int i)
        {
            Bul<TabControl>("tabControl1").SelectedIndex = i;
            Application.DoEvents();
        }

        /// <summary>Activates the category list item with this text (double-click or Enter).</summary>
        protected void Etkinlestir(string metin)
        {
            ListView lv = Bul<ListView>("listView1");
            foreach (ListViewItem li in lv.Items) li.Selected = li.Text == metin;
            Assert.Single(lv.SelectedItems);
            Olay(lv, "OnItemActivate");
        }

        protected ListView Liste { get { return Bul<ListView>("listView1"); } }
        protected DataGrid Grid { get { return form.mgrids; } }
        protected int Satir { get { return ((System.Data.DataView)Grid.DataSource).Count; } }
        protected string Baslik { get { return Bul<Label>("label2").Text; } }

        /// <summary>
        /// Runs ac, which opens a modal window, and hands that window to isle from a WinForms timer,
        /// which keeps ticking in the modal loop.
        /// </summary>
        protected static void Modal(Action ac, Action<Form> isle)
        {
            Exception hata = null;
            bool acildi = false;
            var t = new System.Windows.Forms.Timer { Interval = 50 };
            t.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (!f.Modal) continue;
                    t.Stop();
                    acildi = true;
                    isleniyor = true;
                    try { isle(f); }
                    catch (Exception x) { hata = x; f.Close(); }
                    finally { isleniyor = false; }
                    return;
                }
            };
            t.Start();
            try { ac(); }
            finally { t.Stop(); t.Dispose(); }
            if (hata != null) ExceptionDispatchInfo.Capture(hata).Throw();
            Assert.True(acildi, "no modal window opened");
        }

        /// <summary>Answers a message box with the named button and returns its text.</summary>
        protected static string Yanitla(Action ac, string dugme)
        {
            string mesaj = null;
            Modal(ac, f =>
            {
                mesaj = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                foreach (Control c in f.Controls)
                    if (c is Button && c.Text == dugme) { ((Button)c).PerformClick(); return; }
                throw new InvalidOperationException("no button " + dugme + " in: " + mesaj);
            });
            return mesaj;
        }

        /// <summary>Keeps the message loop running until kosul holds, or fails after ms.</summary>
        protected static void Bekle(Func<bool> kosul, int ms = 8000)
        {
            var sw = Stopwatch.StartNew();
            while (!kosul() && sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(kosul(), "timed out");
        }
    }
}
