/*
 * Windows Forms window inside a DVD Profiler plugin that builds three tables of cast and crew
 * credits, shows them in grids and keeps them in the application settings between runs. One menu
 * action reads every profile, or only the flagged ones, through the host API and keys each credit
 * by type, name parts and birth year. It then adds to a new wishlist profile each credit that has
 * a birth year but no birth-year-0 twin, and lists those credits in the first grid. Two other
 * actions load a web page in a hidden browser and parse it in a DocumentCompleted handler that
 * fills the shared credits array; the action then waits in a DoEvents loop for Step1Complete and
 * builds a grid from that array. Selecting a row in a grid shows the person's headshot from the
 * host and opens a page in the embedded browser.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Runtime.InteropServices;
using Invelos.DVDProfilerPlugin;

namespace CCCreator
{
	/// <summary>
	/// Main window. Its handlers share the credits array, the aliases list and Step1Complete, so a
	/// second page load started while one runs would overwrite the first one's results. The three
	/// grids are saved through GridToTable and restored through TableToGrid.
	/// </summary>
	public class CCCGui : System.Windows.Forms.Form
	{
        /// <summary>
        /// Name split into first, middle and last parts. Parts set one by one are kept as given, so
        /// they match the host's credit. Example: "Ludwig van Beethoven" gives first "Ludwig" and
        /// last "van Beethoven".
        /// </summary>
        public class CreditName
        {
            /// <summary>
            /// Set to "Cast" or "Crew" by the dummy-credit run, which writes it to the Type column.
            /// It stays empty for credits read from web pages.
            /// </summary>
            private string _type = "";
            public string firstname
            {
                // When middle and last are empty, the stored first part may still hold a whole
                // name, so it is fed back through the name setter, which splits it, and the new
                // first part is returned. Example: stored "Mary Ann Smith" becomes first "Mary",
                // middle "Ann" and last "Smith", and "Mary" is returned. Otherwise the trimmed
                // first part is returned as it is.
                get
                {
                    if (_middlename == "" & _lastname == "")
                    {
                        name = _firstname;
                        return _firstname;
                    }
                    return _firstname.Trim();
                }
                set
                {
                    // Each part setter reads the name getter here, so the cached joined name
                    // follows every change.
                    _firstname = value.Trim();
                    _name = name;
                }
            }
            private string _firstname = "";

            public string middlename
            {
                get { return _middlename; }
                set { _middlename = value.Trim(); _name = name; }
            }
            private string _middlename = "";

            public string lastname
            {
                get { return _lastname; }
                set { _lastname = value.Trim(); _name = name; }
            }
            private string _lastname = "";

            public string name
            {
                // With only a first part set, underscores become spaces, so words joined with "_"
                // read as words. Otherwise the three trimmed parts are joined by single spaces,
                // and an empty middle leaves a double space that the Replace removes. Example:
                // "John", "", "Smith" gives "John  Smith", then "John Smith".
                get 
                {
                    if (_middlename.Trim() == "" && _lastname.Trim() == "")
                        return _firstname.Trim().Replace("_", " ").Replace("  ", " ");
                    else
                        return _name = (_firstname.Trim() + " " + _middlename.Trim() + " " + _lastname.Trim()).Trim().Replace("  ", " ");
                }
                set
                {
                    // Null or empty input leaves every part as it was.
                    if (!string.IsNullOrEmpty(value))
                    {
                        // Each particle found after the first word is joined to the next word with
                        // "_", so it stays with the last name through the split. Only the first
                        // occurrence of each listed spelling is changed, and index > 0 skips a
                        // match at the very start. Example: "Ludwig van Beethoven" becomes "Ludwig
                        // van_Beethoven", which splits into two words; the "_" becomes a space
                        // again at the end.
                        string[] ms = { " DEL ", " Del ", " del ", " DAL ", " Dal ", " dal ", " von ", " VON ", " Von ", " van ", " VAN ", " Van ", " LE ", " le ", " Le ", " la ", " LA ", " La ", " DI ", " di ", " Di ", " DE ", " de ", " De " };
                        foreach (var m in ms)
                        {
                            int index = value.IndexOf(m);
                            if (index > 0)
                                value = value.Substring(0, index) + m.TrimEnd() + "_" + value.Substring(index + m.Length);
                        }
                        // These prefixes are joined to the next word with no space. Example: "Paul
                        // Mc Cartney" becomes "Paul McCartney".
                        ms = new[] { " Mc ", " MC ", " mc ", " mac ", " MAC " };
                        foreach (var m in ms)
                        {
                            int index = value.IndexOf(m);
                            if (index > 0)
                                value = value.Substring(0, index) + m.TrimEnd() + value.Substring(index + m.Length);
                        }
                        // Before the split on single spaces, each comma followed by a space
                        // becomes a space, and one round of double spaces is collapsed.
                        string[] temp = value.Trim().Replace(", ", " ").Replace("  ", " ").Split(' ');
                        if (temp.Length == 3)
                        {
                            // The suffix test is a substring search in the list, so the third word
                            // counts as a suffix whenever its lower case plus "|" appears anywhere
                            // in it, for example "jr", "iii", or "i" inside "ii|". Example: "John
                            // Smith Jr" gives first "John" and last "Smith Jr"; "John Paul Smith"
                            // gives first, middle and last.
                            if ("jr|jr.|sr|sr.|ii|iii|iv|v|vi|vii|viii|viiii|ix|".IndexOf(temp[2].Trim().ToLower() + "|") >= 0)
                            {
                                _firstname = temp[0];
                                _middlename = "";
                                _lastname = temp[1] + " " + temp[2];
                            }
                            else
                            {
                                _firstname = temp[0];
                                _middlename = temp[1];
                                _lastname = temp[2];
                            }
                        }
                        else if (temp.Length == 2)
                        {
                            _firstname = temp[0];
                            _middlename = "";
                            _lastname = temp[1];
                        }
                        else if (temp.Length == 1)
                        {
                            _firstname = temp[0];
                            _middlename = "";
                            _lastname = "";
                        }
                        else if (temp.Length == 0)
                        {
                            _firstname = "";
                            _middlename = "";
                            _lastname = "";
                            by = 0;
                        }
                        else if (temp.Length > 3)
                        {
                            // For more than three words, the second word starts the middle part
                            // and any further words are appended to it with "_". With a trailing
                            // suffix, the last two words form the last part. Example: "Anna Maria
                            // Lisa Rossi" gives middle "Maria_Lisa" and last "Rossi"; "John Paul
                            // Smith Jr" gives middle "Paul" and last "Smith Jr". The birth year is
                            // reset to 0 in both cases.
                            _firstname = temp[0];
                            _middlename = temp[1];
                            if ("jr|jr.|sr|sr.|ii|iii|iv|v|vi|vii|viii|viiii|ix|".IndexOf(temp[temp.Length - 1].Trim().ToLower() + "|") >= 0)
                            {
                                for (int i = 2; i < temp.Length - 2; i++)
                                    _middlename += "_" + temp[i];
                                _lastname = temp[temp.Length - 2] + " " + temp[temp.Length - 1];
                                by = 0;
                            }
                            else
                            {
                                for (int i = 2; i < temp.Length - 1; i++)
                                    _middlename += "_" + temp[i];
                                _lastname = temp[temp.Length - 1];
                                by = 0;
                            }
                        }
                        // Turns the particle joins back into spaces. The middle part keeps its
                        // underscores.
                        _lastname = _lastname.Replace("_", " ");
                    }
                }
            }
                
            public string role
            {
                get { return _role; }
                set { _role = value; }
            }
            private string _name = "";

            /// <summary>
            /// Lower-case lookup key in the form last_first_middle, with "_birthyear" appended when
            /// the birth year is above 0. Example: "John", "", "Smith", 1950 gives
            /// "smith_john__1950". When only the first part is set, that part is split here first.
            /// Example: "John Paul Jones" gives "jones_john_paul", as through the name setter.
            /// </summary>
            public string parsedname
            {
                get 
                {
                    if (_middlename == "" && _lastname == "")
                    {
                        string[] temp = _firstname.Trim().Replace("  "," ").Split(' '); 
                        string l = "";
                        string f = "";
                        string m = "";
                        // Three or more words give the first word, the inner words joined by "_",
                        // and the last word. Example: "John Smith Jr" gives "jr_john_smith".
                        if (temp.Length >= 3)
                        {
                            f = temp[0];
                            for (int i = 1; i <= temp.Length - 2; i++)
                                m += (i > 1 ? "_" : "") + temp[i];
                            l = temp[temp.Length - 1];
                        }
                        else if (temp.Length == 2)
                        {
                            f = temp[0];
                            m = "";
                            l = temp[1];
                        }
                        else if (temp.Length == 1)
                        {
                            f = temp[0];
                            m = "";
                            l = "";
                        }
                        else if (temp.Length == 0)
                        {
                            f = "";
                            m = "";
                            l = "";
                            by = 0;
                        }
                        // The whole key is lowered, and the birth year is appended only when it is
                        // above 0. A one-word name gives "_john_", with empty last and middle
                        // parts.
                        _hashname = (l + "_" + f + "_" + m + ((_by > 0) ? "_" + by.ToString() : "")).ToLower();
                        return _hashname;
                    }
                    else
                    {
                        // When the parts are set, they are joined as stored and the middle keeps
                        // its "_" joins. Example: "Rossi", "Anna", "Maria_Lisa" gives
                        // "rossi_anna_maria_lisa".
                        _hashname = (_lastname + "_" + _firstname + "_" + _middlename +((_by > 0) ? "_" + by.ToString() : "")).ToLower();
                        return _hashname;
                    }
                }
                set 
                {
                    // The key is split on "_" in the case it was given. Three parts set last,
                    // first and middle. Four parts also set the birth year when the fourth parses
                    // as an int. Example: "smith_john__1950" gives last "smith", first "john", an
                    // empty middle and 1950. Any other count changes only the stored key.
                    if (!string.IsNullOrEmpty(value))
                    {
                        _hashname = value.ToLower();

                        string[] temp = value.Split('_');
                        if (temp.Length == 3)
                        {
                            _lastname = temp[0];
                            _firstname = temp[1];
                            _middlename = temp[2];
                        }
                        else if (temp.Length == 4)
                        {
                            _lastname = temp[0];
                            _firstname = temp[1];
                            _middlename = temp[2];
                            int t = 0;
                            if (int.TryParse(temp[3], out t))
                                by = t;
                        }
                    }
                }
            }
            private string _hashname = "";

            /// <summary>
            /// Birth year. A value of 0 means none is known, and parsedname then leaves it out of
            /// the key.
            /// </summary>
            public int by
            {
                get { return _by; }
                set { _by = value; }
            }
            private int _by = 0;

            /// <summary>
            /// Death year read from the accepted birth years page. It stays 0 when no year was
            /// read.
            /// </summary>
            public int dy
            {
                get { return _dy; }
                set { _dy = value; }
            }
            private int _dy = 0;

            /// <summary>
            /// Link read for an accepted-birth-years row. It fills the grid's hidden Url Reference
            /// column.
            /// </summary>
            public string refUrl
            {
                get { return _refUrl; }
                set { _refUrl = value; }
            }
            private string _refUrl = "";
            
            public string type
            {
                get { return _type; }
                set { _type = value; }
            }
            
            /// <summary>
            /// Link text from the accepted-birth-years page, with its "Documentation:" label
            /// removed.
            /// </summary>
            public string documentation
            {
                get { return _documentation; }
                set { _documentation = value; }
            }
            private string _documentation = "";

            private string _role = "";
            
            /// <summary>
            /// Alternate spellings read from the common-names page. They become the items of the
            /// row's Variants combo.
            /// </summary>
            public string[] variants
            {
                get { return _variants; }
                set { _variants = value; }
            }
            private string[] _variants = new string[0];

            /// <summary>
            /// Combo cell listing the profile ids in which the dummy run found this credit. Step 3
            /// moves the cell itself into the grid row as the Profiles cell.
            /// </summary>
            public DataGridViewComboBoxCell pids
            {
                get { return _pids; }
                set { _pids = value; }
            }
            private DataGridViewComboBoxCell _pids = new DataGridViewComboBoxCell();
            
            public int index = 0;
		}

        /// <summary>
        /// One credit as read from a profile by the dummy run. The text setters turn null into "",
        /// and this matters because the CreditName setters that later receive these values call
        /// Trim. Cast reads fill Part and the three flags; crew reads fill the credit type and
        /// subtype.
        /// </summary>
        private class CastCrewEntry
        {
            public string FirstName
            {
                get { return _FirstName; }
                set { _FirstName = value ?? ""; }
            }
            private string _FirstName = "";

            public string MiddleName
            {
                get { return _MiddleName; }
                set { _MiddleName = value ?? ""; }
            }
            private string _MiddleName = "";

            public string LastName
            {
                get { return _LastName; }
                set { _LastName = value ?? ""; }
            }
            private string _LastName = "";

            public string Part
            {
                get { return _Part; }
                set { _Part = value ?? ""; }
            }
            private string _Part = "";

            public string CreditedAs
            {
                get { return _CreditedAs; }
                set { _CreditedAs = value ?? ""; }
            }
            private string _CreditedAs = "";

            public int by = 0;
            public bool Voice = false;
            public bool UnCredited = false;
            public bool Puppeteer = false;
            public int CreditType = 0;
            public int CreditSubType = 0;
        }

        /// <summary>
        /// Host API. Every handler that talks to the host goes through it, and nothing in this
        /// class assigns it, so it must be set before the window is used.
        /// </summary>
        public static Invelos.DVDProfilerPlugin.IDVDProfilerAPI DVDProfilerAPI;
        /// <summary>
        /// Profile last fetched by id. Both the dummy run and the Edit Profile item overwrite it.
        /// </summary>
        public static Invelos.DVDProfilerPlugin.IDVDInfo dVDInfo;
        public static Exception clickxcep;
        
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.ToolStripMenuItem createDummyCreditsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshAcceptedBYsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem refreshCommonNamesToolStripMenuItem;
        private ToolStripMenuItem saveAllDataToolStripMenuItem;
        private ToolStripMenuItem loadSavedDataToolStripMenuItem;
        
        /// <summary>
        /// Application settings holding the three saved grid tables: BY0Profile, AcceptedBYs and
        /// CommonNames.
        /// </summary>
        CCCreator.Properties.Settings config = new CCCreator.Properties.Settings();
        private Label label3;
        private DataGridView dataGridView1;
        private DataGridView dataGridView3;
        private DataGridView dataGridView4;
        private ToolStripSeparator toolStripSeparator1;
        private DataGridView dataGridView2;
        private DataGridView dataGridView5;
        internal ProgressBar progressBar1;
        internal TextBox txtStatus; 
        internal System.Windows.Forms.TabControl tabControl1;
        /// <summary>
        /// Parse results of the last page load. It holds string arrays for the common-names page
        /// and regex Match objects for the accepted-birth-years page.
        /// </summary>
        ArrayList aliases = new ArrayList();
        internal System.Windows.Forms.TextBox txtCredtName; 
        /// <summary>
        /// Set to true by a page handler when step 1 is done. The menu action that started the load
        /// spins on DoEvents until it is true.
        /// </summary>
        private bool Step1Complete = false;
        internal System.Windows.Forms.GroupBox gbFilter; 
        /// <summary>
        /// Credits parsed in step 1 of a page load, which step 2 turns into grid rows.
        /// </summary>
        CreditName[] credits = new CreditName[0];
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        DataGridViewComboBoxColumn Variants;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        DataGridViewTextBoxColumn CCName;
        DataGridViewTextBoxColumn FirstName;
        DataGridViewTextBoxColumn MiddleName;
        DataGridViewTextBoxColumn LastName;
        DataGridViewTextBoxColumn BirthYear;
        DataGridViewTextBoxColumn Role;
        DataGridViewTextBoxColumn Type;
        DataGridViewComboBoxColumn Profiles;
        internal TextBox txtRefPID;
        private Label label4;
        private Label label5;
        internal TextBox txtRefType;
        /// <summary>
        /// Header colour for each tab page, read by the owner-drawn tab headers.
        /// </summary>
        private Dictionary<TabPage, Color> TabColors = new Dictionary<TabPage, Color>();
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewLinkColumn Documentation;
        private DataGridViewLinkColumn UrlRef;

        DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
        internal PictureBox pictureBox1;
        private WebBrowser webBrowser1;
        private Button txtBack;
        private Button txtFront;
        private ToolStripMenuItem showInfoToolStripMenuItem;
        private CheckBox chkSkipDummy;
        private CheckBox chkFlaggedOnly;
        private Button btnStopIt;
        private bool stopIt = false;
        private System.ComponentModel.IContainer components = null;

        public CCCGui()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each handler is removed before it is added, so running Load again does not attach it
        /// twice. The saved tables are restored last, after the selection handlers are attached.
        /// </summary>
        private void CCCGui_Load(object sender, EventArgs e)
        {
            FormClosing -= CCCGui_FormClosing;
            FormClosing += CCCGui_FormClosing;
            // Mono makes the binding context only when first asked (by a combo cell's Items), and
            // then moves every grid's current cell; asked here, before the handlers are attached.
            BindingContext.ToString();
            
            tabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
            tabControl1.DrawItem -= tabControl1_DrawItem;
            tabControl1.DrawItem += tabControl1_DrawItem;

            foreach (TabPage p in tabControl1.TabPages)
            {
                SetTabHeader(p, p.BackColor);
            }

            chkSkipDummy.Visible = false;
            
            dataGridView1.SelectionChanged -= DataGridView1_SelectionChanged;
            dataGridView2.SelectionChanged -= DataGridView2_SelectionChanged;
            dataGridView4.SelectionChanged -= DataGridView4_SelectionChanged;
            dataGridView5.SelectionChanged -= DataGridView5_SelectionChanged;

            dataGridView1.SelectionChanged += DataGridView1_SelectionChanged;
            dataGridView2.SelectionChanged += DataGridView2_SelectionChanged;
            dataGridView4.SelectionChanged += DataGridView4_SelectionChanged;
            dataGridView5.SelectionChanged += DataGridView5_SelectionChanged;
            dataGridView5.EditingControlShowing -= DataGridView5_EditingControlShowing;
            dataGridView5.EditingControlShowing += DataGridView5_EditingControlShowing;
            
            tabControl1.SelectedIndexChanged -= TabControl1_SelectedIndexChanged;
            tabControl1.SelectedIndexChanged += TabControl1_SelectedIndexChanged;
            
            webBrowser1.DocumentCompleted -= this.WebBrowser1_DocumentCompleted;
            webBrowser1.DocumentCompleted += this.WebBrowser1_DocumentCompleted;
        
            dataGridView1.DoubleClick -= DataGridView1_DoubleClick;
            dataGridView1.DoubleClick += DataGridView1_DoubleClick;

            config.Reload();
            chkSkipDummy.Visible = true;
            chkFlaggedOnly.Visible = true;
            if (config.BY0Profile != null)
                TableToGrid(config.BY0Profile, dataGridView1);
            if (config.AcceptedBYs != null)
                TableToGrid(config.AcceptedBYs, dataGridView2);
            if (config.CommonNames != null)
                TableToGrid(config.CommonNames, dataGridView5);
        }

        /// <summary>
        /// The grid reuses its combo editing control across cells. Detaching before attaching keeps
        /// the handler subscribed exactly once.
        /// </summary>
        private void DataGridView5_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            ComboBox c = e.Control as ComboBox;
            if (c != null)
            {
                c.SelectedIndexChanged -= new EventHandler(cb_SelectedIndexChanged);
                c.SelectedIndexChanged += new EventHandler(cb_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Picking an item in the Variants combo makes it the row's name. CreditName splits the
        /// text, and the name, first, middle and last cells are overwritten; for example, "John
        /// Paul Jones" writes first "John", middle "Paul" and last "Jones". The headshot is then
        /// looked up as cast and then as crew, and the item's Wikipedia article is opened.
        /// </summary>
        private void cb_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox c = sender as ComboBox;

            string selstr = c.SelectedItem.ToString();
            var c2 = new CreditName();
            c2.name = selstr;
            string pid = "";
            string type = "?";
            // CurrentCell is the cell being edited, so its row is the one whose combo changed.
            int idx = dataGridView5.CurrentCell.RowIndex;
            dataGridView5.Rows[idx].Cells[0].Value = selstr;
            dataGridView5.Rows[idx].Cells[1].Value = c2.firstname;
            dataGridView5.Rows[idx].Cells[2].Value = c2.middlename;
            dataGridView5.Rows[idx].Cells[3].Value = c2.lastname;
            
            populateHeadShot(dataGridView5, idx, new int[] { 1, 2, 3, 4 }, pid, type);

            string link = "https://en.wikipedia.org/wiki/" + selstr;
            showWebBrowser(link);
            
        }

        /// <summary>
        /// Opens the host's cast or crew information for the selected row. Cells 1 to 4 hold the
        /// name parts and the birth year, and cell 6 holds the type.
        /// </summary>
        private void DataGridView1_DoubleClick(object sender, EventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            if (dataGridView.SelectedRows.Count == 0)
                return;
            int selectedrow = dataGridView.SelectedRows[0].Index;
            string first, middle, last, strby, type;
            first = dataGridView.Rows[selectedrow].Cells[1].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[1].Value.ToString();
            middle = dataGridView.Rows[selectedrow].Cells[2].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[2].Value.ToString();
            last = dataGridView.Rows[selectedrow].Cells[3].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[3].Value.ToString();
            strby = dataGridView.Rows[selectedrow].Cells[4].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[4].Value.ToString();
            // Prefixing "0" turns an empty cell into 0 and leaves a number unchanged: "" gives 0,
            // and "1950" gives "01950", which parses to 1950. Text that is not digits makes
            // int.Parse throw.
            int by2 = int.Parse("0" + strby);
            type = dataGridView.Rows[selectedrow].Cells[6].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[6].Value.ToString();
            // Only the exact strings "Cast" and "Crew" act; any other type does nothing.
            if (type == "Cast")
                DVDProfilerAPI.ShowCastInfo(first, middle, last, by2, true);
            else if (type == "Crew")
                DVDProfilerAPI.ShowCrewInfo(first, middle, last, by2, 0, true);
        }

        /// <summary>
        /// On close, the host database is requeried and all three grids are saved, so edits made in
        /// the grids carry over to the next session.
        /// </summary>
        private void CCCGui_FormClosing(object sender, FormClosingEventArgs e)
        {
            DVDProfilerAPI.RequeryDatabase();
            config.CommonNames = GridToTable(dataGridView5);
            config.BY0Profile = GridToTable(dataGridView1);
            config.AcceptedBYs = GridToTable(dataGridView2);
            config.Save();
        }

        /// <summary>
        /// Copies a grid's rows into a table that the settings can store: one column per grid
        /// column, and for a combo column one more that holds its list, one item a line.
        /// </summary>
        public System.Data.DataTable GridToTable(DataGridView grid)
        {
            // The table and its columns take the Names of the grid and its columns, and
            // TableToGrid uses those names to find them again.
            var table = new System.Data.DataTable(grid.Name);
            foreach (DataGridViewColumn column in grid.Columns)
            {
                table.Columns.Add(column.Name);
                // A combo column also gets a second column whose name ends in "Items", e.g.
                // "Profiles" and "ProfilesItems".
                if (column is DataGridViewComboBoxColumn)
                    table.Columns.Add(column.Name + "Items");
            }
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The empty new-row line at the bottom of the grid is not stored.
                if (row.IsNewRow)
                    continue;
                System.Data.DataRow tableRow = table.NewRow();
                foreach (DataGridViewCell cell in row.Cells)
                {
                    // Values are stored as text, and an empty cell becomes "".
                    tableRow[grid.Columns[cell.ColumnIndex].Name] = cell.Value == null ? "" : cell.Value.ToString();
                    // The combo's items are joined with line breaks, so items "M1" and "M2" are
                    // stored as the two lines "M1" and "M2".
                    if (cell is DataGridViewComboBoxCell)
                        tableRow[grid.Columns[cell.ColumnIndex].Name + "Items"] = string.Join("\n", ((DataGridViewComboBoxCell)cell).Items.Cast<object>());
                }
                table.Rows.Add(tableRow);
            }
            return table;
        }

        /// <summary>
        /// Replaces the rows of a grid on screen with the rows of a table made by GridToTable.
        /// </summary>
        public void TableToGrid(System.Data.DataTable table, DataGridView grid)
        {
            // All current rows of the grid are cleared first.
            grid.Rows.Clear();
            foreach (System.Data.DataRow tableRow in table.Rows)
            {
                // The cells are made from the grid's own column templates, so combo columns get
                // combo cells.
                DataGridViewRow row = new DataGridViewRow();
                row.CreateCells(grid);
                foreach (DataGridViewColumn column in grid.Columns)
                {
                    // The item list is filled before the value is set, so the saved value is one
                    // of the combo's items; empty list text gives no items. The table needs a
                    // column with the same name as each grid column, plus an Items column for each
                    // combo column.
                    if (row.Cells[column.Index] is DataGridViewComboBoxCell)
                        ((DataGridViewComboBoxCell)row.Cells[column.Index]).Items.AddRange(tableRow[column.Name + "Items"].ToString().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries));
                    row.Cells[column.Index].Value = tableRow[column.Name];
                }
                grid.Rows.Add(row);
            }
        }

        /// <summary>
        /// Each page that finishes loading in the embedded browser is scrolled 50 pixels to the
        /// right.
        /// </summary>
        private void WebBrowser1_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            webBrowser1.Document.Body.ScrollLeft = 50;
        }

        /// <summary>
        /// On a tab change, the selection handler of the grid now shown is run again, so the
        /// headshot and browser match its selected row. A tab with no rows or no selection, and the
        /// fourth tab, leave them as they were. Any exception is caught and dropped.
        /// </summary>
        private void TabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                switch (tabControl1.SelectedIndex)
                {
                    case 0:
                        if (dataGridView1.Rows.Count > 0)
                        {
                            if (dataGridView1.SelectedRows.Count > 0)
                            {
                                DataGridView1_SelectionChanged(dataGridView1, new EventArgs());                               
                            }
                        }
                        break;
                    case 1:
                        {
                            if (dataGridView2.Rows.Count > 0)
                            {
                                if (dataGridView2.SelectedRows.Count > 0)
                                {
                                    DataGridView2_SelectionChanged(dataGridView2, new EventArgs());
                                }
                            }
                        }
                        break;
                    case 2:
                        {
                            if (dataGridView5.Rows.Count > 0)
                            {
                                if (dataGridView5.SelectedRows.Count > 0)
                                {
                                    DataGridView5_SelectionChanged(dataGridView5, new EventArgs());
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception xcep)
            {
            }
        }

        private void DataGridView5_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            if (dataGridView.Rows.Count == 0)
                return;
            
            // With no selected row this falls back to row 0. An empty grid shows nothing.
            int selectedrow = 0;
            if (dataGridView.SelectedRows.Count > 0)
            {
                selectedrow = dataGridView.SelectedRows[0].Index;
            }
            
            string pid = "";
            string type = "?";

            populateHeadShot(dataGridView, selectedrow, new int[] { 1, 2, 3, 4 }, pid, type);
            
            // Cell 6 is the Variants combo, so the article opened is the one for the variant shown
            // in it.
            string name = Convert.ToString(dataGridView.Rows[selectedrow].Cells[6].Value);
            string link = "https://en.wikipedia.org/wiki/" + name;
            showWebBrowser(link);
        }

        private void DataGridView4_SelectionChanged(object sender, EventArgs e)
        {
             
        }

        private void showWebBrowser(string url) 
        {
            // Links taken from HTML may still carry "&amp;". It is decoded so the query string is
            // valid.
            url = url.Replace("&amp;", "&");

            // All navigation options are set again before each Navigate, and script errors are
            // suppressed so pages raise no error dialogs.
            webBrowser1.AllowNavigation = true;
            webBrowser1.IsWebBrowserContextMenuEnabled = true;
            webBrowser1.ScrollBarsEnabled = true;
            webBrowser1.WebBrowserShortcutsEnabled = true;
            webBrowser1.ScriptErrorsSuppressed = true;
            webBrowser1.Navigate(url);
        }

        /// <summary>
        /// The page comes from the hidden Url Reference column, cell 7. EditedFormattedValue also
        /// reads a value that is still being edited. A blank link leaves the browser as it was.
        /// </summary>
        private void DataGridView2_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            if (dataGridView.Rows.Count == 0)
                return;
            
            int selectedrow = 0;
            if (dataGridView.SelectedRows.Count > 0)
            {
                selectedrow = dataGridView.SelectedRows[0].Index;
            }
            
            string pid = "";
            string type = "?";
            
            populateHeadShot(dataGridView, selectedrow, new int[] { 1, 2, 3, 4 }, pid, type);
            
            if (!string.IsNullOrWhiteSpace(dataGridView.Rows[selectedrow].Cells[7].EditedFormattedValue.ToString()))
            {
                string link = dataGridView.Rows[selectedrow].Cells[7].EditedFormattedValue.ToString();

                showWebBrowser(link);    
            }
                        
        }

        private void DataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            if (dataGridView.Rows.Count == 0)
                return;
            
            int selectedrow = 0;
            if (dataGridView.SelectedRows.Count > 0)
            {
                selectedrow = dataGridView.SelectedRows[0].Index;
            }
            
            // Column 7 holds the profile combo and column 6 the Cast/Crew type. Empty cells (as in
            // the new row) give "".
            string pid = dataGridView.Rows[selectedrow].Cells[7].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[7].Value.ToString();
            string type = dataGridView.Rows[selectedrow].Cells[6].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[6].Value.ToString();
            
            populateHeadShot(dataGridView, selectedrow, new int[] { 1, 2, 3, 4 }, pid, type);
            
            // Cell 0 holds the joined name, which is appended to the Wikipedia article link.
            string name = Convert.ToString(dataGridView.Rows[selectedrow].Cells[0].Value);
            string link =  "https://en.wikipedia.org/wiki/" + name;
            showWebBrowser(link);
        }
        
        /// <summary>
        /// Stores the colour and invalidates the tab control, so the owner-drawn headers repaint
        /// with it.
        /// </summary>
        private void SetTabHeader(TabPage page, Color color)
        {
            TabColors[page] = color;
            tabControl1.Invalidate();
        }

        /// <summary>
        /// Fills each tab header with its stored colour, centres the title in black one pixel below
        /// the middle, and draws a frame. The frame is moved down 1 pixel and then shrunk by 1 at
        /// the top and the bottom; e.g. bounds at y 0 with height 20 give a frame at y 2 with
        /// height 18. A page missing from TabColors makes the lookup throw, which is why Load gives
        /// every page a colour.
        /// </summary>
        private void tabControl1_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            using (Brush br = new SolidBrush(TabColors[tabControl1.TabPages[e.Index]]))
            {
                e.Graphics.FillRectangle(br, e.Bounds);
                SizeF sz = e.Graphics.MeasureString(tabControl1.TabPages[e.Index].Text, e.Font);
                e.Graphics.DrawString(tabControl1.TabPages[e.Index].Text, e.Font, System.Drawing.Brushes.Black, e.Bounds.Left + (e.Bounds.Width - sz.Width) / 2, e.Bounds.Top + (e.Bounds.Height - sz.Height) / 2 + 1);

                Rectangle rect = e.Bounds;
                rect.Offset(0, 1);
                rect.Inflate(0, -1);
                e.Graphics.DrawRectangle(System.Drawing.Pens.DarkGray, rect);
                e.DrawFocusRectangle();
            }
        }
        
        /// <summary>
        /// Step 1 runs in Wbcommon_DocumentCompleted, which fills credits and sets Step1Complete.
        /// This method waits for it by pumping messages, because that handler runs on this same UI
        /// thread. Step 2 turns each credit into a row of dataGridView5. If step 1 found nothing,
        /// the grid keeps its old rows.
        /// </summary>
        private void loadVariantsFromCommonNames()
        {
            Step1Complete = false;
            var wbcommon = new System.Windows.Forms.WebBrowser();
            credits = new CreditName[0];
            wbcommon.Hide();
            wbcommon.ScriptErrorsSuppressed = true;
            string docs2 = "http://www.invelos.com/Forums.aspx?task=viewtopic&topicID=807936&PageNum=1&messageID=2534288#M2534288";
            wbcommon.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(Wbcommon_DocumentCompleted);
            wbcommon.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(Wbcommon_DocumentCompleted);
            this.UseWaitCursor = true;
            wbcommon.Navigate(new Uri(docs2));
            this.UseWaitCursor = false;
            progressBar1.Maximum = 100;
            progressBar1.Minimum = 0;
            txtStatus.Text = "";
            Application.DoEvents();
            // Pumping messages lets the hidden browser load the page and raise DocumentCompleted
            // while this loop waits.
            while (!Step1Complete)
                Application.DoEvents();
            // The page is read, so the browser made for it is released.
            wbcommon.Dispose();

            if (credits.Length > 0)
            {
                progressBar1.Value = 0;
                txtStatus.Text = "Step 2/2: Building Common Names Table";
                dataGridView5.Rows.Clear();
                Application.DoEvents();

                DataGridViewRow[] dataGridViewRow = new DataGridViewRow[credits.Length];

                for (int i = 0; i < credits.Length; i++)
                {
                    dataGridViewRow[i] = new DataGridViewRow();
                    // Cells are cloned from each column's template, so the row matches the grid's
                    // columns before any value is set.
                    for (int intColIndex = 0; intColIndex < dataGridView5.ColumnCount; intColIndex++)
                    {
                        var dataGridViewColumn = dataGridView5.Columns[intColIndex];
                        DataGridViewCell rowColumn = (DataGridViewCell)dataGridViewColumn.CellTemplate.Clone();
                        dataGridViewRow[i].Cells.Add(rowColumn);
                    }
                    // The name and firstname getters join the parts, and for a lone first part
                    // they split it.
                    dataGridViewRow[i].Cells[0].Value = credits[i].name;
                    dataGridViewRow[i].Cells[1].Value = credits[i].firstname;
                    dataGridViewRow[i].Cells[2].Value = credits[i].middlename;
                    dataGridViewRow[i].Cells[3].Value = credits[i].lastname;
                    dataGridViewRow[i].Cells[4].Value = credits[i].by.ToString();
                    dataGridViewRow[i].Cells[5].Value = credits[i].role;
                    DataGridViewComboBoxCell cb = new DataGridViewComboBoxCell();
                    cb.Items.AddRange(credits[i].variants);
                    // Removed and inserted, since Mono's indexer setter inserts without replacing.
                    dataGridViewRow[i].Cells.RemoveAt(6);
                    dataGridViewRow[i].Cells.Insert(6, cb);
                    
                    // The first variant is preselected; a credit with no variants leaves the combo
                    // empty.
                    if(cb.Items.Count > 0)
                        cb.Value = cb.Items[0];
                
                    // Step 2 moves the bar from 50 to 100. With 200 credits, i = 100 gives 50 + 50
                    // * 100 / 200 = 75.
                    progressBar1.Value = 50 + 50 * i / credits.Length;
                }

                dataGridView5.Rows.AddRange(dataGridViewRow);

                progressBar1.Value = 100;
                Application.DoEvents();
                // Switches to the Common Names tab and runs its selection handler, so the first
                // row's headshot and article appear.
                this.tabControl1.SelectedTab = tabPage3;
                DataGridView5_SelectionChanged(dataGridView5, new EventArgs());
            }
        }

        /// <summary>
        /// Clears the shared results of any earlier load before starting a new one.
        /// </summary>
        private void refreshCommonNamesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chkSkipDummy.Visible = false;
            credits = new CreditName[0];
            aliases = new ArrayList();
            loadVariantsFromCommonNames();
        }
        
        /// <summary>
        /// Step 1 of the common-names load. The handler detaches itself first, so it parses only
        /// once per load. It reads the fourth DIV in the message list and continues only when that
        /// DIV is a message containing the expected marker text; otherwise the user gets a message
        /// box. Step1Complete is set at the end of every path that returns normally, which releases
        /// the waiting loop.
        /// </summary>
        private void Wbcommon_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser wb = (WebBrowser)sender;
            wb.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(Wbcommon_DocumentCompleted);
            aliases = new ArrayList();

            HtmlElement el1 = wb.Document.GetElementById("ctl00_cphMain_pnlMessageList");//the message threads
            HtmlElementCollection c = el1.GetElementsByTagName("DIV");

            Regex r = new Regex(@"<a(.*[^>])>(.*[^<])<\/a>((.*)-)(.*[^:]):(.*)<");
            
            HtmlElement el = c[3];
            if(el.OuterHtml.Contains("MsgDiv") && el.InnerText.Contains("common name threads are conclusive"))
            {
                // s keeps the original case for the values taken out, and s2 is the lower-case
                // copy used for searching. Both are decoded the same way, so offsets found in s2
                // can be used in s.
                string s = el.InnerHtml.Replace("&amp;", "&").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'");
                string s2 = el.InnerHtml.Replace("&amp;", "&").Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").ToLower();
                // The link class is searched for both with and without quotes around the attribute
                // value.
                string delimtr = "<a class=\"userlink\"";
                int i = s2.IndexOf(delimtr);
                if (i < 0) 
                { 
                    delimtr = "<a class=userlink";
                    i = s2.IndexOf(delimtr); 
                }
                
                txtStatus.Text = "Step1: Collecting Names from Common Name threads.";
                Application.DoEvents();
                
                // Each pass cuts out one entry, from the link up to and including the next "<br>"
                // (the j + 4 covers that tag). It then drops everything up to that point from both
                // strings.
                while (i >= 0)
                {
                    int j = s2.Substring(i).IndexOf("<br>");
                    if (j > 0)
                    {
                        // Upper-case anchor tags are lowered, a colon directly before a tag is
                        // dropped, and line breaks are removed, so the regex sees one line.
                        string s3 = s.Substring(i, j+4).Replace("<A", "<a").Replace("</A", "</a").Replace(":<", "<").Replace("\n", "").Replace("\r", "");
                        if (s3.Contains("</a> - "))
                        {
                            // The groups used are: 2, the link text; 5, the text after "-" up to a
                            // colon; 6, the text after that colon up to "<".
                            if (r.IsMatch(s3))
                            {
                                string firstname = r.Match(s3).Groups[2].Value.Trim();
                                string lastname = r.Match(s3).Groups[5].Value.Trim();
                                // Two empty slots are put in front, so index 0 and 1 can take the
                                // name and the role. Example: group 6 "A / B" gives " /  / A / B",
                                // then "//A/B", which splits into "", "", "A" and "B"; slots 0 and
                                // 1 are then overwritten.
                                string variants = " /  / " + r.Match(s3).Groups[6].Value.Trim();
                                string[] alias = variants.Replace(" / ", "/").Split('/');
                                alias[0] = firstname;
                                alias[1] = lastname;
                                aliases.Add(alias);
                            }
                        }
                    }
                    s2 = s2.Substring(i + j + 4);
                    s = s.Substring(i + j + 4);
                    i = s2.IndexOf(delimtr);
                }
                if (aliases.Count > 0)
                {
                    credits = new CreditName[aliases.Count];
                    for (int k = 0; k < aliases.Count; k++)
                    {
                        credits[k] = new CreditName();
                        string[] varis = (string[])aliases[k];

                        // A birth year in parentheses is cut off the name. Example: "John Smith
                        // (1950)" gives name "John Smith " and by 1950; "(?)" gives "" and so 0;
                        // "(1950?)" gives 1950. Any other text inside the parentheses makes
                        // int.Parse throw.
                        if (varis[0].Contains("("))
                        {
                            int x = varis[0].IndexOf("(");
                            string bystr = varis[0].Substring(x);
                            varis[0] = varis[0].Substring(0, x);
                            bystr = bystr.Replace("(", "").Replace(")", "").Replace("?", "");
                            credits[k].by = int.Parse("0" + bystr);
                        }
                        // The name setter trims the name and splits it into parts.
                        credits[k].name = varis[0];
                        credits[k].role = varis[1];
                        credits[k].variants = new string[varis.Length - 2];
                        for (int j = 2; j < varis.Length; j++)
                        {
                            credits[k].variants[j - 2] = varis[j];
                        }
                        
                        // Step 1 moves the bar from 0 to 50, one step per parsed entry.
                        progressBar1.Value = 50 * k / aliases.Count;
                        Application.DoEvents();
                    }
                    Thread.Sleep(1000);
                    progressBar1.Value = 50;
                    Application.DoEvents();
                }
                else
                {
                    MessageBox.Show("No common names found.");
                }
            }
            else
            {
                MessageBox.Show("Common Names Thread Format not Recognized. Please inform the plugin author.");
            }
            Step1Complete = true;
        }

        
        /// <summary>
        /// Two-step load of the accepted birth years table. Step 1 runs in
        /// Wbaccepted_DocumentCompleted, and the rows are built here as in
        /// loadVariantsFromCommonNames.
        /// </summary>
        private void refreshAcceptedBYsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            chkSkipDummy.Visible = false;

            Step1Complete = false;
            progressBar1.Maximum = 100;
            progressBar1.Minimum = 0;
            progressBar1.Value = 0;
            txtStatus.Text = "Step 1/2: Collecting Credits from Accepted BY Web Pages";
            var wbaccepted = new System.Windows.Forms.WebBrowser();
            credits = new CreditName[0];
            aliases = new ArrayList();
            wbaccepted.Hide();
            wbaccepted.ScriptErrorsSuppressed = true;
            wbaccepted.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(Wbaccepted_DocumentCompleted);
            wbaccepted.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(Wbaccepted_DocumentCompleted);
            string docs = "http://www.birthyears.example/BY.html";
            this.UseWaitCursor = true;
            wbaccepted.Navigate(new Uri(docs));
            this.UseWaitCursor = false;
            while (!Step1Complete)
                Application.DoEvents();
            wbaccepted.Dispose();

            if (credits.Length > 0)
            {
                progressBar1.Value = 0;
                txtStatus.Text = "Step 2/2: Building Accepted Birth Years Table";
                dataGridView2.Rows.Clear();
                Application.DoEvents();

                DataGridViewRow[] dataGridViewRow = new DataGridViewRow[credits.Length];

                for (int i = 0; i < credits.Length; i++)
                {
                    dataGridViewRow[i] = new DataGridViewRow();
                    for (int intColIndex = 0; intColIndex < dataGridView2.ColumnCount; intColIndex++)
                    {
                        var dataGridViewColumn = dataGridView2.Columns[intColIndex];
                        DataGridViewCell rowColumn = (DataGridViewCell)dataGridViewColumn.CellTemplate.Clone();
                        dataGridViewRow[i].Cells.Add(rowColumn);
                    }
                    // The columns are name, first, middle, last, birth year, death year,
                    // documentation and the hidden link. The middle column is left empty.
                    dataGridViewRow[i].Cells[0].Value = credits[i].name;
                    dataGridViewRow[i].Cells[1].Value = credits[i].firstname;
                    dataGridViewRow[i].Cells[3].Value = credits[i].lastname;
                    dataGridViewRow[i].Cells[4].Value = credits[i].by.ToString();
                    dataGridViewRow[i].Cells[5].Value = credits[i].dy.ToString();
                    dataGridViewRow[i].Cells[6].Value = credits[i].documentation;
                    dataGridViewRow[i].Cells[7].Value = credits[i].refUrl;
                    
                    // Step 2 moves the bar from 50 to 100, as in loadVariantsFromCommonNames.
                    progressBar1.Value = 50 + 50 * i / credits.Length;
                }

                dataGridView2.Rows.AddRange(dataGridViewRow);

                progressBar1.Value = 100;
                Application.DoEvents();
                this.tabControl1.SelectedTab = tabPage2;
                DataGridView2_SelectionChanged(dataGridView2, new EventArgs());
            }
        }

        /// <summary>
        /// Step 1 of the accepted-birth-years load. One regex scans the whole page text, with line
        /// breaks removed, and each match becomes a credit. The groups used are: 2, two words with
        /// trailing spaces; 3 and 4, those two words; 5, the digits or "?" after "("; 8, the digits
        /// before ")"; 11, the href value; 12, the link text.
        /// </summary>
        private void Wbaccepted_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            WebBrowser wb = (WebBrowser)sender;
            wb.DocumentCompleted -= new WebBrowserDocumentCompletedEventHandler(Wbaccepted_DocumentCompleted);
            aliases = new ArrayList();
            // Example: "Ann Lee (1901-1980)<br><a href="u">Documentation: t</a>" gives name "Ann
            // Lee ", first "Ann", last "Lee", birth 1901, death 1980, link "u" once the quotes are
            // removed, and documentation " t". When the link part repeats, groups 11 and 12 keep
            // the last one.
            Regex r = new Regex(@"(((\w*)\s(\w*)[\s]*)\(([0-9?]*))(\s|-)*(([0-9]*)\)((<br><a href=([^>]*)>([^<]*)))*)", RegexOptions.IgnoreCase);
            string tempStr = wb.DocumentText;
            tempStr = tempStr.Replace("\n", "").Replace("\r", "");
            System.Text.RegularExpressions.MatchCollection aliasMatches = r.Matches(tempStr);
           
            foreach (System.Text.RegularExpressions.Match ali in aliasMatches)
                aliases.Add(ali);
            if (aliases.Count > 0)
            {
                credits = new CreditName[aliases.Count];
                for (int i = 0; i < aliases.Count; i++)
                {
                    System.Text.RegularExpressions.Match m = (System.Text.RegularExpressions.Match)aliases[i];
                    if (m.Groups.Count > 10)
                    {
                        credits[i] = new CreditName();
                        credits[i].name = m.Groups[2].Value == null ? "" : m.Groups[2].Value;
                        credits[i].firstname = m.Groups[3].Value == null ? "" : m.Groups[3].Value;
                        credits[i].lastname = m.Groups[4].Value == null ? "" : m.Groups[4].Value;
                        // A year that is empty or holds "?" stays 0.
                        if (m.Groups[5].Value != "" && !m.Groups[5].Value.Contains("?")) 
                            credits[i].by = int.Parse(m.Groups[5].Value);
                        if (m.Groups[8].Value != "" && !m.Groups[8].Value.Contains("?")) 
                            credits[i].dy = int.Parse(m.Groups[8].Value);
                        // Quotes around the href value are removed, and the "Documentation:" label
                        // is dropped from the link text.
                        credits[i].refUrl = m.Groups[11].Value == null ? "" : m.Groups[11].Value.Replace("\"", "");
                        credits[i].documentation = m.Groups[12].Value == null ? "" : m.Groups[12].Value.Replace("Documentation:", "");
                    }
                }
            }
            Thread.Sleep(1000);
            progressBar1.Value = 50;
            Application.DoEvents();
            Step1Complete = true;
        }

        /// <summary>
        /// Runs in three steps. Step 1 reads the cast and crew of all profiles, or only the flagged
        /// ones, into sorted dictionaries keyed by type, name parts and birth year; birth-year-0
        /// credits are kept apart, and each key collects its profile ids. Step 2 creates a wishlist
        /// profile and adds to it each credit that has a birth year but no birth-year-0 twin. Step
        /// 3 lists those added credits in dataGridView1. The bar runs 0 to 33, 34 to 67 and 67 to
        /// 100.
        /// </summary>
        private void createDummyCreditsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            const int WishlistCollectionType = 3;
            stopIt = false;
            progressBar1.Maximum = 100;
            progressBar1.Minimum = 0;
            progressBar1.Value = 0;
            txtStatus.Text = "";
            object[] profiles = new object[0];
            if(chkFlaggedOnly.Checked)
                profiles = (object[])DVDProfilerAPI.GetFlaggedProfileIDs();
            else
                profiles = (object[])DVDProfilerAPI.GetAllProfileIDs();
            
            // Keys look like "Cast_John__Smith_{1950}": the type, the three parts (an empty middle
            // gives "__") and the birth year in braces. The first credit read for a key is kept,
            // and later duplicates are dropped.
            SortedDictionary<string, CastCrewEntry> all = new SortedDictionary<string, CastCrewEntry>();
            // zby holds only the credits with birth year 0, which step 2 searches for twins.
            SortedDictionary<string, CastCrewEntry> zby = new SortedDictionary<string, CastCrewEntry>(); //for when it finds a by=0. 
            
            // For each key, a combo cell that lists each profile id the key appears in, once. Step
            // 3 puts this cell straight into the row.
            SortedDictionary<string, DataGridViewComboBoxCell> profileIds = new SortedDictionary<string, DataGridViewComboBoxCell>();
            string dummyProfileTitle = "Cast and Crew Dummy Profile";
            try
            {
                txtStatus.Text = "Step 1/3: Make a dictionary of all cast and crew";
                Application.DoEvents();
                int b = 0;
                string first, middle, last, name, part, creditedas;
                int creditType, sub;
                int by = 0;
                bool voice, uncredited, puppeteer;
                foreach (string p in profiles)
                {
                    DVDProfilerAPI.DVDByProfileID(out dVDInfo, p, -1, -1);
                    if (dVDInfo != null)
                    {
                        // With Skip Dummy Profiles checked, profiles with the dummy title are not
                        // read, so credits added by an earlier run do not count as existing twins.
                        if (chkSkipDummy.Checked && dVDInfo.GetTitle() == dummyProfileTitle)
                        { }//skip previous dummy creations
                        else
                        {
                            int castCount = dVDInfo.GetCastCount();
                            for (int c = 0; c < castCount; c++)
                            {
                                CastCrewEntry cce = new CastCrewEntry();
                                dVDInfo.GetCastByIndex(c, out first, out middle, out last, out by, out part, out creditedas, out voice, out uncredited, out puppeteer);
                                cce.FirstName = first;
                                cce.MiddleName = middle;
                                cce.LastName = last;
                                cce.Part = part;
                                cce.CreditedAs = creditedas;
                                cce.by = by;
                                cce.Voice = voice;
                                cce.UnCredited = uncredited;
                                cce.Puppeteer = puppeteer;
                                name = "Cast_" + cce.FirstName + "_" + cce.MiddleName + "_" + cce.LastName + "_{" + by.ToString() + "}";
                                if (by == 0)
                                {
                                    if (!zby.ContainsKey(name))
                                        zby.Add(name, cce);
                                }
                                else
                                {
                                    if (!all.ContainsKey(name))
                                        all.Add(name, cce);
                                }
                                // The profile id is recorded for every key, whether its birth year
                                // is 0 or not.
                                if (profileIds.ContainsKey(name))
                                {
                                    DataGridViewComboBoxCell v;
                                    if (profileIds.TryGetValue(name, out v))
                                    {
                                        if (!v.Items.Contains(p))
                                        {
                                            v.Items.Add(p);
                                        }
                                    }
                                }
                                else
                                {
                                    DataGridViewComboBoxCell v = new DataGridViewComboBoxCell();
                                    v.Items.Add(p);
                                    profileIds.Add(name, v);
                                }
                            }
                            // Crew credits are keyed the same way with a "Crew_" prefix, and their
                            // Part stays "".
                            int crewCount = dVDInfo.GetCrewCount();
                            for (int c = 0; c < crewCount; c++)
                            {
                                CastCrewEntry cce = new CastCrewEntry();
                                dVDInfo.GetCrewByIndex(c, out first, out middle, out last, out by, out creditType, out sub, out creditedas);
                                cce.FirstName = first;
                                cce.MiddleName = middle;
                                cce.LastName = last;
                                cce.CreditedAs = creditedas;
                                cce.by = by;
                                cce.CreditSubType = sub;
                                cce.CreditType = creditType;
                                name = "Crew_" + cce.FirstName + "_" + cce.MiddleName + "_" + cce.LastName + "_{" + by.ToString() + "}";
                                if (by == 0)
                                {
                                    if (!zby.ContainsKey(name))
                                        zby.Add(name, cce);
                                }
                                else
                                {
                                    if (!all.ContainsKey(name))
                                        all.Add(name, cce);
                                }
                                if (profileIds.ContainsKey(name))
                                {
                                    DataGridViewComboBoxCell v;
                                    if (profileIds.TryGetValue(name, out v))
                                    {
                                        if (!v.Items.Contains(p))
                                        {
                                            v.Items.Add(p);
                                        }
                                    }
                                }
                                else
                                {
                                    DataGridViewComboBoxCell v = new DataGridViewComboBoxCell();
                                    v.Items.Add(p);
                                    profileIds.Add(name, v);
                                }
                            }
                        }
                    }
                    else
                        MessageBox.Show(p, "Corrupt Profile");
                    // The bar is updated every 500 profiles. With 2000 profiles, b = 1000 gives 33
                    // * 1000 / 2000 = 16.
                    b++;
                    int r = 0;
                    Math.DivRem(b, 500, out r);
                    if (r == 0)
                    {
                        progressBar1.Value = 33 * b / profiles.Length;
                        txtStatus.Text = "Step 1/3: Make a dictionary of all cast and crew: " + b.ToString() + " of " + profiles.Length.ToString();
                        Application.DoEvents();
                    }
                }
                // The dummy profile is made only when some credit has a birth year above 0;
                // otherwise the status line says that none was found.
                if (all.Keys.Count > 0)
                {
                    // The new profile gets an id of "M" plus digits from the current time, the
                    // dummy title and the current date. It is saved, the database is requeried,
                    // and the profile is read back by that id; the credits are then added to the
                    // copy read back.
                    dVDInfo = (IDVDInfo)DVDPFauxAPI.FauxAPI.DVDProfilerAPI.CreateDVD();
                    DateTime dt = DateTime.Now;
                    string savestr = "M" + dt.ToString("yyyyddMMHHmmss");
                    dVDInfo.SetTitle(dummyProfileTitle);
                    dVDInfo.SetProfileID(savestr);
                    dVDInfo.SetProfileTimestamp(dt);
                    dVDInfo.SetDVDReleaseDate(dt);
                    dVDInfo.SetCollectionType(WishlistCollectionType);
                    DVDProfilerAPI.SaveDVDToCollection(dVDInfo);
                    DVDProfilerAPI.RequeryDatabase();
                    DVDProfilerAPI.DVDByProfileID(out dVDInfo, savestr, -1, -1);

                    CastCrewEntry pb0 = null;
                    CastCrewEntry pbn = null;
                    CreditName[] addedCredits = new CreditName[0];
                    b = 0;
                    txtStatus.Text = "Step 2/3: Add missing BY=0 entries to dummy profile";
                    Application.DoEvents();
                    foreach (string n in all.Keys)
                    {
                        if (all.TryGetValue(n, out pb0))
                        {
                            // The twin key replaces the braced year with {0}, so
                            // "Cast_John__Smith_{1950}" looks up "Cast_John__Smith_{0}". A credit
                            // is added only when that key is absent.
                            string find = n.Replace("{" + pb0.by.ToString() + "}", "{0}");
                            if (!zby.TryGetValue(find, out pbn))
                            {
                                if (n.StartsWith("Cast_"))
                                {
                                    // The credit goes onto the dummy profile with the same three
                                    // name parts, and a CreditName records it for the grid.
                                    dVDInfo.AddCast(pb0.FirstName, pb0.MiddleName, pb0.LastName, 1, "", "", false, false, false);
                                    // addedCredits is copied into an array one longer for each
                                    // credit added.
                                    CreditName[] temp2 = new CreditName[addedCredits.Length + 1];
                                    if (addedCredits.Length > 0)
                                        addedCredits.CopyTo(temp2, 0);
                                    CreditName cn = new CreditName();
                                    cn.name = pb0.FirstName;
                                    cn.middlename = pb0.MiddleName;
                                    cn.lastname = pb0.LastName;
                                    cn.by = pb0.by;
                                    cn.role = pb0.Part;
                                    cn.type = "Cast";
                                    // The profile ids collected for this key become the credit's
                                    // combo cell.
                                    if (profileIds.ContainsKey(n))
                                    {
                                        DataGridViewComboBoxCell v;
                                        profileIds.TryGetValue(n, out v);
                                        cn.pids = v;
                                    }
                                    addedCredits = temp2;
                                    addedCredits[addedCredits.Length - 1] = cn;
                                }
                                else if (n.Contains("Crew"))
                                {
                                    dVDInfo.AddCrew(pb0.FirstName, pb0.MiddleName, pb0.LastName, 1, 0, 0, "");
                                    CreditName[] temp2 = new CreditName[addedCredits.Length + 1];
                                    if (addedCredits.Length > 0) addedCredits.CopyTo(temp2, 0);
                                    CreditName cn = new CreditName();
                                    cn.name = pb0.FirstName;
                                    cn.middlename = pb0.MiddleName;
                                    cn.lastname = pb0.LastName;
                                    cn.by = pb0.by;
                                    cn.role = pb0.Part;
                                    cn.type = "Crew";
                                    if (profileIds.ContainsKey(n))
                                    {
                                        DataGridViewComboBoxCell v;
                                        profileIds.TryGetValue(n, out v);
                                        cn.pids = v;
                                    }
                                    addedCredits = temp2;
                                    addedCredits[addedCredits.Length - 1] = cn;
                                }
                                else
                                {
                                    MessageBox.Show(n, "Something is wrong!");
                                }
                            }
                        }
                        b++;
                        int r = 0;
                        // The bar is updated every 100 keys, from 34 towards 67.
                        Math.DivRem(b, 100, out r);
                        if (r == 0)
                        {
                            progressBar1.Value = 34 + 33 * b / (all.Keys.Count);
                            txtStatus.Text = "Step 2/3: Add missing BY=0 entries to dummy profile: " + b.ToString() + " of " + all.Keys.Count.ToString();
                            Application.DoEvents();
                        }
                    }

                    // The profile is marked as changed and saved again with the credits added.
                    dVDInfo.SetChangesMadeIndicator(true);
                    DVDProfilerAPI.SaveDVDToCollection(dVDInfo);
                    Application.DoEvents();
                    txtStatus.Text = "Step 3/3: Populate Data Grid.";
                    dataGridView1.Rows.Clear();
                    // The columns are name, first, middle, last, birth year, role, type and the
                    // profiles combo.
                    DataGridViewRow[] dataGridViewRow = new DataGridViewRow[addedCredits.Length];

                    for (int i = 0; i < addedCredits.Length; i++)
                    {
                        dataGridViewRow[i] = new DataGridViewRow();
                        for (int intColIndex = 0; intColIndex < dataGridView1.ColumnCount; intColIndex++)
                        {
                            var dataGridViewColumn = dataGridView1.Columns[intColIndex];
                            DataGridViewCell rowColumn = (DataGridViewCell)dataGridViewColumn.CellTemplate.Clone();
                            dataGridViewRow[i].Cells.Add(rowColumn);
                        }
                        dataGridViewRow[i].Cells[0].Value = addedCredits[i].name;
                        dataGridViewRow[i].Cells[1].Value = addedCredits[i].firstname;
                        dataGridViewRow[i].Cells[2].Value = addedCredits[i].middlename;
                        dataGridViewRow[i].Cells[3].Value = addedCredits[i].lastname;
                        dataGridViewRow[i].Cells[4].Value = addedCredits[i].by.ToString();
                        dataGridViewRow[i].Cells[5].Value = addedCredits[i].role;
                        dataGridViewRow[i].Cells[6].Value = addedCredits[i].type;
                        // A credit with no profile list gets an empty combo cell.
                        if (addedCredits[i].pids == null)
                            addedCredits[i].pids = new DataGridViewComboBoxCell();
                        // The profile combo cell from step 1 becomes the row's cell, and its first
                        // profile id is preselected.
                        // Removed and inserted, since Mono's indexer setter inserts without replacing.
                        dataGridViewRow[i].Cells.RemoveAt(7);
                        dataGridViewRow[i].Cells.Insert(7, addedCredits[i].pids);
                        if (addedCredits[i].pids.Items.Count > 0)
                            addedCredits[i].pids.Value = addedCredits[i].pids.Items[0].ToString();

                        // Step 3 bar: with 50 credits, i = 25 gives 67 + 33 * 25 / 50 = 83.
                        progressBar1.Value = 67 + 33 * i / addedCredits.Length; 
                        Application.DoEvents();
                    }

                    dataGridView1.Rows.AddRange(dataGridViewRow);

                    progressBar1.Value = 100;
                    // Switches to the first tab and shows the headshot and article for its
                    // selected row.
                    this.tabControl1.SelectedTab = tabPage1;
                    DataGridView1_SelectionChanged(dataGridView1, new EventArgs());
                    txtStatus.Text = "Dummy profile completed and addted to Wishlist.";
                    Application.DoEvents();
                }
                else
                {
                    txtStatus.Text = "Step 2/2: No entries for dummy profile found.";
                    Application.DoEvents();
                }
            }
            catch (Exception xcep)
            {
                // Any failure ends the run and is shown in the status line. The exception is also
                // kept in clickxcep, which is shown after the window closes.
                clickxcep = new Exception(xcep.Message, xcep);
                txtStatus.Text = xcep.Message;
            }
        }
        
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip cm = sender as ContextMenuStrip;
            DataGridView dataGridView = this.dataGridView1;

            // Uses the first selected row of dataGridView1. With no data row selected the menu
            // does not open.
            if (dataGridView.SelectedRows.Count == 0 || dataGridView.SelectedRows[0].IsNewRow)
            {
                e.Cancel = true;
                return;
            }
            int selectedrow = dataGridView.SelectedRows[0].Index;
            DataGridViewComboBoxCell cb = (DataGridViewComboBoxCell)dataGridView.Rows[selectedrow].Cells[7];
            string pid = cb.FormattedValue.ToString();
            string type = dataGridView.Rows[selectedrow].Cells[6].Value.ToString();

            populateHeadShot(dataGridView1, selectedrow, new int[] { 1, 2, 3, 4 }, pid, type);

            string name = dataGridView.Rows[selectedrow].Cells[0].Value.ToString();
            string link = "https://en.wikipedia.org/wiki/" + name;
            showWebBrowser(link);

        }

        /// <summary>
        /// Image.FromStream needs its stream to stay open for the image's lifetime, so the
        /// MemoryStream is not disposed here. Bytes that do not decode give a blank 16 by 16
        /// bitmap.
        /// </summary>
        private Image BytesToImage(byte[] imageBytes)
        {
            MemoryStream ms = new MemoryStream(imageBytes);
            Image image = null;
            try
            {
                image = Image.FromStream(ms, true);

            }
            catch 
            {
                image = new Bitmap(16, 16);
            }
            return image;
        }
        
        /// <summary>
        /// dix gives the cell indexes of the first, middle and last name and the birth year; cell 0
        /// is always the display name. The picture is first cleared to a blank 16 by 16 bitmap and
        /// is filled only when the host returns a byte array. "cast" or "crew", in any case, picks
        /// that lookup, and "?" tries cast and, on an int result, crew. Any other type, including
        /// "", leaves the picture blank.
        /// </summary>
        private void populateHeadShot(DataGridView dataGridView, int selectedrow, int[] dix, string pid, string type)
        {
            string first = dataGridView.Rows[selectedrow].Cells[dix[0]].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[dix[0]].Value.ToString();
            string middle = dataGridView.Rows[selectedrow].Cells[dix[1]].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[dix[1]].Value.ToString();
            string last = dataGridView.Rows[selectedrow].Cells[dix[2]].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[dix[2]].Value.ToString();
            string strby = dataGridView.Rows[selectedrow].Cells[dix[3]].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[dix[3]].Value.ToString();
            // Same "0" prefix as in the double-click handler, so an empty cell gives 0.
            int intby = int.Parse("0" + strby);

            object tHeadshot = new object();
            pictureBox1.Image = new Bitmap(16, 16);
            txtCredtName.Text = dataGridView.Rows[selectedrow].Cells[0].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[0].Value.ToString();
            if (type.ToLower() == "cast")
            {
                tHeadshot = DVDProfilerAPI.GetCastHeadshot(first, middle, last, intby);
                if (tHeadshot.GetType().UnderlyingSystemType == typeof(byte[]))
                {
                    pictureBox1.Image = BytesToImage((byte[])tHeadshot);
                }
                else if (tHeadshot.GetType().UnderlyingSystemType == typeof(int[]))
                {
                }
            }
            else if (type.ToLower() == "crew")
            {
                tHeadshot = DVDProfilerAPI.GetCrewHeadshot(first, middle, last, intby);
                if (tHeadshot.GetType().UnderlyingSystemType == typeof(byte[]))
                {
                    pictureBox1.Image = BytesToImage((byte[])tHeadshot);
                }
                else if (tHeadshot.GetType().UnderlyingSystemType == typeof(int[]))
                {
                }
            }
            else if (type.ToLower() == "?")
            {
                tHeadshot = DVDProfilerAPI.GetCastHeadshot(first, middle, last, intby);
                if (tHeadshot.GetType().UnderlyingSystemType == typeof(int))
                {
                    tHeadshot = DVDProfilerAPI.GetCrewHeadshot(first, middle, last, intby);
                }
                if (tHeadshot.GetType().UnderlyingSystemType != typeof(int))
                {
                    if (tHeadshot.GetType().UnderlyingSystemType == typeof(byte[]))
                    {
                        pictureBox1.Image = BytesToImage((byte[])tHeadshot);
                    }
                    else if (tHeadshot.GetType().UnderlyingSystemType == typeof(int[]))
                    {
                    }
                }
            }
        }
        
        /// <summary>
        /// Clicking a cell in a column whose header contains "Documentation" opens the row's hidden
        /// link from cell 7, unless the clicked cell is blank. It uses the same browser settings
        /// and "&amp;amp;" decoding as showWebBrowser.
        /// </summary>
        private void dataGridView2_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView dataGridView = sender as DataGridView;
            if (dataGridView.Columns[dataGridView.CurrentCell.ColumnIndex].HeaderText.Contains("Documentation"))
            {
                if (!string.IsNullOrWhiteSpace(dataGridView.CurrentCell.EditedFormattedValue.ToString()))
                {
                    string link = dataGridView.CurrentRow.Cells[7].EditedFormattedValue.ToString();
                    link = link.Replace("&amp;", "&");
                    this.webBrowser1.AllowNavigation = true;
                    this.webBrowser1.IsWebBrowserContextMenuEnabled = true;
                    this.webBrowser1.ScrollBarsEnabled = true;
                    this.webBrowser1.WebBrowserShortcutsEnabled = true;
                    this.webBrowser1.ScriptErrorsSuppressed = true;

                    this.webBrowser1.Navigate(link);
                }
            }
        }

        /// <summary>
        /// These buttons move the embedded browser in the z-order. Back also resets its horizontal
        /// scroll to 0, and front sets it to 50, as after each page load.
        /// </summary>
        private void txtBack_Click(object sender, EventArgs e)
        {
            webBrowser1.SendToBack();
            webBrowser1.Document.Body.ScrollLeft = 0;
            Application.DoEvents();
        }

        private void txtFront_Click(object sender, EventArgs e)
        {
            webBrowser1.BringToFront();
            webBrowser1.Document.Body.ScrollLeft = 50;
            Application.DoEvents();
        }

        /// <summary>
        /// Saves the three grids the same way as on close, but without requerying the host.
        /// </summary>
        private void saveAllDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            config.CommonNames = GridToTable(dataGridView5);
            config.BY0Profile = GridToTable(dataGridView1);
            config.AcceptedBYs = GridToTable(dataGridView2);
            config.Save();
        }

        /// <summary>
        /// Rereads the settings and replaces each grid whose saved table exists; a missing table
        /// leaves its grid as it is.
        /// </summary>
        private void loadSavedDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            config.Reload();
            if (config.BY0Profile != null)
                TableToGrid(config.BY0Profile, dataGridView1);
            if (config.AcceptedBYs != null)
                TableToGrid(config.AcceptedBYs, dataGridView2);
            if (config.CommonNames != null)
                TableToGrid(config.CommonNames, dataGridView5);
        }

        /// <summary>
        /// Edit Profile item: opens the host's edit dialog for the profile id chosen in the
        /// selected row's Profiles combo. The menu opens only when a data row is selected (see
        /// contextMenuStrip1_Opening), so SelectedRows[0] exists. An id the host does not find does
        /// nothing.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = dataGridView1;
            int selectedrow = dataGridView.SelectedRows[0].Index;
            var cb = (DataGridViewComboBoxCell)dataGridView.Rows[selectedrow].Cells[7];
            string pid = cb.EditedFormattedValue.ToString();
            DVDProfilerAPI.DVDByProfileID(out dVDInfo, pid, -1, -1);
            if (dVDInfo != null)
            {
                DVDProfilerAPI.DisplayDVDEdit(dVDInfo, true, true);
            }
        }

        /// <summary>
        /// Show Info item: does the same name and type lookup as the double-click handler, for the
        /// selected row.
        /// </summary>
        private void showInfoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridView dataGridView = dataGridView1;
            int selectedrow = dataGridView.SelectedRows[0].Index;
            var cb = (DataGridViewComboBoxCell)dataGridView.Rows[selectedrow].Cells[7];
            string pid = cb.EditedFormattedValue.ToString();
            string first, middle, last, strby, type;
            first = dataGridView.Rows[selectedrow].Cells[1].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[1].Value.ToString();
            middle = dataGridView.Rows[selectedrow].Cells[2].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[2].Value.ToString();
            last = dataGridView.Rows[selectedrow].Cells[3].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[3].Value.ToString();
            strby = dataGridView.Rows[selectedrow].Cells[4].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[4].Value.ToString();
            int by2 = int.Parse("0" + strby);
            type = dataGridView.Rows[selectedrow].Cells[6].Value == null ? "" : dataGridView.Rows[selectedrow].Cells[6].Value.ToString();
            if (type == "Cast")
                DVDProfilerAPI.ShowCastInfo(first, middle, last, by2, true);
            else if (type == "Crew")
                DVDProfilerAPI.ShowCrewInfo(first, middle, last, by2, 0, true);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnStopIt_Click(object sender, EventArgs e)
        {
            stopIt = true;
        }

        /// <summary>
        /// Disposes components, which owns the context menu, and then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The handlers read cells by position, so column order matters.
        /// dataGridView1 is name, first, middle, last, birth year, role, type and the profiles
        /// combo. dataGridView2 is name, first, middle, last, birth year, death year, documentation
        /// link and a hidden link column. dataGridView5 is name, first, middle, last, birth year,
        /// role and the variants combo. All three grids select one whole row at a time.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new MenuStrip();
            this.fileToolStripMenuItem = new ToolStripMenuItem();
            this.createDummyCreditsToolStripMenuItem = new ToolStripMenuItem();
            this.refreshAcceptedBYsToolStripMenuItem = new ToolStripMenuItem();
            this.refreshCommonNamesToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.saveAllDataToolStripMenuItem = new ToolStripMenuItem();
            this.loadSavedDataToolStripMenuItem = new ToolStripMenuItem();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.progressBar1 = new ProgressBar();
            this.txtStatus = new TextBox();
            this.label1 = new Label();
            this.label2 = new Label();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.dataGridView1 = new DataGridView();
            this.CCName = new DataGridViewTextBoxColumn();
            this.FirstName = new DataGridViewTextBoxColumn();
            this.MiddleName = new DataGridViewTextBoxColumn();
            this.LastName = new DataGridViewTextBoxColumn();
            this.BirthYear = new DataGridViewTextBoxColumn();
            this.Role = new DataGridViewTextBoxColumn();
            this.Type = new DataGridViewTextBoxColumn();
            this.Profiles = new DataGridViewComboBoxColumn();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new ToolStripMenuItem();
            this.showInfoToolStripMenuItem = new ToolStripMenuItem();
            this.tabPage2 = new TabPage();
            this.dataGridView2 = new DataGridView();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            this.Documentation = new DataGridViewLinkColumn();
            this.UrlRef = new DataGridViewLinkColumn();
            this.txtFront = new Button();
            this.gbFilter = new GroupBox();
            this.txtBack = new Button();
            this.txtCredtName = new TextBox();
            this.label3 = new Label();
            this.tabPage3 = new TabPage();
            this.dataGridView5 = new DataGridView();
            this.dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn11 = new DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new DataGridViewTextBoxColumn();
            this.Variants = new DataGridViewComboBoxColumn();
            this.dataGridView3 = new DataGridView();
            this.tabPage4 = new TabPage();
            this.dataGridView4 = new DataGridView();
            this.txtRefPID = new TextBox();
            this.label4 = new Label();
            this.label5 = new Label();
            this.txtRefType = new TextBox();
            this.pictureBox1 = new PictureBox();
            this.webBrowser1 = new WebBrowser();
            this.chkSkipDummy = new CheckBox();
            this.chkFlaggedOnly = new CheckBox();
            this.btnStopIt = new Button();
            this.menuStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((ISupportInitialize)this.dataGridView2).BeginInit();
            this.tabPage3.SuspendLayout();
            ((ISupportInitialize)this.dataGridView5).BeginInit();
            ((ISupportInitialize)this.dataGridView3).BeginInit();
            this.tabPage4.SuspendLayout();
            ((ISupportInitialize)this.dataGridView4).BeginInit();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.fileToolStripMenuItem,
                this.helpToolStripMenuItem});
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new Size(1151, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                this.createDummyCreditsToolStripMenuItem,
                this.refreshAcceptedBYsToolStripMenuItem,
                this.refreshCommonNamesToolStripMenuItem,
                this.toolStripSeparator1,
                this.saveAllDataToolStripMenuItem,
                this.loadSavedDataToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // createDummyCreditsToolStripMenuItem
            // 
            this.createDummyCreditsToolStripMenuItem.Name = "createDummyCreditsToolStripMenuItem";
            this.createDummyCreditsToolStripMenuItem.Size = new Size(207, 22);
            this.createDummyCreditsToolStripMenuItem.Text = "Create Dummy Credits";
            this.createDummyCreditsToolStripMenuItem.Click += new EventHandler(this.createDummyCreditsToolStripMenuItem_Click);
            // 
            // refreshAcceptedBYsToolStripMenuItem
            // 
            this.refreshAcceptedBYsToolStripMenuItem.Name = "refreshAcceptedBYsToolStripMenuItem";
            this.refreshAcceptedBYsToolStripMenuItem.Size = new Size(207, 22);
            this.refreshAcceptedBYsToolStripMenuItem.Text = "Refresh Accepted BYs";
            this.refreshAcceptedBYsToolStripMenuItem.Click += new EventHandler(this.refreshAcceptedBYsToolStripMenuItem_Click);
            // 
            // refreshCommonNamesToolStripMenuItem
            // 
            this.refreshCommonNamesToolStripMenuItem.Name = "refreshCommonNamesToolStripMenuItem";
            this.refreshCommonNamesToolStripMenuItem.Size = new Size(207, 22);
            this.refreshCommonNamesToolStripMenuItem.Text = "Refresh Common Names";
            this.refreshCommonNamesToolStripMenuItem.Click += new EventHandler(this.refreshCommonNamesToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(204, 6);
            // 
            // saveAllDataToolStripMenuItem
            // 
            this.saveAllDataToolStripMenuItem.Name = "saveAllDataToolStripMenuItem";
            this.saveAllDataToolStripMenuItem.Size = new Size(207, 22);
            this.saveAllDataToolStripMenuItem.Text = "Save All Data";
            this.saveAllDataToolStripMenuItem.Click += new EventHandler(this.saveAllDataToolStripMenuItem_Click);
            // 
            // loadSavedDataToolStripMenuItem
            // 
            this.loadSavedDataToolStripMenuItem.Name = "loadSavedDataToolStripMenuItem";
            this.loadSavedDataToolStripMenuItem.Size = new Size(207, 22);
            this.loadSavedDataToolStripMenuItem.Text = "Load Saved Data";
            this.loadSavedDataToolStripMenuItem.Click += new EventHandler(this.loadSavedDataToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.progressBar1.ForeColor = Color.SkyBlue;
            this.progressBar1.Location = new Point(73, 67);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(739, 16);
            this.progressBar1.TabIndex = 1;
            this.progressBar1.UseWaitCursor = true;
            // 
            // txtStatus
            // 
            this.txtStatus.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txtStatus.BackColor = SystemColors.GradientInactiveCaption;
            this.txtStatus.Location = new Point(73, 41);
            this.txtStatus.Name = "txtStatus";
            this.txtStatus.ReadOnly = true;
            this.txtStatus.Size = new Size(739, 20);
            this.txtStatus.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(19, 44);
            this.label1.Name = "label1";
            this.label1.Size = new Size(37, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Status";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(19, 67);
            this.label2.Name = "label2";
            this.label2.Size = new Size(48, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Progress";
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.tabControl1.Location = new Point(17, 126);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(795, 228);
            this.tabControl1.TabIndex = 5;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = Color.LavenderBlush;
            this.tabPage1.Controls.Add(this.dataGridView1);
            this.tabPage1.Location = new Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(787, 199);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "BY 0 Credit Created";
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.CCName,
                this.FirstName,
                this.MiddleName,
                this.LastName,
                this.BirthYear,
                this.Role,
                this.Type,
                this.Profiles});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(3, 3);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(781, 193);
            this.dataGridView1.TabIndex = 0;
            // 
            // CCName
            // 
            this.CCName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.CCName.HeaderText = "Name";
            this.CCName.Name = "CCName";
            this.CCName.Width = 70;
            // 
            // FirstName
            // 
            this.FirstName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.FirstName.HeaderText = "First Name";
            this.FirstName.Name = "FirstName";
            this.FirstName.Width = 101;
            // 
            // MiddleName
            // 
            this.MiddleName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.MiddleName.HeaderText = "Middle Name";
            this.MiddleName.Name = "MiddleName";
            this.MiddleName.Width = 115;
            // 
            // LastName
            // 
            this.LastName.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.LastName.HeaderText = "Last Name";
            this.LastName.Name = "LastName";
            this.LastName.Width = 101;
            // 
            // BirthYear
            // 
            this.BirthYear.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.BirthYear.HeaderText = "Birth Year";
            this.BirthYear.Name = "BirthYear";
            this.BirthYear.Width = 96;
            // 
            // Role
            // 
            this.Role.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.Role.HeaderText = "Role";
            this.Role.Name = "Role";
            this.Role.Width = 62;
            // 
            // Type
            // 
            this.Type.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.Type.HeaderText = "Type";
            this.Type.Name = "Type";
            this.Type.Width = 65;
            // 
            // Profiles
            // 
            this.Profiles.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.Profiles.FillWeight = 40F;
            this.Profiles.HeaderText = "Profiles";
            this.Profiles.Name = "Profiles";
            this.Profiles.Width = 61;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripMenuItem1,
                this.showInfoToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(132, 48);
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(131, 22);
            this.toolStripMenuItem1.Text = "Edit Profile";
            this.toolStripMenuItem1.Click += new EventHandler(this.toolStripMenuItem1_Click);
            // 
            // showInfoToolStripMenuItem
            // 
            this.showInfoToolStripMenuItem.Name = "showInfoToolStripMenuItem";
            this.showInfoToolStripMenuItem.Size = new Size(131, 22);
            this.showInfoToolStripMenuItem.Text = "Show Info";
            this.showInfoToolStripMenuItem.Click += new EventHandler(this.showInfoToolStripMenuItem_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = Color.Beige;
            this.tabPage2.Controls.Add(this.dataGridView2);
            this.tabPage2.Controls.Add(this.txtFront);
            this.tabPage2.Controls.Add(this.gbFilter);
            this.tabPage2.Controls.Add(this.txtBack);
            this.tabPage2.Controls.Add(this.txtCredtName);
            this.tabPage2.Controls.Add(this.label3);
            this.tabPage2.Location = new Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(787, 199);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Accepted Birth Years";
            // 
            // dataGridView2
            // 
            this.dataGridView2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView2.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn1,
                this.dataGridViewTextBoxColumn2,
                this.dataGridViewTextBoxColumn3,
                this.dataGridViewTextBoxColumn4,
                this.dataGridViewTextBoxColumn5,
                this.dataGridViewTextBoxColumn6,
                this.Documentation,
                this.UrlRef});
            this.dataGridView2.Dock = DockStyle.Fill;
            this.dataGridView2.Location = new Point(3, 3);
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView2.Size = new Size(781, 193);
            this.dataGridView2.TabIndex = 1;
            this.dataGridView2.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView2_CellContentClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn1.HeaderText = "Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Width = 70;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn2.HeaderText = "First Name";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 101;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn3.HeaderText = "Middle Name";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.Width = 115;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn4.HeaderText = "Last Name";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.Width = 101;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn5.FillWeight = 40F;
            this.dataGridViewTextBoxColumn5.HeaderText = "Birth Year";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.Width = 96;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn6.FillWeight = 40F;
            this.dataGridViewTextBoxColumn6.HeaderText = "Death Year";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Width = 105;
            // 
            // Documentation
            // 
            this.Documentation.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.Documentation.HeaderText = "Documentation";
            this.Documentation.Name = "Documentation";
            this.Documentation.Resizable = DataGridViewTriState.True;
            this.Documentation.SortMode = DataGridViewColumnSortMode.Automatic;
            this.Documentation.Width = 128;
            // 
            // UrlRef
            // 
            this.UrlRef.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.UrlRef.HeaderText = "Url Reference";
            this.UrlRef.Name = "UrlRef";
            this.UrlRef.Resizable = DataGridViewTriState.True;
            this.UrlRef.SortMode = DataGridViewColumnSortMode.Automatic;
            this.UrlRef.Visible = false;
            // 
            // txtFront
            // 
            this.txtFront.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtFront.BackColor = Color.LightSteelBlue;
            this.txtFront.Location = new Point(620, 112);
            this.txtFront.Name = "txtFront";
            this.txtFront.Size = new Size(84, 21);
            this.txtFront.TabIndex = 17;
            this.txtFront.Text = "Browser Front";
            this.txtFront.UseVisualStyleBackColor = false;
            this.txtFront.Visible = false;
            this.txtFront.Click += new EventHandler(this.txtFront_Click);
            // 
            // gbFilter
            // 
            this.gbFilter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.gbFilter.Location = new Point(138, 130);
            this.gbFilter.Name = "gbFilter";
            this.gbFilter.Size = new Size(173, 107);
            this.gbFilter.TabIndex = 9;
            this.gbFilter.TabStop = false;
            this.gbFilter.Text = "VB Filter to Xref";
            this.gbFilter.Visible = false;
            // 
            // txtBack
            // 
            this.txtBack.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtBack.BackColor = Color.Pink;
            this.txtBack.Location = new Point(516, 112);
            this.txtBack.Name = "txtBack";
            this.txtBack.Size = new Size(84, 25);
            this.txtBack.TabIndex = 16;
            this.txtBack.Text = "Browser Back";
            this.txtBack.UseVisualStyleBackColor = false;
            this.txtBack.Visible = false;
            this.txtBack.Click += new EventHandler(this.txtBack_Click);
            // 
            // txtCredtName
            // 
            this.txtCredtName.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtCredtName.BackColor = SystemColors.GradientInactiveCaption;
            this.txtCredtName.Location = new Point(189, 274);
            this.txtCredtName.Name = "txtCredtName";
            this.txtCredtName.ReadOnly = true;
            this.txtCredtName.Size = new Size(180, 23);
            this.txtCredtName.TabIndex = 8;
            this.txtCredtName.Visible = false;
            // 
            // label3
            // 
            this.label3.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label3.AutoSize = true;
            this.label3.Location = new Point(63, 395);
            this.label3.Name = "label3";
            this.label3.Size = new Size(108, 17);
            this.label3.TabIndex = 7;
            this.label3.Text = "Selected Credit:";
            this.label3.Visible = false;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = Color.Thistle;
            this.tabPage3.Controls.Add(this.dataGridView5);
            this.tabPage3.Controls.Add(this.dataGridView3);
            this.tabPage3.Location = new Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new Size(787, 199);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Common Names";
            // 
            // dataGridView5
            // 
            this.dataGridView5.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView5.Columns.AddRange(new DataGridViewColumn[] {
                this.dataGridViewTextBoxColumn7,
                this.dataGridViewTextBoxColumn8,
                this.dataGridViewTextBoxColumn9,
                this.dataGridViewTextBoxColumn10,
                this.dataGridViewTextBoxColumn11,
                this.dataGridViewTextBoxColumn12,
                this.Variants});
            this.dataGridView5.Dock = DockStyle.Fill;
            this.dataGridView5.Location = new Point(0, 0);
            this.dataGridView5.MultiSelect = false;
            this.dataGridView5.Name = "dataGridView5";
            this.dataGridView5.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView5.Size = new Size(787, 199);
            this.dataGridView5.TabIndex = 2;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn7.HeaderText = "Name";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Width = 70;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn8.HeaderText = "First Name";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Width = 101;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn9.HeaderText = "Middle Name";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Width = 115;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn10.HeaderText = "Last Name";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Width = 101;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
            this.dataGridViewTextBoxColumn11.HeaderText = "Birth Year";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.Width = 96;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.dataGridViewTextBoxColumn12.HeaderText = "Role";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.Width = 62;
            // 
            // Variants
            // 
            this.Variants.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.Variants.HeaderText = "Variants";
            this.Variants.Name = "Variants";
            this.Variants.Width = 66;
            // 
            // dataGridView3
            // 
            this.dataGridView3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView3.Dock = DockStyle.Fill;
            this.dataGridView3.Location = new Point(0, 0);
            this.dataGridView3.Name = "dataGridView3";
            this.dataGridView3.Size = new Size(787, 199);
            this.dataGridView3.TabIndex = 1;
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = Color.Linen;
            this.tabPage4.Controls.Add(this.dataGridView4);
            this.tabPage4.ForeColor = SystemColors.GradientActiveCaption;
            this.tabPage4.Location = new Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new Size(787, 199);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Credits Xref";
            // 
            // dataGridView4
            // 
            this.dataGridView4.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView4.Dock = DockStyle.Fill;
            this.dataGridView4.Location = new Point(0, 0);
            this.dataGridView4.Name = "dataGridView4";
            this.dataGridView4.Size = new Size(787, 199);
            this.dataGridView4.TabIndex = 1;
            // 
            // txtRefPID
            // 
            this.txtRefPID.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtRefPID.BackColor = SystemColors.GradientInactiveCaption;
            this.txtRefPID.Location = new Point(330, 380);
            this.txtRefPID.Name = "txtRefPID";
            this.txtRefPID.ReadOnly = true;
            this.txtRefPID.Size = new Size(125, 20);
            this.txtRefPID.TabIndex = 12;
            this.txtRefPID.Visible = false;
            // 
            // label4
            // 
            this.label4.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label4.AutoSize = true;
            this.label4.Location = new Point(472, 381);
            this.label4.Name = "label4";
            this.label4.Size = new Size(81, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Reference PID:";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.label5.AutoSize = true;
            this.label5.Location = new Point(633, 387);
            this.label5.Name = "label5";
            this.label5.Size = new Size(34, 13);
            this.label5.TabIndex = 13;
            this.label5.Text = "Type:";
            this.label5.Visible = false;
            // 
            // txtRefType
            // 
            this.txtRefType.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.txtRefType.BackColor = SystemColors.GradientInactiveCaption;
            this.txtRefType.Location = new Point(576, 380);
            this.txtRefType.Name = "txtRefType";
            this.txtRefType.ReadOnly = true;
            this.txtRefType.Size = new Size(41, 20);
            this.txtRefType.TabIndex = 13;
            this.txtRefType.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox1.Location = new Point(900, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(141, 117);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 15;
            this.pictureBox1.TabStop = false;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.webBrowser1.Location = new Point(811, 150);
            this.webBrowser1.MinimumSize = new Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new Size(340, 197);
            this.webBrowser1.TabIndex = 14;
            // 
            // chkSkipDummy
            // 
            this.chkSkipDummy.AutoSize = true;
            this.chkSkipDummy.Checked = true;
            this.chkSkipDummy.CheckState = CheckState.Checked;
            this.chkSkipDummy.Location = new Point(24, 100);
            this.chkSkipDummy.Name = "chkSkipDummy";
            this.chkSkipDummy.Size = new Size(122, 17);
            this.chkSkipDummy.TabIndex = 16;
            this.chkSkipDummy.Text = "Skip Dummy Profiles";
            this.chkSkipDummy.UseVisualStyleBackColor = true;
            this.chkSkipDummy.Visible = false;
            // 
            // chkFlaggedOnly
            // 
            this.chkFlaggedOnly.AutoSize = true;
            this.chkFlaggedOnly.Location = new Point(164, 100);
            this.chkFlaggedOnly.Name = "chkFlaggedOnly";
            this.chkFlaggedOnly.Size = new Size(129, 17);
            this.chkFlaggedOnly.TabIndex = 17;
            this.chkFlaggedOnly.Text = "Process Flagged Only";
            this.chkFlaggedOnly.UseVisualStyleBackColor = true;
            this.chkFlaggedOnly.Visible = false;
            this.chkFlaggedOnly.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // btnStopIt
            // 
            this.btnStopIt.BackColor = Color.Crimson;
            this.btnStopIt.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnStopIt.ForeColor = Color.Ivory;
            this.btnStopIt.Location = new Point(759, 91);
            this.btnStopIt.Name = "btnStopIt";
            this.btnStopIt.Size = new Size(53, 29);
            this.btnStopIt.TabIndex = 18;
            this.btnStopIt.Text = "Stop";
            this.btnStopIt.UseVisualStyleBackColor = false;
            this.btnStopIt.Visible = false;
            this.btnStopIt.Click += new EventHandler(this.btnStopIt_Click);
            // 
            // CCCGui
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.AliceBlue;
            this.ClientSize = new Size(1151, 356);
            this.Controls.Add(this.btnStopIt);
            this.Controls.Add(this.chkFlaggedOnly);
            this.Controls.Add(this.chkSkipDummy);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.txtRefType);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtRefPID);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtStatus);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.webBrowser1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "CCCGui";
            this.Text = "Cast Crew Creator (c) 2023 rensarix Software LLC";
            this.Load += new EventHandler(this.CCCGui_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridView1).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((ISupportInitialize)this.dataGridView2).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridView5).EndInit();
            ((ISupportInitialize)this.dataGridView3).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((ISupportInitialize)this.dataGridView4).EndInit();
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
