/*
 * Serves the web-service calls by turning SQL query rows into list items, with one service class
 * for each kind of item reached through the shared DataServiceWS.Instance. Each public method
 * builds SQL from fixed fragments, mostly from Manager, plus a name column and a WHERE clause,
 * then passes the caller's DbConnection and the arguments to the WSService helpers. Those helpers
 * run the query through DbHelper.Table and map each DataRow by column name, turning database NULLs
 * into 0 or the empty string. The services keep no state between calls, so every call needs an
 * open connection from the caller.
 */
namespace RenbeZo.Helium.DB.Services
{
    using RenbeZo.Helium.DB.Data.WS;
    using RenbeZo.Helium.DB.Data.WS.Playlists;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;
    using System.Linq;

    /// <summary>
    /// The data behind the web-service calls, one service for each kind of item.
    /// </summary>
    public class DataServiceWS
    {
        /// <summary>
        /// The single shared instance. Its services hold no fields, so callers on any thread reach
        /// the same objects, and every method works only on the connection it is given.
        /// </summary>
        public static readonly DataServiceWS Instance = new DataServiceWS();
        public readonly PlaylistsService Playlists = new PlaylistsService();
        public readonly ArtistsService Artists = new ArtistsService();
        public readonly AlbumsService Albums = new AlbumsService();
        public readonly GenresService Genres = new GenresService();
        public readonly RatingsService Ratings = new RatingsService();
        public readonly YearsService Years = new YearsService();
        public readonly SearchService Search = new SearchService();
        public readonly TracksService Tracks = new TracksService();
    }

    /// <summary>
    /// Turns query rows into the web service's items.
    /// </summary>
    public abstract class WSService
    {
        private static IEnumerable<DataRow> Rows(DbConnection connection, string sql, object[] args)
        {
            return DbHelper.Table(connection, sql, args).Rows.Cast<DataRow>();
        }

        /// <summary>
        /// Null columns count as 0, so a missing year, rating or count reads as 0 rather than
        /// throwing. Values too large for an int make Convert.ToInt32 throw an OverflowException.
        /// </summary>
        protected static int Int(object value)
        {
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// Null columns become the empty string, so callers never see null text.
        /// </summary>
        protected static string Text(object value)
        {
            return value == DBNull.Value ? string.Empty : Convert.ToString(value);
        }

        /// <summary>
        /// The names' column: SortName when the sort order is used, else Name.
        /// </summary>
        protected static string NameColumn(string table, bool useSortOrder)
        {
            // Only the fixed aliases used in this file are passed in, for example ("al", true)
            // gives "al.SortName" and ("a", false) gives "a.Name".
            return table + (useSortOrder ? ".SortName" : ".Name");
        }

        /// <summary>
        /// Only the first column of each row is read. Distinct runs after the NULL-to-empty
        /// mapping, so a NULL and an empty string collapse into one "" entry.
        /// </summary>
        protected static List<string> Values(DbConnection connection, string sql, params object[] args)
        {
            return Rows(connection, sql, args).Select(row => Text(row[0])).Distinct().ToList();
        }

        /// <summary>
        /// The first characters of the names that the query lists, in upper case and in order.
        /// </summary>
        public static List<string> Letters(DbConnection connection, string sql)
        {
            // Empty names are dropped before Substring so it cannot fail. For the names "abba",
            // "ACDC", "" and "bee" the result is "A" and "B". Ordinal order puts digits before
            // letters and accented capitals after "Z".
            return Values(connection, sql).Where(name => name.Length > 0).Select(name => name.Substring(0, 1).ToUpperInvariant())
                .Distinct().OrderBy(letter => letter, StringComparer.Ordinal).ToList();
        }

        /// <summary>
        /// Each query passed here must return every column read below. A missing column makes the
        /// DataRow indexer throw an ArgumentException.
        /// </summary>
        protected static List<TrackListItem> Tracks(DbConnection connection, string sql, params object[] args)
        {
            return Rows(connection, sql, args).Select(row => new TrackListItem
            {
                ID = Int(row["TrackID"]),
                Title = Text(row["Title"]),
                Artist = Text(row["Artist"]),
                Album = Text(row["Album"]),
                TrackNo = Int(row["TrackNo"]),
                Year = Int(row["Year"]),
                Length = Int(row["Length"]),
                Rating = Int(row["Rating"]),
                Filename = Text(row["Filename"])
            }).ToList();
        }

        /// <summary>
        /// The artist query must supply ArtistID, Name, Country, Albums and Tracks. Null counts
        /// read as 0.
        /// </summary>
        protected static List<ArtistListItem> Artists(DbConnection connection, string sql, params object[] args)
        {
            return Rows(connection, sql, args).Select(row => new ArtistListItem
            {
                ID = Int(row["ArtistID"]),
                Name = Text(row["Name"]),
                Country = Text(row["Country"]),
                Albums = Int(row["Albums"]),
                Tracks = Int(row["Tracks"])
            }).ToList();
        }

        /// <summary>
        /// The album query must supply AlbumID, Name, Artist, Year and Tracks.
        /// </summary>
        protected static List<AlbumListItem> Albums(DbConnection connection, string sql, params object[] args)
        {
            return Rows(connection, sql, args).Select(row => new AlbumListItem
            {
                ID = Int(row["AlbumID"]),
                Name = Text(row["Name"]),
                Artist = Text(row["Artist"]),
                Year = Int(row["Year"]),
                Tracks = Int(row["Tracks"])
            }).ToList();
        }
    }

