/*
 * Hosts a docked library browser inside the host 3D application, with category buttons for
 * objects, materials, textures, HDRI, web lights, extended scripts and scene files. On Load,
 * refresh resolves the library root, then builds one context menu per category from folders under
 * that root, wires the search box and shows the home form. Category buttons open those menus, or
 * send a script command when Program_State is false. Previous, next and refresh walk the current
 * menu tree for the checked leaf and click a neighbouring leaf or the same one again. Add handlers
 * write a 500-pixel preview to Pic and a 100-pixel one to SmallPic, copy the source into File,
 * then refresh. Other actions send MAXScript command strings through RunMax.
 */
using ManagedServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Main_Dialog.Classess;
using Main_Dialog.Controlers;

namespace Main_Dialog {
	/// <summary>
	/// The category being browsed is read from variables.SelectedItem, numbered as in menuCreator
	/// (1 objects to 7 scene files). It decides which menu tree finder walks and which import path
	/// btnAdd_Click takes.
	/// </summary>
	public class MainDialog : UserControl {
		private IContainer components;
		private Panel vnMainPanel;
		/// <summary>
		/// pre_menu, next_menu, current_menu and the two find flags are scratch state for finder.
		/// They are only meaningful right after calc_pre_post or RefreshButtons has reset the flags
		/// and walked one menu tree.
		/// </summary>
		private ToolStripMenuItem pre_menu = null;
		private int Renderer_state = 1; // 1: vray  ;   2: corona
		private ToolStripMenuItem next_menu = null;
		private ToolStripMenuItem current_menu = null;
		private bool pre_find = false;
		private bool next_find = false;
		/// <summary>
		/// Set by txtSearch_TextChanged when the text parsed as a page number, so the following
		/// KeyUp does not also run a text search.
		/// </summary>
		private bool int_search = false;
		private Button btnPre;
		private Button btnObjects;
		private Button btnMaterials;
		private Button btnPost;
		private Button btnHDRI;
		private Button btnTexture;
		private Label lblCounter;
		/// <summary>
		/// The searcher shares vnMainPanel, the preview, the slots dialog and the script form with
		/// the menus; refresh fills these in before any search can run.
		/// </summary>
		private Search searcher = new Search();
		private load_cat_web loading = new load_cat_web();
		public bool Show_Dialog;
		public int Dialog_Pos;
		public bool AutoConnect;
		/// <summary>
		/// One slots dialog instance is handed to all seven menus and to the searcher, so they all
		/// drive the same window.
		/// </summary>
		public mat_slots slots_dialog = new mat_slots();
		public string Mainroot = "";

		/// <summary>
		/// These menus are placeholders; menuCreator replaces each with the strip that its
		/// Create_Menu built.
		/// </summary>
		private ContextMenuStrip objects_menu = new ContextMenuStrip();
		private ContextMenuStrip materials_menu = new ContextMenuStrip();
		private ContextMenuStrip textures_menu = new ContextMenuStrip();
		private ContextMenuStrip hdri_menu = new ContextMenuStrip();
		private ContextMenuStrip functions_menu = new ContextMenuStrip();
		private ContextMenuStrip Light_menu = new ContextMenuStrip();
		private ContextMenuStrip _3dmax_menu = new ContextMenuStrip();
		private Publics variables = new Publics();

		private Create_Menu createMenu = new Create_Menu();
		/// <summary>
		/// False after activation_update receives "NONE"; the category buttons then send a script
		/// command instead of opening their menu.
		/// </summary>
		private bool Program_State = true;
		private Panel tools_panel;
		private Button btnExtended;
		private Button btnClose;
		private Button btnRefresh;
		private Button btnMini;
		private TextBox txtSearch;
		private Button btnRefreshCategory;
		private Button btnAdd;
		private Button btnWeb;
		private Panel start_panel;
		private ToolStrip toolStrip1;
		private ToolStripDropDownButton toolStripDropDownButton1;
		private ToolStripMenuItem sETTINGToolStripMenuItem;
		private ToolStripMenuItem homeToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private Button pan_btn;
		private Timer pan_timer;
		private Pages pages1;
		/// <summary>
		/// Scroll position the pan timers step from, seeded from the current scroll value when a
		/// pan starts.
		/// </summary>
		private int pan_time_val = 0;
		private Button pan_btn_up;
		private Button Light_btn;
		private toolbar tools = new toolbar();
		private Timer Pan_Timer_2;
		private Button btn_color_search;
		private ProgressBar progressBar1;
		private Button btn_vray;
		/// <summary>
		/// Static, so a new renderer dialog made on each click replaces the reference held by every
		/// instance.
		/// </summary>
		private static Main_Dialog.Controlers.Renderer renderer_dialog;
		private Big_Pic big_pic = new Big_Pic();
		private Button Max_File;
		private MaxScript_Form maxscriptForm = new MaxScript_Form();

		/// <summary>
		/// Settings are copied into the public fields before the designer controls exist; the
		/// control tree itself is built by InitializeComponent.
		/// </summary>
		public MainDialog() {
			Show_Dialog = Properties.Settings.Default.Open_in_start;
			Dialog_Pos = Properties.Settings.Default.dialog_dock;
			AutoConnect = Properties.Settings.Default.auto_connect;
			InitializeComponent();
		}

		/// <summary>
		/// Runs a script string in the host through MaxscriptSDK. Every host action in this control
		/// (close, refresh, add, save, web) is a run_vn command built as a string and passed here.
		/// </summary>
		private static void RunMax(string txt) {
			MaxscriptSDK.ScriptSource eng_data = MaxscriptSDK.ScriptSource.NotSpecified;
			MaxscriptSDK.ExecuteMaxscriptCommand(txt, eng_data);

		}

		/// <summary>
		/// Tries three browser executables in order, falling to the next when Process.Start throws.
		/// If the last one also throws, the exception leaves this method uncaught.
		/// </summary>
		private void run_site(string path) {
			try {
				System.Diagnostics.Process.Start("chrome.exe", path);
			} catch {
				try {
					System.Diagnostics.Process.Start("firefox", path);
				} catch {
					System.Diagnostics.Process.Start("iexplore", path);
				}
			}
		}

		/// <summary>
		/// Mainroot must be set before menuCreator, the searcher and the loader are configured,
		/// because each copies or concatenates it.
		/// </summary>
		private void find_root() {
			
			VN_Root vRoot = new VN_Root();
			Mainroot = vRoot.FindRRoot();
		}

