/*
 * Defines plain classes with public fields that together form one web-service reply. An HMMWS
 * object carries a status, a player command and whichever item lists the call filled.
 */
namespace RenbeZo.Helium.DB.Data.WS
{
    using RenbeZo.Helium.DB.Data.WS.Playlists;
    using System.Collections.Generic;

    /// <summary>
    /// The answer of every web-service call, serialized as XML (or JSON made from that XML). Lists
    /// that a call does not fill stay null and are left out.
    /// </summary>
    public class HMMWS
    {
        public string Status;
        /// <summary>
        /// Unlike the lists, PlayerCommand is created up front, so it is present in every reply
        /// even when a call sets nothing on it.
        /// </summary>
        public PlayerCommand PlayerCommand = new PlayerCommand();
        public List<string> Letters;
        /// <summary>
        /// In the item classes, Albums and Tracks hold counts, not lists of items.
        /// </summary>
        public List<ArtistListItem> ArtistListItems;
        public List<AlbumListItem> AlbumListItems;
        public List<GenreListItem> GenreListItems;
        public List<TrackListItem> TrackListItems;
        public List<PlaylistItem> Playlists;
    }

    public class PlayerCommand
    {
        public string Command;
        public string Value3;
    }

    public class ArtistListItem
    {
        public int ID;
        public string Name;
        public string Country;
        public int Albums;
        public int Tracks;
    }

    public class AlbumListItem
    {
        public int ID;
        public string Name;
        public string Artist;
        public int Year;
        public int Tracks;
    }

    public class GenreListItem
    {
        public int ID;
        public string Name;
        public int Tracks;
    }

    public class TrackListItem
    {
        public int ID;
        public string Title;
        public string Artist;
        public string Album;
        public int TrackNo;
        public int Year;
        public int Length;
        public int Rating;
        public string Filename;
    }
}

namespace RenbeZo.Helium.DB.Data.WS.Playlists
{
    /// <summary>
    /// This class lives in its own Playlists namespace, and HMMWS reaches it through the using
    /// directive at the top.
    /// </summary>
    public class PlaylistItem
    {
        public int ID;
        public string Name;
        public int FolderID;
        public int Tracks;
    }
}