    public class PlaylistsService : WSService
    {
        /// <summary>
        /// The user's playlists in the folder; folder 0 lists all of them.
        /// </summary>
        public List<PlaylistItem> GetPlaylists(int userId, int folderId, DbConnection connection)
        {
            // The (@p1=0 OR FolderID=@p1) test lets folderId 0 skip the folder filter, while any
            // other id must match exactly.
            DataTable playlists = DbHelper.Table(connection, "SELECT PlaylistID, Name, FolderID FROM Playlists WHERE UserID=@p0 AND (@p1=0 OR FolderID=@p1) ORDER BY Name", userId, folderId);
            // The Tracks count runs GetTracksFromPlaylist once for every playlist row, so each
            // playlist listed costs two more queries.
            return playlists.Rows.Cast<DataRow>().Select(row => new PlaylistItem
            {
                ID = Int(row["PlaylistID"]),
                Name = Text(row["Name"]),
                FolderID = Int(row["FolderID"]),
                Tracks = GetTracksFromPlaylist(userId, Int(row["PlaylistID"]), connection).Count
            }).ToList();
        }

        public List<TrackListItem> GetTracksFromPlaylist(int userId, int playlistId, DbConnection connection)
        {
            // The scalar comes back through "as string", so a NULL Criteria or a missing playlist
            // reaches PlaylistTracksQuery as null.
            object criteria = DbHelper.Scalar(connection, "SELECT Criteria FROM Playlists WHERE PlaylistID=@p0", playlistId);
            // userId and playlistId go in that order, as @p0 and @p1.
            return Tracks(connection, Manager.PlaylistTracksQuery(criteria as string), userId, playlistId);
        }
    }

    public class ArtistsService : WSService
    {
        public List<string> ArtistLetters(DbConnection connection, bool useSortOrder)
        {
            return Letters(connection, "SELECT " + NameColumn("a", useSortOrder) + " FROM Artists a");
        }

        public List<ArtistListItem> ArtistListItems(int userId, string searchArg, DbConnection connection, bool useSortOrder)
        {
            string name = NameColumn("a", useSortOrder);
            // A prefix match: searchArg "Be" gives "Be%". A null or empty searchArg gives "%",
            // which matches every non-null name.
            return Artists(connection, Manager.ArtistSelect + "WHERE " + name + " LIKE @p0 ORDER BY " + name, searchArg + "%");
        }

        public List<ArtistListItem> FavouriteArtistListItems(int userId, DbConnection connection, bool useSortOrder)
        {
            // ItemType 1 picks the artist entries out of Favourites.
            return Artists(connection, Manager.ArtistSelect + "WHERE a.ArtistID IN (SELECT ItemID FROM Favourites WHERE UserID=@p0 AND ItemType=1) ORDER BY "
                + NameColumn("a", useSortOrder), userId);
        }

        public List<TrackListItem> GetTracksFromArtist(int userId, string searchArg, DbConnection connection, bool useSortOrder)
        {
            // userId fills @p0, so the artist name is @p1. Tracks are grouped by album name and
            // then ordered by track number.
            return Tracks(connection, Manager.TrackSelect + "WHERE ar.Name=@p1 ORDER BY " + NameColumn("al", useSortOrder) + ", t.TrackNo", userId, searchArg);
        }

        /// <summary>
        /// The artist with the id, or when isArtist is false the artist of the track with the id.
        /// </summary>
        public List<ArtistListItem> GetArtistInformation(int userId, int id, bool isArtist, DbConnection connection)
        {
            // With isArtist false the subquery finds the track's ArtistID. An unknown id in either
            // case gives an empty list.
            return Artists(connection, Manager.ArtistSelect + (isArtist ? "WHERE a.ArtistID=@p0" : "WHERE a.ArtistID=(SELECT ArtistID FROM Tracks WHERE TrackID=@p0)"), id);
        }

