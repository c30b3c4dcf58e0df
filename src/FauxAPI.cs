using System;
using System.Windows.Forms;
using Invelos.DVDProfilerPlugin;

namespace DVDPFauxAPI
{
    /// <summary>
    /// The plug-in's bridge to the host: the host calls Load, Unload and HandleEvent, and this class
    /// hands them to the derived CCCreator.SubPlugin, keeping the host's API where the plug-in
    /// reads it.
    /// </summary>
    public class FauxAPI : IDVDProfilerPlugin
    {
        public static IDVDProfilerAPI DVDProfilerAPI;
        /// <summary>The profile the host displays, read again at each event.</summary>
        public static IDVDInfo dVDInfo;

        /// <summary>Description of the plug-in, filled in by LoadSub.</summary>
        public class SubPlugin
        {
            public string myname = "";
            public string author = "";
            public string company = "";
            public int VersionMajor = 0;
            public int VersionMinor = 0;
        }

        private SubPlugin subplugin = new SubPlugin();

        public void Load(IDVDProfilerAPI api)
        {
            Exception xcep;
            DVDProfilerAPI = api;
            ((CCCreator.SubPlugin)this).LoadSub(ref api, ref subplugin, out xcep);
            if (xcep != null) MessageBox.Show(xcep.Message, "SubPlugin Load Exception");
        }

        public void Unload()
        {
            Exception xcep;
            ((CCCreator.SubPlugin)this).UnLoadSub(subplugin, out xcep);
            if (xcep != null) MessageBox.Show(xcep.Message, "SubPlugin Unload Exception");
        }

        public void HandleEvent(int EventType, object EventData)
        {
            if (DVDProfilerAPI != null) dVDInfo = DVDProfilerAPI.GetDisplayedDVD();
            ((CCCreator.SubPlugin)this).HandleEvent(EventType, EventData);
        }
    }
}
