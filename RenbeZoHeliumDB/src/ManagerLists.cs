/*
 * Builds the music information browser's paged list pages for albums, artists, publishers,
 * favourites, recent albums and search results. Each public method runs a query through a paging
 * list's Load, or takes rows from Reload when paging search results. It hands the rows to a
 * renderer such as Albums or Artists, which cuts out one page with Paged, draws it as a table or
 * as thumbnails, and lets MibPage wrap it. The filter letters are set from outside before a call,
 * and they are part of both the query and the load key. Drawing album and artist pages records the
 * IDs of the rows shown in ActiveAlbumIDs and ActiveArtistIDs. Root pages are also stored in the
 * page cache per tab.
 */
namespace RenbeZo.Helium.DB
{
    using RenbeZo.Helium.DB.Data;
    using RenbeZo.Helium.DB.Services;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// The browser's lists with paging. Their rows are kept in the facade's paging lists; a page
    /// shows 25 of them and ends with "Page n of m".
    /// </summary>
    public partial class Manager
    {
        /// <summary>
        /// Counts each genre's tracks in a correlated subquery; the trailing space lets a WHERE
        /// clause follow directly, as the search appends one.
        /// </summary>
        public const string GenreSelect = "SELECT g.GenreID, g.Name, (SELECT COUNT(*) FROM Tracks t WHERE t.GenreID=g.GenreID) AS Tracks FROM Genres g ";
        private const string ArtistFilter = "WHERE a.Name LIKE @p1 AND (@p2=0 OR a.ArtistID" + Favourite + "1)) ";
        /// <summary>
        /// Columns of the album table view; each must be a column of AlbumSelect's rows, since
        /// Table looks every one up by name.
        /// </summary>
        private static readonly string[] AlbumColumns = { "Name", "Artist", "Year", "Tracks", "Length", "ReleaseType", "Rating" };
        private static readonly string[] ArtistColumns = { "Name", "Country", "Formed", "Disbanded", "Tracks" };
        /// <summary>
        /// Publisher rows carry the Albums count that PublisherSelect computes.
        /// </summary>
        private static readonly string[] PublisherColumns = { "Name", "Country", "Albums" };

        /// <summary>
        /// Start letters for the name filters: StartsWith turns each into a LIKE prefix, and each
        /// is also part of its list's load key, so a new letter gives a new key.
        /// </summary>
        public string ArtistFilterChar { get; set; } = string.Empty;
        public string AlbumFilterChar { get; set; } = string.Empty;
        public string FavArtistFilterChar { get; set; } = string.Empty;
        public string FavAlbumFilterChar { get; set; } = string.Empty;
        public string FavTrackFilterChar { get; set; } = string.Empty;
        public string PublisherFilterChar { get; set; } = string.Empty;
        /// <summary>
        /// Comma-separated IDs of the albums on the album page drawn last; set only while Albums
        /// renders, so it covers that page and not the whole list.
        /// </summary>
        public string ActiveAlbumIDs { get; private set; } = string.Empty;
        public string ActiveArtistIDs { get; private set; } = string.Empty;
        public ArtistListSort ArtistListSort { get; set; }
        public bool ArtistListSortAsc { get; set; }
        public AlbumListSort AlbumListSort { get; set; }
        public bool AlbumListSortAsc { get; set; }
        public TrackListSort TrackListSort { get; set; }
        public bool TrackListSortAsc { get; set; }
        public PublisherListSort PublisherListSort { get; set; }
        public bool PublisherListSortAsc { get; set; }
        public FavArtListSort FavArtListSort { get; set; }
        public bool FavArtListSortAsc { get; set; }
        public FavAlbListSort FavAlbListSort { get; set; }
        public bool FavAlbListSortAsc { get; set; }
        public bool UseSortOrder { get; set; }

        /// <summary>
        /// A null or empty letter gives "%", which matches every name; "B" gives "B%", names that
        /// begin with B.
        /// </summary>
        private static string StartsWith(string filterChar)
        {
            return (filterChar ?? string.Empty) + "%";
        }