		/// <summary>
		/// Builds seven Create_Menu instances that differ only in Root, SelectedItem, file
		/// extensions and source folder. They share the same panels, counter label, add button,
		/// preview, slots dialog, script form and pager. Extension lists are '|' separated, so
		/// textures match five image types and Extended matches both script types. For example,
		/// Materials reads Mainroot + "/Files/Materials", lists ".Mat" files with ".jpg" previews,
		/// and reports SelectedItem 2. The context menu each one builds is stored in the matching
		/// field for the category buttons and finder to use.
		/// </summary>
		private void menuCreator() {

			Create_Menu menu_1 = new Create_Menu();
			menu_1.Root = "Objects";
			menu_1.mainPanel = this.vnMainPanel;
			menu_1.start_panel = this.start_panel;
			menu_1.lbl_counter = this.lblCounter;
			menu_1.btn_Add = btnAdd;
			menu_1.Mainroot = Mainroot;
			menu_1.big_Pic = big_pic;
			menu_1.mat_slots = this.slots_dialog;
			menu_1.maxscriptForm = this.maxscriptForm;
			menu_1.SelectedItem = 1;
			menu_1.Extentions_File = ".Max";
			menu_1.Extentions_Pic = ".jpg";
			menu_1.NumericPage = pages1;
			menu_1.CreateMenu(null, Mainroot + "/Files/Objects", 0);
			objects_menu = menu_1.contex_menu;


			Create_Menu menu_2 = new Create_Menu();
			menu_2.Root = "Materials";
			menu_2.mainPanel = this.vnMainPanel;
			menu_2.start_panel = this.start_panel;
			menu_2.lbl_counter = this.lblCounter;
			menu_2.btn_Add = btnAdd;
			menu_2.Mainroot = Mainroot;
			menu_2.big_Pic = big_pic;
			menu_2.mat_slots = this.slots_dialog;
			menu_2.maxscriptForm = this.maxscriptForm;
			menu_2.SelectedItem = 2;
			menu_2.Extentions_File = ".Mat";
			menu_2.Extentions_Pic = ".jpg";
			menu_2.NumericPage = pages1;
			menu_2.CreateMenu(null, Mainroot + "/Files/Materials", 0);
			materials_menu = menu_2.contex_menu;

			Create_Menu menu_3 = new Create_Menu();
			menu_3.Root = "Textures";
			menu_3.mainPanel = this.vnMainPanel;
			menu_3.start_panel = this.start_panel;
			menu_3.lbl_counter = this.lblCounter;
			menu_3.btn_Add = btnAdd;
			menu_3.Mainroot = Mainroot;
			menu_3.big_Pic = big_pic;
			menu_3.mat_slots = this.slots_dialog;
			menu_3.maxscriptForm = this.maxscriptForm;
			menu_3.SelectedItem = 3;
			menu_3.Extentions_File = ".JPG|.TIF|.PNG|.BMP|.GIF";
			menu_3.Extentions_Pic = ".jpg";
			menu_3.NumericPage = pages1;
			menu_3.CreateMenu(null, Mainroot + "/Files/Textures", 0);
			textures_menu = menu_3.contex_menu;

			Create_Menu menu_4 = new Create_Menu();
			menu_4.Root = "HDRI";
			menu_4.mainPanel = this.vnMainPanel;
			menu_4.start_panel = this.start_panel;
			menu_4.lbl_counter = this.lblCounter;
			menu_4.btn_Add = btnAdd;
			menu_4.Mainroot = Mainroot;
			menu_4.big_Pic = big_pic;
			menu_4.mat_slots = this.slots_dialog;
			menu_4.maxscriptForm = this.maxscriptForm;
			menu_4.SelectedItem = 4;
			menu_4.Extentions_File = ".HDR";
			menu_4.Extentions_Pic = ".jpg";
			menu_4.NumericPage = pages1;
			menu_4.CreateMenu(null, Mainroot + "/Files/HDRI", 0);
			hdri_menu = menu_4.contex_menu;

			Create_Menu menu_5 = new Create_Menu();
			menu_5.Root = "Extended";
			menu_5.mainPanel = this.vnMainPanel;
			menu_5.start_panel = this.start_panel;
			menu_5.lbl_counter = this.lblCounter;
			menu_5.btn_Add = btnAdd;
			menu_5.Mainroot = Mainroot;
			menu_5.big_Pic = big_pic;
			menu_5.mat_slots = this.slots_dialog;
			menu_5.maxscriptForm = this.maxscriptForm;
			menu_5.SelectedItem = 5;
			menu_5.Extentions_File = ".mse|.ms";
			menu_5.Extentions_Pic = ".jpg";
			menu_5.NumericPage = pages1;
			menu_5.CreateMenu(null, Mainroot + "/Files/Extended", 0);
			functions_menu = menu_5.contex_menu;

			Create_Menu menu_6 = new Create_Menu();
			menu_6.Root = "Lights";
			menu_6.mainPanel = this.vnMainPanel;
			menu_6.start_panel = this.start_panel;
			menu_6.lbl_counter = this.lblCounter;
			menu_6.btn_Add = btnAdd;
			menu_6.Mainroot = Mainroot;
			menu_6.big_Pic = big_pic;
			menu_6.mat_slots = this.slots_dialog;
			menu_6.maxscriptForm = this.maxscriptForm;
			menu_6.SelectedItem = 6;
			menu_6.Extentions_File = ".ies";
			menu_6.Extentions_Pic = ".jpg";
			menu_6.NumericPage = pages1;
			menu_6.CreateMenu(null, Mainroot + "/Files/Lights", 0);
			Light_menu = menu_6.contex_menu;

			Create_Menu menu_7 = new Create_Menu();
			menu_7.Root = "Max_Files";
			menu_7.mainPanel = this.vnMainPanel;
			menu_7.start_panel = this.start_panel;
			menu_7.lbl_counter = this.lblCounter;
			menu_7.btn_Add = btnAdd;
			menu_7.Mainroot = Mainroot;
			menu_7.big_Pic = big_pic;
			menu_7.mat_slots = this.slots_dialog;
			menu_7.maxscriptForm = this.maxscriptForm;
			menu_7.SelectedItem = 7;
			menu_7.Extentions_File = ".Max";
			menu_7.Extentions_Pic = ".jpg";
			menu_7.NumericPage = pages1;
			menu_7.CreateMenu(null, Mainroot + "/Files/Max_Files", 0);
			_3dmax_menu = menu_7.contex_menu;
		}

		/// <summary>
		/// Replaces start_panel's contents with the home form, sized to vnMainPanel and placed over it.
		/// vnMainPanel is hidden while start_panel is shown.
		/// </summary>
		private void start_dialog() {

			active_form.Width = vnMainPanel.Width;
			active_form.Height = vnMainPanel.Height;
			start_panel.Controls.Clear();
			start_panel.Controls.Add(active_form);
			vnMainPanel.Visible = false;
			start_panel.Visible = true;
			start_panel.Location = vnMainPanel.Location;
			active_form.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		}

