/*
 * Runs a product catalogue browser with three tabs: a folder list of product categories, a grid of
 * the products read from a folder's Data.xml, and a picture view of the current product's image.
 * ListeyiDuzenle lists a folder under the Data root and loads its Data.xml into urunTablo, while
 * RecurseDirectory gathers every .xml file under that root into findTable for the all-products
 * search. mSource binds the grid to one of the two tables and sets the static vKontrol flag. The
 * navigation, filter, grouping and picture methods read that flag to pick their table and
 * CurrencyManager. Grouping by ANA_STOKKKODU deletes rows, so undoing it reloads them from the XML
 * files.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace UrunTanitim
{
	/// <summary>
	/// Most state is static so that the static helpers (XMLOku(), GroupBy, RecurseDirectory,
	/// OncekiPath) can reach it without an instance.
	/// </summary>
	public class MainForm : System.Windows.Forms.Form
	{
		public static string ProgramAd="SELNETEC Ürün Tanıtım";
		public static string VersionNo = "s1.02.02.07";
		/// <summary>
		/// Icons for listView1, filled in MainFormLoad with the folder icon at index 0 and the file
		/// icon at index 1; their size is set there by platform.
		/// </summary>
		private System.Windows.Forms.ImageList rsList = new System.Windows.Forms.ImageList();

		public System.Windows.Forms.PictureBox pc1;
		
		/// <summary>
		/// Path of the Data.xml that either XMLOku last looked for; it is set even when that file
		/// does not exist.
		/// </summary>
		public static string XMLDosya="";
		
		/// <summary>
		/// Folder currently listed in listView1. It always ends in the separator because
		/// ListeyiDuzenle adds one, so picture and Data.xml paths are built by appending a name to
		/// it.
		/// </summary>
		public static string AktifPath;
		/// <summary>
		/// Data root returned by APath. Button8Click stops going up at this folder, and the
		/// all-products search starts here.
		/// </summary>
		public static string MainPath;
		

		/// <summary>
		/// Products of the current folder, read from its Data.xml, shown while vKontrol is true.
		/// </summary>
		public static DataTable urunTablo;
		public static DataSet urunDSet;
		public DataGrid mgrids;
		public static string sf=System.IO.Path.DirectorySeparatorChar.ToString();
		// Length of the URI prefix cut from CodeBase: "file:\" on Windows, "file:" on Unix so the root "/" stays.
		public static int UriKes=(sf=="\\" ? 6 : 5);
		/// <summary>
		/// Set to 0 after a folder load or after ungrouping, and to 1 after GroupBy runs in
		/// checkVrClick; Button9Click sets checkVr back from it.
		/// </summary>
		public static int filtType=0;

		/// <summary>
		/// Full path of the picture now shown, or empty when none is shown; pc1DoubleClick opens
		/// this file.
		/// </summary>
		public static string AktifResim="";

		/// <summary>
		/// Products of every .xml file under MainPath, filled by RecurseDirectory and shown while
		/// vKontrol is false. It has the same 22 columns as urunTablo, so GroupBy and
		/// ResimUzantiTespit can read either table.
		/// </summary>
		public static DataTable findTable;
		public static DataSet findDSet;

		/// <summary>
		/// True while the grid shows urunTablo, false while it shows findTable; only mSource
		/// assigns it.
		/// </summary>
		public static bool vKontrol = true;

		private System.Windows.Forms.Button button3;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button9;
		private System.Windows.Forms.CheckBox checkVr;
		private System.Windows.Forms.CheckBox checkBox1;

		/// <summary>
		/// Row position applied to the shown list after the UrunEkle dialog closes.
		/// </summary>
		public static int GPoz=0;

		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Button button1;

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel6;

		/// <summary>
		/// Bitmap currently shown in pc1; this form owns it and disposes it before it is replaced
		/// or cleared.
		/// </summary>
		private System.Drawing.Bitmap urnRsm;
		private System.Windows.Forms.Button button8;

		private System.Windows.Forms.Panel panelResim;
		private System.Windows.Forms.Button button4;
		private System.Windows.Forms.Button button5;
		private System.Windows.Forms.Button button7;
		private System.Windows.Forms.Button button6;
		private System.Windows.Forms.Panel panel5;
		
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.Panel panel4;
		
		private System.Windows.Forms.ListView listView1;
		
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Panel panel2;

	
		public static void Main(string[] args)
		{	//Sayfayı Çalıştırıyoruz..				
			Application.Run(new MainForm());
		}
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Sayfanin Submitleri>>
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			// The grid is built here in code and filled into panel4 on the product list tab.
			this.mgrids=new DataGrid();
			this.mgrids.Parent=this.panel4;
			this.mgrids.Dock=DockStyle.Fill;
			// The grid's handle is created now, before its tab is shown, so that moving the
			// list position does not throw on Mono.
			IntPtr gridHandle=this.mgrids.Handle;
			this.pc1=new PictureBox();
			this.panelResim.Controls.Add(this.pc1);

			// These controls are wired here, while the buttons are wired in InitializeComponent.
			this.textBox1.KeyPress+=new KeyPressEventHandler(this.textBox1KeyPress);
			this.mgrids.DoubleClick+=new System.EventHandler(this.mgridDoubleClick);
			this.mgrids.CurrentCellChanged+=new System.EventHandler(this.mgridCurChange);
			this.pc1.DoubleClick+=new System.EventHandler(this.pc1DoubleClick);
			this.tabPage3.DoubleClick+=new System.EventHandler(this.tabPage3DoubleClick);
			this.panelResim.DoubleClick+=new System.EventHandler(this.panelResimDoubleClick);
			this.tabControl1.SelectedIndexChanged+=new System.EventHandler(this.tbControlSelectChange);            
			this.checkVr.Click+=new System.EventHandler(this.checkVrClick);
			this.checkBox1.Click+=new System.EventHandler(this.checkBox1Click);
		}
		
		/// <summary>
		/// Adds one name to listView1 with the folder or file icon and returns the new item.
		/// Picture extensions are removed from the shown text, so a product picture appears by its
		/// bare name; ListView1ItemActivate adds an extension back to find the file.
		/// </summary>
		public ListViewItem ListeOgesiEkle(string Ad, bool Dizin)
		{
			listView1.BeginUpdate();

			ListViewItem li = new ListViewItem(Ad);//Listeye ekliyor.
			if (Dizin==false)
			{
				// Files take the file icon at index 1, folders the folder icon at index 0, the
				// order MainFormLoad loads them in. With only one icon loaded, a file item still
				// asks for index 1, which has no image.
				if (rsList.Images.Count >=1 )
				{
					li.ImageIndex = 1;
				}
				else li.ImageIndex = -1;
			}
			else
			{
				if (rsList.Images.Count >=1 )
				{
					li.ImageIndex = 0;
				}
				else
				{
					li.ImageIndex=-1;
				}
			}
			this.listView1.LargeImageList = rsList;
			
			// Replace removes every occurrence, not only a trailing one: "a.jpg" is shown as "a".
			li.Text=li.Text.Replace(".jpg","");
			li.Text=li.Text.Replace(".bmp","");
			li.Text=li.Text.Replace(".gif","");
			listView1.Items.Add(li);
			listView1.EndUpdate();
			return li;
		}
		/// <summary>
		/// Sets up the icons, the saved settings, the platform layout and both tables, then lists
		/// the Data root. The form is disabled inside try/finally, so it comes back enabled even if
		/// loading throws.
		/// </summary>
		private void MainFormLoad(object sender, System.EventArgs e)
		{						
			this.Text=ProgramAd+" " +VersionNo;

			Bitmap bm;
			// The folder icon goes in at index 0 and the file icon at index 1; ListeOgesiEkle
			// relies on that order.
			if (File.Exists(PathEXE()+"GDir.bmp"))
			{
				bm = new Bitmap(PathEXE()+"GDir.bmp");				
				rsList.Images.Add(bm);//Rsim Ekliyor..
				bm=null;
			}
			if (File.Exists(PathEXE()+"GFile.bmp"))
			{
				bm = new Bitmap(PathEXE()+"GFile.bmp");				
				rsList.Images.Add(bm);//Rsim Ekliyor..
				bm=null;
			}
			// Restores the Ana Stoklar box from the first line of AnaStok.txt, which checkVrClick
			// writes: "1" checks it, and any other non-empty line unchecks it. Setting Checked
			// does not group the rows; XMLOku does that when the first folder is loaded.
			if (File.Exists(PathEXE()+"AnaStok.txt"))
			{
				StreamReader fOku=new StreamReader(PathEXE()+"AnaStok.txt");
				string sVar = fOku.ReadLine();				
				fOku.Close();fOku=null;
				if (sVar!="")
				{
					this.checkVr.Checked=(sVar=="1");
				}

			}
			
			// Sure.txt is written with "2" only when it is missing; this form does not read it
			// back.
			if (!File.Exists(PathEXE()+"Sure.txt"))
			{
				StreamWriter file = new StreamWriter(PathEXE()+"Sure.txt");
				file.WriteLine("2");
				file.Close();file=null;
			}

			Cursor.Current=Cursors.WaitCursor;						
			this.Enabled=false;
			try
			{
				// On Windows CE 5.0 the form is maximized; on any other system an empty MainMenu
				// is attached instead.
				if ("Microsoft Windows CE 5.0.0" == Environment.OSVersion.ToString())
				{
					this.WindowState=System.Windows.Forms.FormWindowState.Maximized;//Boyut
				}
				else
				{
					//Main Menu
					MainMenu mm = new MainMenu();
					this.Menu=mm;
				}
				// Platform() is true on every system except Windows CE, which gets 32-pixel icons
				// and a maximized form; Windows CE gets 24-pixel icons.
				if (Platform()==true)
				{
					rsList.ImageSize = new System.Drawing.Size(32, 32);
					this.WindowState=System.Windows.Forms.FormWindowState.Maximized;
					this.MinimizeBox=true;
				}
				else 
				{
					rsList.ImageSize = new System.Drawing.Size(24,24);
					this.MinimizeBox=false;
				}															
				listView1.Dock=DockStyle.Fill;			
				if (!Directory.Exists(APath()))
				{
					if (Platform()==true) Directory.CreateDirectory(APath().Substring(6)); else Directory.CreateDirectory(APath());
				}
				MainPath=APath();
				listView1.ItemActivate += new System.EventHandler(this.ListView1ItemActivate);

				// All columns hold untyped strings. ReadXml fills them from Data.xml elements with
				// the same names, and DataGridDizayn, GroupBy and ResimUzantiTespit look them up
				// by name.
				urunTablo =new DataTable();				
				urunTablo.Columns.Add("STOK_ADI");
				urunTablo.Columns.Add("STOKKODU");
				urunTablo.Columns.Add("OZEL_KODU1");
				urunTablo.Columns.Add("OZEL_KODU2");
				urunTablo.Columns.Add("OZEL_KODU3");
				urunTablo.Columns.Add("BIRIMI");
				urunTablo.Columns.Add("KDV_ORANI");
				urunTablo.Columns.Add("URETICI_FIRMA");
				urunTablo.Columns.Add("ACIKLAMA1");
				urunTablo.Columns.Add("ACIKLAMA2");
				urunTablo.Columns.Add("ACIKLAMA3");
				urunTablo.Columns.Add("KSF1");
				urunTablo.Columns.Add("KSF2");
				urunTablo.Columns.Add("KSF3");
				urunTablo.Columns.Add("KSF4");			
				urunTablo.Columns.Add("RENK");
				urunTablo.Columns.Add("BEDEN");
				urunTablo.Columns.Add("MARKASI");
				urunTablo.Columns.Add("GRUBU");
				urunTablo.Columns.Add("ARA_GRUBU");
				urunTablo.Columns.Add("ALT_GRUBU");				
				urunTablo.Columns.Add("ANA_STOKKKODU");				
				urunDSet = new DataSet();				
				urunDSet.Tables.Add(urunTablo);
			
				// mSource(false) sets vKontrol to true before the first folder load, so that load
				// and any grouping it starts touch only urunTablo. findTable is built afterwards
				// and is first needed when the all-products list is chosen.
				mSource(false);
				ListeyiDuzenle(APath());								
				DataGridDizayn();			
			
				findTable =new DataTable();
				findTable.Columns.Add("STOK_ADI");
				findTable.Columns.Add("STOKKODU");
				findTable.Columns.Add("OZEL_KODU1");
				findTable.Columns.Add("OZEL_KODU2");
				findTable.Columns.Add("OZEL_KODU3");
				findTable.Columns.Add("BIRIMI");
				findTable.Columns.Add("KDV_ORANI");
				findTable.Columns.Add("URETICI_FIRMA");
				findTable.Columns.Add("ACIKLAMA1");
				findTable.Columns.Add("ACIKLAMA2");
				findTable.Columns.Add("ACIKLAMA3");
				findTable.Columns.Add("KSF1");
				findTable.Columns.Add("KSF2");
				findTable.Columns.Add("KSF3");
				findTable.Columns.Add("KSF4");			
				findTable.Columns.Add("RENK");
				findTable.Columns.Add("BEDEN");
				findTable.Columns.Add("MARKASI");
				findTable.Columns.Add("GRUBU");
				findTable.Columns.Add("ARA_GRUBU");
				findTable.Columns.Add("ALT_GRUBU");				
				findTable.Columns.Add("ANA_STOKKKODU");				
				findDSet = new DataSet();				
				findDSet.Tables.Add(findTable);				

			}
			finally
			{
				this.Enabled=true;
				Cursor.Current=Cursors.Default;
			}
			// Sets panel8's visibility for the tab selected at start.
			this.tbControlSelectChange(null,null);
		}

		/// <summary>
		/// Keeps the first row for each value of the column AlanAdi and deletes the later rows with
		/// that value. It works on urunTablo or findTable, whichever vKontrol selects. Example:
		/// codes X, Y, X, X leave rows 0 and 1. The deleted rows are gone from the table, so
		/// showing them again needs a reload from XML.
		/// </summary>
		public static void GroupBy(string AlanAdi)
		{	
			int i,y;		
			bool Basla=true;
			if (vKontrol==true)
			{
				while (Basla)
				{
					Basla=false;
					for (i=0;i<urunDSet.Tables[0].Rows.Count && !Basla;i++)
					{
						for(y=0;y<urunDSet.Tables[0].Rows.Count;y++)
						{
							if (y!=i)
							{
								// Values are compared as strings, so empty values count as equal
								// too, and every row with an empty code collapses into the first
								// such row.
								if (urunDSet.Tables[0].Rows[i][AlanAdi].ToString()==urunDSet.Tables[0].Rows[y][AlanAdi].ToString())
								{
									// A removal shifts the indexes, so both loops stop and the
									// scan starts again from the top. No earlier duplicate can
									// match row i, so the row removed is always the later one.
									urunDSet.Tables[0].Rows.RemoveAt(y);
									Basla=true;
									break;
								}	
							}
						}
					}
				}
			}
			else
			{								
				while (Basla)
				{
					Basla=false;
					for (i=0;i<findDSet.Tables[0].Rows.Count && !Basla;i++)
					{
						for(y=0;y<findDSet.Tables[0].Rows.Count;y++)
						{
							if (y!=i)
							{
								if (findDSet.Tables[0].Rows[i][AlanAdi].ToString()==findDSet.Tables[0].Rows[y][AlanAdi].ToString())
								{
									findDSet.Tables[0].Rows.RemoveAt(y);
									Basla=true;
									break;
								}	
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Switches the grid between the folder list and the all-products list. The files are read
		/// only when findTable's view has no rows, and the user is asked first.
		/// </summary>
		private void checkBox1Click(object sender, System.EventArgs e)
		{
			DialogResult sonuc;
			if (checkBox1.Checked==true)
			{				
				// Count is taken on the filtered view, so a filter that hides every row also leads
				// to the question.
				if (this.Pfnd().Count <= 0)
				{
					sonuc = MessageBox.Show("Ürün akrarımı yapılmamış. Aktarım yapılsın mı ? ","Ürün Listesi",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					if (sonuc==DialogResult.Yes)
					{
						// The filter and the search text are cleared, so all the freshly read rows
						// are shown.
						findDSet.Tables[0].DefaultView.RowFilter="";
						textBox1.Text="";
						RecurseDirectory(MainPath + "*.xml");		
						mSource(true);
						if (checkVr.Checked==true) GroupBy("ANA_STOKKKODU");
					}
				}
				else
				{
					mSource(true);
				}
			}
			else
			{
				mSource(false);
			}
		}


		/// <summary>
		/// The navigation panel is shown only on the product list and picture tabs, at indexes 1
		/// and 2.
		/// </summary>
		private void tbControlSelectChange(object sender, System.EventArgs e)
		{			
			if ( tabControl1.SelectedIndex ==1  || tabControl1.SelectedIndex ==2)
			{
				this.panel8.Visible=true;
			}
			else
			{				
				this.panel8.Visible=false;	
			}
		}		
		
		private void tabPage3DoubleClick(object sender, System.EventArgs e)
		{
			pc1DoubleClick(null,null);
		}

		private void panelResimDoubleClick(object sender, System.EventArgs e)
		{
			pc1DoubleClick(null,null);		
		}
		/// <summary>
		/// Opens the shown picture with the program the system associates with its file type. It
		/// does nothing when no picture is shown or the file no longer exists.
		/// </summary>
		public void pc1DoubleClick(object sender,System.EventArgs e)
		{
			ProcessStartInfo PSI;
			if (AktifResim != "")
			{
				if (File.Exists(AktifResim))
				{
					PSI = new ProcessStartInfo();					
					PSI.FileName=AktifResim;
					Process.Start(PSI);												
				}
			}
		}		
		/// <summary>
		/// Shows the current row's picture, then switches to the picture tab.
		/// </summary>
		public void mgridDoubleClick(object sender, System.EventArgs e)
		{
			if (mgrids.DataSource != null)
			{				
				ResimGoster("");
			}
			// tabPage3's TabIndex is 2, which is also its index in tabControl1, so this selects
			// the picture tab.
			tabControl1.SelectedIndex=tabPage3.TabIndex;
		}
		/// <summary>
		/// Returns false only when Environment.OSVersion.Platform reads "WinCE"; the path helpers
		/// remove the URI prefix only when it returns true.
		/// </summary>
		public static bool Platform()
		{
			bool _res=false;			
			string pform =Environment.OSVersion.Platform.ToString();			
			if (pform=="WinCE") _res= false; else _res=true;
			return _res;
		}
		
		public void mgridsClick(object sender, System.EventArgs e)
		{
			if (mgrids.DataSource != null)
			{				
				ResimGoster("");
			}
		}	
		/// <summary>
		/// Keeps the picture in step with the grid's current row.
		/// </summary>
		public void mgridCurChange(object sender, System.EventArgs e)
		{
			if (mgrids.DataSource != null)
			{
				ResimGoster("");
			}
		}

		/// <summary>
		/// Reloads urunTablo from the current folder's Data.xml and rebinds the grid to the list
		/// that was shown before the call.
		/// </summary>
		public void XMLOku(CheckBox ck)
		{			
			bool f=false;
			if (AktifPath != "")
			{
				XMLDosya = AktifPath +"Data.xml";
				// Mono's read-only DataGrid stops taking clicks for good when its list goes from
				// no rows to some rows while bound, so it is unbound until the rows are reloaded.
				mgrids.DataSource=null;
				urunDSet.Tables[0].Rows.Clear();
				// The check box state is saved and the box cleared during the read, then restored.
				// When the file is present and the box is checked, checkVrClick groups the new
				// rows.
				f=ck.Checked;
				ck.Checked=false;	
				urunDSet.Tables[0].DefaultView.RowFilter="";					
				if (File.Exists(XMLDosya))
				{
										
					urunDSet.Tables[0].ReadXml(XMLDosya);
					ck.Checked=f;
					if (checkVr.Checked==true)
					{
						checkVrClick(null,null);
					}
				}
				else ck.Checked=f;
				// Because the earlier list is rebound, changing folders while the all-products
				// list is shown keeps that list on the grid.
				mSource(vKontrol==false);
			}
		}
		/// <summary>
		/// Reloads urunTablo from the current folder's Data.xml and leaves the grid binding and the
		/// check box alone. checkVrClick uses it to bring back the rows that GroupBy removed.
		/// </summary>
		public static void XMLOku()
		{		
			
			if (AktifPath != "")
			{
				XMLDosya = AktifPath +"Data.xml";
				urunDSet.Tables[0].Rows.Clear();			
				urunDSet.Tables[0].DefaultView.RowFilter="";					
				if (File.Exists(XMLDosya))
				{
										
					urunDSet.Tables[0].ReadXml(XMLDosya);					
				}

			}
		}
		private void ListView1ItemActivate(object sender, System.EventArgs e)
		{
			this.Enabled=false;
			Cursor.Current=Cursors.WaitCursor;
			string secilen="";
			try
			{
				
				// When several items are selected, the last one is used.
				foreach (int indices in listView1.SelectedIndices)
				{					
					secilen=listView1.Items[indices].Text;
				}
				if (secilen != "")
				{					
					// A name of four characters or fewer is always opened as a folder. A longer
					// name is tried first as a folder, then as a picture, adding .bmp, .jpg and
					// .gif in that order.
					if (secilen.Length > 4)
					{
						if (Directory.Exists(AktifPath+secilen))
						{
							ListeyiDuzenle(AktifPath+secilen);
						}
						else
						{							
							bool res=false;
							string DosyaAdi=AktifPath;

							if (File.Exists(AktifPath+secilen+".bmp"))
							{
								DosyaAdi=DosyaAdi+secilen+".bmp";
								res=true;
							}
							else
							{
								if (File.Exists(AktifPath+secilen+".jpg"))
								{
									DosyaAdi=DosyaAdi+secilen+".jpg";
									res=true;
								}
								else
								{
									if (File.Exists(AktifPath+secilen+".gif"))
									{
										DosyaAdi=DosyaAdi+secilen+".gif";
										res=true;
									}
								}
							}
							if (res==true)
							{
								ResimGoster(DosyaAdi);								
								tabControl1.SelectedIndex=tabPage3.TabIndex;
							}
							else 
							{
								Cursor.Current=Cursors.Default;
								MessageBox.Show("Hata : Dosya Formatı Hatalı   : "+secilen,ProgramAd);
							}
						}						
					}
					else
					{
						ListeyiDuzenle(AktifPath+secilen);
					}
				}
			}
			catch(Exception hata)
			{
				// ListeyiDuzenle sets AktifPath before it reads the folder, so after a failure
				// AktifPath is moved back to its parent. OncekiPath returns the parent without the
				// trailing separator, so sf is added here.
				MessageBox.Show("Hata : "+hata.ToString() +secilen,ProgramAd);
				pc1.Image=null;
				label2.Text="";
				AktifPath=OncekiPath()+sf;
			}
			finally
			{
				Cursor.Current=Cursors.Default;
				this.Enabled=true;
			}
		}

		/// <summary>
		/// Lists a folder's subfolders and files, makes it the active folder, loads its Data.xml
		/// into urunTablo and shows the current row's picture.
		/// </summary>
		public void ListeyiDuzenle(string Path)
		{			
			Cursor.Current=Cursors.WaitCursor;
			this.Enabled=false;
			try
			{
				// Example: "/app/Data/A" becomes "/app/Data/A/", and a path that already ends in
				// the separator is kept as it is.
				if (Path.Substring(Path.Length-1,1) == sf.Substring(0,1))
				{
					AktifPath=Path;
				}
				else AktifPath=Path+sf.Substring(0,1);				

				// Subfolders are listed first, then files. The folder's own Data.xml is left out,
				// since its rows go to the grid instead.
				string [] Dizinler=Directory.GetDirectories(Path);			
				listView1.Items.Clear();			
				for (int i=0; i<=Dizinler.Length-1;i++)
				{			
					ListeOgesiEkle(DizinAdiGetir(Dizinler[i]),true);				
				}
				string [] Dosyalar=Directory.GetFiles(Path);	
			
				for (int i=0; i<=Dosyalar.Length-1;i++)
				{			
					if (Dosyalar[i] != "GFile.bmp" && Dosyalar[i] !="GDir.bmp" && Dosyalar[i]!= AktifPath+"Data.xml" )ListeOgesiEkle(DizinAdiGetir(Dosyalar[i]),false);				
				}								
				XMLOku(this.checkVr);
				filtType=0;			
				ResimGoster("");				
			}
			finally
			{
				Cursor.Current=Cursors.Default;
				this.Enabled=true;
			}
		}
	
		/// <summary>
		/// Returns the parent of AktifPath without a trailing separator. The search starts one
		/// character before the end, so the trailing separator is skipped: "/app/Data/A/" gives
		/// "/app/Data".
		/// </summary>
		public static string OncekiPath()
		{
			string _Res=AktifPath;
			for (int i=AktifPath.Length-2;i > 0; i--)
			{			
				if (AktifPath.Substring(i,1) == sf.Substring(0,1))
				{
					_Res=AktifPath.Substring(0,i);										
					break;
				}			
			}
			return _Res;
		}

		/// <summary>
		/// Returns the last segment of a path, without a trailing separator: "/app/Data/A/" gives
		/// "A", and "/app/Data/a.jpg" gives "a.jpg".
		/// </summary>
		public static string DizinAdiGetir(String Path)
		{			
			string str=Path;	
			string slash = sf;		
			for (int i=Path.Length-2;i > 0; i--)
			{			
				if (Path.Substring(i,1) == slash.Substring(0,1))
				{
					str=Path.Substring(i+1);
					break;
				}			
			}
			if (str.Substring(str.Length-1,1) == slash.Substring(0,1))
			{
				str=str.Substring(0,str.Length-1);
			}			
			return str;			
		}
		/// <summary>
		/// Returns the Data folder next to the executable, with a trailing separator, and creates
		/// the folder if it is missing. Example on Windows: "file:\C:\app" plus "\Data" becomes
		/// "C:\app\Data\" once the UriKes characters are removed.
		/// </summary>
		public static string APath()
		{
			string YeniPath=sf+"Data";	
			// CodeBase is a URI, so on non-CE platforms its "file:" prefix (UriKes characters) is
			// cut off the directory name to leave a plain file path.
			string Last=System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);
			Last=Last + YeniPath;
			if (!Directory.Exists(Last))
			{				
				if (Platform()==true)
				{
					DirectoryInfo Di = new DirectoryInfo(Last.Substring(UriKes));
					Di.Create();
				}
				else
				{
					DirectoryInfo Di = new DirectoryInfo(Last);
					Di.Create();
				}
			}
			Last=Last + sf;
			if (Platform()==true) return Last.Substring(UriKes); else return Last;
		}
		/// <summary>
		/// Returns the executable's directory with a trailing separator, removing the CodeBase URI
		/// prefix the same way APath does.
		/// </summary>
		public static string PathEXE()
		{			
			string Last=System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase);		
			if (Platform()==true)
			{
				if (!Directory.Exists(Last.Substring(UriKes))) 
				{
					DirectoryInfo Di = new DirectoryInfo(Last.Substring(UriKes));
					Di.Create();
				}
				Last=Last + sf;
				return Last.Substring(UriKes);
			}
			else
			{
				if (!Directory.Exists(Last))
				{	
					DirectoryInfo Di = new DirectoryInfo(Last);
					Di.Create();
				}
				Last=Last + sf;
				return Last;
			}
		}
		/// <summary>
		/// CurrencyManager of urunTablo's view. While the grid is bound to that view, its Position
		/// is the grid's current row, and its Count is the number of rows that pass the filter.
		/// </summary>
		public System.Windows.Forms.CurrencyManager P()
		{
			return (System.Windows.Forms.CurrencyManager)
				this.BindingContext[urunDSet.Tables[0].DefaultView];
		}
		public System.Windows.Forms.CurrencyManager Pfnd()
		{
			return (System.Windows.Forms.CurrencyManager)
				this.BindingContext[findDSet.Tables[0].DefaultView];
		}

		/// <summary>
		/// Finds the picture file of the current row in the shown list. For the folder list it uses
		/// Pth plus STOKKODU. For the all-products list it uses MainPath, then GRUBU, ARA_GRUBU and
		/// ALT_GRUBU as folders when they are non-empty, then STOKKODU. Example: groups "A", "" and
		/// "C" with code "123" give MainPath+"A/C/123".
		/// </summary>
		public string ResimUzantiTespit(string Pth)
		{
			string StokKodu = "";
			string resimAd="";
			if (vKontrol==true)
			{ 
				if (this.P().Count > 0 ) StokKodu=urunDSet.Tables[0].DefaultView[this.P().Position]["STOKKODU"].ToString();
			}
			else
			{				
				if (this.Pfnd().Count > 0 ) StokKodu=findDSet.Tables[0].DefaultView[this.Pfnd().Position]["STOKKODU"].ToString();
			}
			if (StokKodu!="")
			{
				if (vKontrol==true)
				{
					resimAd = Pth +StokKodu;
				}
				else
				{					
					resimAd = MainPath;

					if (findDSet.Tables[0].DefaultView[this.Pfnd().Position]["GRUBU"].ToString()!="") resimAd=resimAd + findDSet.Tables[0].DefaultView[this.Pfnd().Position]["GRUBU"].ToString()+sf.Substring(0,1);
					if (findDSet.Tables[0].DefaultView[this.Pfnd().Position]["ARA_GRUBU"].ToString()!="") resimAd=resimAd + findDSet.Tables[0].DefaultView[this.Pfnd().Position]["ARA_GRUBU"].ToString()+sf.Substring(0,1);
					if (findDSet.Tables[0].DefaultView[this.Pfnd().Position]["ALT_GRUBU"].ToString()!="") resimAd=resimAd + findDSet.Tables[0].DefaultView[this.Pfnd().Position]["ALT_GRUBU"].ToString()+sf.Substring(0,1);

					resimAd+=StokKodu;
				}
			}
			
			// The extensions are tried as .jpg, .bmp, then .gif, and "" is returned when none
			// exists. ListView1ItemActivate tries them in a different order.
			if (File.Exists(resimAd+".jpg"))
			{
				return resimAd+".jpg";
			}
			else
			{
				if (File.Exists(resimAd+".bmp"))
				{
					return resimAd+".bmp";
				}
				else
				{
					if (File.Exists(resimAd+".gif"))
					{
						return resimAd+".gif";
					}
					else return "";
				}
			}
		}
		
		/// <summary>
		/// Shows a picture and returns whether one was shown. An empty resim means the current
		/// row's picture; any other value is a file path from listView1. Either way, nothing is
		/// shown while the shown list has no rows.
		/// </summary>
		public bool ResimGoster(string resim)
		{				
			bool Durum=false;
			// The check uses the list being shown: the folder list, or the all-products list.
			if ((vKontrol==true ? this.P().Count : this.Pfnd().Count) > 0 ) 
			{
				string tam="";
				if (resim=="") tam = ResimUzantiTespit(AktifPath); else tam=resim;
			
				if (File.Exists(tam))
				{
					AktifResim=tam;
					pc1.Dock = DockStyle.None;
					pc1.SizeMode			= PictureBoxSizeMode.StretchImage;
					
					// The old bitmap is disposed before loading the next one so its memory is
					// released. A copy of the file's bitmap is shown and the file's own is disposed
					// at once, which closes the file; Mono's PictureBox draws the copy in every
					// mode, but a .jpg or .bmp file's own 24-bit bitmap in some modes only.
					if (urnRsm != null) urnRsm.Dispose();
					using (Bitmap dosya=new Bitmap(tam)) urnRsm=new Bitmap(dosya);
					
					pc1.Image				= urnRsm;																																						
					Durum=true;
					// For a row's picture, the label shows the product name. For a file picked in
					// the folder list, it shows the file name.
					if (resim =="")
					{					
						if (vKontrol==true)
						{
							label2.Text=urunDSet.Tables[0].DefaultView[this.P().Position]["STOK_ADI"].ToString();							
							// checkVr is shown only when the current row has a main stock code.
							if (urunDSet.Tables[0].DefaultView[this.P().Position]["ANA_STOKKKODU"].ToString()!="") this.checkVr.Visible=true; else this.checkVr.Visible=false;
						}
						else
						{
							label2.Text=findDSet.Tables[0].DefaultView[this.Pfnd().Position]["STOK_ADI"].ToString();
							if (findDSet.Tables[0].DefaultView[this.Pfnd().Position]["ANA_STOKKKODU"].ToString()!="") this.checkVr.Visible=true; else this.checkVr.Visible=false;
						}
					}
					else
					{
						label2.Text=DizinAdiGetir(tam);
					}
				
					//Resimleri Yeni Boyut a göre çizelim...
					if (button1.Text=="-")
					{
						pc1.SizeMode =PictureBoxSizeMode.CenterImage ;
						pc1.Dock = DockStyle.Fill;
					}
					else if (button1.Text=="--")
					{
						//Resmi Panel a Sıkıştıralım							
						pc1.Dock=DockStyle.Fill;
						// Docking pc1 to Fill first gives it the panel's size. The zoomImage
						// results become the width and height, and pc1 is then undocked at the top
						// left with that size.
						int x=UrunEkle.zoomImage(urnRsm.Width,urnRsm.Height,1,pc1.Width, pc1.Height);
						int y=UrunEkle.zoomImage(urnRsm.Width,urnRsm.Height,2,pc1.Width, pc1.Height);						
						pc1.Dock=DockStyle.None;
						pc1.SizeMode =PictureBoxSizeMode.StretchImage ;
						button1.Text="--";
						pc1.Top=0;
						pc1.Left=0;
						pc1.Width=x;
						pc1.Height=y;			
			
					}
					else
					{
						// Any other button text, such as "|", shows the picture at its own size,
						// and panelResim scrolls it.
						pc1.SizeMode =PictureBoxSizeMode.Normal ;
						pc1.Dock = DockStyle.None;
						pc1.Size=pc1.Image.Size;												
					}
				}
				else
				{
					// The picture file is missing, so the old picture is cleared and its bitmap
					// disposed.
					label2.Text="";
					Durum=false;
					pc1.Image=null;	
					AktifResim="";		
					if (urnRsm != null) urnRsm.Dispose();
					this.urnRsm=null;
				}
			}
			else
			{						
				// The shown list is empty, so the view is cleared in the same way.
				label2.Text="";
				pc1.Image=null;	
				Durum=false;			
				AktifResim="";		
				if (urnRsm != null) urnRsm.Dispose();
				this.urnRsm=null;
			}
			return Durum;	
		}
		
		/// <summary>
		/// Binds the grid to findTable's view when find is true, otherwise to urunTablo's view, and
		/// sets vKontrol to match. It then makes the bound view read-only by turning off adding,
		/// editing and deleting.
		/// </summary>
		private void mSource(bool find)
		{		
			
			if (find==true)
			{
				this.mgrids.DataSource = findDSet.Tables[0].DefaultView;	
				vKontrol=false;
			}
			else
			{
				this.mgrids.DataSource = urunDSet.Tables[0].DefaultView;
				vKontrol=true;
			}

			(mgrids.DataSource as DataView).AllowNew = false;
			(mgrids.DataSource as DataView).AllowEdit = false;
			(mgrids.DataSource as DataView).AllowDelete = false;
		}		

		/// <summary>
		/// Escapes text for a RowFilter LIKE pattern: *, %, [ and ] are put in brackets, and a
		/// single quote is doubled. Example: "a*b's" becomes "a[*]b''s".
		/// </summary>
		private static string FiltreKacis(string deger)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (char ch in deger)
			{
				if (ch=='*' || ch=='%' || ch=='[' || ch==']') sb.Append('[').Append(ch).Append(']');
				else if (ch=='\'') sb.Append("''");
				else sb.Append(ch);
			}
			return sb.ToString();
		}

		/// <summary>
		/// Filters the shown list to names that start with the search text, then shows the new
		/// current row's picture.
		/// </summary>
		private void Button2Click(object sender, System.EventArgs e)
		{
			this.Enabled=false;
			Cursor.Current=Cursors.WaitCursor;			
			try
			{
				if (checkBox1.Checked==false)
				{
					// Unbound while the filter changes, as in XMLOku.
					mgrids.DataSource=null;
				
					if (urunDSet.Tables[0].Rows.Count > 0 )
					{
						// Prefix match: "ab" keeps names that start with "ab". Empty text leaves
						// only '%', which matches every non-null name.
						urunDSet.Tables[0].DefaultView.RowFilter="STOK_ADI LIKE '"+FiltreKacis(textBox1.Text)+"%'";
					}
					mSource(false);
				}
				else
				{
					if (findDSet.Tables[0].Rows.Count > 0 )
					{
						mgrids.DataSource=null;
						findDSet.Tables[0].DefaultView.RowFilter="STOK_ADI LIKE '"+FiltreKacis(textBox1.Text)+"%'";						
						mSource(true);
					}
				}
				ResimGoster("");
			}
			finally
			{
				this.Enabled=true;
				Cursor.Current=Cursors.Default;
				// Focus goes back to the search box with its text selected, so the next search can
				// be typed over it.
				this.textBox1.Focus();
				this.textBox1.SelectAll();
			}
		}

		private void textBox1KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter runs the same search as the button.
			if (e.KeyChar=='\r') Button2Click(null,null);
		}

		/// <summary>
		/// Moves to the first row of the shown list.
		/// </summary>
		private void Button4Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;			
			this.Enabled=false;
			try
			{			
				if (vKontrol==true) this.P().Position=0; else this.Pfnd().Position=0;
				ResimGoster("");
			}
			finally
			{
				this.Enabled=true;
				Cursor.Current=Cursors.Default;
			}
		}

		/// <summary>
		/// Moves to the previous row, and from the first row wraps to the last. Setting Position to
		/// Count relies on the CurrencyManager clamping it to the last row.
		/// </summary>
		private void Button7Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			this.Enabled=false;
			try
			{
				if (vKontrol==true)
				{
					if (this.P().Position<=0) 
						this.P().Position=this.P().Count;
					else this.P().Position--;
				}
				else
				{
					if (this.Pfnd().Position<=0) 
						this.Pfnd().Position=this.Pfnd().Count;
					else this.Pfnd().Position--;
				}
				ResimGoster("");
			}
			finally
			{
				this.Enabled=true;
				Cursor.Current=Cursors.Default;
			}
		}

		/// <summary>
		/// Moves to the next row, and from the last row wraps to the first.
		/// </summary>
		private void Button6Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			this.Enabled=false;
			try
			{
				if (vKontrol==true)
				{
					if (this.P().Position==this.P().Count-1) 
						this.P().Position=0;
					else this.P().Position++;			
				}
				else
				{
					if (this.Pfnd().Position==this.Pfnd().Count-1) 
						this.Pfnd().Position=0;
					else this.Pfnd().Position++;			
				}
				ResimGoster("");
			}
			finally
			{
				this.Enabled=true;
				Cursor.Current=Cursors.Default;
			}
		}

		/// <summary>
		/// Moves to the last row through the same clamping of Count.
		/// </summary>
		private void Button5Click(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			try
			{
				if (vKontrol==true) 
					this.P().Position=this.P().Count; 
				else
					this.Pfnd().Position=this.Pfnd().Count;
				ResimGoster("");
			}
			finally
			{
				Cursor.Current=Cursors.Default;
			}
		}
	
		/// <summary>
		/// Sets headers, widths and empty NullText on every urunTablo column by name. KSF1 to KSF3
		/// also get two decimals with thousands grouping; KSF4 gets no format. It runs in
		/// MainFormLoad after mSource has bound the grid.
		/// </summary>
		private void DataGridDizayn()
		{			
			if (!(mgrids.TableStyles.Count < 0 ))
			{
				DataGridTableStyle ts1 = new DataGridTableStyle();
				ts1.MappingName = urunDSet.Tables[0].DefaultView.Table.TableName;

				mgrids.TableStyles.Clear();
				mgrids.TableStyles.Add(ts1);			

				mgrids.TableStyles[0].GridColumnStyles["STOK_ADI"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["STOK_ADI"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["STOK_ADI"].HeaderText="Stok Adı";

				mgrids.TableStyles[0].GridColumnStyles["STOKKODU"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["STOKKODU"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["STOKKODU"].HeaderText="Stok Kodu";

				mgrids.TableStyles[0].GridColumnStyles["OZEL_KODU1"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["OZEL_KODU1"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["OZEL_KODU1"].HeaderText="Özel Kodu 1";

				mgrids.TableStyles[0].GridColumnStyles["OZEL_KODU2"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["OZEL_KODU2"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["OZEL_KODU2"].HeaderText="Özel Kodu 2";

				mgrids.TableStyles[0].GridColumnStyles["OZEL_KODU3"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["OZEL_KODU3"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["OZEL_KODU3"].HeaderText="Özel Kodu 3";

				mgrids.TableStyles[0].GridColumnStyles["BIRIMI"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["BIRIMI"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["BIRIMI"].HeaderText="Birimi";

				mgrids.TableStyles[0].GridColumnStyles["KDV_ORANI"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["KDV_ORANI"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["KDV_ORANI"].HeaderText="KDV Oranı";

				mgrids.TableStyles[0].GridColumnStyles["URETICI_FIRMA"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["URETICI_FIRMA"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["URETICI_FIRMA"].HeaderText="Üretici Firma";

				mgrids.TableStyles[0].GridColumnStyles["ACIKLAMA1"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["ACIKLAMA1"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["ACIKLAMA1"].HeaderText="Açıklama 1";

				mgrids.TableStyles[0].GridColumnStyles["ACIKLAMA2"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["ACIKLAMA2"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["ACIKLAMA2"].HeaderText="Açıklama 2";

				mgrids.TableStyles[0].GridColumnStyles["ACIKLAMA3"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["ACIKLAMA3"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["ACIKLAMA3"].HeaderText="Açıklama 3";

				((DataGridTextBoxColumn) mgrids.TableStyles[0].GridColumnStyles["KSF1"]).Format="#,##0.00";
				mgrids.TableStyles[0].GridColumnStyles["KSF1"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["KSF1"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["KSF1"].HeaderText="Satis Fiyatı 1";

				((DataGridTextBoxColumn) mgrids.TableStyles[0].GridColumnStyles["KSF2"]).Format="#,##0.00";
				mgrids.TableStyles[0].GridColumnStyles["KSF2"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["KSF2"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["KSF2"].HeaderText="Satış Fiyatı 2";

				((DataGridTextBoxColumn) mgrids.TableStyles[0].GridColumnStyles["KSF3"]).Format="#,##0.00";
				mgrids.TableStyles[0].GridColumnStyles["KSF3"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["KSF3"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["KSF3"].HeaderText="Satış Fiyatı 3";

				mgrids.TableStyles[0].GridColumnStyles["KSF4"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["KSF4"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["KSF4"].HeaderText="Satış Fiyatı 4";

				mgrids.TableStyles[0].GridColumnStyles["RENK"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["RENK"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["RENK"].HeaderText="Renk";

				mgrids.TableStyles[0].GridColumnStyles["BEDEN"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["BEDEN"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["BEDEN"].HeaderText="Beden";

				mgrids.TableStyles[0].GridColumnStyles["MARKASI"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["MARKASI"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["MARKASI"].HeaderText="Markası";

				mgrids.TableStyles[0].GridColumnStyles["GRUBU"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["GRUBU"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["GRUBU"].HeaderText="Grubu";

				mgrids.TableStyles[0].GridColumnStyles["ARA_GRUBU"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["ARA_GRUBU"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["ARA_GRUBU"].HeaderText="Ara Grubu";

				mgrids.TableStyles[0].GridColumnStyles["ALT_GRUBU"].Width=75;
				mgrids.TableStyles[0].GridColumnStyles["ALT_GRUBU"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["ALT_GRUBU"].HeaderText="Alt Grubu";

				mgrids.TableStyles[0].GridColumnStyles["ANA_STOKKKODU"].Width=100;
				mgrids.TableStyles[0].GridColumnStyles["ANA_STOKKKODU"].NullText="";
				mgrids.TableStyles[0].GridColumnStyles["ANA_STOKKKODU"].HeaderText="Ana Stok Kodu";

			}
		}

		private void Button8Click(object sender, System.EventArgs e)
		{
			// Goes up one folder, but not above the Data root.
			if (MainPath != AktifPath)
				ListeyiDuzenle(OncekiPath());
		}
		
		/// <summary>
		/// Cycles the picture layout and shows the state in button1's text. Stretched to fit ("--")
		/// goes to centered ("-"), centered goes to actual size ("|"), and actual size goes back to
		/// fit. The fit step sizes pc1 the same way as ResimGoster does.
		/// </summary>
		private void Button1Click(object sender, System.EventArgs e)
		{
			if (pc1.Image != null)
			{
				if (pc1.SizeMode==PictureBoxSizeMode.StretchImage)
				{					
					pc1.SizeMode = PictureBoxSizeMode.CenterImage;
					pc1.Dock=DockStyle.Fill;	
					button1.Text="-";
				}
				else 
				{
					if (pc1.SizeMode==PictureBoxSizeMode.CenterImage)
					{
						pc1.SizeMode = PictureBoxSizeMode.Normal;
						button1.Text="|";
						pc1.Dock=DockStyle.None;					
						pc1.Size=pc1.Image.Size;						
					}
					else
					{
						if (pc1.SizeMode==PictureBoxSizeMode.Normal)
						{
							pc1.Dock=DockStyle.Fill;
							int x=UrunEkle.zoomImage(urnRsm.Width,urnRsm.Height,1,pc1.Width, pc1.Height);
							int y=UrunEkle.zoomImage(urnRsm.Width,urnRsm.Height,2,pc1.Width, pc1.Height);						
							pc1.Dock=DockStyle.None;
							pc1.SizeMode =PictureBoxSizeMode.StretchImage ;
							button1.Text="--";
							pc1.Top=0;
							pc1.Left=0;
							pc1.Width=x;
							pc1.Height=y;
						}
					}
				}				
			}
		}
		
		/// <summary>
		/// Appends the rows of every file that matches the pattern in searchPath to findTable, then
		/// does the same in each subdirectory. Example: MainPath+"*.xml" reads every .xml file
		/// under the Data root, each folder's Data.xml included. A directory that cannot be read is
		/// skipped silently, and so are its subdirectories.
		/// </summary>
		public static void RecurseDirectory(string searchPath)
		{


			string parentDirectory = System.IO.Path.GetDirectoryName(searchPath);
			string fileToSearchFor = System.IO.Path.GetFileName(searchPath);

			if (parentDirectory == null || fileToSearchFor == null)
			{
				// Something odd happened, bail.
			}
			else
			{

				string[] someFiles;
				try
				{
					someFiles = Directory.GetFiles(parentDirectory, fileToSearchFor);
				}
				catch (System.UnauthorizedAccessException)
				{
					// Probably can't recover from this, so move on.
					return;
				}
				catch (System.IO.DirectoryNotFoundException)
				{
					// The directory vanished, so move on.
					return;
				}
				// Each pass of this loop reads the next batch of at most 20 files.
				for (int i = 0; i < someFiles.Length;)
				{
					int rStep = 20;

					// Example with 45 files: the batches are 20, 20 and 5, and the last step is
					// cut to the 5 that remain.
					if (rStep + i >= someFiles.Length)
					{
						// The step would pass the end of the list, so only take what is left.
						rStep = someFiles.Length - i;
					}

					if (someFiles.Length > 0)
					{
						for (int k = i; k < i + rStep; k++)
						{							
							findTable.ReadXml(someFiles[k]);	
						}						
						
					}
					i += rStep;
					
					
				}

				// Each subdirectory is searched with the same file pattern.
				string[] Subdirectories = Directory.GetDirectories(parentDirectory);

				foreach (string subDirectory in Subdirectories)
				{
					RecurseDirectory(System.IO.Path.Combine(subDirectory, fileToSearchFor));

				}
			}




			
		}

		/// <summary>
		/// Handles the Ana Stoklar box. Checking it groups the shown list by ANA_STOKKKODU.
		/// Unchecking it reloads the rows that grouping removed, from Data.xml for the folder list
		/// or from every file under MainPath for the all-products list. The new state is then saved
		/// to AnaStok.txt.
		/// </summary>
		public void checkVrClick(object sender, System.EventArgs e)
		{
			Cursor.Current=Cursors.WaitCursor;
			this.Enabled=false;
			try
			{
				// Unbound while the rows reload, as in XMLOku.
				mgrids.DataSource=null;
				if (this.checkVr.Checked==true)
				{

					// With filtType 2, the shown list is reloaded before it is grouped again.
					if (filtType==2)
					{
						if (vKontrol==true)
						{
							XMLOku();
						}
						else
						{						
							findDSet.Tables[0].Rows.Clear();
							findDSet.Tables[0].DefaultView.RowFilter="";
							RecurseDirectory(MainPath + "*.xml");		
							mSource(true);							
						}						
					}
					filtType=1;
					GroupBy("ANA_STOKKKODU");
					ResimGoster("");
				}
				else
				{
					// GroupBy deleted rows from the table, so the full list comes back only by
					// reading the XML again.
					if (vKontrol==true)
					{						
						XMLOku();
						filtType=0;					
					}
					else
					{
						findDSet.Tables[0].Rows.Clear();			
						RecurseDirectory(MainPath + "*.xml");		
						mSource(true);
						filtType=0;
					}
				}		
				mSource(vKontrol==false);
				// The saved "1" or "0" is read back by MainFormLoad at the next start.
				StreamWriter file = new StreamWriter(PathEXE()+"AnaStok.txt");
				string sVar=(checkVr.Checked ? "1":"0");
				file.WriteLine(sVar);
				file.Close();file=null;
			}
			finally
			{
				Cursor.Current=Cursors.Default;
				this.Enabled=true;
			}
		}

		/// <summary>
		/// Opens the UrunEkle dialog at the current row, passing the shown list's filter and the
		/// Ana Stoklar state. When the shown list is empty it shows a message instead.
		/// </summary>
		private void Button9Click(object sender, System.EventArgs e)
		{								
			
			bool varmi=true;
			string filter="";
			int poz=0;
			if (vKontrol==true)
			{
				if (this.P().Count == 0) 
					varmi=false;
				else poz=this.P().Position;
				filter=urunDSet.Tables[0].DefaultView.RowFilter.ToString();
			}
			else
			{
				if (this.Pfnd().Count == 0) 
				{
					varmi=false;					
				}
				else poz=this.Pfnd().Position;
				filter=findDSet.Tables[0].DefaultView.RowFilter.ToString();
			}
			if (varmi==true)
			{				
				UrunEkle _GSlyt = new UrunEkle();
				_GSlyt.GelenPoz=poz;								
				_GSlyt.MainFilt=filter;												
				_GSlyt.AnaStok=checkVr.Checked;								
				// "Varyantlar" reloads this form's list: unbound meanwhile, as in XMLOku.
				mgrids.DataSource=null;
				_GSlyt.ShowDialog();		
				_GSlyt.Dispose();
				_GSlyt=null;
				mSource(vKontrol==false);
				if (vKontrol==true)
				{
					// After the dialog, the shown list is moved to the row in GPoz.
					this.P().Position=GPoz;
				}
				else
				{
					this.Pfnd().Position=GPoz;
				}
				// Setting Checked here only changes the box. checkVrClick is wired to Click, so
				// this does not regroup or reload.
				checkVr.Checked=(filtType==1);
				ResimGoster("");
			}
			else
			{
				MessageBox.Show("Listede Ürün Bulunamadı.",ProgramAd);
			}

		}

		private void Button3Click(object sender, System.EventArgs e)
		{		
			// The category tab's button opens the same dialog as the list's button.
			Button9Click(null,null);
		}

		/// <summary>
		/// Kullanılan Kaynakları Boşalt.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer destegi icin gerekli metot - bu metodun 
		/// içeriğini kod düzenleyici ile değiştirmeyin.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.button2 = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panel3 = new System.Windows.Forms.Panel();
			this.button8 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.listView1 = new System.Windows.Forms.ListView();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel7 = new System.Windows.Forms.Panel();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.checkVr = new System.Windows.Forms.CheckBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.panelResim = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button9 = new System.Windows.Forms.Button();
			this.panel5 = new System.Windows.Forms.Panel();
			this.button6 = new System.Windows.Forms.Button();
			this.button5 = new System.Windows.Forms.Button();
			this.button1 = new System.Windows.Forms.Button();
			this.button7 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.panel2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panel7.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.panel6.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(5, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 15);
			this.label1.TabIndex = 2;
			this.label1.Text = "Ürün Adı";
			// 
			// button2
			// 
			this.button2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(196, 20);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(29, 22);
			this.button2.TabIndex = 1;
			this.button2.Text = "...";
			this.button2.Click += new System.EventHandler(this.Button2Click);
			// 
			// textBox1
			// 
			this.textBox1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.textBox1.Location = new System.Drawing.Point(56, 21);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(138, 20);
			this.textBox1.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.tabControl1);
			this.panel2.Controls.Add(this.panel8);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(234, 281);
			this.panel2.TabIndex = 1;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(234, 235);
			this.tabControl1.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.panel3);
			this.tabPage1.Controls.Add(this.listView1);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(226, 209);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Ürün Kategorileri";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.button8);
			this.panel3.Controls.Add(this.button3);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 183);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(226, 26);
			this.panel3.TabIndex = 6;
			// 
			// button8
			// 
			this.button8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button8.Location = new System.Drawing.Point(0, 0);
			this.button8.Name = "button8";
			this.button8.Size = new System.Drawing.Size(151, 26);
			this.button8.TabIndex = 7;
			this.button8.Text = "<<<<<<<<<";
			this.button8.Click += new System.EventHandler(this.Button8Click);
			// 
			// button3
			// 
			this.button3.Dock = System.Windows.Forms.DockStyle.Right;
			this.button3.Location = new System.Drawing.Point(151, 0);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(75, 26);
			this.button3.TabIndex = 6;
			this.button3.Text = "Slayt";
			this.button3.Click += new System.EventHandler(this.Button3Click);
			// 
			// listView1
			// 
			this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView1.Location = new System.Drawing.Point(0, 0);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(226, 209);
			this.listView1.TabIndex = 0;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.panel4);
			this.tabPage2.Controls.Add(this.panel7);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(226, 209);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Ürün Listesi";
			// 
			// panel4
			// 
			this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel4.Location = new System.Drawing.Point(0, 47);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(226, 162);
			this.panel4.TabIndex = 0;
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.checkBox1);
			this.panel7.Controls.Add(this.checkVr);
			this.panel7.Controls.Add(this.button2);
			this.panel7.Controls.Add(this.textBox1);
			this.panel7.Controls.Add(this.label1);
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(0, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(226, 47);
			this.panel7.TabIndex = 1;
			// 
			// checkBox1
			// 
			this.checkBox1.Location = new System.Drawing.Point(91, 4);
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.Size = new System.Drawing.Size(101, 16);
			this.checkBox1.TabIndex = 4;
			this.checkBox1.Text = "Bütün Ürünlerde Ara";
			// 
			// checkVr
			// 
			this.checkVr.Location = new System.Drawing.Point(2, 4);
			this.checkVr.Name = "checkVr";
			this.checkVr.Size = new System.Drawing.Size(84, 16);
			this.checkVr.TabIndex = 4;
			this.checkVr.Text = "Ana Stoklar";
			// 
			// tabPage3
			// 
			this.tabPage3.AutoScroll = true;
			this.tabPage3.Controls.Add(this.panelResim);
			this.tabPage3.Controls.Add(this.panel6);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(226, 209);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "Resim";
			// 
			// panelResim
			// 
			this.panelResim.AutoScroll = true;
			this.panelResim.BackColor = System.Drawing.SystemColors.ControlText;
			this.panelResim.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelResim.Location = new System.Drawing.Point(0, 0);
			this.panelResim.Name = "panelResim";
			this.panelResim.Size = new System.Drawing.Size(226, 192);
			this.panelResim.TabIndex = 2;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.label2);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel6.Location = new System.Drawing.Point(0, 192);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(226, 17);
			this.panel6.TabIndex = 4;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(226, 17);
			this.label2.TabIndex = 3;
			// 
			// panel8
			// 
			this.panel8.Controls.Add(this.panel1);
			this.panel8.Controls.Add(this.panel5);
			this.panel8.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel8.Location = new System.Drawing.Point(0, 235);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(234, 46);
			this.panel8.TabIndex = 4;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.button9);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(234, 21);
			this.panel1.TabIndex = 2;
			// 
			// button9
			// 
			this.button9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button9.Location = new System.Drawing.Point(0, 0);
			this.button9.Name = "button9";
			this.button9.Size = new System.Drawing.Size(234, 21);
			this.button9.TabIndex = 5;
			this.button9.Text = "Slayt";
			this.button9.Click += new System.EventHandler(this.Button9Click);
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.button6);
			this.panel5.Controls.Add(this.button5);
			this.panel5.Controls.Add(this.button1);
			this.panel5.Controls.Add(this.button7);
			this.panel5.Controls.Add(this.button4);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel5.Location = new System.Drawing.Point(0, 21);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(234, 25);
			this.panel5.TabIndex = 3;
			// 
			// button6
			// 
			this.button6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.button6.Location = new System.Drawing.Point(64, 0);
			this.button6.Name = "button6";
			this.button6.Size = new System.Drawing.Size(106, 25);
			this.button6.TabIndex = 2;
			this.button6.Text = ">";
			this.button6.Click += new System.EventHandler(this.Button6Click);
			// 
			// button5
			// 
			this.button5.Dock = System.Windows.Forms.DockStyle.Right;
			this.button5.Location = new System.Drawing.Point(170, 0);
			this.button5.Name = "button5";
			this.button5.Size = new System.Drawing.Size(32, 25);
			this.button5.TabIndex = 1;
			this.button5.Text = ">>";
			this.button5.Click += new System.EventHandler(this.Button5Click);
			// 
			// button1
			// 
			this.button1.Dock = System.Windows.Forms.DockStyle.Right;
			this.button1.Location = new System.Drawing.Point(202, 0);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(32, 25);
			this.button1.TabIndex = 1;
			this.button1.Text = "--";
			this.button1.Click += new System.EventHandler(this.Button1Click);
			// 
			// button7
			// 
			this.button7.Dock = System.Windows.Forms.DockStyle.Left;
			this.button7.Location = new System.Drawing.Point(32, 0);
			this.button7.Name = "button7";
			this.button7.Size = new System.Drawing.Size(32, 25);
			this.button7.TabIndex = 3;
			this.button7.Text = "<";
			this.button7.Click += new System.EventHandler(this.Button7Click);
			// 
			// button4
			// 
			this.button4.Dock = System.Windows.Forms.DockStyle.Left;
			this.button4.Location = new System.Drawing.Point(0, 0);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(32, 25);
			this.button4.TabIndex = 0;
			this.button4.Text = "<<";
			this.button4.Click += new System.EventHandler(this.Button4Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(234, 281);
			this.Controls.Add(this.panel2);
			this.MinimizeBox = false;
			this.Name = "MainForm";
			this.Text = "UrunTanitim";
			this.Load += new System.EventHandler(this.MainFormLoad);
			this.panel2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