        /// <summary>
        /// Page pageID (from 1) of the rows, rendered, followed by "Page n of m".
        /// </summary>
        private string Paged(DataTable rows, int pageID, Func<DataTable, string> render)
        {
            // Ceiling division with at least one page: with a page size of 25, 60 rows give
            // (60+24)/25 = 3 pages, and no rows still give 1, so the footer never reads "of 0".
            int pages = Math.Max(1, (rows.Rows.Count + PagingList.PageSize - 1) / PagingList.PageSize);
            // Clone copies the columns but no rows, so the renderers find the same column names on
            // the page as on the full list.
            DataTable page = rows.Clone();
            // Walks only the indexes of page pageID: with a size of 25 and 60 rows, page 3 imports
            // rows 50 to 59. A pageID of 0 or less starts below zero, and one past the end starts
            // after the last row, so both give an empty page while the footer still prints that
            // pageID.
            for (int i = (pageID - 1) * PagingList.PageSize; i >= 0 && i < rows.Rows.Count && i < pageID * PagingList.PageSize; i++)
            {
                // ImportRow is used because a DataRow belongs to one table and Rows.Add of another
                // table's row throws.
                page.ImportRow(rows.Rows[i]);
            }
            // The render delegate sees only this page's rows, which is why the IDs that Albums and
            // Artists record cover just the page.
            return render(page) + "<p>" + Encode(T("Page")) + " " + pageID + " " + Encode(T("of")) + " " + pages + "</p>";
        }

        private static string IDs(DataTable rows, string column)
        {
            // Example: IDs 4 and 9 give "4,9"; a page with no rows gives an empty string.
            return string.Join(",", rows.Rows.Cast<DataRow>().Select(row => Convert.ToString(row[column])));
        }

        private string Thumbs(DataTable rows, string second)
        {
            // Each thumb shows the Name column and one second column, passed through Format so a
            // length or release type reads as it does in tables; the rows must have both columns.
            StringBuilder html = new StringBuilder();
            foreach (DataRow row in rows.Rows)
            {
                html.Append("<div class=\"thumb\"><span>").Append(Encode(row["Name"])).Append("</span><span>")
                    .Append(Encode(Format(second, row[second]))).Append("</span></div>");
            }
            return html.ToString();
        }

        private string Albums(DataTable rows, int pageID, bool thumbs)
        {
            return Paged(rows, pageID, page =>
            {
                // Set inside the render callback, so it is replaced on every album page drawn,
                // search results included.
                ActiveAlbumIDs = IDs(page, "AlbumID");
                // Thumbs show the artist as the second line; the detail view uses AlbumColumns.
                return thumbs ? Thumbs(page, "Artist") : Table(page, AlbumColumns);
            });
        }

        private string Artists(DataTable rows, int pageID, bool thumbs)
        {
            return Paged(rows, pageID, page =>
            {
                // As for albums, these are the IDs of the artists on the shown page only.
                ActiveArtistIDs = IDs(page, "ArtistID");
                return thumbs ? Thumbs(page, "Country") : Table(page, ArtistColumns);
            });
        }

        private string Publishers(DataTable rows, int pageID, bool thumbs)
        {
            // Publisher pages record no active IDs.
            return Paged(rows, pageID, page => thumbs ? Thumbs(page, "Country") : Table(page, PublisherColumns));
        }

        private string Tracks(DataTable rows, int pageID)
        {
            // Track rows carry TrackID, so Table marks the active track here.
            return Paged(rows, pageID, page => Table(page, TrackColumns));
        }

        private string Genres(DataTable rows, int pageID)
        {
            // Genre rows come from GenreSelect, with its Tracks count.
            return Paged(rows, pageID, page => Table(page, "Name", "Tracks"));
        }

