/*
 * Renders the browser's detail, start, statistics, playlist, favourites, now-playing, summary,
 * gadget and discovery pages as HTML. Queries are built from the shared SELECT constants plus a
 * WHERE clause and run by Rows, which binds the arguments in order to @p0, @p1 and so on. The rows
 * go to Table or Section, which translate headers, pass values through Format and HTML-encode
 * everything. Page and MibPage then fill a template with the encoded title and the body. Keep
 * stores some pages in pageCache under a key plus the active tab, and their Cached variants return
 * that copy or render and store one; activeTrackId marks its row in every track table.
 */
namespace RenbeZo.Helium.DB
{
    using RenbeZo.Helium.DB.Helpers.Translation;
    using RenbeZo.Helium.DB.Services;
    using RenreNix;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Text;
    using System.Xml.Linq;

    /// <summary>
    /// The pages of the music information browser. A page is a template filled with a title and a
    /// body; the body is built from sections, each a heading and a table of query rows.
    /// </summary>
    public partial class Manager
    {
        /// <summary>
        /// Tracks with the figures of the user @p0.
        /// </summary>
        public const string TrackSelect = "SELECT t.TrackID, t.Title, ar.Name AS Artist, al.Name AS Album, t.Year, t.Length, "
            + "(SELECT MAX(r.Rating) FROM Ratings r WHERE r.TrackID=t.TrackID AND r.UserID=@p0) AS Rating, "
            + "(SELECT COUNT(*) FROM PlayHistory h WHERE h.TrackID=t.TrackID AND h.UserID=@p0) AS Plays, "
            + "t.TrackNo, t.Filename, t.Lyrics, g.Name AS Genre "
            + "FROM Tracks t LEFT JOIN Artists ar ON ar.ArtistID=t.ArtistID LEFT JOIN Albums al ON al.AlbumID=t.AlbumID "
            + "LEFT JOIN Genres g ON g.GenreID=t.GenreID ";

        /// <summary>
        /// Albums with the average rating of the user @p0.
        /// </summary>
        public const string AlbumSelect = "SELECT al.AlbumID, al.Name, ar.Name AS Artist, al.Year, "
            + "(SELECT COUNT(*) FROM Tracks t WHERE t.AlbumID=al.AlbumID) AS Tracks, "
            + "(SELECT SUM(t.Length) FROM Tracks t WHERE t.AlbumID=al.AlbumID) AS Length, al.ReleaseType, "
            + "(SELECT AVG(r.Rating * 1.0) FROM Ratings r JOIN Tracks t ON t.TrackID=r.TrackID WHERE t.AlbumID=al.AlbumID AND r.UserID=@p0) AS Rating, "
            + "al.SortName, al.DateAdded, pu.Name AS Publisher, g.Name AS Genre "
            + "FROM Albums al LEFT JOIN Artists ar ON ar.ArtistID=al.ArtistID LEFT JOIN Publishers pu ON pu.PublisherID=al.PublisherID "
            + "LEFT JOIN Genres g ON g.GenreID=al.GenreID ";

        public const string ArtistSelect = "SELECT a.ArtistID, a.Name, a.Country, a.Formed, a.Disbanded, "
            + "(SELECT COUNT(*) FROM Tracks t WHERE t.ArtistID=a.ArtistID) AS Tracks, "
            + "(SELECT COUNT(*) FROM Albums al WHERE al.ArtistID=a.ArtistID) AS Albums, a.SortName FROM Artists a ";

        /// <summary>
        /// Counts each publisher's albums; like ArtistSelect it takes no user parameter.
        /// </summary>
        public const string PublisherSelect = "SELECT p.PublisherID, p.Name, p.Country, "
            + "(SELECT COUNT(*) FROM Albums al WHERE al.PublisherID=p.PublisherID) AS Albums FROM Publishers p ";

        /// <summary>
        /// Other tracks (@p1 is the track) of the same genre or artist.
        /// </summary>
        public const string SuggestedWhere = "WHERE t.TrackID<>@p1 AND (t.GenreID=(SELECT GenreID FROM Tracks WHERE TrackID=@p1) "
            + "OR t.ArtistID=(SELECT ArtistID FROM Tracks WHERE TrackID=@p1)) ORDER BY t.Title";

        /// <summary>
        /// Columns of every paged track list and playlist table; all are columns of TrackSelect.
        /// </summary>
        private static readonly string[] TrackColumns = { "Title", "Artist", "Album", "Year", "Length", "Rating", "Plays" };
        /// <summary>
        /// Indexed by the stored release type, so 0 is Album and 4 is Live; Format translates the
        /// entry.
        /// </summary>
        private static readonly string[] ReleaseTypes = { "Album", "Single", "EP", "Compilation", "Live" };

        /// <summary>
        /// Pages keyed by a page key plus "|" and a tab name; this code only adds or replaces
        /// entries.
        /// </summary>
        private readonly Dictionary<string, string> pageCache = new Dictionary<string, string>();
        /// <summary>
        /// 0 means no track is active, and Table then marks no row.
        /// </summary>
        private int activeTrackId;
        /// <summary>
        /// The tab under which Keep stores pages; it starts as "tab1".
        /// </summary>
        private string activeTab = "tab1";

