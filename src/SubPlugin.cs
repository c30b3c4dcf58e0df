/*
 * Adds a "Create Cast and Crew" item to the DVD Profiler Tools menu. When the host reports that
 * item's click, the plugin shows a shared modal dialog and reports any error the dialog leaves
 * behind in a message box. LoadSub registers the menu item and the click event, HandleEvent sends
 * event 100 to HandleMenuClick, and UnLoadSub removes the item again. These steps share state only
 * through static fields. The nested CreditName splits full names into first, middle and last parts
 * and builds a lowercase lookup key from them, while CastCrewEntry holds one credit's text, flags
 * and type numbers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DVDPFauxAPI;
using Invelos.DVDProfilerPlugin;

namespace CCCreator
{
    /// <summary>
    /// Do not change the name of SubPlugin class - it is required for procedures of the plugin API
    /// </summary>
    public class SubPlugin : DVDPFauxAPI.FauxAPI
	{
		/// <summary>
		/// Holds the type of the most recent event passed to HandleEvent, set before that event is
		/// handled, including events that then fail.
		/// </summary>
		public static int lastEvent = 0;
		/// <summary>
		/// Menu action ID handed to the host when registering the item; HandleMenuClick opens the
		/// dialog only for a click carrying this same number.
		/// </summary>
		public static int MenuAIDTester= 50;
		/// <summary>
		/// Handle returned by RegisterMenuItem; it stays empty until registration runs, and
		/// UnLoadSub uses that to decide whether there is anything to unregister.
		/// </summary>
		public static string MenuTester = "";

        /// <summary>
        /// One dialog instance for the whole plugin: LoadSub edits its title, and each menu click
        /// shows this same form again.
        /// </summary>
        public static CCCGui gui = new CCCGui();

        /// <summary>
        /// Initialization your submodule
        /// </summary>
        public void LoadSub(ref IDVDProfilerAPI DVDProAPI, ref DVDPFauxAPI.FauxAPI.SubPlugin myplugin, out Exception loadexcep)
        {
            // Assigned first so the out parameter is null when loading succeeds or when no host
            // API is passed.
            loadexcep = null;

            try
            {
                // Description of your plugin
				myplugin.myname = "Cast and Crew Creator";
				myplugin.author = "Pat Example";
				myplugin.company = "Example Software LLC";
				myplugin.VersionMajor = 1;
				myplugin.VersionMinor = 2;

                // Title window
                gui.Text = gui.Text + " - Version: " + myplugin.VersionMajor.ToString() + "." + myplugin.VersionMinor.ToString();
                    
                // Host registration is skipped when no API is passed, which leaves MenuTester
                // empty.
                if ((DVDProAPI != null))
                {
                    // Example of using DVDProfiler API
                    IDVDInfo info = DVDProAPI.GetDisplayedDVD();

					if ((info != null) && (!String.IsNullOrEmpty(info.GetTitle()))) { }
                    // Asks the host to send event 100, which HandleEvent treats as a menu click
                    // carrying the action ID in EventData.
                    DVDProAPI.RegisterForEvent(100);
					// The returned handle is kept so the item can be enabled now and removed in
					// UnLoadSub.
					MenuTester = DVDProfilerAPI.RegisterMenuItem(0, 0, "Tools", "Create Cast and Crew", MenuAIDTester);
					DVDProfilerAPI.SetRegisteredMenuItemEnabled(MenuTester, true);
				}
                
            }
            catch (Exception e)
            {
                // A failure goes back to the host through loadexcep instead of being thrown,
                // keeping the same message and the original exception as inner.
                loadexcep = new Exception(e.Message, e);
            }
        }
        
        public void UnLoadSub(DVDPFauxAPI.FauxAPI.SubPlugin subplugin, out Exception unloadxcep)
        {
            unloadxcep = null;

			if (!String.IsNullOrEmpty(MenuTester)) DVDProfilerAPI.UnregisterMenuItem(MenuTester);
        }
        
        /// <summary>
        /// Plugin event handler
        /// </summary>
        public void HandleEvent(Int32 EventType, Object EventData)
        {
            lastEvent = EventType;
            Exception xcep = null;

			// Every exception raised here, including one passed on from the dialog, ends in the
			// message box below, so none reaches the host.
			try 
			{
				if (EventType == 100)
				{
					// EventData must be the action ID as text; a non-numeric value makes Parse
					// throw and ends in the message box.
					Int32 MenuEventID = Int32.Parse(EventData.ToString());
                    HandleMenuClick(MenuEventID, out xcep);

                    // An error left by the dialog is rethrown so it is shown the same way as
                    // errors raised here.
                    if(xcep != null)
                    {
                        throw xcep;
                    }
				}
				else
				{
					// Events 400, 502 and 503 are accepted, but nothing is done for them; other
					// types fall through unhandled.
					switch (EventType)
					{
						case 400:
							{
								if (EventData != null) { }
								break;
							}
						case 502:
							break;
						case 503:
							break;				
					}
				}
			}
			catch(Exception ex) { MessageBox.Show(ex.Message, "SubPlugin Event Exception"); }
        }

        private void HandleMenuClick(Int32 MenuEventID, out Exception clickxcep)
        {
            clickxcep = null;

            // A click on any other menu ID leaves clickxcep null and does nothing.
            if (MenuEventID == MenuAIDTester)
            {
                // The host API and the member dVDInfo are copied into CCCGui's static fields
                // before the dialog opens, so the dialog works with the current values.
                CCCGui.DVDProfilerAPI = DVDProfilerAPI;
                CCCGui.dVDInfo = dVDInfo;
                // Modal, so this method returns only after the dialog closes. The dialog's error
                // is read after that; an error of an earlier opening is not shown again.
                CCCGui.clickxcep = null;
                gui.ShowDialog();

                clickxcep = CCCGui.clickxcep;
            }
        }

		/// <summary>
		/// Holds one cast or crew credit. Each string property turns null into an empty string, so
		/// readers never get null from them.
		/// </summary>
		private class CastCrewEntry
        {
            public String FirstName
            {
                get { return _FirstName; }
                set { _FirstName = value ?? ""; }
            }
            public String MiddleName
            {
                get { return _MiddleName; }
                set { _MiddleName = value ?? ""; }
            }
            public String LastName
            {
                get { return _LastName; }
                set { _LastName = value ?? ""; }
            }
            public String Part
            {
                get { return _Part; }
                set { _Part = value ?? ""; }
            }
            public String CreditedAs
            {
                get { return _CreditedAs; }
                set { _CreditedAs = value ?? ""; }
            }
            
            private String _FirstName = "";
            private String _MiddleName = "";
            private String _LastName = "";
            private String _Part = "";
            private String _CreditedAs = "";
            public Int32 by = 0;

            public Boolean Voice = false;
            public Boolean UnCredited = false;
            public Boolean Puppeteer = false;

            public int CreditType = 0;
            public int CreditSubType = 0;
        }
        /// <summary>
        /// Checks whether castcrew holds the same credit under its zero-by key by replacing "{by}"
        /// in the key with "{0}". With by 1980, "smith_john{1980}" is looked up as "smith_john{0}".
        /// When by is 0 the key stays unchanged, so the lookup finds the key itself if present.
        /// </summary>
        private bool TryBYZero(string cckey, CastCrewEntry testcce, System.Collections.Generic.SortedDictionary<string, CastCrewEntry> castcrew)
        {
            bool isvalid = false;
            string ccparsekey = cckey.Replace("{" + testcce.by.ToString() + "}", "{0}");
            if (castcrew.ContainsKey(ccparsekey)) isvalid = true;
            return isvalid;
        }

        public SubPlugin() : base() { }

        /// <summary>
        /// Stores a person's name as first, middle and last parts, together with the full name, a
        /// key built from the parts and other values kept alongside.
        /// </summary>
        public class CreditName
        {
            public String firstname
            {
                // When middle and last are empty, reading firstname also passes the stored text to
                // the name setter, which splits it into parts, so the returned value is then only
                // the first word.
                get
                {
                    if ((_middlename == "") & (_lastname == ""))
                    {
                        name = (_firstname);
                        return (_firstname);
                    }
                    return (_firstname.Trim());
                }
                // Setting any part refreshes _name through the name getter.
                set { _firstname = value.Trim(); _name = name; }
            }
            /// <summary>
            /// Spaces inside a middle or last name become "_", so a multi-word part stays one token
            /// when a name is split on spaces.
            /// </summary>
            public String middlename { get { return _middlename; } set { _middlename = value.Trim().Replace(" ", "_"); _name = name; } }
            public String lastname { get { return  _lastname;} set { _lastname = value.Trim().Replace(" ", "_"); _name = name; } }
            public String name
            {
                get
                {
                    // With only a first part, the stored text comes back with "_" turned into
                    // spaces.
                    if ((_middlename.Trim() == "") & (_lastname.Trim() == ""))
                    {
                        return (_firstname.Trim().Replace("_", " ").Replace("  ", " "));
                    }
                    // Otherwise the three parts are joined and cached in _name; an empty middle
                    // part leaves a double space, which the Replace collapses.
                    return (_name = (_firstname.Trim() + " " + _middlename.Trim() + " " + _lastname.Trim()).Trim().Replace("  ", " "));
                }
                set
                {
                    // Null or empty values are ignored and leave the parts unchanged.
                    if(!string.IsNullOrEmpty(value))
                    {
                        // Each particle found after the first character is glued to the next word
                        // with "_", so "Ana de Souza" becomes "Ana de_Souza" and the particle
                        // stays in the last name. Only the first occurrence of each listed form is
                        // changed.
                        string[] delimstrs = {" DEL ", " Del ", " del ", " DAL ", " Dal ", " dal ", " von ", " VON ", " Von ",
                                              " van ", " VAN ", " Van ", " LE ", " le ", " Le ", " la ", " LA ", " La ",
                                              " DI ", " di ", " Di ", " DE ", " de ", " De "};
                        foreach (string delimstr in delimstrs)
                        {
                            int idx = value.IndexOf(delimstr);
                            if (idx > 0)
                            {
                                value = value.Substring(0, idx) + delimstr.TrimEnd() + "_" + value.Substring(idx + delimstr.Length); 
                            }
                        }

                        // These prefixes are glued to the next word with no separator, so "Tom Mc
                        // Kay" becomes "Tom McKay".
                        delimstrs = new string[] { " Mc ", " MC ", " mc ", " mac ", " MAC " };
                        foreach (string delimstr in delimstrs)
                        {
                            int idx = value.IndexOf(delimstr);
                            if (idx > 0)
                            {
                                value = value.Substring(0, idx) + delimstr.TrimEnd() + value.Substring(idx + delimstr.Length); 
                            }
                        }

                        // Commas followed by a space are dropped before the value is split on
                        // single spaces.
                        string[] names = (value.Trim().Replace(", ", " ").Replace("  ", " ").Split(' '));

                        if (names.Length == 3)
                        {
                            // The last word, lowercased and with "|" appended, is searched for as
                            // a substring of this list; on a match it stays with the word before
                            // it, so "Sam Cole Jr." gets last name "Cole Jr." and no middle name.
                            if (("jr|jr.|sr|sr.|ii|iii|iv|v|vi|vii|viii|viiii|ix|".IndexOf(names[2].Trim().ToLower() + "|")) >= 0)
                            {
                                _firstname = names[0];
                                _middlename = "";
                                _lastname = names[1] + " " + names[2];
                            }
                            else
                            {
                                _firstname = names[0];
                                _middlename = names[1];
                                _lastname = names[2];
                            }
                        }
                        else if (names.Length == 2)
                        {
                            _firstname = names[0];
                            _middlename = "";
                            _lastname = names[1];
                        }
                        else if (names.Length == 1)
                        {
                            _firstname = names[0];
                            _middlename = "";
                            _lastname = "";
                        }
                        else if (names.Length == 0)
                        {
                            _firstname = "";
                            _middlename = "";
                            _lastname = "";
                            by = 0;
                        }
                        else if (names.Length > 3)
                        {
                            // The first word is the first name, the second starts the middle name
                            // and any inner words are appended to it with "_". "Ann Lee Ward Jr."
                            // gives middle "Lee" and last "Ward Jr."; "Ann Lee May Ward" gives
                            // middle "Lee_May" and last "Ward".
                            _firstname = names[0];
                            _middlename = names[1];

                            if (("jr|jr.|sr|sr.|ii|iii|iv|v|vi|vii|viii|viiii|ix|".IndexOf(names[names.Length - 1].Trim().ToLower() + "|")) >= 0)
                            {
                                for (int i = 2; i < names.Length - 2; i++)
                                {
                                    _middlename = _middlename + "_" + names[i];
                                }
                                _lastname = names[names.Length - 2] + " " + names[names.Length - 1];
                                this.by = 0;
                            }
                            else
                            {
                                for (int i = 2; i < names.Length - 1; i++)
                                {
                                    _middlename = _middlename + "_" + names[i];
                                }
                                _lastname = names[names.Length - 1];
                                this.by = 0;
                            }
                        }
                        // Turns the "_" left by particle handling back into a space, so "de_Souza"
                        // is stored as "de Souza".
                        _lastname = _lastname.Replace("_", " ");
                    }
                }
            }
            public string role {get { return _role; } set {_role = value; } }
            /// <summary>
            /// Builds the lowercase key last_first_middle, with "_" and by appended when by is
            /// above 0; first "John", last "Smith" and by 1980 give "smith_john__1980".
            /// </summary>
            public String parsedname
            {
                get
                {
                    // When only firstname is filled in, the full name is split here, at read time,
                    // instead of using the stored parts. Middle words are joined by "_", as the
                    // name setter joins them.
                    if ((_middlename == "") & (_lastname == ""))
                    {
                        // For "Ann Lee May Ward" held in firstname, this gives first "Ann", middle
                        // "Lee_May" and last "Ward".
                        string[] fullnames = (_firstname.Trim().Replace("  ", " ").Split(' '));
                        string names_lastname = "";
                        string names_firstname = "";
                        string names_middlename = "";
                        if (fullnames.Length >= 3)
                        {
                            names_firstname = fullnames[0];
                            for (int i = 1; i <= fullnames.Length - 2; i++)
                            {
                                names_middlename = names_middlename + (i > 1 ? "_" : "") + fullnames[i];
                            }
                            names_lastname = fullnames[fullnames.Length - 1];
                        }
                        else if (fullnames.Length == 2)
                        {
                            names_firstname = fullnames[0];
                            names_middlename = "";
                            names_lastname = fullnames[1];
                        }
                        else if (fullnames.Length == 1)
                        {
                            names_firstname = fullnames[0];
                            names_middlename = "";
                            names_lastname = "";
                        }
                        else if (fullnames.Length == 0)
                        {
                            names_firstname = "";
                            names_middlename = "";
                            names_lastname = "";
                            by = 0;
                        }


                        // The parts keep their own case until this ToLower, so names typed in
                        // different case produce the same key.
                        _hashname = (names_lastname + "_" + names_firstname + "_" + names_middlename + (_by > 0 ? "_" + by.ToString() : "")).ToLower();
                        return _hashname;
                    }
                        // The same key built from the stored parts; because the getter always
                        // rebuilds it, a value given to the setter is not what a later read
                        // returns.
                        _hashname = (_lastname + "_" + _firstname + "_" + _middlename + (_by > 0 ? "_" + by.ToString() : "")).ToLower();
                        return _hashname;
                }

                // Reads a key back into parts: three "_"-separated pieces become last, first and
                // middle, and a numeric fourth piece becomes by. Any other piece count, such as a
                // middle name that itself contains "_", stores only the lowercased key and leaves
                // the parts as they were. The parts keep the case of the value.
                set
                {
                    if (!string.IsNullOrEmpty(value))
                    {
                        _hashname = value.ToLower();

                        string[] parts = value.Split('_');
                        if (parts.Length == 3)
                        {
                            _lastname = parts[0];
                            _firstname = parts[1];
                            _middlename = parts[2];
                        }
                        else if (parts.Length == 4)
                        {
                            _lastname = parts[0];
                            _firstname = parts[1];
                            _middlename = parts[2];
                            int tmpby = 0;
                            // A fourth piece that is not a number leaves by unchanged.
                            if (Int32.TryParse(parts[3], out tmpby))
                            {
                                by = tmpby;
                            }
                        }
                    }
                }
            }
            public int by { get { return _by; } set { _by = value; } }
            public int dy { get { return _dy; } set { _dy = value; } }
            public string refUrl { get { return _refUrl; } set { _refUrl = value; } }
            public string documentation { get { return _documentation; } set { _documentation = value; } }
            public String[] variants { get { return _variants; } set { _variants = value; } }

            private String _firstname = "";
            private String _middlename = "";
            private String _lastname = "";
            private String _name = "";
            private Int32 _by = 0;
            private Int32 _dy = 0;
            private string _refUrl = "";
            private string _documentation = "";
            private string _hashname = "";
            private string _role = "";
            /// <summary>
            /// Starts as an empty array rather than null.
            /// </summary>
            private String[] _variants = new String[0];
            public Int32 index = 0;
        }
    } // public class SubPlugin
} // namespace CCCreator