        public List<ArtistListItem> DiscoverArtists(int userId, string artist, DbConnection connection)
        {
            // Lists the related artists of every artist whose Name equals the argument exactly.
            // The result is ordered by Name whatever the sort order setting.
            return Artists(connection, Manager.ArtistSelect + "WHERE a.ArtistID IN (SELECT rel.RelatedArtistID FROM ArtistRelations rel "
                + "JOIN Artists x ON x.ArtistID=rel.ArtistID WHERE x.Name=@p0) ORDER BY a.Name", artist);
        }
    }

    public class AlbumsService : WSService
    {
        public List<string> AlbumLetters(DbConnection connection, bool useSortOrder)
        {
            return Letters(connection, "SELECT " + NameColumn("al", useSortOrder) + " FROM Albums al");
        }

        public List<AlbumListItem> AlbumListItems(int userId, string searchArg, DbConnection connection, bool useSortOrder)
        {
            string name = NameColumn("al", useSortOrder);
            // userId sits at @p0, so the prefix pattern is @p1.
            return Albums(connection, Manager.AlbumSelect + "WHERE " + name + " LIKE @p1 ORDER BY " + name, userId, searchArg + "%");
        }

        public List<AlbumListItem> FavouriteAlbumListItems(int userId, DbConnection connection, bool useSortOrder)
        {
            // ItemType 2 picks the album entries out of Favourites.
            return Albums(connection, Manager.AlbumSelect + "WHERE al.AlbumID IN (SELECT ItemID FROM Favourites WHERE UserID=@p0 AND ItemType=2) ORDER BY "
                + NameColumn("al", useSortOrder), userId);
        }

        public List<AlbumListItem> AlbumsFromYear(int userId, int year, DbConnection connection, bool useSortOrder)
        {
            // The year is compared as a number at @p1.
            return Albums(connection, Manager.AlbumSelect + "WHERE al.Year=@p1 ORDER BY " + NameColumn("al", useSortOrder), userId, year);
        }

        public List<AlbumListItem> AlbumsFromArtist(int userId, string searchArg, DbConnection connection, bool useSortOrder)
        {
            // The artist name must match exactly, not as a prefix.
            return Albums(connection, Manager.AlbumSelect + "WHERE ar.Name=@p1 ORDER BY " + NameColumn("al", useSortOrder), userId, searchArg);
        }

        /// <summary>
        /// The album with the id, or when isAlbum is false the album of the track with the id.
        /// </summary>
        private static string AlbumWhere(bool isAlbum)
        {
            // Both forms use @p1, because the callers pass userId first and id second.
            return isAlbum ? "WHERE al.AlbumID=@p1" : "WHERE al.AlbumID=(SELECT AlbumID FROM Tracks WHERE TrackID=@p1)";
        }

        public List<AlbumListItem> AlbumInfo(int id, int userId, bool isAlbum, DbConnection connection)
        {
            return Albums(connection, Manager.AlbumSelect + AlbumWhere(isAlbum), userId, id);
        }

        public List<TrackListItem> GetTracksFromAlbum(int id, int userId, bool isAlbum, DbConnection connection, bool useSortOrder)
        {
            // Tracks come in track number order, whatever the useSortOrder value.
            return Tracks(connection, Manager.TrackSelect + AlbumWhere(isAlbum) + " ORDER BY t.TrackNo", userId, id);
        }
    }

    public class GenresService : WSService
    {
        public List<string> GenreLetters(DbConnection connection)
        {
            // Genres have no sort name, so the letters always come from Name.
            return Letters(connection, "SELECT Name FROM Genres");
        }

        public List<GenreListItem> GenreListItems(int userId, string searchArg, DbConnection connection)
        {
            // Maps rows inline instead of through a shared helper, reading GenreID, Name and
            // Tracks.
            return DbHelper.Table(connection, Manager.GenreSelect + "WHERE g.Name LIKE @p0 ORDER BY g.Name", searchArg + "%").Rows.Cast<DataRow>()
                .Select(row => new GenreListItem { ID = Int(row["GenreID"]), Name = Text(row["Name"]), Tracks = Int(row["Tracks"]) }).ToList();
        }

        public List<TrackListItem> GetTracksFromGenre(int userId, string searchArg, DbConnection connection)
        {
            // The genre name must match exactly, and the tracks are ordered by title.
            return Tracks(connection, Manager.TrackSelect + "WHERE g.Name=@p1 ORDER BY t.Title", userId, searchArg);
        }
    }

    public class RatingsService : WSService
    {
        public List<string> RatingValues(int userId, DbConnection connection)
        {
            // Ratings come back as text in the order set by the SQL ORDER BY. A NULL rating would
            // come back as "".
            return Values(connection, "SELECT DISTINCT Rating FROM Ratings WHERE UserID=@p0 ORDER BY Rating", userId);
        }

