// Stand-in for the host program, the DVD-collection manager that loads the plug-in. It is no
// collection manager: it reads a collection file into memory, does the plug-in API's work over it,
// shows a Tools menu built from what the plug-in registers, and prints a line for each host
// window it can't show and for each profile saved.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Invelos.DVDProfilerPlugin;

namespace HostStandIn
{
    public class Credit
    {
        public string First = "", Middle = "", Last = "", Role = "", CreditedAs = "";
        public int BirthYear, CreditType, CreditSubtype;
        public bool Voice, Uncredited, Puppeteer;
    }

    /// <summary>One profile, held in memory.</summary>
    public class Profile : IDVDInfo
    {
        public string ProfileID = "", Title = "";
        public bool Flagged, Changed;
        public int CollectionType;
        public DateTime Timestamp, ReleaseDate;
        public List<Credit> Cast = new List<Credit>(), Crew = new List<Credit>();

        public string GetTitle() { return Title; }
        public void SetTitle(string Title) { this.Title = Title; }
        public void SetProfileID(string ProfileID) { this.ProfileID = ProfileID; }
        public void SetProfileTimestamp(DateTime Timestamp) { this.Timestamp = Timestamp; }
        public void SetDVDReleaseDate(DateTime ReleaseDate) { this.ReleaseDate = ReleaseDate; }
        public void SetCollectionType(int CollectionType) { this.CollectionType = CollectionType; }
        public void SetChangesMadeIndicator(bool Changed) { this.Changed = Changed; }
        public int GetCastCount() { return Cast.Count; }
        public int GetCrewCount() { return Crew.Count; }

        public void GetCastByIndex(int Index, out string First, out string Middle, out string Last, out int BirthYear, out string Role, out string CreditedAs, out bool Voice, out bool Uncredited, out bool Puppeteer)
        {
            Credit c = Cast[Index];
            First = c.First; Middle = c.Middle; Last = c.Last; BirthYear = c.BirthYear; Role = c.Role;
            CreditedAs = c.CreditedAs; Voice = c.Voice; Uncredited = c.Uncredited; Puppeteer = c.Puppeteer;
        }

        public void GetCrewByIndex(int Index, out string First, out string Middle, out string Last, out int BirthYear, out int CreditType, out int CreditSubtype, out string CreditedAs)
        {
            Credit c = Crew[Index];
            First = c.First; Middle = c.Middle; Last = c.Last; BirthYear = c.BirthYear;
            CreditType = c.CreditType; CreditSubtype = c.CreditSubtype; CreditedAs = c.CreditedAs;
        }

        public void AddCast(string First, string Middle, string Last, int BirthYear, string Role, string CreditedAs, bool Voice, bool Uncredited, bool Puppeteer)
        {
            Cast.Add(new Credit { First = First, Middle = Middle, Last = Last, BirthYear = BirthYear, Role = Role, CreditedAs = CreditedAs, Voice = Voice, Uncredited = Uncredited, Puppeteer = Puppeteer });
        }

        public void AddCrew(string First, string Middle, string Last, int BirthYear, int CreditType, int CreditSubtype, string CreditedAs)
        {
            Crew.Add(new Credit { First = First, Middle = Middle, Last = Last, BirthYear = BirthYear, CreditType = CreditType, CreditSubtype = CreditSubtype, CreditedAs = CreditedAs });
        }

        public Profile Copy()
        {
            var p = (Profile)MemberwiseClone();
            p.Cast = new List<Credit>(Cast);
            p.Crew = new List<Credit>(Crew);
            return p;
        }
    }

    /// <summary>The API one plug-in is given, over the collection read from a file.</summary>
    public class HostApi : IDVDProfilerAPI
    {
        public List<Profile> Profiles = new List<Profile>();
        public HashSet<int> Events = new HashSet<int>();
        public Dictionary<string, ToolStripMenuItem> MenuItems = new Dictionary<string, ToolStripMenuItem>();
        public MenuStrip Menu = new MenuStrip();
        public IDVDProfilerPlugin Plugin;
        public int Requeries;
        private string folder;

        /// <summary>Reads the collection: Profile elements (id, title, flagged) holding Cast and Crew elements.</summary>
        public HostApi(string collectionFile)
        {
            folder = Path.GetDirectoryName(Path.GetFullPath(collectionFile));
            foreach (XElement x in XElement.Load(collectionFile).Elements("Profile"))
            {
                var p = new Profile { ProfileID = (string)x.Attribute("id"), Title = (string)x.Attribute("title") ?? "", Flagged = (bool?)x.Attribute("flagged") ?? false };
                foreach (XElement c in x.Elements("Cast"))
                    p.Cast.Add(ReadCredit(c));
                foreach (XElement c in x.Elements("Crew"))
                    p.Crew.Add(ReadCredit(c));
                Profiles.Add(p);
            }
        }

