/*
 * Shows the rows of one of MainForm's two product views as an image slideshow. MainForm.vKontrol
 * picks urunDSet or findDSet, and the form moves through the chosen view with its own
 * CurrencyManager. Load builds the trackbar, popup menu and timer, restores the tick interval from
 * Sure.txt and starts at GelenPoz. Each tick advances one row and calls ResimGoster, which finds
 * that row's .jpg, .bmp or .gif file and sizes it by the mode kept in button1.Text. Clicking the
 * picture switches between the running slideshow and manual stepping, and closing writes the
 * position and filter type back to MainForm.
 */
#pragma warning disable 1591

namespace UrunTanitim
{
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    
    /// <summary>
    /// pc1 is built in the constructor, but timer1, trBar and popup1 only in UrunEkleLoad, so code
    /// that uses them needs Load to have run first.
    /// </summary>
    public class UrunEkle : Form
    {
        /// <summary>
        /// Path of the image now on screen, or "" when none is shown; being static, every instance
        /// of the form shares one value. zoomItemClick opens this file.
        /// </summary>
        public static string AktifResim = "";
        /// <summary>
        /// Created in the constructor and placed in panelResim; its Image is either null or urnRsm.
        /// </summary>
        public PictureBox pc1 = null;
        
        /// <summary>
        /// The bitmap this form owns and shows; ResimGoster and Dispose dispose it before it is
        /// dropped.
        /// </summary>
        private Bitmap urnRsm;
        private System.Windows.Forms.Timer timer1;

        public TrackBar trBar;

        private ContextMenu popup1;
        private System.Windows.Forms.Label label1;
        public string MainFilt = "";
        /// <summary>
        /// When true, checkVar starts unchecked, and in findDSet mode clearing checkVar leaves that
        /// view's filter and grouping as they are.
        /// </summary>
        public bool AnaStok = false;
        /// <summary>
        /// Row the form opens at; Load assigns it to the active CurrencyManager's Position.
        /// </summary>
        public int GelenPoz = 0;
        /// <summary>
        /// Position saved when the variant filter is applied; it is restored, then reset to 0, when
        /// the filter is cleared.
        /// </summary>
        int PozMain = 0;

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.CheckBox checkVar;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Panel panelResim;
        private System.Windows.Forms.Panel panelBar;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clicks on the picture or on the empty panel around it behave the same, and a double
        /// click on either closes the form.
        /// </summary>
        public UrunEkle()
        {
            InitializeComponent();

            pc1 = new PictureBox();
            this.panelResim.Controls.Add(pc1);
            pc1.DoubleClick += new System.EventHandler(this.pc1DoubleClick);
            pc1.Click += new System.EventHandler(this.pc1Click);
            panelResim.Click += new System.EventHandler(this.panelResimClick);
            panelResim.DoubleClick += new System.EventHandler(this.panelResimDoubleClick);
            this.Closing +=  new System.ComponentModel.CancelEventHandler(this.thisClose);
        }

        /// <summary>
        /// BindingContext returns the same manager for the same view on each call, so a Position
        /// set through P() is kept between calls and is this form's own current row in urunDSet.
        /// </summary>
        public CurrencyManager P()
        {
            return (CurrencyManager)this.BindingContext[MainForm.urunDSet.Tables[0].DefaultView];
        }

        /// <summary>
        /// Same as P for findDSet; MainForm.vKontrol decides which of the two each method uses.
        /// </summary>
        public CurrencyManager Pfnd()
        {
            return (CurrencyManager)this.BindingContext[MainForm.findDSet.Tables[0].DefaultView];
        }

        /// <summary>
        /// Stops the slideshow so no tick runs while closing, hands the current row back through
        /// MainForm.GPoz, and reports the variant filter as filtType 2 when checkVar is checked, 1
        /// otherwise.
        /// </summary>
        private void thisClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            timer1.Enabled = false;
            