		/// <summary>
		/// Creates a separate ToolTip for each button on every call. ShowAlways lets the tip appear
		/// even when the host window is not the active one. The Ctrl+Click hint matches the
		/// MouseDown handlers, which open a help page when only Ctrl is held.
		/// </summary>
		private void btn_tooltips() {
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnObjects, "Objects\nمدل های سه بعدی\n\n HELP = Press Ctrl+Click ");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnMaterials, "Materials\nمتریال های ویری \n\n HELP = Press Ctrl+Click");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnTexture, "Textures\nبافت ها\n\n HELP = Press Ctrl+Click");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnHDRI, "HDRI\nنورهای اچ دی آر آی\n\n HELP = Press Ctrl+Click");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(Light_btn, "web Lights (ies) \nنورهای وب \n\n HELP = Press Ctrl+Click");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnExtended, "Extended & Scripts \n قسمت توسعه یافته \n\n HELP = Press Ctrl+Click");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnMini, "Load More\n نمایش پارامترهای بیشتر");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnRefresh, "Refresh All Parameters\n ریست کردن کل برنامه");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnClose, "Close Dialog\n بستن دیالوگ برنامه");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnPre, "Show previous category\nنمایش رده قبلی");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnPost, "Show next category\nنمایش رده بعدی");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnRefreshCategory, "Refresh current category\nریست کردن اطلاعات رده انتخاب شده");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnWeb, "Open TALDABEX program\nباز کردن برنامه تحت وب");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btnAdd, "Add selected obj/material to current category\nافزودن آبجکت یا متریال انتخاب شده به رده حاضر");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(pan_btn, "Scroll Down\nحرکت آهسته دکمه ها به سمت پایین");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(pan_btn_up, "Scroll Up\nحرکت آهسته دکمه ها به سمت بالا");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(Max_File, "3ds Max Files\nآرشیو فایل های مکس \n\n HELP = Press Ctrl+Click");
			new ToolTip {
				ShowAlways = true
			}.SetToolTip(btn_vray, "VRay / Corona \n ویری / کرونا");
		}

		/// <summary>
		/// Order matters: the root is found first, then the loader and the menus, which read
		/// Mainroot. The search box and searcher are wired next, and only then is the home form
		/// shown and the pager linked to the refresh button and main panel.
		/// </summary>
		public void refresh() {

			//create Root
			find_root();
			

			//Other Parameters 
			loading.Mainroot = Mainroot;
			// The loader needs Mainroot before load_Hard_info runs, so it is assigned on the line
			// above.
			loading.load_Hard_info();
			
			menuCreator();
			// search box
			txtSearch.GotFocus += OnFocus;
			// The focus handlers turn host keyboard shortcuts off while the search box has focus
			// and back on when it loses focus.
			txtSearch.LostFocus += OnDefocus;

			searcher.mid_panel = vnMainPanel;
			searcher.Mainroot = Mainroot;
			searcher.big_pic = big_pic;
			searcher.mat_slots = this.slots_dialog;
			searcher.maxscriptForm = this.maxscriptForm;

			start_dialog();
			pages1.refreshBtn = btnRefreshCategory;
			pages1.mainPanel = vnMainPanel;
			btn_tooltips();

			lblCounter.Text = Mainroot;
			try {
				// Drops the first three characters of the root path for the menu caption, e.g.
				// "D:\VN Plugin" becomes "VN Plugin". Remove throws on a root shorter than three
				// characters; the empty catch then leaves the caption unchanged.
				toolStripDropDownButton1.Text = Mainroot.Remove(0,3);
			} catch {

			}
			// Upper-casing with a fixed en-US culture (no user overrides) keeps the comparison
			// stable under cultures with special casing rules, such as Turkish dotted i.
			if (toolStripDropDownButton1.Text.ToUpper(new CultureInfo("en-US",false)) == "VN PLUGIN") {
				toolStripDropDownButton1.Text = "VN";
			}
			// The saved renderer setting seeds both the local Renderer_state and
			// variables.Renderer. Any value other than 1 is treated as 2.
			if (Properties.Settings.Default.renderer == 1) {
				Renderer_state = 1;
				variables.Renderer = 1;
				btn_vray.BackgroundImage = Main_Dialog.Properties.Resources.vray_T;
			} else {
				Renderer_state = 2;
				variables.Renderer = 2;
				btn_vray.BackgroundImage = Main_Dialog.Properties.Resources.Corona_T;
			}
			
		}

		private void MainDialog_Load(object sender, EventArgs e) {
			refresh();
		}

		/// <summary>
		/// The check is an exact match, so Ctrl+Shift+click is not treated as help. The menu is
		/// shown at the cursor, converted to this control's client coordinates. While Program_State
		/// is false, the menu is not shown and a script command is sent instead.
		/// </summary>
		private void btnObjects_MouseDown(object sender, MouseEventArgs e) {
			if (ModifierKeys == Keys.Control) {
				run_site("http://www.tutorials.example/tutorial/txo1000006936/");
				return;
			} else {
				if (Program_State) {
					objects_menu.Show(this, this.PointToClient(Cursor.Position));
				} else {
					RunMax(
					"run_vn \"\" \"\" 10 1 \"\" 0 0  \"\"");
				}
			}
		}

		private void btnMaterials_MouseDown(object sender, MouseEventArgs e) {
			if (ModifierKeys == Keys.Control) {
				run_site("http://www.tutorials.example/tutorial/txo1000005334/");
				return;
			} else {
				if (Program_State) {
					materials_menu.Show(this, this.PointToClient(Cursor.Position));
				} else {
					RunMax(
					"run_vn \"\" \"\" 10 1 \"\" 0 0  \"\"");
				}
			}
		}

		private void btnTexture_MouseDown(object sender, MouseEventArgs e) {
			if (ModifierKeys == Keys.Control) {
				run_site("http://www.tutorials.example/tutorial/txo1000004393/");
				return;
			} else {
				if (Program_State) {
					textures_menu.Show(this, this.PointToClient(Cursor.Position));
				} else {
					RunMax(
					"run_vn \"\" \"\" 10 1 \"\" 0 0  \"\"");
				}
			}
		}

		private void btnHDRI_MouseDown(object sender, MouseEventArgs e) {
			if (ModifierKeys == Keys.Control) {
				run_site("http://www.tutorials.example/tutorial/txo1000003684/");
				return;
			} else {
				if (Program_State) {
					hdri_menu.Show(this, this.PointToClient(Cursor.Position));
				} else {
					RunMax(
					"run_vn \"\" \"\" 10 1 \"\" 0 0  \"\"");
				}
			}
		}

		private void btnExtended_Click(object sender, EventArgs e) {

		}

		/// <summary>
		/// Same routing as the other category buttons, for the Extended menu. Its Click handler is
		/// empty, so all behaviour lives in MouseDown.
		/// </summary>
		private void btnExtended_MouseDown(object sender, MouseEventArgs e) {
			if (ModifierKeys == Keys.Control) {
				run_site("http://www.tutorials.example/tutorial/txo1000007125/");
				return;
			} else {
				if (Program_State) {
					functions_menu.Show(this, this.PointToClient(Cursor.Position));
				} else {
					RunMax(
					"run_vn \"\" \"\" 10 1 \"\" 0 0  \"\"");
				}
			}
		}

		private void Light_btn_MouseDown(object sender, MouseEventArgs e) {
			if (ModifierKeys == Keys.Control) {
				run_site("http://www.tutorials.example/tutorial/txo1000002547/");
				return;
			} else {
				if (Program_State) {
					Light_menu.Show(this, this.PointToClient(Cursor.Position));
				} else {
					RunMax(
					"run_vn \"\" \"\" 10 1 \"\" 0 0  \"\"");
				}
			}
		}

		private void Max_File_Click(object sender, EventArgs e) {

		}

		/// <summary>
		/// Routes the scene-file button the same way, opening the menu built with SelectedItem 7.
		/// </summary>
		private void Max_File_MouseDown(object sender, MouseEventArgs e) {
			if (ModifierKeys == Keys.Control) {
				run_site("http://www.tutorials.example/tutorial/txo1000008673/");
				return;
			} else {
				if (Program_State) {
					_3dmax_menu.Show(this, this.PointToClient(Cursor.Position));
				} else {
					RunMax(
					"run_vn \"\" \"\" 10 1 \"\" 0 0  \"\"");
				}
			}
		}

		/// <summary>
		/// Depth-first walk that skips any item captioned "Add New Category" along with its
		/// subtree. Only leaves (items with no drop-down items) count. Unchecked leaves seen before
		/// the checked one overwrite pre_menu, so it ends as the nearest earlier leaf. The first
		/// unchecked leaf after it becomes next_menu. For leaves A, B (checked), C, D: pre_menu =
		/// A, current_menu = B, next_menu = C. With no checked leaf, pre_menu ends as the last leaf
		/// and next_menu stays null.
		/// </summary>
		private void finder(ToolStripMenuItem selection) {
			if (selection.Text != "Add New Category") {
				if (!selection.Checked && selection.DropDownItems.Count == 0) {
					if (pre_find && !next_find) {
						next_menu = selection;
						next_find = true;
					}
					if (!pre_find) {
						pre_menu = selection;
					}
				}
				if (selection.Checked && selection.DropDownItems.Count == 0) {
					pre_find = true;
					current_menu = selection;
				}
				// Children are tested here and again when finder(child) runs, which is also where
				// a checked child becomes current_menu. The repeat changes nothing, because
				// pre_menu stops changing once pre_find is set and next_menu stops once next_find
				// is set.
				for (int i = 0; i < selection.DropDownItems.Count; i++) {
					ToolStripMenuItem child = (ToolStripMenuItem)selection.DropDownItems[i];
					if (!child.Checked && child.DropDownItems.Count == 0) {
						if (pre_find && !next_find) {
							next_menu = child;
							next_find = true;
							// Stops this level at the first leaf after the checked one. Outer
							// levels keep iterating, but next_find prevents any later overwrite.
							break;
						}
						if (!pre_find) {
							pre_menu = child;
						}
					}
					if (child.Checked && child.DropDownItems.Count == 0) {
						pre_find = true;
					}
					finder(child);
				}
			}
		}

		/// <summary>
		/// Clears the results and flags before walking, so stale menus from an earlier walk cannot
		/// be clicked. Only categories 1 to 6 are walked; for 7 or any other value both results
		/// stay null and the previous and next buttons do nothing.
		/// </summary>
		private void calc_pre_post() {

			pre_menu = null;
			next_menu = null;
			pre_find = false;
			next_find = false;
			switch (variables.SelectedItem) {
				case 1:
					// objects 
					for (int i = 0; i < objects_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)objects_menu.Items[i]);
					}
					break;
				case 2:
					// materials
					for (int i = 0; i < materials_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)materials_menu.Items[i]);
					}
					break;
				case 3:
					// textures
					for (int i = 0; i < textures_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)textures_menu.Items[i]);
					}
					break;
				case 4:
					// hdri
					for (int i = 0; i < hdri_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)hdri_menu.Items[i]);
					}
					break;
				case 5:
					// Extended 
					for (int i = 0; i < functions_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)functions_menu.Items[i]);
					}
					break;
				case 6:
					// Lights 
					for (int i = 0; i < Light_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)Light_menu.Items[i]);
					}
					break;
			}
		}

		/// <summary>
		/// Clicking the found menu item runs its own handler, which loads that category into the
		/// panels, exactly as if the user had picked it.
		/// </summary>
		private void btnPre_Click(object sender, EventArgs e) {
			calc_pre_post();
			if (pre_menu != null) {
				pre_menu.PerformClick();
			}
		}

		private void btnPost_Click(object sender, EventArgs e) {
			calc_pre_post();
			if (next_menu != null) {
				next_menu.PerformClick();
			}
		}

		/// <summary>
		/// minimized starts true, so the first click adds the toolbar and the next removes it. Each
		/// layout step depends on the one before: pages1 sits one pixel under tools_panel, and
		/// vnMainPanel starts under pages1 and fills the rest of the parent.
		/// </summary>
		private void btnMini_Click(object sender, EventArgs e) {
			if (minimized) {
				btnMini.BackgroundImage = Main_Dialog.Properties.Resources.top;
				minimized = false;
				// tools_panel starts with five controls (pan_btn_up, pan_btn, btnWeb, btnAdd,
				// lblCounter), so the toolbar always sits at index 5. The count checks stop it
				// being added twice or removing a designer control.
				if (tools_panel.Controls.Count == 5) {
					tools_panel.Controls.Add(tools);
					tools_panel.Height = tools.Height;
					pages1.Location = new Point(pages1.Location.X, tools_panel.Location.Y + tools_panel.Height + 1);
					vnMainPanel.Location = new Point(vnMainPanel.Location.X, pages1.Location.Y + pages1.Height);
					vnMainPanel.Height = vnMainPanel.Parent.Height - pages1.Location.Y - pages1.Height;
					// 38 is tools_panel's collapsed height, so start_panel moves by the extra height the
					// toolbar brings. For example, a toolbar 100 high moves start_panel down 62 and
					// shrinks it by 62.
					start_panel.Location = new Point(start_panel.Location.X + 0, start_panel.Location.Y + tools.Height - 38);
					start_panel.Height = start_panel.Height - tools.Height + 38;
				}
			} else {
				btnMini.BackgroundImage = Main_Dialog.Properties.Resources.Low;
				minimized = true;
				if (tools_panel.Controls.Count > 5) {
					tools_panel.Controls.RemoveAt(5);
					// Must match tools_panel's designer height of 38, which the offsets above and below
					// assume.
					tools_panel.Height = 38;
					pages1.Location = new Point(pages1.Location.X, tools_panel.Location.Y + tools_panel.Height + 1);
					vnMainPanel.Location = new Point(vnMainPanel.Location.X, pages1.Location.Y + pages1.Height);
					vnMainPanel.Height = vnMainPanel.Parent.Height - pages1.Location.Y - pages1.Height;
					start_panel.Location = new Point(start_panel.Location.X + 0, start_panel.Location.Y - tools.Height + 38);
					start_panel.Height = start_panel.Height + tools.Height - 38;
				}
			}
		}

		/// <summary>
		/// Walks the current category like calc_pre_post, covering category 7 as well, then
		/// re-clicks current_menu to reload it. Only the flags are reset here, so if no checked
		/// leaf is found current_menu keeps whatever an earlier walk left in it.
		/// </summary>
		public void RefreshButtons() {
			pre_find = false;
			next_find = false;
			switch (variables.SelectedItem) {
				case 1:
					// objects 
					for (int i = 0; i < objects_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)objects_menu.Items[i]);
					}
					break;
				case 2:
					// materials
					for (int i = 0; i < materials_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)materials_menu.Items[i]);
					}
					break;
				case 3:
					// textures
					for (int i = 0; i < textures_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)textures_menu.Items[i]);
					}
					break;
				case 4:
					// hdri
					for (int i = 0; i < hdri_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)hdri_menu.Items[i]);
					}
					break;
				case 5:
					// Extended 
					for (int i = 0; i < functions_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)functions_menu.Items[i]);
					}
					break;
				case 6:
					// lights
					for (int i = 0; i < Light_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)Light_menu.Items[i]);
					}
					break;
				case 7:
					// 3dmax files
					for (int i = 0; i < _3dmax_menu.Items.Count; i++) {
						finder((ToolStripMenuItem)_3dmax_menu.Items[i]);
					}
					break;
			}
			// The scroll position is saved before the re-click rebuilds the panel, then restored
			// and clamped to the new Maximum. For example, a saved 900 against a new Maximum of
			// 600 becomes 600.
			int scroll_value = vnMainPanel.VerticalScroll.Value;
			if (current_menu != null) {
				current_menu.PerformClick();
			}
			if (scroll_value <= vnMainPanel.VerticalScroll.Maximum) {
				vnMainPanel.VerticalScroll.Value = scroll_value;
			} else {
				vnMainPanel.VerticalScroll.Value = vnMainPanel.VerticalScroll.Maximum;
			}
			vnMainPanel.PerformLayout();
		}

		private void btnRefreshCategory_Click(object sender, EventArgs e) {
			RefreshButtons();
		}

		private void btnClose_Click(object sender, EventArgs e) {
			RunMax("run_vn \"\" \"\" 1 1 \"\" 0 0  \"\"");
		}

		/// <summary>
		/// Scales the longer side to width and keeps the aspect ratio with integer division. For
		/// example, 1000x400 at width 500 gives 500x200, and 400x1000 gives 200x500. Once the first
		/// branch runs, height can no longer exceed width, so at most one branch applies. The
		/// source image is disposed before returning, which releases the file handle.
		/// </summary>
		private Bitmap resizer(string path, int width) {
			Image image_1 = Image.FromFile(path);
			int image_width = image_1.Width;
			int image_height = image_1.Height;
			if (image_width >= image_height) {
				image_width = width;
				image_height = (image_height * width) / image_1.Width;
			}
			if (image_height > image_width) {
				image_height = width;
				image_width = (image_1.Width * width) / image_1.Height;
			}
			Bitmap bmp = new Bitmap(image_width, image_height);
			using (Graphics graphics = Graphics.FromImage(bmp)) {
				// Output is marked 72 dpi and drawn nearest-neighbour with no smoothing, so no
				// interpolated pixels are added while scaling.
				bmp.SetResolution(72, 72);
				graphics.SmoothingMode = SmoothingMode.None;
				graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
				graphics.PixelOffsetMode = PixelOffsetMode.None;
				graphics.DrawImage(
					image_1,
					new Rectangle(0, 0, image_width, image_height)
				);
				image_1.Dispose();
				return bmp;
			}
		}

		/// <summary>
		/// Same sizing rule as the path overload. The passed bitmap is disposed here, so it can't
		/// be used after the call.
		/// </summary>
		private Bitmap resizer(Bitmap image_, int width) {
			int image_width = image_.Width;
			int image_height = image_.Height;
			if (image_width >= image_height) {
				image_width = width;
				image_height = (image_height * width) / image_.Width;
			}
			if (image_height > image_width) {
				image_height = width;
				image_width = (image_.Width * width) / image_.Height;
			}
			Bitmap bmp = new Bitmap(image_width, image_height);
			using (Graphics graphics = Graphics.FromImage(bmp)) {
				bmp.SetResolution(72, 72);
				graphics.SmoothingMode = SmoothingMode.None;
				graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
				graphics.PixelOffsetMode = PixelOffsetMode.None;
				graphics.DrawImage(
					image_,
					new Rectangle(0, 0, image_width, image_height)
				);
				image_.Dispose();
				return bmp;
			}
		}

		/// <summary>
		/// Upper-cases the name and strips every occurrence of each listed extension, wherever it
		/// appears, so "Wood.Png" becomes "WOOD". The list is applied in order, so ".mse|.ms" turns
		/// "tool.mse" into "TOOL"; with ".ms" first it would leave "TOOLE".
		/// </summary>
		private string remove(string txt, string remove) {
			string name_ = txt.ToUpper(new CultureInfo("en-US", false));
			string[] extentions = remove.ToUpper(new CultureInfo("en-US", false)).Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < extentions.Length; i++) {
				name_ = name_.Replace(extentions[i], "");
			}
			return name_;
		}

		/// <summary>
		/// Every selected image yields a 500-pixel preview in Pic, a 100-pixel one made from that
		/// preview in SmallPic, and a copy of the original in File, all under variables.Fullpath.
		/// The extension test repeats the dialog filter, so only these five types are processed
		/// even if the user types another pattern. Each file has its own empty catch: a failure
		/// skips that file's remaining steps, keeps anything already saved, and moves on.
		/// </summary>
		private void load_textures() {
			OpenFileDialog openFileDialog1 = new OpenFileDialog {
				Filter = "All Files (*.jpg,*.png,*.tif,*.gif,*.bmp)|*.jpg;*.png;*.tif;*.gif;*.bmp",
				FilterIndex = 1,
				Multiselect = true
			};
			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				string[] arrAllFiles = openFileDialog1.FileNames;
				for (int i = 0; i < arrAllFiles.Length; i++) {
					FileInfo file1 = new FileInfo(arrAllFiles[i]);
					if (file1.Extension.ToUpper(new CultureInfo("en-US", false)) == ".JPG" || file1.Extension.ToUpper(new CultureInfo("en-US", false)) == ".PNG" || file1.Extension.ToUpper(new CultureInfo("en-US", false)) == ".TIF" || file1.Extension.ToUpper(new CultureInfo("en-US", false)) == ".GIF" || file1.Extension.ToUpper(new CultureInfo("en-US", false)) == ".BMP") {
						try {
							Bitmap resize_bmp = resizer(file1.FullName, 500);
							string name_ = remove(file1.Name, ".jpg|.png|.tif|.gif|.bmp");
							// The saved name is the upper-cased base name plus ".jpg", so
							// "brick.png" is stored as "BRICK.jpg" in both preview folders.
							resize_bmp.Save(variables.Fullpath + "/Pic/" + name_ + ".jpg", ImageFormat.Jpeg);
							Bitmap bmp = resizer(resize_bmp, 100);
							bmp.Save(variables.Fullpath + "/SmallPic/" + name_ + ".jpg", ImageFormat.Jpeg);
							File.Copy(file1.FullName, variables.Fullpath + "\\File\\" + file1.Name);
							resize_bmp.Dispose();
						} catch { }
					}
				}
				RefreshButtons();
			}
		}

		/// <summary>
		/// Same three outputs as load_textures. The large preview is the bitmap returned by
		/// web_preview.Calculator for the light file, and the small one is scaled from it.
		/// </summary>
		private void load_weblights() {
			OpenFileDialog openFileDialog1 = new OpenFileDialog {
				Filter = "ies Files (*.ies)|*.ies",
				FilterIndex = 1,
				Multiselect = true
			};
			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				string[] arrAllFiles = openFileDialog1.FileNames; //used when Multiselect = true           
				web_preview web_picture = new web_preview();
				for (int i = 0; i < arrAllFiles.Length; i++) {
					FileInfo file1 = new FileInfo(arrAllFiles[i]);
					try {
						Bitmap resize_bmp = web_picture.Calculator(file1.FullName, 500);
						string name_ = remove(file1.Name, ".ies");
						resize_bmp.Save(variables.Fullpath + "/Pic/" + name_ + ".jpg", ImageFormat.Jpeg);
						Bitmap bmp = resizer(resize_bmp, 100);
						bmp.Save(variables.Fullpath + "/SmallPic/" + name_ + ".jpg", ImageFormat.Jpeg);
						File.Copy(file1.FullName, variables.Fullpath + "\\File\\" + file1.Name);
						resize_bmp.Dispose();
					} catch { }
				}
				RefreshButtons();
			}
		}

		/// <summary>
		/// Script files have no image, so the preview is the file's base name drawn in black on a
		/// white 500x500 square. It is saved to Pic and scaled to SmallPic before the script is
		/// copied into File.
		/// </summary>
		private void load_ms() {
			OpenFileDialog openFileDialog1 = new OpenFileDialog {
				Filter = "ms Files (*.ms,*.mse)|*.ms;*.mse",
				FilterIndex = 1,
				Multiselect = true
			};

			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				string[] arrAllFiles = openFileDialog1.FileNames; //used when Multiselect = true           
				for (int i = 0; i < arrAllFiles.Length; i++) {
					FileInfo file1 = new FileInfo(arrAllFiles[i]);
					try {
						SolidBrush white_color = new SolidBrush(Color.White);
						Bitmap iconImage = new Bitmap(500, 500);
						Graphics canvas = Graphics.FromImage(iconImage);
						canvas.FillRectangle(white_color,
											0,
											0,
											500,
											500);
						Font arial = new Font("Arial", 60);
						SolidBrush blackBrush = new SolidBrush(Color.Black);
						StringFormat format = new StringFormat();
						string name_ = remove(file1.Name, ".mse|.ms");
						int font_size = 100;
						// Measuring starts with the 60-point font. Once the name is wider than 490
						// pixels, the size becomes 98, then 96 and so on, until it fits. A name
						// that never fits drives the size to zero, the Font constructor throws,
						// and the catch skips that file.
						while (canvas.MeasureString(name_, arial).Width > 490) {
							font_size -= 2;
							arial = new Font("Arial", font_size);
						}
						SizeF textSize = canvas.MeasureString(name_, arial);
						// Centres the text on both axes; for example, a 300x80 measured string is
						// drawn at (100, 210).
						canvas.DrawString(name_, arial, blackBrush, (500 - textSize.Width) / 2, (500 - textSize.Height) / 2, format);
						canvas.Dispose();
						iconImage.Save(variables.Fullpath + "/Pic/" + name_ + ".jpg", ImageFormat.Jpeg);
						Bitmap bmp = resizer(iconImage, 100);
						bmp.Save(variables.Fullpath + "/SmallPic/" + name_ + ".jpg", ImageFormat.Jpeg);
						File.Copy(file1.FullName, variables.Fullpath + "\\File\\" + file1.Name);
					} catch { }
				}
				RefreshButtons();
			}
		}

		/// <summary>
		/// Builds the same text-on-white preview as load_ms, using the HDR file's base name.
		/// </summary>
		private void load_hdri() {
			OpenFileDialog openFileDialog1 = new OpenFileDialog {
				Filter = "HDRI Files (*.hdr)|*.hdr",
				FilterIndex = 1,
				Multiselect = true
			};


			if (openFileDialog1.ShowDialog() == DialogResult.OK) {
				string[] arrAllFiles = openFileDialog1.FileNames; //used when Multiselect = true           
				for (int i = 0; i < arrAllFiles.Length; i++) {
					FileInfo file1 = new FileInfo(arrAllFiles[i]);
					try {
						SolidBrush white_color = new SolidBrush(Color.White);
						Bitmap iconImage = new Bitmap(500, 500);
						Graphics canvas = Graphics.FromImage(iconImage);
						canvas.FillRectangle(white_color,
											0,
											0,
											500,
											500);
						Font arial1 = new Font("Arial", 60);
						SolidBrush blackBrush = new SolidBrush(Color.Black);
						StringFormat format = new StringFormat();
						string name_ = remove(file1.Name, ".hdr");
						int font_size = 100;
						while (canvas.MeasureString(name_, arial1).Width > 490) {
							font_size -= 2;
							arial1 = new Font("Arial", font_size);
						}
						SizeF textSize = canvas.MeasureString(name_, arial1);
						canvas.DrawString(name_, arial1, blackBrush, (500 - textSize.Width) / 2, (500 - textSize.Height) / 2, format);
						canvas.Dispose();
						iconImage.Save(variables.Fullpath + "/Pic/" + name_ + ".jpg", ImageFormat.Jpeg);
						Bitmap bmp = resizer(iconImage, 100);
						bmp.Save(variables.Fullpath + "/SmallPic/" + name_ + ".jpg", ImageFormat.Jpeg);
						File.Copy(file1.FullName, variables.Fullpath + "\\File\\" + file1.Name);
					} catch { }
				}
				RefreshButtons();
			}
		}

		/// <summary>
		/// Chooses the import path by category: 3 images, 6 web lights, 5 scripts, 4 HDR files, 7 a
		/// save menu, and anything else a host command. The host command carries the renderer
		/// number (1 or 2) and the category number.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e) {
			if (variables.SelectedItem == 3) {
				load_textures();
			} else {
				if (variables.SelectedItem == 6) {
					load_weblights();
				} else {
					if (variables.SelectedItem == 5) {
						// extended 
						load_ms();
					} else {
						if (variables.SelectedItem == 4) {
							load_hdri();
						} else {
							if (variables.SelectedItem == 7) {
								// 3dmax files
								if (Maxtols.Items.Count == 0) {
									ToolStripMenuItem menu1 = new ToolStripMenuItem();
									menu1.Click += SaveScene_Click;
									menu1.Text = "Save Current Scene";
									Maxtols.Items.Add(menu1);

									ToolStripMenuItem menu2 = new ToolStripMenuItem();
									menu2.Click += SaveSelected_Click;
									menu2.Text = "Save Selected";
									Maxtols.Items.Add(menu2);

								}
								Maxtols.Show(this, this.PointToClient(Cursor.Position));
								return;
							} else {
								//other
								if (variables.Renderer == 1) {
									RunMax(
											"run_vn @\"" + variables.Fullpath + "\" \"\" 5 1 \"\" " + variables.SelectedItem.ToString() + " 0  \"\"");
								} else {
									RunMax(
																"run_vn @\"" + variables.Fullpath + "\" \"\" 5 2 \"\" " + variables.SelectedItem.ToString() + " 0  \"\"");
								}

								// Jumps the pager to the last page before reloading, using the
								// count known before the add. For example, count 25 with Eachpage
								// 10 gives page 3.
								pages1.CurrentNumber = (int)Math.Ceiling(1.0 * pages1.count / pages1.Eachpage);
								RefreshButtons();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The selection is saved through a host command that carries the library path and
		/// category; RefreshButtons then reloads the category so the new entry is listed.
		/// </summary>
		private void SaveSelected_Click(object sender, EventArgs e) {
			RunMax(
						"run_vn @\"" + variables.Fullpath + "\" \"\" 20 1 \"\" " + variables.SelectedItem.ToString() + " 0  \"\"");
			RefreshButtons();
		}

		/// <summary>
		/// Same as SaveSelected_Click, with a different command code, for saving the whole scene.
		/// </summary>
		private void SaveScene_Click(object sender, EventArgs e) {
			RunMax(
					"run_vn @\"" + variables.Fullpath + "\" \"\" 21 1 \"\" " + variables.SelectedItem.ToString() + " 0  \"\"");
			RefreshButtons();
		}

		/// <summary>
		/// The @ before the quoted path makes it a MAXScript verbatim string, so backslashes in
		/// Fullpath are passed through unescaped.
		/// </summary>
		private void btnWeb_Click(object sender, EventArgs e) {
			RunMax(
				"run_vn @\"" + variables.Fullpath + "\" \"\" 6 1 \"\" " + variables.SelectedItem.ToString() + " 0  \"\"");

		}

		private void btnRefresh_Click(object sender, EventArgs e) {
			RunMax("run_vn \"\" \"\" 2 1 \"\" 0 0  \"\"");
		}

		private void OnFocus(object sender, EventArgs e) {
			AppSDK.DisableAccelerators();
		}

		private void OnDefocus(object sender, EventArgs e) {
			AppSDK.EnableAccelerators();
		}

		/// <summary>
		/// A numeric entry scrolls the main panel directly. For example, "3" scrolls to (3 - 1) *
		/// 120 = 240, clamped to Maximum. Non-numeric text fails to parse, and "0" gives -120,
		/// which the scroll bar rejects. Either way the catch leaves int_search false, so KeyUp
		/// treats the text as a search.
		/// </summary>
		private void txtSearch_TextChanged(object sender, EventArgs e) {
			int_search = false;
			try {
				int add_ = (int.Parse(txtSearch.Text) - 1) * 120;
				if (add_ > vnMainPanel.VerticalScroll.Maximum) {
					vnMainPanel.VerticalScroll.Value = vnMainPanel.VerticalScroll.Maximum;
				} else {
					vnMainPanel.VerticalScroll.Value = add_;
				}
				vnMainPanel.PerformLayout();
				int_search = true;
			} catch { }
		}

		/// <summary>
		/// Runs on every key release when the text is not a page number: the pager is cleared and
		/// the panel scrolled to the top each time. A search starts only on Enter with at least two
		/// characters.
		/// </summary>
		private void txtSearch_KeyUp(object sender, KeyEventArgs e) {
			if (!int_search) {
				pages1.Controls.Clear();
				vnMainPanel.VerticalScroll.Value = 0;
				vnMainPanel.PerformLayout();
				if (e.KeyCode == Keys.Return) {
					if (txtSearch.Text.Length > 1) {
						// "VN" in any case hides the slots control of each button in the panel
						// instead of searching. The cast assumes every control in vnMainPanel is a
						// VNButton.
						if (txtSearch.Text.ToUpper(new CultureInfo("en-US",false)) == "VN") {
							for (int i = 0; i < vnMainPanel.Controls.Count; i++) {
								((VNButton)vnMainPanel.Controls[i]).mat_slots.Visible = false;
							}
						} else {
							vnMainPanel.Visible = true;
							start_panel.Visible = false;
							searcher.start_search(txtSearch.Text);
							btnAdd.Visible = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Passes the activation text to the home form. Only the exact string "NONE" turns
		/// Program_State off; any other value turns it back on.
		/// </summary>
		public void activation_update(string active_txt) {
			active_form.Refresh_VN(active_txt);
			if (active_txt == "NONE") {
				Program_State = false;
			} else {
				Program_State = true;
			}
		}

		/// <summary>
		/// True while the extra toolbar is not in tools_panel; btnMini_Click flips it.
		/// </summary>
		private bool minimized = true;
		/// <summary>
		/// Save menu for the scene-file category, filled lazily by btnAdd_Click.
		/// </summary>
		private ContextMenuStrip Maxtols = new ContextMenuStrip();
		/// <summary>
		/// Home form that start_dialog and the Home menu item place into start_panel.
		/// </summary>
		private VN_Home active_form = new VN_Home();

		/// <summary>
		/// Uses the same browser fallback as run_site, with the tutorial index page.
		/// </summary>
		private void helpToolStripMenuItem_Click(object sender, EventArgs e) {
			try {
				System.Diagnostics.Process.Start("chrome.exe", "http://www.tutorials.example/tutorial/");
			} catch {
				try {
					System.Diagnostics.Process.Start("firefox", "http://www.tutorials.example/tutorial/");
				} catch {
					System.Diagnostics.Process.Start("iexplore", "http://www.tutorials.example/tutorial/");
				}
			}
		}

		/// <summary>
		/// Does what start_dialog does, but first hides the add button, resets the counter label
		/// and shrinks pager and main panel. The home form is then sized to the enlarged panel.
		/// </summary>
		private void homeToolStripMenuItem_Click(object sender, EventArgs e) {
			btnAdd.Visible = false;
			lblCounter.Text = Mainroot;
			pages1.Controls.Clear();
			// Collapsing the pager to 5 pixels lets vnMainPanel, and so the home form placed at
			// its location, start right under tools_panel.
			pages1.Height = 5;
			vnMainPanel.Location = new Point(vnMainPanel.Location.X, pages1.Location.Y + pages1.Height);
			vnMainPanel.Height = vnMainPanel.Parent.Height - pages1.Location.Y - pages1.Height;

			active_form.Width = vnMainPanel.Width;
			active_form.Height = vnMainPanel.Height;
			start_panel.Controls.Clear();
			start_panel.Controls.Add(active_form);
			vnMainPanel.Visible = false;
			start_panel.Visible = true;
			start_panel.Location = vnMainPanel.Location;

			active_form.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
		}

		/// <summary>
		/// Loads the saved settings into the dialog, writes them back after it closes, persists
		/// them and mirrors them into the public fields. The dock value is captured first so that a
		/// change of dock position can be detected.
		/// </summary>
		private void sETTINGToolStripMenuItem_Click(object sender, EventArgs e) {
			int dock_old = Properties.Settings.Default.dialog_dock;
			Setting_dialog setting = new Setting_dialog();
			// setting Values
			setting.show_dialog = Properties.Settings.Default.Open_in_start;
			setting.dialog_pos = Properties.Settings.Default.dialog_dock;
			setting.AutoConnect = Properties.Settings.Default.auto_connect;
			setting.ShowDialog();
			Properties.Settings.Default.Open_in_start = setting.show_dialog;
			Properties.Settings.Default.dialog_dock = setting.dialog_pos;
			Properties.Settings.Default.auto_connect = setting.AutoConnect;

			Properties.Settings.Default.Save();
			// getting values
			Show_Dialog = setting.show_dialog;
			Dialog_Pos = setting.dialog_pos;
			AutoConnect = setting.AutoConnect;
			int dock_new = Properties.Settings.Default.dialog_dock;
			// Only a dock change sends a host command, the same one btnRefresh_Click sends.
			if (dock_old != dock_new) {
				RunMax(
					"run_vn \"\" \"\" 2 1 \"\" 0 0  \"\"");
			}
		}

		/// <summary>
		/// Toggles a smooth downward scroll and always stops the upward timer first, so the two
		/// never run together.
		/// </summary>
		private void pan_btn_Click(object sender, EventArgs e) {
			Pan_Timer_2.Enabled = false;
			if (pan_timer.Enabled) {
				pan_timer.Enabled = false;
			} else {
				pan_time_val = vnMainPanel.VerticalScroll.Value;
				pan_timer.Enabled = true;
			}
		}

		/// <summary>
		/// Each 50 ms tick adds 8 pixels, about 160 pixels per second. The timer stops once the
		/// next value would reach Maximum.
		/// </summary>
		private void pan_timer_Tick(object sender, EventArgs e) {
			pan_time_val = pan_time_val + 8;
			if (pan_time_val < vnMainPanel.VerticalScroll.Maximum) {

				vnMainPanel.VerticalScroll.Value = pan_time_val;
			} else {
				pan_timer.Enabled = false;
			}
			
		}

		/// <summary>
		/// Any manual scroll of the panel cancels the downward pan, but not the upward one.
		/// </summary>
		private void vnMainPanel_Scroll(object sender, ScrollEventArgs e) {
			
			pan_timer.Enabled = false;
		}

		/// <summary>
		/// Upward counterpart of pan_btn_Click; it stops the downward timer before toggling its
		/// own.
		/// </summary>
		private void pan_btn_up_Click(object sender, EventArgs e) {
			pan_timer.Enabled = false;
			if (Pan_Timer_2.Enabled) {
				Pan_Timer_2.Enabled = false;
			} else {
				pan_time_val = vnMainPanel.VerticalScroll.Value;
				Pan_Timer_2.Enabled = true;
			}
		}

		/// <summary>
		/// Steps up 8 pixels per tick and stops as soon as the value is no longer strictly between
		/// 0 and Maximum.
		/// </summary>
		private void Pan_Timer_2_Tick(object sender, EventArgs e) {

			pan_time_val = pan_time_val - 8;
			if ((pan_time_val < vnMainPanel.VerticalScroll.Maximum) && (pan_time_val > 0)) {

				vnMainPanel.VerticalScroll.Value = pan_time_val;
			} else {
				Pan_Timer_2.Enabled = false;
			}

		}

		/// <summary>
		/// Cancelling the colour dialog leaves the panels as they were. On OK, the pager is cleared
		/// and the panel reset before the search. The button takes the picked colour, and the
		/// searcher gets it along with the progress bar and the current library path.
		/// </summary>
		private void btn_color_search_Click(object sender, EventArgs e) {
			big_pic.Visible = false;
			btnAdd.Visible = false;
			ColorDialog col = new ColorDialog();
			if (col.ShowDialog() == DialogResult.OK) {
				pages1.Controls.Clear();
				vnMainPanel.VerticalScroll.Value = 0;
				vnMainPanel.PerformLayout();
				vnMainPanel.Visible = true;
				start_panel.Visible = false;
				btn_color_search.BackColor = col.Color;
				searcher.color_searcher( col.Color, progressBar1, true, true, variables.Fullpath);
			}
		}

		/// <summary>
		/// Opens a new renderer chooser at the cursor's screen position on every click, passing
		/// this control so it can reach refresh_renderer.
		/// </summary>
		private void btn_vray_MouseClick(object sender, MouseEventArgs e) {
			renderer_dialog = new Main_Dialog.Controlers.Renderer(this);
			renderer_dialog.Visible = true;
			renderer_dialog.Location = new Point(Cursor.Position.X, Cursor.Position.Y);
		}

		/// <summary>
		/// Saves the choice and reloads the category only when the renderer actually changes, so
		/// picking the current one again just redraws the button image. Any state other than 1 is
		/// treated as 2.
		/// </summary>
		public void refresh_renderer(int state) {
			if (state == 1) {
				variables.Renderer = 1;
				Properties.Settings.Default.renderer = 1;
				Properties.Settings.Default.Save();
				if (Renderer_state == 2) {
					RefreshButtons();
				}
				Renderer_state = 1;
				btn_vray.BackgroundImage = Main_Dialog.Properties.Resources.vray_T;
			} else {
				variables.Renderer = 2;
				Properties.Settings.Default.renderer = 2;
				Properties.Settings.Default.Save();
				if (Renderer_state == 1) {
					RefreshButtons();
				}
				Renderer_state = 2;
				btn_vray.BackgroundImage = Main_Dialog.Properties.Resources.Corona_T;
			}
		}

		/// <summary>
		/// Disposes the designer container, which holds the two pan timers; the other controls are
		/// released through the normal control tree.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. tools_panel is created with exactly five child controls at height 38,
		/// the count and height btnMini_Click relies on. start_panel's initial position is
		/// overwritten when start_dialog places it over vnMainPanel.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			this.vnMainPanel = new Panel();
			this.lblCounter = new Label();
			this.tools_panel = new Panel();
			this.pan_btn_up = new Button();
			this.pan_btn = new Button();
			this.btnWeb = new Button();
			this.btnAdd = new Button();
			this.txtSearch = new TextBox();
			this.start_panel = new Panel();
			this.toolStrip1 = new ToolStrip();
			this.toolStripDropDownButton1 = new ToolStripDropDownButton();
			this.sETTINGToolStripMenuItem = new ToolStripMenuItem();
			this.homeToolStripMenuItem = new ToolStripMenuItem();
			this.helpToolStripMenuItem = new ToolStripMenuItem();
			this.pan_timer = new Timer(this.components);
			this.Pan_Timer_2 = new Timer(this.components);
			this.progressBar1 = new ProgressBar();
			this.Max_File = new Button();
			this.btn_vray = new Button();
			this.btn_color_search = new Button();
			this.Light_btn = new Button();
			this.btnRefreshCategory = new Button();
			this.btnMini = new Button();
			this.btnRefresh = new Button();
			this.btnClose = new Button();
			this.btnExtended = new Button();
			this.btnPost = new Button();
			this.btnHDRI = new Button();
			this.btnTexture = new Button();
			this.btnMaterials = new Button();
			this.btnObjects = new Button();
			this.btnPre = new Button();
			this.pages1 = new Pages();
			this.tools_panel.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// vnMainPanel
			// 
			this.vnMainPanel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left));
			this.vnMainPanel.AutoScroll = true;
			this.vnMainPanel.BackColor = SystemColors.ButtonShadow;
			this.vnMainPanel.BorderStyle = BorderStyle.FixedSingle;
			this.vnMainPanel.Location = new Point(4, 146);
			this.vnMainPanel.Name = "vnMainPanel";
			this.vnMainPanel.Size = new Size(165, 424);
			this.vnMainPanel.TabIndex = 0;
			this.vnMainPanel.Scroll += new ScrollEventHandler(this.vnMainPanel_Scroll);
			// 
			// lblCounter
			// 
			this.lblCounter.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.lblCounter.AutoSize = true;
			this.lblCounter.Font = new Font("Microsoft Sans Serif", 6.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.lblCounter.ForeColor = SystemColors.ControlLightLight;
			this.lblCounter.Location = new Point(-2, 0);
			this.lblCounter.Name = "lblCounter";
			this.lblCounter.Size = new Size(38, 12);
			this.lblCounter.TabIndex = 5;
			this.lblCounter.Text = "Leopard";
			// 
			// tools_panel
			// 
			this.tools_panel.BackColor = SystemColors.ControlDarkDark;
			this.tools_panel.BorderStyle = BorderStyle.FixedSingle;
			this.tools_panel.Controls.Add(this.pan_btn_up);
			this.tools_panel.Controls.Add(this.pan_btn);
			this.tools_panel.Controls.Add(this.btnWeb);
			this.tools_panel.Controls.Add(this.btnAdd);
			this.tools_panel.Controls.Add(this.lblCounter);
			this.tools_panel.Location = new Point(4, 102);
			this.tools_panel.Name = "tools_panel";
			this.tools_panel.Size = new Size(165, 38);
			this.tools_panel.TabIndex = 1;
			// 
			// pan_btn_up
			// 
			this.pan_btn_up.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.pan_btn_up.BackgroundImage = Main_Dialog.Properties.Resources.Up;
			this.pan_btn_up.BackgroundImageLayout = ImageLayout.Zoom;
			this.pan_btn_up.FlatStyle = FlatStyle.Flat;
			this.pan_btn_up.Location = new Point(72, 14);
			this.pan_btn_up.Name = "pan_btn_up";
			this.pan_btn_up.Size = new Size(20, 20);
			this.pan_btn_up.TabIndex = 9;
			this.pan_btn_up.UseVisualStyleBackColor = true;
			this.pan_btn_up.Click += new EventHandler(this.pan_btn_up_Click);
			// 
			// pan_btn
			// 
			this.pan_btn.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.pan_btn.BackgroundImage = Main_Dialog.Properties.Resources.Down;
			this.pan_btn.BackgroundImageLayout = ImageLayout.Zoom;
			this.pan_btn.FlatStyle = FlatStyle.Flat;
			this.pan_btn.Location = new Point(51, 14);
			this.pan_btn.Name = "pan_btn";
			this.pan_btn.Size = new Size(20, 20);
			this.pan_btn.TabIndex = 8;
			this.pan_btn.UseVisualStyleBackColor = true;
			this.pan_btn.Click += new EventHandler(this.pan_btn_Click);
			// 
			// btnWeb
			// 
			this.btnWeb.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.btnWeb.BackgroundImage = Main_Dialog.Properties.Resources.More_btn;
			this.btnWeb.BackgroundImageLayout = ImageLayout.Zoom;
			this.btnWeb.FlatStyle = FlatStyle.Flat;
			this.btnWeb.Location = new Point(1, 14);
			this.btnWeb.Name = "btnWeb";
			this.btnWeb.Size = new Size(20, 20);
			this.btnWeb.TabIndex = 7;
			this.btnWeb.UseVisualStyleBackColor = true;
			this.btnWeb.Click += new EventHandler(this.btnWeb_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.btnAdd.BackgroundImage = Main_Dialog.Properties.Resources.Add_btn;
			this.btnAdd.BackgroundImageLayout = ImageLayout.Zoom;
			this.btnAdd.FlatStyle = FlatStyle.Flat;
			this.btnAdd.Location = new Point(22, 14);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new Size(20, 20);
			this.btnAdd.TabIndex = 6;
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Visible = false;
			this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
			// 
			// txtSearch
			// 
			this.txtSearch.BackColor = Color.DimGray;
			this.txtSearch.Location = new Point(79, 22);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new Size(90, 20);
			this.txtSearch.TabIndex = 13;
			this.txtSearch.TextChanged += new EventHandler(this.txtSearch_TextChanged);
			this.txtSearch.KeyUp += new KeyEventHandler(this.txtSearch_KeyUp);
			// 
			// start_panel
			// 
			this.start_panel.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left));
			this.start_panel.AutoScroll = true;
			this.start_panel.BackColor = SystemColors.ButtonShadow;
			this.start_panel.Location = new Point(6, 563);
			this.start_panel.Name = "start_panel";
			this.start_panel.Size = new Size(165, 448);
			this.start_panel.TabIndex = 1;
			// 
			// toolStrip1
			// 
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.BackColor = Color.DimGray;
			this.toolStrip1.Items.AddRange(new ToolStripItem[] {
			this.toolStripDropDownButton1});
			this.toolStrip1.Location = new Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new Size(172, 22);
			this.toolStrip1.TabIndex = 16;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripDropDownButton1
			// 
			this.toolStripDropDownButton1.DisplayStyle = ToolStripItemDisplayStyle.Text;
			this.toolStripDropDownButton1.DropDownItems.AddRange(new ToolStripItem[] {
			this.sETTINGToolStripMenuItem,
			this.homeToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.toolStripDropDownButton1.ImageTransparentColor = Color.Magenta;
			this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
			this.toolStripDropDownButton1.Size = new Size(36, 19);
			this.toolStripDropDownButton1.Text = "VN";
			this.toolStripDropDownButton1.ToolTipText = "SETTING";
			// 
			// sETTINGToolStripMenuItem
			// 
			this.sETTINGToolStripMenuItem.Name = "sETTINGToolStripMenuItem";
			this.sETTINGToolStripMenuItem.Size = new Size(111, 22);
			this.sETTINGToolStripMenuItem.Text = "Setting";
			this.sETTINGToolStripMenuItem.Click += new EventHandler(this.sETTINGToolStripMenuItem_Click);
			// 
			// homeToolStripMenuItem
			// 
			this.homeToolStripMenuItem.Name = "homeToolStripMenuItem";
			this.homeToolStripMenuItem.Size = new Size(111, 22);
			this.homeToolStripMenuItem.Text = "Home";
			this.homeToolStripMenuItem.Click += new EventHandler(this.homeToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new Size(111, 22);
			this.helpToolStripMenuItem.Text = "Help";
			this.helpToolStripMenuItem.Click += new EventHandler(this.helpToolStripMenuItem_Click);
			// 
			// pan_timer
			// 
			this.pan_timer.Interval = 50;
			this.pan_timer.Tick += new EventHandler(this.pan_timer_Tick);
			// 
			// Pan_Timer_2
			// 
			this.Pan_Timer_2.Interval = 50;
			this.Pan_Timer_2.Tick += new EventHandler(this.Pan_Timer_2_Tick);
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new Point(49, 92);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new Size(90, 10);
			this.progressBar1.TabIndex = 20;
			this.progressBar1.Visible = false;
			// 
			// Max_File
			// 
			this.Max_File.BackgroundImage = Main_Dialog.Properties.Resources._3dsmax_logo;
			this.Max_File.BackgroundImageLayout = ImageLayout.Zoom;
			this.Max_File.FlatStyle = FlatStyle.Flat;
			this.Max_File.Location = new Point(109, 72);
			this.Max_File.Name = "Max_File";
			this.Max_File.Size = new Size(30, 30);
			this.Max_File.TabIndex = 23;
			this.Max_File.UseVisualStyleBackColor = true;
			this.Max_File.Click += new EventHandler(this.Max_File_Click);
			this.Max_File.MouseDown += new MouseEventHandler(this.Max_File_MouseDown);
			// 
			// btn_vray
			// 
			this.btn_vray.BackgroundImage = Main_Dialog.Properties.Resources.vray_T;
			this.btn_vray.BackgroundImageLayout = ImageLayout.Zoom;
			this.btn_vray.FlatStyle = FlatStyle.Flat;
			this.btn_vray.Location = new Point(49, 72);
			this.btn_vray.Name = "btn_vray";
			this.btn_vray.Size = new Size(30, 30);
			this.btn_vray.TabIndex = 21;
			this.btn_vray.UseVisualStyleBackColor = true;
			this.btn_vray.MouseClick += new MouseEventHandler(this.btn_vray_MouseClick);
			// 
			// btn_color_search
			// 
			this.btn_color_search.BackColor = SystemColors.ControlDarkDark;
			this.btn_color_search.BackgroundImage = Main_Dialog.Properties.Resources.color_search;
			this.btn_color_search.BackgroundImageLayout = ImageLayout.Zoom;
			this.btn_color_search.FlatStyle = FlatStyle.Flat;
			this.btn_color_search.Location = new Point(3, 72);
			this.btn_color_search.Margin = new Padding(0);
			this.btn_color_search.Name = "btn_color_search";
			this.btn_color_search.Size = new Size(46, 30);
			this.btn_color_search.TabIndex = 19;
			this.btn_color_search.UseVisualStyleBackColor = false;
			this.btn_color_search.Click += new EventHandler(this.btn_color_search_Click);
			// 
			// Light_btn
			// 
			this.Light_btn.BackgroundImage = Main_Dialog.Properties.Resources.Light;
			this.Light_btn.BackgroundImageLayout = ImageLayout.Center;
			this.Light_btn.FlatStyle = FlatStyle.Flat;
			this.Light_btn.Location = new Point(139, 42);
			this.Light_btn.Name = "Light_btn";
			this.Light_btn.Size = new Size(30, 30);
			this.Light_btn.TabIndex = 18;
			this.Light_btn.UseVisualStyleBackColor = true;
			this.Light_btn.MouseDown += new MouseEventHandler(this.Light_btn_MouseDown);
			// 
			// btnRefreshCategory
			// 
			this.btnRefreshCategory.BackgroundImage = Main_Dialog.Properties.Resources.refresh_btn;
			this.btnRefreshCategory.BackgroundImageLayout = ImageLayout.Stretch;
			this.btnRefreshCategory.FlatStyle = FlatStyle.Flat;
			this.btnRefreshCategory.Location = new Point(59, 22);
			this.btnRefreshCategory.Name = "btnRefreshCategory";
			this.btnRefreshCategory.Size = new Size(20, 20);
			this.btnRefreshCategory.TabIndex = 14;
			this.btnRefreshCategory.UseVisualStyleBackColor = true;
			this.btnRefreshCategory.Click += new EventHandler(this.btnRefreshCategory_Click);
			// 
			// btnMini
			// 
			this.btnMini.BackgroundImage = Main_Dialog.Properties.Resources.Low;
			this.btnMini.BackgroundImageLayout = ImageLayout.Center;
			this.btnMini.FlatStyle = FlatStyle.Flat;
			this.btnMini.Location = new Point(3, 55);
			this.btnMini.Name = "btnMini";
			this.btnMini.Size = new Size(15, 15);
			this.btnMini.TabIndex = 12;
			this.btnMini.UseVisualStyleBackColor = true;
			this.btnMini.Click += new EventHandler(this.btnMini_Click);
			// 
			// btnRefresh
			// 
			this.btnRefresh.BackgroundImage = Main_Dialog.Properties.Resources.refresh_program;
			this.btnRefresh.BackgroundImageLayout = ImageLayout.Center;
			this.btnRefresh.FlatStyle = FlatStyle.Flat;
			this.btnRefresh.Location = new Point(3, 39);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new Size(15, 15);
			this.btnRefresh.TabIndex = 11;
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
			// 
			// btnClose
			// 
			this.btnClose.BackgroundImage = Main_Dialog.Properties.Resources.Close;
			this.btnClose.BackgroundImageLayout = ImageLayout.Center;
			this.btnClose.FlatStyle = FlatStyle.Flat;
			this.btnClose.Location = new Point(3, 23);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(15, 15);
			this.btnClose.TabIndex = 10;
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// btnExtended
			// 
			this.btnExtended.BackgroundImage = Main_Dialog.Properties.Resources.extended;
			this.btnExtended.BackgroundImageLayout = ImageLayout.Center;
			this.btnExtended.FlatStyle = FlatStyle.Flat;
			this.btnExtended.Location = new Point(139, 72);
			this.btnExtended.Name = "btnExtended";
			this.btnExtended.Size = new Size(30, 30);
			this.btnExtended.TabIndex = 9;
			this.btnExtended.UseVisualStyleBackColor = true;
			this.btnExtended.Click += new EventHandler(this.btnExtended_Click);
			this.btnExtended.MouseDown += new MouseEventHandler(this.btnExtended_MouseDown);
			// 
			// btnPost
			// 
			this.btnPost.BackgroundImage = Main_Dialog.Properties.Resources.right;
			this.btnPost.BackgroundImageLayout = ImageLayout.Center;
			this.btnPost.FlatStyle = FlatStyle.Flat;
			this.btnPost.Location = new Point(39, 22);
			this.btnPost.Name = "btnPost";
			this.btnPost.Size = new Size(20, 20);
			this.btnPost.TabIndex = 8;
			this.btnPost.UseVisualStyleBackColor = true;
			this.btnPost.Click += new EventHandler(this.btnPost_Click);
			// 
			// btnHDRI
			// 
			this.btnHDRI.BackgroundImage = Main_Dialog.Properties.Resources.hdri_btn;
			this.btnHDRI.BackgroundImageLayout = ImageLayout.Center;
			this.btnHDRI.FlatStyle = FlatStyle.Flat;
			this.btnHDRI.Location = new Point(109, 42);
			this.btnHDRI.Name = "btnHDRI";
			this.btnHDRI.Size = new Size(30, 30);
			this.btnHDRI.TabIndex = 7;
			this.btnHDRI.UseVisualStyleBackColor = true;
			this.btnHDRI.MouseDown += new MouseEventHandler(this.btnHDRI_MouseDown);
			// 
			// btnTexture
			// 
			this.btnTexture.BackgroundImage = Main_Dialog.Properties.Resources.textures1_btn;
			this.btnTexture.BackgroundImageLayout = ImageLayout.Center;
			this.btnTexture.FlatStyle = FlatStyle.Flat;
			this.btnTexture.Location = new Point(79, 42);
			this.btnTexture.Name = "btnTexture";
			this.btnTexture.Size = new Size(30, 30);
			this.btnTexture.TabIndex = 6;
			this.btnTexture.UseVisualStyleBackColor = true;
			this.btnTexture.MouseDown += new MouseEventHandler(this.btnTexture_MouseDown);
			// 
			// btnMaterials
			// 
			this.btnMaterials.BackgroundImage = Main_Dialog.Properties.Resources.materials;
			this.btnMaterials.BackgroundImageLayout = ImageLayout.Center;
			this.btnMaterials.FlatStyle = FlatStyle.Flat;
			this.btnMaterials.Location = new Point(49, 42);
			this.btnMaterials.Name = "btnMaterials";
			this.btnMaterials.Size = new Size(30, 30);
			this.btnMaterials.TabIndex = 4;
			this.btnMaterials.UseVisualStyleBackColor = true;
			this.btnMaterials.MouseDown += new MouseEventHandler(this.btnMaterials_MouseDown);
			// 
			// btnObjects
			// 
			this.btnObjects.BackgroundImage = Main_Dialog.Properties.Resources.Objects;
			this.btnObjects.BackgroundImageLayout = ImageLayout.Center;
			this.btnObjects.FlatStyle = FlatStyle.Flat;
			this.btnObjects.Location = new Point(19, 42);
			this.btnObjects.Name = "btnObjects";
			this.btnObjects.Size = new Size(30, 30);
			this.btnObjects.TabIndex = 3;
			this.btnObjects.UseVisualStyleBackColor = true;
			this.btnObjects.MouseDown += new MouseEventHandler(this.btnObjects_MouseDown);
			// 
			// btnPre
			// 
			this.btnPre.BackgroundImage = Main_Dialog.Properties.Resources.left;
			this.btnPre.BackgroundImageLayout = ImageLayout.Center;
			this.btnPre.FlatStyle = FlatStyle.Flat;
			this.btnPre.Location = new Point(19, 22);
			this.btnPre.Name = "btnPre";
			this.btnPre.Size = new Size(20, 20);
			this.btnPre.TabIndex = 1;
			this.btnPre.UseVisualStyleBackColor = true;
			this.btnPre.Click += new EventHandler(this.btnPre_Click);
			// 
			// pages1
			// 
			this.pages1.BackColor = SystemColors.ControlDarkDark;
			this.pages1.Location = new Point(4, 141);
			this.pages1.Name = "pages1";
			this.pages1.Size = new Size(165, 5);
			this.pages1.TabIndex = 17;
			// 
			// MainDialog
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = SystemColors.ButtonShadow;
			this.Controls.Add(this.Max_File);
			this.Controls.Add(this.btn_vray);
			this.Controls.Add(this.progressBar1);
			this.Controls.Add(this.btn_color_search);
			this.Controls.Add(this.Light_btn);
			this.Controls.Add(this.pages1);
			this.Controls.Add(this.start_panel);
			this.Controls.Add(this.btnRefreshCategory);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.btnMini);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.tools_panel);
			this.Controls.Add(this.btnExtended);
			this.Controls.Add(this.btnPost);
			this.Controls.Add(this.btnHDRI);
			this.Controls.Add(this.btnTexture);
			this.Controls.Add(this.btnMaterials);
			this.Controls.Add(this.btnObjects);
			this.Controls.Add(this.btnPre);
			this.Controls.Add(this.vnMainPanel);
			this.Controls.Add(this.toolStrip1);
			this.Name = "MainDialog";
			this.Size = new Size(172, 570);
			this.Load += new EventHandler(this.MainDialog_Load);
			this.tools_panel.ResumeLayout(false);
			this.tools_panel.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