        private static Credit ReadCredit(XElement c)
        {
            Func<string, string> s = n => (string)c.Attribute(n) ?? "";
            Func<string, int> i = n => (int?)c.Attribute(n) ?? 0;
            Func<string, bool> b = n => (bool?)c.Attribute(n) ?? false;
            return new Credit { First = s("first"), Middle = s("middle"), Last = s("last"), BirthYear = i("birthyear"), Role = s("role"), CreditedAs = s("creditedas"), Voice = b("voice"), Uncredited = b("uncredited"), Puppeteer = b("puppeteer"), CreditType = i("type"), CreditSubtype = i("subtype") };
        }

        public IDVDInfo GetDisplayedDVD() { return Profiles.FirstOrDefault(); }
        public void RegisterForEvent(int EventType) { Events.Add(EventType); }

        public string RegisterMenuItem(int FormID, int MenuID, string ParentMenu, string MenuTitle, int MenuTag)
        {
            var parent = Menu.Items.OfType<ToolStripMenuItem>().FirstOrDefault(m => m.Text == ParentMenu);
            if (parent == null)
                Menu.Items.Add(parent = new ToolStripMenuItem(ParentMenu));
            var item = new ToolStripMenuItem(MenuTitle) { Tag = MenuTag, Enabled = false };
            item.Click += (sender, e) => { if (Events.Contains(100)) Plugin.HandleEvent(100, item.Tag); };
            parent.DropDownItems.Add(item);
            string handle = "menu" + (MenuItems.Count + 1);
            MenuItems[handle] = item;
            return handle;
        }

        public void SetRegisteredMenuItemEnabled(string MenuHandle, bool Enabled) { MenuItems[MenuHandle].Enabled = Enabled; }

        public void UnregisterMenuItem(string MenuHandle)
        {
            ToolStripMenuItem item = MenuItems[MenuHandle];
            ((ToolStripMenuItem)item.OwnerItem).DropDownItems.Remove(item);
            MenuItems.Remove(MenuHandle);
        }

        private object[] Ids(Func<Profile, bool> which) { return Profiles.Where(which).Select(p => (object)p.ProfileID).ToArray(); }
        public virtual object GetAllProfileIDs() { return Ids(p => true); }
        public object GetFlaggedProfileIDs() { return Ids(p => p.Flagged); }

        /// <summary>Gives a copy, as a host gives a profile that is only kept when it is saved.</summary>
        public void DVDByProfileID(out IDVDInfo DVDInfo, string ProfileID, int a, int b)
        {
            DVDInfo = Profiles.FirstOrDefault(p => p.ProfileID == ProfileID)?.Copy();
        }

        public IDVDInfo CreateDVD() { return new Profile(); }

        public virtual void SaveDVDToCollection(IDVDInfo DVDInfo)
        {
            var p = ((Profile)DVDInfo).Copy();
            Console.WriteLine("SaveDVDToCollection: {0} \"{1}\" type {2}, {3} cast, {4} crew", p.ProfileID, p.Title, p.CollectionType, p.Cast.Count, p.Crew.Count);
            int i = Profiles.FindIndex(x => x.ProfileID == p.ProfileID);
            if (i >= 0) Profiles[i] = p; else Profiles.Add(p);
        }

        public void RequeryDatabase() { Requeries++; }

        /// <summary>The bytes of "First_Middle_Last_BirthYear.png" beside the collection file, else 0.</summary>
        public object GetCastHeadshot(string First, string Middle, string Last, int BirthYear)
        {
            string file = Path.Combine(folder, First + "_" + Middle + "_" + Last + "_" + BirthYear + ".png");
            return File.Exists(file) ? (object)File.ReadAllBytes(file) : 0;
        }

        public object GetCrewHeadshot(string First, string Middle, string Last, int BirthYear) { return GetCastHeadshot(First, Middle, Last, BirthYear); }

        public void ShowCastInfo(string First, string Middle, string Last, int BirthYear, bool Modal)
        {
            Console.WriteLine("ShowCastInfo: {0}|{1}|{2}|{3}|{4}", First, Middle, Last, BirthYear, Modal);
        }

        public void ShowCrewInfo(string First, string Middle, string Last, int BirthYear, int a, bool Modal)
        {
            Console.WriteLine("ShowCrewInfo: {0}|{1}|{2}|{3}|{4}|{5}", First, Middle, Last, BirthYear, a, Modal);
        }

        public void DisplayDVDEdit(IDVDInfo DVDInfo, bool a, bool b)
        {
            Console.WriteLine("DisplayDVDEdit: {0} \"{1}\"|{2}|{3}", ((Profile)DVDInfo).ProfileID, DVDInfo.GetTitle(), a, b);
        }
    }

    public static class Program
    {
        /// <summary>Host.exe COLLECTION.xml: loads the plug-in over the collection and shows the host's window.</summary>
        [STAThread]
        public static void Main(string[] args)
        {
            var api = new HostApi(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample", "collection.xml"));
            var form = new Form { Text = "Host stand-in: " + api.Profiles.Count + " profiles", Width = 480, Height = 200 };
            form.Controls.Add(api.Menu);
            form.MainMenuStrip = api.Menu;
            api.Plugin = new CCCreator.SubPlugin();
            api.Plugin.Load(api);
            form.FormClosed += (sender, e) => api.Plugin.Unload();
            Application.Run(form);
        }
    }
}