            if (MainForm.vKontrol == true)
                MainForm.GPoz = this.P().Position;
            else
                MainForm.GPoz = this.Pfnd().Position;
            if (this.checkVar.Checked == true)
                MainForm.filtType = 2;
            else
                MainForm.filtType = 1;
        }

        private void panelResimDoubleClick(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// With the timer running, a click stops it and shows the &lt;&lt; and &gt;&gt; buttons in
        /// place of the trackbar; otherwise it hides those buttons, shows the trackbar and restarts
        /// the timer.
        /// </summary>
        private void pc1Click(object sender, System.EventArgs e)
        {
            if (timer1.Enabled == true)
            {
                button2.Visible = true;
                button3.Visible = true;
                trBar.Visible = false;

                timer1.Enabled = false;
            }
            else
            {
                button2.Visible = false;
                button3.Visible = false;
                trBar.Visible = true;

                timer1.Enabled = true;
            }
        }

        /// <summary>
        /// Same toggle as pc1Click, for clicks on the part of the panel the picture does not cover.
        /// </summary>
        private void panelResimClick(object sender, System.EventArgs e)
        {
            if (timer1.Enabled == true)
            {
                button2.Visible = true;
                button3.Visible = true;
                trBar.Visible = false;

                timer1.Enabled = false;
            }
            else
            {
                button2.Visible = false;
                button3.Visible = false;
                trBar.Visible = true;

                timer1.Enabled = true;
            }
        }
        /// <summary>
        /// Maps trackbar steps to seconds: Value 0 gives 1000 ms and Value 9 gives 10000 ms. The
        /// timer is stopped here; after a mouse drag, trBarMouseUp starts it again.
        /// </summary>
        private void trBarValueChanged(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;

            if (trBar.Value <= 0)
                timer1.Interval = 1000;
            else
                timer1.Interval = (trBar.Value * 1000) + 1000;
        
            // Sure.txt is overwritten with the new value on every change, so the next Load
            // restores it.
            StreamWriter sw = new StreamWriter(MainForm.PathEXE() + "Sure.txt");
            sw.WriteLine(trBar.Value.ToString());
            sw.Close();
            sw = null;
        }

        /// <summary>
        /// Opening the context menu stops the slideshow; neither menu item starts it again.
        /// </summary>
        private void popup1Popup(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
        }

        private void trBarMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            timer1.Enabled = false;
        }