        private DataTable LoadAlbums(int userID, AlbumsPagingList list, int releaseTypeFilter)
        {
            // The key joins the user, the release-type filter and the start letter with "|", the
            // same values the query uses. The user is @p0 for AlbumSelect's rating subquery, the
            // prefix is @p1 and the release type is @p2, where -1 keeps every type.
            return list.Load(userID + "|" + releaseTypeFilter + "|" + AlbumFilterChar, AlbumSelect
                + "WHERE al.Name LIKE @p1 AND (@p2=-1 OR al.ReleaseType=@p2) ORDER BY al.Name", userID, StartsWith(AlbumFilterChar), releaseTypeFilter);
        }

        public string GetMIBAlbumDetailsListDocument(int pageID, int userID, AlbumsPagingList list, int releaseTypeFilter)
        {
            return MibPage(T("Albums"), Albums(LoadAlbums(userID, list, releaseTypeFilter), pageID, false));
        }

        public string GetMIBAlbumThumbsListDocument(int pageID, int userID, AlbumsPagingList list, int releaseTypeFilter)
        {
            return MibPage(T("Albums"), Albums(LoadAlbums(userID, list, releaseTypeFilter), pageID, true));
        }

        private DataTable LoadArtists(int userID, ArtistsPagingList list, int artistFilter, bool albumArtists)
        {
            // userID is @p0 for the favourites subquery; an artistFilter of 0 lists all artists
            // and any other value only favourites. With albumArtists only artists that some album
            // names as its ArtistID remain, and the flag is in the key, so both lists get their
            // own key.
            return list.Load(userID + "|" + artistFilter + "|" + albumArtists + "|" + ArtistFilterChar, ArtistSelect + ArtistFilter
                + (albumArtists ? "AND a.ArtistID IN (SELECT ArtistID FROM Albums) " : string.Empty) + "ORDER BY a.Name", userID, StartsWith(ArtistFilterChar), artistFilter);
        }

        public string GetMIBArtistDetailsListDocument(int pageID, int userID, ArtistsPagingList list, int artistFilter)
        {
            return MibPage(T("Artists"), Artists(LoadArtists(userID, list, artistFilter, false), pageID, false));
        }

        public string GetMIBArtistThumbsListDocument(int pageID, int userID, ArtistsPagingList list, int artistFilter)
        {
            return MibPage(T("Artists"), Artists(LoadArtists(userID, list, artistFilter, false), pageID, true));
        }

        /// <summary>
        /// The same as the artist list, restricted to artists that have albums.
        /// </summary>
        public string GetMIBAlbumArtistDetailsListDocument(int pageID, int userID, ArtistsPagingList list, int artistFilter)
        {
            return MibPage(T("Album artists"), Artists(LoadArtists(userID, list, artistFilter, true), pageID, false));
        }

        private DataTable LoadPublishers(int userID, PublishersPagingList list, int publisherFilter)
        {
            // A nonzero publisherFilter keeps only publishers of albums in the user's favourites
            // of item type 2. The closing "2))) " gives the type, then closes Favourite's
            // subquery, the album subquery and the OR group.
            return list.Load(userID + "|" + publisherFilter + "|" + PublisherFilterChar, PublisherSelect + "WHERE p.Name LIKE @p1 AND (@p2=0 OR p.PublisherID IN "
                + "(SELECT al.PublisherID FROM Albums al WHERE al.AlbumID" + Favourite + "2))) ORDER BY p.Name", userID, StartsWith(PublisherFilterChar), publisherFilter);
        }

        public string GetMIBPublisherDetailsListDocument(int pageID, int userID, PublishersPagingList list, int publisherFilter)
        {
            return MibPage(T("Publishers"), Publishers(LoadPublishers(userID, list, publisherFilter), pageID, false));
        }

        public string GetMIBPublisherThumbsListDocument(int pageID, int userID, PublishersPagingList list, int publisherFilter)
        {
            return MibPage(T("Publishers"), Publishers(LoadPublishers(userID, list, publisherFilter), pageID, true));
        }