        /// <summary>
        /// Changing the tab changes where Keep stores later pages and where the genre and year
        /// Cached reads look.
        /// </summary>
        public string ActiveTab
        {
            get { return activeTab; }
            set { activeTab = value; }
        }

        public void SetActiveTrackId(int trackId)
        {
            // Affects tables drawn afterwards; pages already held in pageCache keep their old
            // marking.
            activeTrackId = trackId;
        }

        /// <summary>
        /// The tracks of a playlist (@p1) of the user @p0, in their order, or chosen by the rule
        /// of a smart playlist.
        /// </summary>
        public static string PlaylistTracksQuery(string criteria)
        {
            // Null criteria is treated as empty and so falls through to the manual playlist
            // branch.
            switch (criteria ?? string.Empty)
            {
                case "mostplayed":
                    // Only tracks the user has played, most played first; Plays is TrackSelect's
                    // per-user count alias.
                    return TrackSelect + "WHERE t.TrackID IN (SELECT TrackID FROM PlayHistory WHERE UserID=@p0) ORDER BY Plays DESC, t.Title";
                case "toprated":
                    // Tracks the user has rated, highest of the user's ratings first.
                    return TrackSelect + "WHERE t.TrackID IN (SELECT TrackID FROM Ratings WHERE UserID=@p0) ORDER BY Rating DESC, t.Title";
                case "recent":
                    // Every track, newest album first, in track-number order within an album;
                    // there is no user or playlist filter.
                    return TrackSelect + "ORDER BY al.DateAdded DESC, t.AlbumID, t.TrackNo";
                case "neverplayed":
                    // Tracks this user has never played, by title.
                    return TrackSelect + "WHERE t.TrackID NOT IN (SELECT TrackID FROM PlayHistory WHERE UserID=@p0) ORDER BY t.Title";
                default:
                    // Any other criteria means a manual playlist: @p1 is the playlist ID, and
                    // tracks follow their stored Position.
                    return TrackSelect + "JOIN PlaylistTracks pt ON pt.TrackID=t.TrackID WHERE pt.PlaylistID=@p1 ORDER BY pt.Position";
            }
        }

        private DataTable Rows(string sql, params object[] args)
        {
            // DbHelper.Table binds args in order to @p0, @p1 and so on, the convention every query
            // here follows.
            return DbHelper.Table(ActiveConnection, sql, args);
        }

        private static DataTable Top(DataTable rows, int count)
        {
            // Clone keeps the schema but no rows; Top(rows, 10) copies at most the first ten, or
            // fewer if there are fewer.
            DataTable top = rows.Clone();
            for (int i = 0; i < rows.Rows.Count && i < count; i++)
            {
                top.ImportRow(rows.Rows[i]);
            }
            return top;
        }

        private static string T(string text)
        {
            // Every visible text goes through the translation helper before it is encoded.
            return TranslationHelper.Translate(text);
        }