        /// <summary>
        /// Resumes the slideshow once the user releases the trackbar, after trBarValueChanged
        /// stopped it.
        /// </summary>
        private void trBarMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            timer1.Enabled = true;
        }

        /// <summary>
        /// Order matters here: Maximum is set before any Value is read from Sure.txt, and timer1
        /// exists before Value is assigned, because assigning Value raises trBarValueChanged, which
        /// uses timer1.
        /// </summary>
        private void UrunEkleLoad(object sender, System.EventArgs e)
        {
            // trackbar oluşturma
            this.trBar = new System.Windows.Forms.TrackBar();
            this.trBar.Parent = this.panelBar;
            this.trBar.Dock = DockStyle.Fill;
            this.trBar.ValueChanged += new System.EventHandler(this.trBarValueChanged);
            this.trBar.MouseUp +=  new System.Windows.Forms.MouseEventHandler(this.trBarMouseUp);
            this.trBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trBarMouseDown);
            
            this.trBar.BringToFront();

            // The slideshow starts running, so the manual << and >> buttons start hidden.
            button2.Visible = false;
            button3.Visible = false;

            this.trBar.Maximum = 9;
            // popup menu oluşturma
            this.popup1 = new ContextMenu();
            MenuItem zoomItem = new MenuItem();
            this.popup1.Popup += new System.EventHandler(this.popup1Popup);
            zoomItem.Text = "Zoom";
            zoomItem.Click += new System.EventHandler(this.zoomItemClick);

            MenuItem closeItem = new MenuItem();
            closeItem.Text = "Kapat";
            closeItem.Click += new System.EventHandler(this.closeItemClick);

            popup1.MenuItems.Add(zoomItem);
            popup1.MenuItems.Add(closeItem);
            // The menu is attached to the picture only, not to panelResim.
            pc1.ContextMenu = popup1;

            this.timer1 = new System.Windows.Forms.Timer();
            this.timer1.Tick += new System.EventHandler(this.timer1Tick);

            if( File.Exists( MainForm.PathEXE() + "Sure.txt") == true )
            {
                StreamReader fOku = new StreamReader(MainForm.PathEXE() + "Sure.txt");
                string fOkuStr = fOku.ReadLine();
                fOku.Close();
                fOku = null;

                if (fOkuStr != "" && fOkuStr != null)
                {
                    // Setting Value raises trBarValueChanged. That handler stops the timer, sets
                    // the interval to Value*1000+1000 and rewrites Sure.txt.
                    trBar.Value = Convert.ToInt32(fOkuStr);

                    // A stored 0 leaves Value unchanged and raises no handler, so the interval
                    // is set here as the handler sets it: a stored 3 gives 4000 ms.
                    // A non-numeric first line in Sure.txt makes Convert throw above, before
                    // this point. A value outside 0..9 makes the Value setter throw.
                    this.timer1.Interval = (trBar.Value * 1000) + 1000;
                }
            }
            else
            {
                // Setting Value to 2 next raises trBarValueChanged, which sets the interval to
                // 3000 ms and creates Sure.txt holding 2.
                this.timer1.Interval = 2000;
                this.trBar.Value = 2;
            }

            this.timer1.Enabled = true;
            
            this.panelResim.AutoScroll = true;

            if (MainForm.Platform() == true)
            {
                this.WindowState = FormWindowState.Maximized;
                this.MinimizeBox = false;
                this.MaximizeBox = true;
            }
            else
            {
                this.MinimizeBox = false;
                this.MaximizeBox = true;
            }

            // Compares the full OSVersion text, so only that exact version string maximizes here.
            if ("Microsoft Windows CE 5.0.0" == Environment.OSVersion.ToString())
            {
            	this.WindowState = FormWindowState.Maximized;
            }
            // ilk resmin gösterilmesi
                                    
            if (MainForm.vKontrol == true)
            {
                // CurrencyManager clamps Position to the rows in the view, so a GelenPoz past the
                // end lands on the last row.
                this.P().Position = GelenPoz;
                label1.Text = MainForm.urunDSet.Tables[0].DefaultView[this.P().Position]["STOK_ADI"].ToString();
            }
            else
            {
                this.Pfnd().Position = GelenPoz;
                label1.Text = MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["STOK_ADI"].ToString();
            }

            // Assigning Checked in code raises CheckedChanged, not Click, so checkVarClick does
            // not run here; the box only reflects AnaStok.
            this.checkVar.Click += new System.EventHandler(this.checkVarClick);
            checkVar.Checked = !AnaStok;

            this.ResimGoster( "" );
        }

        /// <summary>
        /// Runs after CheckBox has toggled Checked, so Checked holds the new state. Checking saves
        /// the row in PozMain, reloads, filters to rows sharing the current ANA_STOKKKODU and
        /// starts at the first; clearing removes the filter, regroups and returns to PozMain. The
        /// form stays disabled throughout, and the timer restarts only if no exception occurs.
        /// </summary>
        private void checkVarClick(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;
            this.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (checkVar.Checked == true)
                {
                    if (MainForm.vKontrol == true)
                    {
                        if (MainForm.urunDSet.Tables[0].Rows.Count > 0)
                        {
                            PozMain = this.P().Position;
                            // The code is read from the current row before XMLOku runs, so the
                            // filter matches the row the user was looking at.
                            string xFil = MainForm.urunDSet.Tables[0].DefaultView[this.P().Position]["ANA_STOKKKODU"].ToString();
                            MainForm.XMLOku();
                            // The code value is placed inside single quotes in the filter
                            // expression; a quote inside xFil is doubled to stay part of the value.
                            MainForm.urunDSet.Tables[0].DefaultView.RowFilter = "ANA_STOKKKODU ='" + xFil.Replace("'", "''") + "'";
                            // Position 0 is the first variant in the filtered view.
                            this.P().Position = 0;
                            label1.Text = MainForm.urunDSet.Tables[0].DefaultView[this.P().Position]["STOK_ADI"].ToString();
                        }
                    }
                    else
                    {
                        if (MainForm.findDSet.Tables[0].Rows.Count > 0)
                        {
                            PozMain = this.Pfnd().Position;
                            string xFil = MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["ANA_STOKKKODU"].ToString();
                            MainForm.findDSet.Tables[0].Rows.Clear();
                            MainForm.RecurseDirectory(MainForm.MainPath + "*.xml");
                            MainForm.findDSet.Tables[0].DefaultView.RowFilter = "ANA_STOKKKODU ='" + xFil.Replace("'", "''") + "'";
                            this.Pfnd().Position = 0;
                            label1.Text = MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["STOK_ADI"].ToString();
                        }

                    }
                }
                else
                {
                    if (MainForm.vKontrol == true)
                    {
                        // The filter is cleared before XMLOku and GroupBy, and PozMain is applied
                        // only after them, so the saved position is read against the restored
                        // view.
                        MainForm.urunDSet.Tables[0].DefaultView.RowFilter = "";
                        MainForm.XMLOku();
                        MainForm.GroupBy("ANA_STOKKKODU");
                        this.P().Position = PozMain;
                        label1.Text = MainForm.urunDSet.Tables[0].DefaultView[this.P().Position]["STOK_ADI"].ToString();
                        PozMain = 0;
                    }
                    else
                    {
                        // With AnaStok true, findDSet keeps its current filter and grouping; only
                        // the saved position is restored.
                        if (AnaStok == false)
                        {
                            MainForm.findDSet.Tables[0].DefaultView.RowFilter = "";
                            MainForm.GroupBy("ANA_STOKKKODU");
                        }
                        this.Pfnd().Position = PozMain;
                        label1.Text = MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["STOK_ADI"].ToString();
                        PozMain = 0;
                    }
                }

                // The picture is refreshed for the new current row before the slideshow resumes.
                this.ResimGoster("");
                timer1.Enabled = true;
            }
            finally
            {
                this.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Advances one row per tick and stops at the last row instead of wrapping. With 5 rows, a
        /// tick at Position 4 sets sonSatir and leaves the timer off, while a tick at 3 moves to 4
        /// and re-enables it. The timer is off during the step, so each interval counts from the
        /// end of the previous step.
        /// </summary>
        private void timer1Tick(object sender, System.EventArgs e)
        {
            bool sonSatir = false;
            this.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                timer1.Enabled = false;

                if (MainForm.vKontrol == true)
                {
                    if (this.P().Position >= this.P().Count - 1)
                    {
                        sonSatir = true;
                    }
                    else
                    {
                        this.P().Position = this.P().Position + 1;
                        label1.Text = MainForm.urunDSet.Tables[0].DefaultView[this.P().Position]["STOK_ADI"].ToString();
                    }
                }
                else
                {
                    if (this.Pfnd().Position >= this.Pfnd().Count - 1)
                    {
                        sonSatir = true;
                    }
                    else
                    {
                        this.Pfnd().Position = this.Pfnd().Position + 1;
                        label1.Text = MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["STOK_ADI"].ToString();
                    }
                }

                // Also runs on the last row, where it reloads the same image.
                this.ResimGoster( "" );

                if (sonSatir == true)
                    timer1.Enabled = false;
                else
                    timer1.Enabled = true;

                // Lets pending messages, such as painting the new image, run before the form is
                // enabled again.
                Application.DoEvents();
            }
            finally
            {
                this.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Passes the shown image file to Process.Start as FileName; nothing happens when no image
        /// is shown or the file no longer exists.
        /// </summary>
        private void zoomItemClick(object sender, System.EventArgs e)
        {
            if (AktifResim != "")
            {
                if (File.Exists(AktifResim) == true)
                {
                    ProcessStartInfo info;

                    info = new ProcessStartInfo();
                    info.FileName = AktifResim;
                    Process.Start(info);
                }
            }
        }

        private void closeItemClick(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// urunDSet rows give Pth + STOKKODU, and findDSet rows give MainPath, then each non-empty
        /// GRUBU, ARA_GRUBU and ALT_GRUBU followed by the first character of MainForm.sf, then
        /// STOKKODU. Example: GRUBU "A", empty ARA_GRUBU, ALT_GRUBU "B", STOKKODU "123" give
        /// MainPath + "A" + s + "B" + s + "123", s being that character. .jpg, .bmp and .gif are
        /// tried in order and the first existing file wins; "" means none. Pth is ignored for
        /// findDSet.
        /// </summary>
        public string ResimUzantiTespit(string Pth)
        {
            string stokKodu = "";
            string tam = "";

            if (MainForm.vKontrol == true)
            {
                if (this.P().Count > 0)
                    stokKodu = MainForm.urunDSet.Tables[0].DefaultView[this.P().Position]["STOKKODU"].ToString();
            }
            else
            {
                if (this.Pfnd().Count > 0)
                    stokKodu = MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["STOKKODU"].ToString();
            }

            if (stokKodu != "")
            {
                if (MainForm.vKontrol == true)
                {
                    tam = Pth + stokKodu;
                }
                else
                {
                    tam = MainForm.MainPath;
                    if (MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["GRUBU"].ToString() != "")
                        tam += MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["GRUBU"].ToString() + MainForm.sf.Substring(0, 1);

                    if (MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["ARA_GRUBU"].ToString() != "")
                        tam += MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["ARA_GRUBU"].ToString() + MainForm.sf.Substring(0, 1);

                    if (MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["ALT_GRUBU"].ToString() != "")
                        tam += MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["ALT_GRUBU"].ToString() + MainForm.sf.Substring(0, 1);

                    tam += stokKodu;
                }
            }

            // With no rows or an empty STOKKODU, tam stays empty and only the bare extensions are
            // tested.
            if (File.Exists(tam + ".jpg") == true)
            {
                return tam + ".jpg";
            }
            else if (File.Exists(tam + ".bmp") == true)
            {
                return tam + ".bmp";
            }
            else if (File.Exists(tam + ".gif") == true)
            {
                return tam + ".gif";
            }
            else
                return "";
        }


        /// <summary>
        /// Shows resim, or the current row's image from ResimUzantiTespit with MainForm.AktifPath
        /// when resim is "". Returns true only if a file was found and loaded. On any miss, the
        /// picture, urnRsm and AktifResim are cleared together.
        /// </summary>
        public bool ResimGoster(string resim)
        {
            bool donen = false;

            
            // This check uses the count of the list being shown: urunDSet's or findDSet's view.
            if ((MainForm.vKontrol == true ? this.P().Count : this.Pfnd().Count) > 0)
            {
                string tam = "";

                if (resim == "")
                    tam = this.ResimUzantiTespit( MainForm.AktifPath );
                else
                    tam = resim;

                if (File.Exists(tam) == true)
                {
                    pc1.SizeMode = PictureBoxSizeMode.Normal;
                    AktifResim = tam;

                    // The previous bitmap is disposed before it is replaced. A copy of the
                    // file's bitmap is shown and the file's own is disposed at once, which
                    // closes the file; Mono's PictureBox draws the copy in every mode, but a
                    // .jpg or .bmp file's own 24-bit bitmap in some modes only.
                    if (urnRsm != null)
                        urnRsm.Dispose();

                    using (Bitmap dosya = new Bitmap(tam))
                        urnRsm = new Bitmap(dosya);
                    pc1.Image = urnRsm;

                    donen = true;

                    // button1.Text records the mode chosen in Button1Click ("-" stretch, "--" fit,
                    // "|" actual size), so each new image is shown in that same mode.
                    if (button1.Text == "-")
                    {
                        pc1.SizeMode = PictureBoxSizeMode.StretchImage;
                        this.pc1.Dock = DockStyle.Fill;
                    }
                    else if (button1.Text == "--")
                    {
                        // Docking to Fill first makes pc1's Width and Height equal the available
                        // area when zoomImage reads them. Only then is the picture undocked and
                        // given the computed size at the top-left corner.
                        this.pc1.Dock = DockStyle.Fill;
                        int wdt = zoomImage(urnRsm.Width, urnRsm.Height, 1, pc1.Width, pc1.Height);
                        int hgt = zoomImage(urnRsm.Width, urnRsm.Height, 2, pc1.Width, pc1.Height);

                        this.pc1.Dock = DockStyle.None;
                        pc1.SizeMode = PictureBoxSizeMode.AutoSize;
                        button1.Text = "--";
                        this.pc1.Top = 0;
                        this.pc1.Left = 0;

                        this.pc1.Width = wdt;
                        this.pc1.Height = hgt;
                    }
                    else
                    {
                        pc1.SizeMode = PictureBoxSizeMode.Normal;
                        this.pc1.Dock = DockStyle.None;
                        pc1.Size = pc1.Image.Size;
                    }
                }else
                {
                    donen = false;
                    pc1.Image = null;
                    if (urnRsm != null)
                        urnRsm.Dispose();
                    urnRsm = null;
                    AktifResim = "";
                }
            }
            else
            {
                pc1.Image = null;
                donen = false;
                if (urnRsm != null)
                    urnRsm.Dispose();
                urnRsm = null;
                AktifResim = "";
            }

            return donen;
        }

        public void pc1DoubleClick(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Cycles the mode on each click: fit (AutoSize, "--") to stretch ("-"), stretch to actual
        /// size ("|"), actual size back to fit. Nothing happens while no image is shown. The fit
        /// step reads urnRsm, which is the bitmap in pc1.Image whenever that is not null.
        /// </summary>
        void Button1Click(object sender, System.EventArgs e)
        {
            if (pc1.Image != null)
            {
                if (pc1.SizeMode == PictureBoxSizeMode.AutoSize)
                {
                    pc1.SizeMode = PictureBoxSizeMode.StretchImage;
                    this.pc1.Dock = DockStyle.Fill;
                    button1.Text = "-";
                }
                else if (pc1.SizeMode == PictureBoxSizeMode.StretchImage)
                {
                    pc1.SizeMode = PictureBoxSizeMode.Normal;

                    button1.Text = "|";
                    this.pc1.Dock = DockStyle.None;
                    pc1.Size = pc1.Image.Size;

                }
                else if (pc1.SizeMode == PictureBoxSizeMode.Normal)
                {
                    this.pc1.Dock = DockStyle.Fill;
                    int wdt = zoomImage(urnRsm.Width, urnRsm.Height, 1, pc1.Width, pc1.Height);
                    int hgt = zoomImage(urnRsm.Width, urnRsm.Height, 2, pc1.Width, pc1.Height);

                    this.pc1.Dock = DockStyle.None;

                    pc1.SizeMode = PictureBoxSizeMode.AutoSize;
                    button1.Text = "--";
                    this.pc1.Top = 0;
                    this.pc1.Left = 0;

                    this.pc1.Width = wdt;
                    this.pc1.Height = hgt;
                }
            }
        }

        /// <summary>
        /// Returns the floored width (kenar == 1) or height (any other kenar) for showing a rsmG x rsmY
        /// image inside a pcW x pcH area. The aspect ratio is kept whenever one dimension has to be
        /// scaled. Non-positive inputs are treated as 1, and the result is never below 1. Example:
        /// 800x600 into 400x300 gives 800/(600/300) = 400 wide and 300 high.
        /// </summary>
        public static int zoomImage(int rsmG, int rsmY, int kenar, int pcW, int pcH)
        {
            double a = rsmG;
            double b = rsmY;
            int c = pcW;
            int d = pcH;

            double c1 = c;
            double d1 = d;

            if (a <= 0)
                a = 1;
            if (b <= 0)
                b = 1;
            if (c1 <= 0)
                c1 = 1;
            if (d1 <= 0)
                d1 = 1;

            // The cases compare the image size in a and b with the unclamped pcW and pcH in c and
            // d; each case sets c1 and d1 to the target size.
            if (a == c && b == d)
            {
                c1 = c;
                d1 = d;
            }
            else if (a == c && b > d)
            {
                c1 = a / (b / d);
                d1 = d;
            }
            else if (a == c && b < d)
            {
                // Same width and not as tall as the area: the image keeps its own height and the
                // area's width.
                c1 = c;
                d1 = b;
            }
            else if (a > c && b == d)
            {
                c1 = c;
                d1 = b / (a / c);
            }
            else if (a > c && b > d)
            {
                // Both sides too big: the side that overflows by the larger ratio is fitted, and
                // the other is scaled by the same factor. 1000x500 into 400x400: 2.5 > 1.25, so
                // 400 wide and 500/2.5 = 200 high.
                if ((a / c) > (b / d))
                {
                    c1 = c;
                    d1 = b / (a / c);
                }
                else
                {
                    c1 = a / (b / d);
                    d1 = d;
                }
            }
            else if (a > c && b < d)
            {
                // Only the width is too big: 900x200 into 300x400 gives 300 wide and 200/3 =
                // 66.67, floored to 66, high.
                c1 = c;
                d1 = b / (a / c);
            }
            else if (a < c && b == d)
            {
                // Narrower than the area at equal height: the image keeps its own size.
                c1 = a;
                d1 = d;
            }
            else if (a < c && b > d)
            {
                c1 = (a / (b / d));
                d1 = d;
            }
            else if (a < c && b < d)
            {
                // Both sides smaller: the image grows by the smaller of the two ratios so that it
                // still fits. 300x200 into 400x400: 1.33 < 2, so 400 wide and 200*1.33 = 266.67,
                // floored to 266, high.
                if ((c / a) < (d / b))
                {
                    c1 = c;
                    d1 = (b * (c / a));
                }
                else
                {
                    c1 = (a * (d / b));
                    d1 = d;
                }
            }
        
            // With pcH 0 and a taller image, b / d is infinite and c1 becomes 0, which is raised
            // to 1 here.
            if (c1 <= 0)
                c1 = 1;
            if (d1 <= 0)
                d1 = 1;

            if (kenar == 1)
                return Convert.ToInt32(Math.Floor(c1));

            else
                return Convert.ToInt32(Math.Floor(d1));
        }

        /// <summary>
        /// Steps back one row and leaves the slideshow stopped. CurrencyManager clamps Position, so
        /// at the first row it stays at 0 and the same image is shown again.
        /// </summary>
        void Button2Click(object sender, System.EventArgs e)
        {
            this.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                timer1.Enabled = false;

                if (MainForm.vKontrol == true)
                {
                    this.P().Position--;
                
                    label1.Text = MainForm.urunDSet.Tables[0].DefaultView[this.P().Position]["STOK_ADI"].ToString();
                }
                else
                {
                    this.Pfnd().Position--;

                    label1.Text = MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["STOK_ADI"].ToString();
                }

                this.ResimGoster("");
            }
            finally
            {
                this.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Steps forward one row with the slideshow stopped; at the last row the clamped Position
        /// does not move.
        /// </summary>
        void Button3Click(object sender, System.EventArgs e)
        {
            this.Enabled = false;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                timer1.Enabled = false;

                if (MainForm.vKontrol == true)
                {
                    this.P().Position++;
                    label1.Text = MainForm.urunDSet.Tables[0].DefaultView[this.P().Position]["STOK_ADI"].ToString();
                }
                else
                {
                    this.Pfnd().Position++;
                    label1.Text = MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["STOK_ADI"].ToString();
                }

                this.ResimGoster("");
            }
            finally
            {
                this.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns to the first row and restarts the slideshow from there, whichever mode the form
        /// was in.
        /// </summary>
        void Button4Click(object sender, System.EventArgs e)
        {
            timer1.Enabled = false;

            if (MainForm.vKontrol == true)
            {
                this.P().Position = 0;
                label1.Text = MainForm.urunDSet.Tables[0].DefaultView[this.P().Position]["STOK_ADI"].ToString();
                this.ResimGoster("");
            }
            else
            {
                this.Pfnd().Position = 0;
                label1.Text = MainForm.findDSet.Tables[0].DefaultView[this.Pfnd().Position]["STOK_ADI"].ToString();
                this.ResimGoster("");
            }

            timer1.Enabled = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                {
                    components.Dispose();
                }
                // urnRsm is the copy made in ResimGoster and is not held by components, so it is
                // disposed here.
                if (urnRsm != null)
                    urnRsm.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelResim = new System.Windows.Forms.Panel();
            this.panelBar = new System.Windows.Forms.Panel();
            this.button3 = new System.Windows.Forms.Button();
            this.checkVar = new System.Windows.Forms.CheckBox();
            this.button4 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelBar.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelResim
            // 
            this.panelResim.AutoScroll = true;
            this.panelResim.BackColor = System.Drawing.SystemColors.ControlText;
            this.panelResim.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelResim.Location = new System.Drawing.Point(0, 0);
            this.panelResim.Name = "panelResim";
            this.panelResim.Size = new System.Drawing.Size(234, 240);
            this.panelResim.TabIndex = 0;
            // 
            // panelBar
            // 
            this.panelBar.Controls.Add(this.button3);
            this.panelBar.Controls.Add(this.checkVar);
            this.panelBar.Controls.Add(this.button4);
            this.panelBar.Controls.Add(this.button2);
            this.panelBar.Controls.Add(this.button1);
            this.panelBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBar.Location = new System.Drawing.Point(0, 257);
            this.panelBar.Name = "panelBar";
            this.panelBar.Size = new System.Drawing.Size(234, 24);
            this.panelBar.TabIndex = 1;
            // 
            // button3
            // 
            this.button3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3.Location = new System.Drawing.Point(46, 0);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(44, 24);
            this.button3.TabIndex = 4;
            this.button3.Text = ">>";
            this.button3.Click += new System.EventHandler(this.Button3Click);
            // 
            // checkVar
            // 
            this.checkVar.Dock = System.Windows.Forms.DockStyle.Right;
            this.checkVar.Location = new System.Drawing.Point(90, 0);
            this.checkVar.Name = "checkVar";
            this.checkVar.Size = new System.Drawing.Size(84, 24);
            this.checkVar.TabIndex = 2;
            this.checkVar.Text = "Varyantlar";
            // 
            // button4
            // 
            this.button4.Dock = System.Windows.Forms.DockStyle.Right;
            this.button4.Location = new System.Drawing.Point(174, 0);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(30, 24);
            this.button4.TabIndex = 5;
            this.button4.Text = "|>";
            this.button4.Click += new System.EventHandler(this.Button4Click);
            // 
            // button2
            // 
            this.button2.Dock = System.Windows.Forms.DockStyle.Left;
            this.button2.Location = new System.Drawing.Point(0, 0);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(46, 24);
            this.button2.TabIndex = 3;
            this.button2.Text = "<<";
            this.button2.Click += new System.EventHandler(this.Button2Click);
            // 
            // button1
            // 
            this.button1.Dock = System.Windows.Forms.DockStyle.Right;
            this.button1.Location = new System.Drawing.Point(204, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(30, 24);
            this.button1.TabIndex = 0;
            this.button1.Text = "--";
            this.button1.Click += new System.EventHandler(this.Button1Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 240);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(234, 17);
            this.panel1.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(299, 16);
            this.label1.TabIndex = 0;
            // 
            // UrunEkle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(234, 281);
            this.Controls.Add(this.panelResim);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Location = new System.Drawing.Point(200, 200);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UrunEkle";
            this.Text = "UrunEkle";
            this.Load += new System.EventHandler(this.UrunEkleLoad);
            this.panelBar.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