        public string GetMIBFavArtistsDocument(int pageID, int userID, FavArtistsPagingList list)
        {
            // Passes 1 as @p2, so ArtistFilter always applies the favourites condition; the key
            // needs only the user and the letter.
            return MibPage(T("Favourite artists"), Artists(list.Load(userID + "|" + FavArtistFilterChar, ArtistSelect + ArtistFilter + "ORDER BY a.Name",
                userID, StartsWith(FavArtistFilterChar), 1), pageID, false));
        }

        public string GetMIBFavAlbumsDocument(int pageID, int userID, FavAlbumsPagingList list)
        {
            // Favourite albums are item type 2; "2)" closes Favourite's subquery before the ORDER
            // BY.
            return MibPage(T("Favourite albums"), Albums(list.Load(userID + "|" + FavAlbumFilterChar, AlbumSelect + "WHERE al.Name LIKE @p1 AND al.AlbumID"
                + Favourite + "2) ORDER BY al.Name", userID, StartsWith(FavAlbumFilterChar)), pageID, false));
        }

        public string GetMIBFavTracksDocument(int pageID, int userID, TracksPagingList list)
        {
            // Favourite tracks are item type 3 and are filtered on the title rather than a name.
            return MibPage(T("Favourite tracks"), Tracks(list.Load(userID + "|" + FavTrackFilterChar, TrackSelect + "WHERE t.Title LIKE @p1 AND t.TrackID"
                + Favourite + "3) ORDER BY t.Title", userID, StartsWith(FavTrackFilterChar)), pageID));
        }

        public string GetMIBRecentAlbumsDocument(int pageID, int userID, AlbumsPagingList list)
        {
            // Newest first by DateAdded, with the name breaking ties; no letter filter applies, so
            // the key is just the user ID.
            return MibPage(T("Recent albums"), Albums(list.Load(userID.ToString(), AlbumSelect + "ORDER BY al.DateAdded DESC, al.Name", userID), pageID, false));
        }

        private string Letters(string table)
        {
            // WSService.Letters reads the letter list from the Name column of the given table;
            // each letter is HTML-encoded into its own span.
            List<string> letters = WSService.Letters(ActiveConnection, "SELECT Name FROM " + table);
            return "<p class=\"letters\">" + string.Join(" ", letters.Select(letter => "<span>" + Encode(letter) + "</span>")) + "</p>";
        }

        public string GetMIBAlbumRootDocument(int userID, AlbumsPagingList list)
        {
            // Root pages always show page 1 with no release-type filter (-1) below the letter bar.
            // They are stored by Keep under "albumroot|user" plus the active tab, the key that
            // GetMIBCachedAlbumRootDocument reads.
            return Keep("albumroot|" + userID, MibPage(T("Albums"), Letters("Albums") + Albums(LoadAlbums(userID, list, -1), 1, false)));
        }

        public string GetMIBArtistRootDocument(int userID, ArtistsPagingList list, bool albumArtists)
        {
            // albumArtists is part of the cache key, so the artist and album-artist roots are kept
            // apart; the artist filter is 0, meaning all artists.
            return Keep("artistroot|" + albumArtists + "|" + userID, MibPage(T(albumArtists ? "Album artists" : "Artists"),
                Letters("Artists") + Artists(LoadArtists(userID, list, 0, albumArtists), 1, false)));
        }

        public string GetMIBCachedAlbumRootDocument(int userID, AlbumsPagingList list, string tabName)
        {
            // Returns the copy stored under this key and tabName; on a miss it renders the root,
            // which also keeps a copy under the active tab, and stores the result under tabName.
            return Cached("albumroot|" + userID, tabName, () => GetMIBAlbumRootDocument(userID, list));
        }

        public string GetMIBCachedArtistRootDocument(int userID, ArtistsPagingList list, bool albumArtists, string tabName)
        {
            return Cached("artistroot|" + albumArtists + "|" + userID, tabName, () => GetMIBArtistRootDocument(userID, list, albumArtists));
        }