        private static string Encode(object value)
        {
            // Converting with the invariant culture keeps numbers and dates independent of the
            // server culture, and the HTML encoding shows names with "<" or "&" as text.
            return WebUtility.HtmlEncode(Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private static string Label(string column)
        {
            // Maps column names to header words; any other column is its own label, and Table
            // translates the result.
            switch (column)
            {
                case "TrackNo":
                    return "No";
                case "ReleaseType":
                    return "Release type";
                case "TotalLength":
                    return "Total length";
                case "InLibrary":
                    return "In library";
                case "PlayDate":
                    return "Played";
                default:
                    return column;
            }
        }

        private static string Format(string column, object value)
        {
            // Nulls, including DBNull from the database, become empty cells.
            if (value == null || value == DBNull.Value)
                return string.Empty;
            // Matches both Length and TotalLength: seconds become minutes and two-digit seconds,
            // so 245 gives "4:05" and 3725 gives "62:05", with no hour part.
            if (column.EndsWith("Length"))
            {
                int seconds = Convert.ToInt32(value);
                return seconds / 60 + ":" + (seconds % 60).ToString("00");
            }
            if (column == "ReleaseType")
            {
                int type = Convert.ToInt32(value);
                // An out-of-range type is shown as its number, so 7 gives "7".
                return type >= 0 && type < ReleaseTypes.Length ? T(ReleaseTypes[type]) : type.ToString();
            }
            // Averages such as the album rating print with at most one decimal: 4.5 stays "4.5"
            // and 4.0 becomes "4".
            if (value is double || value is decimal || value is float)
                return Convert.ToDouble(value).ToString("0.#", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The named columns of the rows as an HTML table with a header row. The row of the
        /// active track is marked.
        /// </summary>
        private string Table(DataTable rows, params string[] columns)
        {
            StringBuilder html = new StringBuilder("<table><tr>");
            foreach (string column in columns)
            {
                html.Append("<th>").Append(Encode(T(Label(column)))).Append("</th>");
            }
            html.Append("</tr>");
            // Only track rows can be marked, since only they carry TrackID.
            bool tracks = rows.Columns.Contains("TrackID");
            foreach (DataRow row in rows.Rows)
            {
                // The activeTrackId check skips the comparison when no track is set; otherwise
                // each row's TrackID is compared with it.
                bool active = tracks && activeTrackId != 0 && Convert.ToInt32(row["TrackID"]) == activeTrackId;
                html.Append(active ? "<tr class=\"active\">" : "<tr>");
                foreach (string column in columns)
                {
                    // Every named column must exist in rows, because row[column] throws for an
                    // unknown name; values go through Format, then Encode.
                    html.Append("<td>").Append(Encode(Format(column, row[column]))).Append("</td>");
                }
                html.Append("</tr>");
            }
            return html.Append("</table>").ToString();
        }

        private string Section(string heading, DataTable rows, params string[] columns)
        {
            // The heading is translated and encoded; the table HTML is appended as built.
            return "<h2>" + Encode(T(heading)) + "</h2>" + Table(rows, columns);
        }

        private static string Sentence(string text)
        {
            return "<p>" + Encode(T(text)) + "</p>";
        }

        private static string Page(string template, string title, string body)
        {
            // The title is encoded here while the body goes in as HTML, since Table and Section
            // encode their own values.
            return GeneralHelper.FillTemplate(template, Encode(title), body);
        }

        private static string MibPage(string title, string body)
        {
            return Page(GeneralHelper.MIBTemplate, title, body);
        }

        private static string FirstValue(DataTable rows, string column)
        {
            // An empty string when there are no rows, so a missing item gives an empty title
            // rather than an exception.
            return rows.Rows.Count > 0 ? Convert.ToString(rows.Rows[0][column], CultureInfo.InvariantCulture) : string.Empty;
        }

        /// <summary>
        /// Keeps the page as the copy of the active tab.
        /// </summary>
        private string Keep(string key, string page)
        {
            // The key uses activeTab, not a tab argument, so a page kept while "tab1" is active is
            // found only by Cached calls with "tab1".
            pageCache[key + "|" + activeTab] = page;
            return page;
        }

        private string Cached(string key, string tabName, Func<string> render)
        {
            string page;
            // On a miss render runs; when render itself calls Keep, the page is stored under the
            // active tab as well as here under tabName.
            if (!pageCache.TryGetValue(key + "|" + tabName, out page))
            {
                page = render();
                pageCache[key + "|" + tabName] = page;
            }
            return page;
        }

        public string GetMIBStartDocument(int userID)
        {
            // One row holding three counts, drawn as a one-row table.
            DataTable counts = Rows("SELECT (SELECT COUNT(*) FROM Artists) AS Artists, (SELECT COUNT(*) FROM Albums) AS Albums, (SELECT COUNT(*) FROM Tracks) AS Tracks");
            // Top cuts the newest albums and the most played artists to ten after each query
            // returns all its rows.
            string body = Section("Library", counts, "Artists", "Albums", "Tracks")
                + Section("Newest albums", Top(Rows(AlbumSelect + "ORDER BY al.DateAdded DESC", userID), 10), "Name", "Artist", "Year")
                + Section("Last played tracks", LastPlayedTracks(userID), "Title", "Artist", "PlayDate")
                + Section("Most played artists", Top(MostPlayedArtists(userID), 10), "Name", "Plays");
            // Kept under "start|" plus the user, the key that GetMIBStartDocumentCached looks up.
            return Keep("start|" + userID, MibPage(T("Start"), body));
        }

        public string GetMIBStartDocumentCached(int userId, string tabName)
        {
            return Cached("start|" + userId, tabName, () => GetMIBStartDocument(userId));
        }

        private DataTable LastPlayedTracks(int userID)
        {
            // One row per play, newest first, so a track played twice lately appears twice; the
            // first ten are kept.
            return Top(Rows("SELECT t.TrackID, t.Title, ar.Name AS Artist, h.PlayDate FROM PlayHistory h JOIN Tracks t ON t.TrackID=h.TrackID "
                + "LEFT JOIN Artists ar ON ar.ArtistID=t.ArtistID WHERE h.UserID=@p0 ORDER BY h.PlayDate DESC", userID), 10);
        }

        private DataTable MostPlayedArtists(int userID)
        {
            // Counts the user's plays per artist, with ties ordered by name; tracks with no artist
            // drop out through the inner join.
            return Rows("SELECT ar.ArtistID, ar.Name, COUNT(*) AS Plays FROM PlayHistory h JOIN Tracks t ON t.TrackID=h.TrackID "
                + "JOIN Artists ar ON ar.ArtistID=t.ArtistID WHERE h.UserID=@p0 GROUP BY ar.ArtistID, ar.Name ORDER BY COUNT(*) DESC, ar.Name", userID);
        }

        public string GetMIBAlbumDocument(int albumID, int userID)
        {
            // The user is @p0 for the rating subquery and the album is @p1.
            DataTable album = Rows(AlbumSelect + "WHERE al.AlbumID=@p1", userID, albumID);
            // An unknown album gives an empty title and empty tables.
            return MibPage(FirstValue(album, "Name"), AlbumBody(album, albumID, userID));
        }

        private string AlbumBody(DataTable album, int albumID, int userID)
        {
            // The album's fields as a one-row table, then its tracks by track number with the
            // user's rating and plays.
            return Table(album, "Name", "Artist", "Year", "Publisher", "Genre", "ReleaseType")
                + Section("Tracks", Rows(TrackSelect + "WHERE t.AlbumID=@p1 ORDER BY t.TrackNo", userID, albumID), "TrackNo", "Title", "Artist", "Length", "Rating", "Plays");
        }

        public string GetMIBArtistDocument(string artist, int userID)
        {
            // ArtistSelect takes the name as @p0, but the album query needs the user as @p0 for
            // ratings, so there the name moves to @p1. Albums are matched by artist name, not by
            // ID.
            string body = Table(Rows(ArtistSelect + "WHERE a.Name=@p0", artist), "Name", "Country", "Formed", "Disbanded")
                + Section("Albums", Rows(AlbumSelect + "WHERE ar.Name=@p1 ORDER BY al.Year", userID, artist), "Name", "Year", "ReleaseType");
            // Kept under "artist|user|name" plus the active tab for GetMIBArtistDocumentCached.
            return Keep("artist|" + userID + "|" + artist, MibPage(artist, body));
        }

        public string GetMIBArtistDocumentCached(string artist, int userId, string tabName)
        {
            return Cached("artist|" + userId + "|" + artist, tabName, () => GetMIBArtistDocument(artist, userId));
        }

        private string AlbumsPage(string title, string where, int userID, object value)
        {
            // where must use @p1 for value, because @p0 is the user in AlbumSelect; the year page,
            // for example, passes "WHERE al.Year=@p1".
            return MibPage(title, Section("Albums", Rows(AlbumSelect + where + " ORDER BY al.Name", userID, value), "Name", "Artist", "Year"));
        }

        public string GetMIBYearDocument(int year, int userID)
        {
            return AlbumsPage(year.ToString(), "WHERE al.Year=@p1", userID, year);
        }

        public string GetMIBGenreDocument(string genre, int userID)
        {
            return AlbumsPage(genre, "WHERE g.Name=@p1", userID, genre);
        }

        public string GetMIBPublisherDocument(string publisher, int userID)
        {
            return AlbumsPage(publisher, "WHERE pu.Name=@p1", userID, publisher);
        }

        public string GetMIBCountryDocument(string country, int userID)
        {
            // ArtistSelect has no user parameter, so the country is bound as @p0.
            return MibPage(country, Section("Artists", Rows(ArtistSelect + "WHERE a.Country=@p0 ORDER BY a.Name", country), "Name", "Formed", "Disbanded"));
        }

        private DataTable Countries(string order)
        {
            // @p0 is bound to the empty string, so blank countries are left out along with NULL
            // ones; order is placed into the SQL as given, here the column name "Country".
            return Rows("SELECT Country, COUNT(*) AS Artists FROM Artists WHERE Country IS NOT NULL AND Country<>@p0 GROUP BY Country ORDER BY " + order, string.Empty);
        }

        public string GetMIBCountriesListDocument(int userID)
        {
            return MibPage(T("Countries"), Table(Countries("Country"), "Country", "Artists"));
        }

        /// <summary>
        /// Left joins keep categories with no styles and styles with no genres, which gives rows
        /// with empty Style or Genre cells.
        /// </summary>
        private const string GenreTree = "SELECT c.CategoryID, c.Name AS Category, s.Name AS Style, g.Name AS Genre FROM GenreCategories c "
            + "LEFT JOIN GenreStyles s ON s.CategoryID=c.CategoryID LEFT JOIN Genres g ON g.StyleID=s.StyleID ";

        public string GetMIBGenreOverviewDocument(int userID)
        {
            // Kept under "genres|user" with the active tab.
            return Keep("genres|" + userID, MibPage(T("Genres"), Table(Rows(GenreTree + "ORDER BY c.Name, s.Name, g.Name"), "Category", "Style", "Genre")));
        }

        public string GetMIBGenreOverviewDocumentCached(int userId)
        {
            // Reads with activeTab, the same tab Keep writes with, so one render stores one entry.
            return Cached("genres|" + userId, activeTab, () => GetMIBGenreOverviewDocument(userId));
        }

        public string GetMIBGenreCategoryDocument(int categoryID, int userID)
        {
            // The category ID is @p0 because GenreTree has no user parameter; the title is the
            // first row's category, empty if the ID is unknown.
            DataTable tree = Rows(GenreTree + "WHERE c.CategoryID=@p0 ORDER BY s.Name, g.Name", categoryID);
            return MibPage(FirstValue(tree, "Category"), Table(tree, "Style", "Genre"));
        }

        public string GetMIBGenreStyleDocument(int styleID, int userID)
        {
            // Albums are matched through their genre's style, so albums whose genre has another
            // style or none are left out.
            string body = Section("Genres", Rows("SELECT GenreID, Name FROM Genres WHERE StyleID=@p0 ORDER BY Name", styleID), "Name")
                + Section("Albums", Rows(AlbumSelect + "WHERE g.StyleID=@p1 ORDER BY al.Name", userID, styleID), "Name", "Artist", "Genre");
            // The style name comes from a scalar query; a missing style gives an empty title.
            return MibPage(Convert.ToString(DbHelper.Scalar(ActiveConnection, "SELECT Name FROM GenreStyles WHERE StyleID=@p0", styleID)), body);
        }

        public string GetMIBStatisticsDocument(int userID)
        {
            // One row holding library-wide counts and the user's (@p0) plays, ratings and
            // favourites; SUM gives TotalLength, which Format prints as minutes.
            DataTable figures = Rows("SELECT (SELECT COUNT(*) FROM Artists) AS Artists, (SELECT COUNT(*) FROM Albums) AS Albums, "
                + "(SELECT COUNT(*) FROM Tracks) AS Tracks, (SELECT COUNT(*) FROM Genres) AS Genres, (SELECT COUNT(*) FROM Publishers) AS Publishers, "
                + "(SELECT COUNT(*) FROM Playlists) AS Playlists, (SELECT SUM(Length) FROM Tracks) AS TotalLength, "
                + "(SELECT COUNT(*) FROM PlayHistory WHERE UserID=@p0) AS Plays, (SELECT COUNT(*) FROM Ratings WHERE UserID=@p0) AS Ratings, "
                + "(SELECT COUNT(*) FROM Favourites WHERE UserID=@p0) AS Favourites", userID);
            // The same row is drawn twice, first with the library columns, then with the user's.
            return MibPage(T("Statistics"), Table(figures, "Artists", "Albums", "Tracks", "Genres", "Publishers", "Playlists", "TotalLength")
                + Section("Your figures", figures, "Plays", "Ratings", "Favourites"));
        }

        private string TrackBody(DataTable track)
        {
            // Lyrics and Filename appear as table cells, encoded like every other value.
            return Table(track, "Title", "Artist", "Album", "Year", "Genre", "Length", "Rating", "Plays", "Lyrics", "Filename");
        }

        public string GetMIBTrackDocument(int userID, int detailID)
        {
            // The user is @p0 and the track is @p1; an unknown ID gives an empty title and a
            // header-only table.
            DataTable track = Rows(TrackSelect + "WHERE t.TrackID=@p1", userID, detailID);
            return MibPage(FirstValue(track, "Title"), TrackBody(track));
        }

        public string GetMIBAjaxDiscography(string artist, int userID)
        {
            // Albums credited to the artist by name, oldest first, returned as a bare section with
            // no page template.
            return Section("Discography", Rows(AlbumSelect + "WHERE ar.Name=@p1 ORDER BY al.Year", userID, artist), "Name", "Year", "ReleaseType");
        }

        public string GetMIBAjaxAppearances(string artist, int userID)
        {
            // Albums by other artists, or by none, that contain a track by this artist; @p1 is
            // used twice for the same name.
            return Section("Appearances", Rows(AlbumSelect + "WHERE (ar.Name IS NULL OR ar.Name<>@p1) AND al.AlbumID IN "
                + "(SELECT t.AlbumID FROM Tracks t JOIN Artists x ON x.ArtistID=t.ArtistID WHERE x.Name=@p1) ORDER BY al.Year", userID, artist), "Name", "Artist", "Year");
        }

        public string GetMIBAjaxRemixes(string artist, int userID)
        {
            // Tracks whose remix artist has this name.
            return Section("Remixes", Rows(TrackSelect + "WHERE t.RemixArtistID IN (SELECT ArtistID FROM Artists WHERE Name=@p1) ORDER BY t.Title", userID, artist), "Title", "Artist", "Album");
        }

        private DataTable Relations(string artist)
        {
            // Relations that start from the named artist; only rows that store the artist on the
            // ArtistID side are found.
            return Rows("SELECT o.ArtistID, o.Name, rel.Relation FROM ArtistRelations rel JOIN Artists a ON a.ArtistID=rel.ArtistID "
                + "JOIN Artists o ON o.ArtistID=rel.RelatedArtistID WHERE a.Name=@p0 ORDER BY o.Name", artist);
        }

        public string GetMIBAjaxRelations(string artist, int userID)
        {
            return Section("Relations", Relations(artist), "Name", "Relation");
        }

        public string GetMIBAjaxVideos(int artistID, int userID)
        {
            // Videos by artist ID; Url is shown as encoded text, not as a link.
            return Section("Videos", Rows("SELECT VideoID, Title, Url FROM Videos WHERE ArtistID=@p0 ORDER BY Title", artistID), "Title", "Url");
        }

        public string GetMIBPlaylists(int folderId, int userID)
        {
            // Subfolders and playlists of folderId, both limited to the user (@p1).
            string body = Section("Folders", Rows("SELECT FolderID, Name FROM PlaylistFolders WHERE ParentID=@p0 AND UserID=@p1 ORDER BY Name", folderId, userID), "Name")
                + Section("Playlists", Rows("SELECT PlaylistID, Name FROM Playlists WHERE FolderID=@p0 AND UserID=@p1 ORDER BY Name", folderId, userID), "Name");
            string folder = Convert.ToString(DbHelper.Scalar(ActiveConnection, "SELECT Name FROM PlaylistFolders WHERE FolderID=@p0", folderId));
            // When no folder name is found, the title falls back to the translated "Playlists".
            return MibPage(folder == string.Empty ? T("Playlists") : folder, body);
        }

        public string GetMIBPlaylistContents(int playlistId, int userID)
        {
            // Criteria selects the query; a missing playlist gives empty criteria and so the
            // manual-playlist query.
            DataTable playlist = Rows("SELECT Name, Criteria FROM Playlists WHERE PlaylistID=@p0", playlistId);
            // The user is @p0 and the playlist @p1; the smart-playlist queries do not refer to
            // @p1.
            DataTable tracks = Rows(PlaylistTracksQuery(FirstValue(playlist, "Criteria")), userID, playlistId);
            return MibPage(FirstValue(playlist, "Name"), Table(tracks, TrackColumns));
        }

        private const string Favourite = " IN (SELECT ItemID FROM Favourites WHERE UserID=@p0 AND ItemType=";

        public string GetMIBFavouriteRootPage(int userId)
        {
            // Three sections of favourites, each complete and without paging.
            string body = Section("Favourite artists", Rows(ArtistSelect + "WHERE a.ArtistID" + Favourite + "1) ORDER BY a.Name", userId), "Name", "Country")
                + Section("Favourite albums", Rows(AlbumSelect + "WHERE al.AlbumID" + Favourite + "2) ORDER BY al.Name", userId), "Name", "Artist", "Year")
                + Section("Favourite tracks", FavouriteTracks(userId), "Title", "Artist", "Album");
            return MibPage(T("Favourites"), body);
        }

        private DataTable FavouriteTracks(int userID)
        {
            return Rows(TrackSelect + "WHERE t.TrackID" + Favourite + "3) ORDER BY t.Title", userID);
        }

        public string GetMIBYearRootPage(int userId)
        {
            // Album counts per year, kept under "years|user" with the active tab; albums with no
            // year group into one row with an empty Year cell.
            return Keep("years|" + userId, MibPage(T("Years"), Table(Rows("SELECT Year, COUNT(*) AS Albums FROM Albums GROUP BY Year ORDER BY Year"), "Year", "Albums")));
        }

        public string GetMIBYearRootPageCached(int userId)
        {
            return Cached("years|" + userId, activeTab, () => GetMIBYearRootPage(userId));
        }

        public string GetNowPlayingDocument(int userID, int detailID, bool useLastFM)
        {
            // The same track query as the track page; the body adds a Last.fm link on request.
            DataTable track = Rows(TrackSelect + "WHERE t.TrackID=@p1", userID, detailID);
            string body = TrackBody(track);
            // The artist name is percent-escaped for the URL path, then HTML-encoded for the
            // attribute.
            if (useLastFM)
                body += "<p><a href=\"https://www.last.fm/music/" + Encode(Uri.EscapeDataString(FirstValue(track, "Artist"))) + "\">Last.fm</a></p>";
            return Page(GeneralHelper.NowPlayingTemplate, FirstValue(track, "Title"), body);
        }

        public string GetNowPlayingNoFileDocument()
        {
            // Fixed messages go through Sentence, which translates and encodes them.
            return Page(GeneralHelper.NowPlayingTemplate, T("Now playing"), Sentence("No file is playing."));
        }

        public string GetNowPlayingNotInDBDocument()
        {
            return Page(GeneralHelper.NowPlayingTemplate, T("Now playing"), Sentence("This file is not in the database."));
        }

        private static string Summary(string title, string body)
        {
            // Summary pages use their own template but encode the title the same way MibPage does.
            return Page(GeneralHelper.SummaryTemplate, title, body);
        }

        /// <summary>
        /// Adds to the one row a Plays column: the user's plays of the tracks that tracksWhere
        /// (on t, with the item as @p1) picks.
        /// </summary>
        private DataTable WithPlays(DataTable rows, int userID, string tracksWhere, object item)
        {
            // Columns.Add with only a name makes a string column, so the count is stored and
            // printed as text.
            rows.Columns.Add("Plays");
            // Only the first row gets a count and an empty table stays empty; the caller's table
            // is changed and returned.
            if (rows.Rows.Count > 0)
                rows.Rows[0]["Plays"] = DbHelper.Scalar(ActiveConnection, "SELECT COUNT(*) FROM PlayHistory h JOIN Tracks t ON t.TrackID=h.TrackID "
                    + "WHERE h.UserID=@p0 AND " + tracksWhere, userID, item);
            return rows;
        }

        public string GetSummaryForAlbum(int albumID, int userID)
        {
            // The album ID is @p1 in both queries, with the user as @p0.
            DataTable album = WithPlays(Rows(AlbumSelect + "WHERE al.AlbumID=@p1", userID, albumID), userID, "t.AlbumID=@p1", albumID);
            return Summary(FirstValue(album, "Name"), Table(album, "Name", "Artist", "Year", "Tracks", "Length", "Plays"));
        }

        public string GetSummaryForArtist(int artistID, int userID)
        {
            // ArtistSelect binds the artist ID as @p0, while in the play count it is @p1 after the
            // user.
            DataTable artist = WithPlays(Rows(ArtistSelect + "WHERE a.ArtistID=@p0", artistID), userID, "t.ArtistID=@p1", artistID);
            return Summary(FirstValue(artist, "Name"), Table(artist, "Name", "Country", "Albums", "Tracks", "Plays"));
        }

        public string GetSummaryForTrack(int detailID, int userID)
        {
            DataTable track = Rows(TrackSelect + "WHERE t.TrackID=@p1", userID, detailID);
            // TrackSelect already carries Plays, so this needs no WithPlays.
            return Summary(FirstValue(track, "Title"), Table(track, "Title", "Artist", "Album", "Length", "Rating", "Plays"));
        }

        public string GetSummaryForPodcast(int podcastID, int userID)
        {
            DataTable podcast = Rows("SELECT Name, Url, Description FROM Podcasts WHERE PodcastID=@p0", podcastID);
            // The podcast's name, URL and description as a one-row table.
            return Summary(FirstValue(podcast, "Name"), Table(podcast, "Name", "Url", "Description"));
        }

        /// <summary>
        /// data holds track IDs separated by commas; parts that are no number are passed over.
        /// </summary>
        public string GetSummaryMulti(string data)
        {
            List<object> ids = new List<object>();
            int id;
            foreach (string part in (data ?? string.Empty).Split(','))
            {
                // Trims spaces and skips anything that is not an int: "3, x,7" gives the IDs 3 and
                // 7.
                if (int.TryParse(part.Trim(), out id))
                    ids.Add(id);
            }
            // One placeholder per ID, "@p0,@p1" for two; with none, "IN (NULL)" matches nothing,
            // so Tracks is 0 and the NULL sum shows as an empty cell.
            string list = ids.Count == 0 ? "NULL" : string.Join(",", ids.Select((v, i) => "@p" + i));
            DataTable files = Rows("SELECT COUNT(*) AS Tracks, SUM(Length) AS TotalLength FROM Tracks WHERE TrackID IN (" + list + ")", ids.ToArray());
            return Summary(T("Selected files"), Table(files, "Tracks", "TotalLength"));
        }

        public string GetSummaryForAlbumEmpty()
        {
            return Summary(T("Album"), Sentence("No album is selected."));
        }

        public string GetSummaryForArtistEmpty()
        {
            return Summary(T("Artist"), Sentence("No artist is selected."));
        }

        public string GetSummaryForTrackEmpty()
        {
            return Summary(T("Track"), Sentence("No track is selected."));
        }

        public string GetSummaryForTrackNotInDB()
        {
            return Summary(T("Track"), Sentence("This track is not in the database."));
        }

        public string GetGadgetFavourites(int detailID, int userID)
        {
            return Section("Favourite tracks", FavouriteTracks(userID), "Title", "Artist");
        }

        public string GetGadgetLyrics(int detailID, int userID)
        {
            // The lyrics are encoded inside pre so their line breaks and spacing show; an unknown
            // track gives an empty block.
            return "<h2>" + Encode(T("Lyrics")) + "</h2><pre>" + Encode(DbHelper.Scalar(ActiveConnection, "SELECT Lyrics FROM Tracks WHERE TrackID=@p0", detailID)) + "</pre>";
        }

        private DataTable SuggestedTracks(int detailID, int userID)
        {
            // The first ten matches of SuggestedWhere by title, with the track as @p1.
            return Top(Rows(TrackSelect + SuggestedWhere, userID, detailID), 10);
        }

        public string GetGadgetSuggested(int detailID, int userID)
        {
            return Section("Suggested tracks", SuggestedTracks(detailID, userID), "Title", "Artist");
        }

        public string GetGadgetAlbum(int albumID, int userID)
        {
            DataTable album = Rows(AlbumSelect + "WHERE al.AlbumID=@p1", userID, albumID);
            // A smaller album view: name and artist, then the tracks with number, title and
            // length.
            return Table(album, "Name", "Artist")
                + Section("Tracks", Rows(TrackSelect + "WHERE t.AlbumID=@p1 ORDER BY t.TrackNo", userID, albumID), "TrackNo", "Title", "Length");
        }

        public string GetGadgetArtist(int detailID, int userID)
        {
            // The artist is found through the track's ArtistID; its albums are then matched by
            // that artist's name.
            DataTable artist = Rows(ArtistSelect + "WHERE a.ArtistID=(SELECT ArtistID FROM Tracks WHERE TrackID=@p0)", detailID);
            return Table(artist, "Name", "Country")
                + Section("Albums", Rows(AlbumSelect + "WHERE ar.Name=@p1 ORDER BY al.Year", userID, FirstValue(artist, "Name")), "Name", "Year");
        }

        public string GetMIBDiscoverArtists(string artist, int userID)
        {
            return MibPage(artist, Table(Rows(ArtistSelect + "WHERE a.Name=@p0", artist), "Name", "Country", "Formed", "Disbanded")
                + Section("Related artists", Relations(artist), "Name", "Relation"));
        }

        private string InLibrary(string sql, params object[] args)
        {
            // Any count above zero reads as a translated "Yes", otherwise "No".
            return T(Convert.ToInt32(DbHelper.Scalar(ActiveConnection, sql, args)) > 0 ? "Yes" : "No");
        }

        private static XElement Child(XElement element, string name)
        {
            // Compares local names, so namespaced elements match too; a missing child yields a new
            // empty element, so Value is empty and chained calls such as Child(Child(e, "artist"),
            // "name") never meet null.
            return element.Elements().FirstOrDefault(e => e.Name.LocalName == name) ?? new XElement(name);
        }

        /// <summary>
        /// xmlData lists similar artists as artist elements with a name, at any depth.
        /// </summary>
        public string GetMIBDiscoverArtistsPageSimilar(string artist, int userID, string xmlData)
        {
            DataTable similar = new DataTable();
            similar.Columns.Add("Name");
            similar.Columns.Add("InLibrary");
            // Every artist element at any depth adds a row, and each runs one count query against
            // Artists by exact name.
            foreach (XElement element in XDocument.Parse(xmlData).Descendants().Where(e => e.Name.LocalName == "artist"))
            {
                string name = Child(element, "name").Value;
                similar.Rows.Add(name, InLibrary("SELECT COUNT(*) FROM Artists WHERE Name=@p0", name));
            }
            return Section("Similar artists", similar, "Name", "InLibrary");
        }

        public string GetMIBDiscoverArtistsPageMain(string artist, int userID)
        {
            // The user is @p0 for plays and ratings and the artist is @p1; the second section
            // keeps only tracks the user has played, most played first.
            return MibPage(artist, Section("Albums", Rows(AlbumSelect + "WHERE ar.Name=@p1 ORDER BY al.Year", userID, artist), "Name", "Year")
                + Section("Most played tracks", Rows(TrackSelect + "WHERE ar.Name=@p1 AND t.TrackID IN (SELECT TrackID FROM PlayHistory WHERE UserID=@p0) "
                    + "ORDER BY Plays DESC, t.Title", userID, artist), "Title", "Album", "Plays"));
        }

        public string GetMIBDiscoverArtistsTracklist(string artist, int userID, string divId)
        {
            // divId is encoded for the attribute; tracks are ordered by album name, then track
            // number.
            return "<div id=\"" + Encode(divId) + "\">" + Table(Rows(TrackSelect + "WHERE ar.Name=@p1 ORDER BY al.Name, t.TrackNo", userID, artist), "Title", "Album", "Length") + "</div>";
        }

        public string GetDiscoverArtistsAsXML(string artist, int userId)
        {
            XElement artists = new XElement("Artists");
            foreach (DataRow row in Relations(artist).Rows)
            {
                // One Artist element per relation, with its name and relation as child text.
                artists.Add(new XElement("Artist", new XElement("Name", row["Name"]), new XElement("Relation", row["Relation"])));
            }
            // DisableFormatting gives the XML on one line, without indentation.
            return artists.ToString(SaveOptions.DisableFormatting);
        }

        public string GetMIBDiscoverTracks(int detailID, int userID)
        {
            DataTable track = Rows(TrackSelect + "WHERE t.TrackID=@p1", userID, detailID);
            // The track's title, artist and album, then up to ten tracks of the same genre or
            // artist.
            return MibPage(FirstValue(track, "Title"), Table(track, "Title", "Artist", "Album")
                + Section("Suggested tracks", SuggestedTracks(detailID, userID), "Title", "Artist", "Album"));
        }

        /// <summary>
        /// xmlData lists tracks as track elements with a name and an artist's name, at any depth.
        /// </summary>
        public string GetMIBDiscoverTracksPageAjax(int detailID, string xmlData, int userID)
        {
            DataTable tracks = new DataTable();
            tracks.Columns.Add("Title");
            tracks.Columns.Add("Artist");
            tracks.Columns.Add("InLibrary");
            foreach (XElement element in XDocument.Parse(xmlData).Descendants().Where(e => e.Name.LocalName == "track"))
            {
                // Takes the track element's own name and the name inside its artist child; either
                // is empty when missing, and the library check needs both to match exactly.
                string title = Child(element, "name").Value;
                string artist = Child(Child(element, "artist"), "name").Value;
                tracks.Rows.Add(title, artist, InLibrary("SELECT COUNT(*) FROM Tracks t JOIN Artists ar ON ar.ArtistID=t.ArtistID WHERE t.Title=@p0 AND ar.Name=@p1", title, artist));
            }
            return Section("Similar tracks", tracks, "Title", "Artist", "InLibrary");
        }

        public string GetMIBDiscoverTracksPageMain(int detailID, int userID)
        {
            DataTable track = Rows(TrackSelect + "WHERE t.TrackID=@p1", userID, detailID);
            // Both sections leave out the track itself; an unknown track gives empty sections,
            // because its album and artist subqueries find nothing.
            return MibPage(FirstValue(track, "Title"),
                Section("More from the album", Rows(TrackSelect + "WHERE t.TrackID<>@p1 AND t.AlbumID=(SELECT AlbumID FROM Tracks WHERE TrackID=@p1) ORDER BY t.TrackNo", userID, detailID), "Title", "Artist")
                + Section("More from the artist", Rows(TrackSelect + "WHERE t.TrackID<>@p1 AND t.ArtistID=(SELECT ArtistID FROM Tracks WHERE TrackID=@p1) ORDER BY t.Title", userID, detailID), "Title", "Album"));
        }

        public string GetMIBNewDiscoverAlbumPage(string albumId)
        {
            // Looks the album up by MBID; a null result shows the not-in-library message.
            object id = DbHelper.Scalar(ActiveConnection, "SELECT AlbumID FROM Albums WHERE MBID=@p0", albumId);
            if (id == null)
                return MibPage(T("Album"), Sentence("This album is not in the library."));
            // Renders the album page for the default user from WSHelpers.
            return GetMIBAlbumDocument(Convert.ToInt32(id), WSHelpers.GetDefaultUserID(ActiveConnection));
        }

        public string GetMIBNewDiscoverArtistPage(string artistId)
        {
            // The same for artists: the name found by MBID goes to the artist page, which also
            // stores a copy in pageCache.
            object name = DbHelper.Scalar(ActiveConnection, "SELECT Name FROM Artists WHERE MBID=@p0", artistId);
            if (name == null)
                return MibPage(T("Artist"), Sentence("This artist is not in the library."));
            return GetMIBArtistDocument(name.ToString(), WSHelpers.GetDefaultUserID(ActiveConnection));
        }
    }
}