        public List<TrackListItem> GetTracksFromRating(int userId, int rating, DbConnection connection)
        {
            // Both placeholders are used here: @p0 limits the ratings to the user's own, and @p1
            // is the rating value.
            return Tracks(connection, Manager.TrackSelect + "WHERE t.TrackID IN (SELECT TrackID FROM Ratings WHERE UserID=@p0 AND Rating=@p1) ORDER BY t.Title", userId, rating);
        }
    }

    public class YearsService : WSService
    {
        public List<string> GetYears(int userId, DbConnection connection)
        {
            // Years come from every track in the table. A NULL year shows up as "".
            return Values(connection, "SELECT DISTINCT Year FROM Tracks ORDER BY Year");
        }
    }

    public class SearchService : WSService
    {
        /// <summary>
        /// Tracks whose artist, album, title or genre (searchType "artist", "album", "title",
        /// "genre", anything else all four) contains searchArg, or equals it when exact.
        /// </summary>
        public List<TrackListItem> GetSearchResult(string searchArg, string searchType, bool exact, int userId, DbConnection connection, bool useSortOrder)
        {
            // The keys are matched with case-sensitive comparison, so "Artist" is not found and
            // falls through to searching all four columns.
            Dictionary<string, string> columns = new Dictionary<string, string> { { "artist", "ar.Name" }, { "album", "al.Name" }, { "title", "t.Title" }, { "genre", "g.Name" } };
            // A null searchType becomes "" before ContainsKey, which would throw on a null key. It
            // then searches all columns.
            IEnumerable<string> searched = columns.ContainsKey(searchType ?? string.Empty) ? new[] { columns[searchType] } : columns.Values.AsEnumerable();
            // Example: for "album" with exact false this gives "al.Name LIKE @p1". For an unknown
            // type the four conditions are joined with OR. No other condition follows them, so no
            // parentheses are needed.
            string where = string.Join(" OR ", searched.Select(column => column + (exact ? "=@p1" : " LIKE @p1")));
            // Unless exact is set, searchArg is wrapped in % on both sides. For example "blue"
            // becomes "%blue%", which matches anywhere in the column.
            return Tracks(connection, Manager.TrackSelect + "WHERE " + where + " ORDER BY " + NameColumn("ar", useSortOrder) + ", " + NameColumn("al", useSortOrder) + ", t.TrackNo",
                userId, exact ? searchArg : "%" + searchArg + "%");
        }
    }

    public class TracksService : WSService
    {
        public string GetLyrics(int id, DbConnection connection)
        {
            // Scalar yields null when no track matches, and ?? turns that into DBNull, so both a
            // missing track and NULL lyrics return "".
            return Text(DbHelper.Scalar(connection, "SELECT Lyrics FROM Tracks WHERE TrackID=@p0", id) ?? DBNull.Value);
        }

        public List<TrackListItem> GetTrackInformation(int id, int userId, DbConnection connection)
        {
            return Tracks(connection, Manager.TrackSelect + "WHERE t.TrackID=@p1", userId, id);
        }

        /// <summary>
        /// The subtrack of the track with the id whose TrackNo is index.
        /// </summary>
        public List<TrackListItem> GetSubtrackInformation(int id, int index, int userId, DbConnection connection)
        {
            // index is compared with TrackNo, not with a position in a list, so index 2 is the
            // subtrack numbered 2.
            return Tracks(connection, Manager.TrackSelect + "WHERE t.ParentID=@p1 AND t.TrackNo=@p2", userId, id, index);
        }

        public List<TrackListItem> GetSubtracks(int id, int userId, DbConnection connection)
        {
            // A track without subtracks gives an empty list.
            return Tracks(connection, Manager.TrackSelect + "WHERE t.ParentID=@p1 ORDER BY t.TrackNo", userId, id);
        }

        public List<TrackListItem> GetFavouriteTracksForUser(int userId, DbConnection connection)
        {
            // ItemType 3 picks the track entries out of Favourites.
            return Tracks(connection, Manager.TrackSelect + "WHERE t.TrackID IN (SELECT ItemID FROM Favourites WHERE UserID=@p0 AND ItemType=3) ORDER BY t.Title", userId);
        }

        public List<TrackListItem> GetSuggestedTracks(int id, int userId, DbConnection connection)
        {
            // The limit of 10 is applied in memory after all matching rows have been read.
            return Tracks(connection, Manager.TrackSelect + Manager.SuggestedWhere, userId, id).Take(10).ToList();
        }

        /// <summary>
        /// The user's 10 latest plays.
        /// </summary>
        public List<TrackListItem> GetLastPlayedTracks(int userId, DbConnection connection)
        {
            // Newest plays come first. As with the suggestions, all plays are loaded before Take
            // keeps the first 10.
            return Tracks(connection, Manager.TrackSelect + "JOIN PlayHistory lp ON lp.TrackID=t.TrackID WHERE lp.UserID=@p0 ORDER BY lp.PlayDate DESC", userId).Take(10).ToList();
        }
    }
}