        /// <summary>
        /// searchType 0 searches every kind, 1 artists, 2 albums, 3 publishers, 4 genres and 5
        /// tracks. The names (track titles) containing searchArg fill the lists of the kinds
        /// searched; the others are loaded empty.
        /// </summary>
        public string GetMIBSearchDocument(int userID, string searchArg, int searchType, ArtistsPagingList artists, AlbumsPagingList albums, PublishersPagingList publishers, GenresPagingList genres, TracksPagingList tracks)
        {
            // One key for all five lists; it holds the type and the text, so every new search
            // gives each list a new key.
            string key = userID + "|" + searchType + "|" + searchArg;
            // A contains-match: "love" becomes "%love%".
            object pattern = "%" + searchArg + "%";
            // @p2 turns a list on or off: kinds that are not searched get 0, the WHERE is false,
            // and their lists load no rows.
            const string Searched = "WHERE @p2=1 AND ";
            StringBuilder body = new StringBuilder();
            // Each kind shows only its first page here; later pages come from the search paging
            // methods below.
            Search(body, "Artists", artists.Load(key, ArtistSelect + Searched + "a.Name LIKE @p1 ORDER BY a.Name", userID, pattern, Kind(searchType, 1)), rows => Artists(rows, 1, false));
            Search(body, "Albums", albums.Load(key, AlbumSelect + Searched + "al.Name LIKE @p1 ORDER BY al.Name", userID, pattern, Kind(searchType, 2)), rows => Albums(rows, 1, false));
            Search(body, "Publishers", publishers.Load(key, PublisherSelect + Searched + "p.Name LIKE @p1 ORDER BY p.Name", userID, pattern, Kind(searchType, 3)), rows => Publishers(rows, 1, false));
            Search(body, "Genres", genres.Load(key, GenreSelect + Searched + "g.Name LIKE @p1 ORDER BY g.Name", userID, pattern, Kind(searchType, 4)), rows => Genres(rows, 1));
            Search(body, "Tracks", tracks.Load(key, TrackSelect + Searched + "t.Title LIKE @p1 ORDER BY t.Title", userID, pattern, Kind(searchType, 5)), rows => Tracks(rows, 1));
            return MibPage(T("Search") + ": " + searchArg, body.ToString());
        }

        private static int Kind(int searchType, int kind)
        {
            // Example: searchType 2 gives 1 only for kind 2 (albums); searchType 0 gives 1 for
            // every kind.
            return searchType == 0 || searchType == kind ? 1 : 0;
        }

        private void Search(StringBuilder body, string heading, DataTable rows, Func<DataTable, string> firstPage)
        {
            // Kinds with no matches add neither heading nor table; the heading shows the full
            // match count, not the count on the page.
            if (rows.Rows.Count > 0)
                body.Append("<h2>").Append(Encode(T(heading))).Append(" (").Append(rows.Rows.Count).Append(")</h2>").Append(firstPage(rows));
        }

        public string GetMIBSearchArtistPagingDocument(int userID, int pageID, ArtistsPagingList list)
        {
            // No query is built here; the rows come from list.Reload, and only the page number
            // changes.
            return MibPage(T("Artists"), Artists(list.Reload(), pageID, false));
        }

        public string GetMIBSearchAlbumPagingDocument(int userID, int pageID, AlbumsPagingList list)
        {
            return MibPage(T("Albums"), Albums(list.Reload(), pageID, false));
        }

        public string GetMIBSearchPublisherPagingDocument(int userID, int pageID, PublishersPagingList list)
        {
            return MibPage(T("Publishers"), Publishers(list.Reload(), pageID, false));
        }

        public string GetMIBSearchGenrePagingDocument(int userID, int pageID, GenresPagingList list)
        {
            return MibPage(T("Genres"), Genres(list.Reload(), pageID));
        }

        public string GetMIBSearchTrackPagingDocument(int userID, int pageID, TracksPagingList list)
        {
            return MibPage(T("Tracks"), Tracks(list.Reload(), pageID));
        }
    }
}
