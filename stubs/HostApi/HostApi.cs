// Stand-in for the host's plug-in API (the DVD-collection manager's Invelos.DVDProfilerPlugin types).
// Only the members the plug-in calls, with the signatures its callers use; the host stand-in in
// stubs/Host implements them.
using System;

namespace Invelos.DVDProfilerPlugin
{
    /// <summary>What the host calls on a plug-in.</summary>
    public interface IDVDProfilerPlugin
    {
        void Load(IDVDProfilerAPI DVDProfilerAPI);
        void Unload();
        void HandleEvent(int EventType, object EventData);
    }

    /// <summary>What a plug-in calls on the host.</summary>
    public interface IDVDProfilerAPI
    {
        IDVDInfo GetDisplayedDVD();
        void RegisterForEvent(int EventType);
        string RegisterMenuItem(int FormID, int MenuID, string ParentMenu, string MenuTitle, int MenuTag);
        void SetRegisteredMenuItemEnabled(string MenuHandle, bool Enabled);
        void UnregisterMenuItem(string MenuHandle);
        /// <summary>An object[] of profile id strings.</summary>
        object GetAllProfileIDs();
        object GetFlaggedProfileIDs();
        /// <summary>Gives null for an id the host does not hold.</summary>
        void DVDByProfileID(out IDVDInfo DVDInfo, string ProfileID, int a, int b);
        IDVDInfo CreateDVD();
        void SaveDVDToCollection(IDVDInfo DVDInfo);
        void RequeryDatabase();
        /// <summary>The image's bytes, or an int when the host has no headshot.</summary>
        object GetCastHeadshot(string First, string Middle, string Last, int BirthYear);
        object GetCrewHeadshot(string First, string Middle, string Last, int BirthYear);
        void ShowCastInfo(string First, string Middle, string Last, int BirthYear, bool Modal);
        void ShowCrewInfo(string First, string Middle, string Last, int BirthYear, int a, bool Modal);
        void DisplayDVDEdit(IDVDInfo DVDInfo, bool a, bool b);
    }

    /// <summary>One profile of the collection.</summary>
    public interface IDVDInfo
    {
        string GetTitle();
        void SetTitle(string Title);
        void SetProfileID(string ProfileID);
        void SetProfileTimestamp(DateTime Timestamp);
        void SetDVDReleaseDate(DateTime ReleaseDate);
        void SetCollectionType(int CollectionType);
        void SetChangesMadeIndicator(bool Changed);
        int GetCastCount();
        void GetCastByIndex(int Index, out string First, out string Middle, out string Last, out int BirthYear, out string Role, out string CreditedAs, out bool Voice, out bool Uncredited, out bool Puppeteer);
        void AddCast(string First, string Middle, string Last, int BirthYear, string Role, string CreditedAs, bool Voice, bool Uncredited, bool Puppeteer);
        int GetCrewCount();
        void GetCrewByIndex(int Index, out string First, out string Middle, out string Last, out int BirthYear, out int CreditType, out int CreditSubtype, out string CreditedAs);
        void AddCrew(string First, string Middle, string Last, int BirthYear, int CreditType, int CreditSubtype, string CreditedAs);
    }
}
