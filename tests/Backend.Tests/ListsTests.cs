/*
 * Checks the paged HTML lists of albums, artists, publishers, favourites, roots and search results
 * for user 1 on the sample database. Column pulls one cell per data row out of a page, Key turns a
 * cell into a number where it can, and AssertSort toggles a sort twice. The library keeps state
 * between calls: filter letters, sort direction, the lists built by the last search and cached
 * root pages per tab. For that reason the tests reset filters before sorting and rely on the order
 * of their calls.
 */
namespace Backend.Tests
{
    using RenbeZo.Helium.DB.COM;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using Xunit;

    public class ListsTests
    {
        /// <summary>
        /// Key ranks a release-type cell by its index here, so Album sorts before Single instead of
        /// by spelling.
        /// </summary>
        private static readonly string[] ReleaseTypes = { "Album", "Single", "EP", "Compilation", "Live" };
        /// <summary>
        /// xUnit builds the class anew per test, so each test's inserts and library state stay
        /// within that test.
        /// </summary>
        private readonly TestDb file = TestDb.Sqlite();
        private readonly BradevexDBLibrary db;

        public ListsTests()
        {
            db = file.Sample();
        }

        /// <summary>
        /// The cells of one column of a page's table rows.
        /// </summary>
        private static List<string> Column(string html, int column)
        {
            // Only rows whose first child is a td match, so header rows of th cells are left out,
            // and a row may carry class="active". Because . does not match a newline, each row
            // must sit on one line, and asking for a column past a row's last cell throws.
            return Regex.Matches(html, "<tr(?: class=\"active\")?>(<td>.*?)</tr>").Cast<Match>()
                .Select(row => Regex.Matches(row.Groups[1].Value, "<td>(.*?)</td>")[column].Groups[1].Value).ToList();
        }

        /// <summary>
        /// Durations in minutes and two-digit seconds become seconds, so 4:05 is 245, and release
        /// types take their index. An empty cell gets double.MinValue, so it comes first in a
        /// rising order. Other numbers are parsed, and text gives NaN to mark it for string
        /// comparison.
        /// </summary>
        private static double Key(string cell)
        {
            double number;
            if (Regex.IsMatch(cell, @"^\d+:\d\d$"))
                return int.Parse(cell.Split(':')[0]) * 60 + int.Parse(cell.Split(':')[1]);
            if (Array.IndexOf(ReleaseTypes, cell) >= 0)
                return Array.IndexOf(ReleaseTypes, cell);
            return cell == string.Empty ? double.MinValue : double.TryParse(cell, out number) ? number : double.NaN;
        }

        private static void AssertOrdered(List<string> cells, int direction)
        {
            // At least two rows are needed, or the order check would prove nothing.
            Assert.True(cells.Count > 1);
            for (int i = 1; i < cells.Count; i++)
            {
                // If the later cell has no numeric key, the two neighbours are compared as text
                // ignoring case; otherwise they are compared by key. With direction 1 no pair may
                // fall, and with -1 no pair may rise.
                int order = double.IsNaN(Key(cells[i])) ? StringComparer.OrdinalIgnoreCase.Compare(cells[i - 1], cells[i]) : Key(cells[i - 1]).CompareTo(Key(cells[i]));
                Assert.True(order * direction <= 0, cells[i - 1] + " / " + cells[i]);
            }
        }

        /// <summary>
        /// Each sort call flips the direction: the first sorts up, the second down.
        /// </summary>
        private static void AssertSort(Action<int> sort, Func<string> page, int column)
        {
            // The page is fetched again after each call, so the check sees the re-sorted list. The
            // list is left sorted downward for whatever follows.
            sort(0);
            AssertOrdered(Column(page(), column), 1);
            sort(0);
            AssertOrdered(Column(page(), column), -1);
        }

        [Fact]
        public void AlbumLists_PageFilterAndSort()
        {
            // Pages hold 25 rows: 25 on page 1 and 7 on page 2 make 32 albums over two pages.
            string first = db.GetMIBAlbumDetailsPage(1, 1, -1);
            Assert.Equal(25, Column(first, 0).Count);
            Assert.Contains("<p>Page 1 of 2</p></body>", first);
            Assert.Equal(7, Column(db.GetMIBAlbumDetailsPage(2, 1, -1), 0).Count);
            // After page 2 is built, VisibleAlbumsList holds 7 comma-separated entries, matching
            // that page's rows.
            Assert.Equal(7, db.VisibleAlbumsList().Split(',').Length);
            Assert.Equal(25, Regex.Matches(db.GetMIBAlbumThumbnailsPage(1, 1, -1), "<div class=\"thumb\">").Count);
            // With 2 as the third argument every row shows EP, the entry at index 2 of
            // ReleaseTypes, while -1 lists all types.
            Assert.Equal(Enumerable.Repeat("EP", 7), Column(db.GetMIBAlbumDetailsPage(1, 1, 2), 5));
            // The filter letter stays in force until it is set to the empty string. That must
            // happen before the sorts below, or they would see only G albums.
            db.SetAlbumFilterChar("G");
            Assert.All(Column(db.GetMIBAlbumDetailsPage(1, 1, -1), 0), name => Assert.StartsWith("G", name));
            db.SetAlbumFilterChar("");
            Func<string> page = () => db.GetMIBAlbumDetailsPage(1, 1, -1);
            // The sorts run one after another on the same library, each starting from the state
            // the previous one left.
            AssertSort(db.AlbumListSortByName, page, 0);
            AssertSort(db.AlbumListSortByArtist, page, 1);
            AssertSort(db.AlbumListSortByYear, page, 2);
            AssertSort(db.AlbumListSortByCount, page, 3);
            AssertSort(db.AlbumListSortByLength, page, 4);
            AssertSort(db.AlbumListSortByReleaseType, page, 5);
            AssertSort(db.AlbumListSortByRating, page, 6);
        }

        [Fact]
        public void ArtistLists_PageFilterAndSort()
        {
            // An artist with no albums brings the total to 31: 25 rows on page 1 and 6 on page 2.
            file.Execute("INSERT INTO Artists (ArtistID, Name, Country) VALUES (31, 'Zero Albums', 'UK')");
            Assert.Equal(25, Column(db.GetMIBArtistDetailsPage(1, 1, 0), 0).Count);
            Assert.Equal(6, Column(db.GetMIBArtistDetailsPage(2, 1, 0), 0).Count);
            Assert.Equal(6, db.VisibleArtistsList().Split(',').Length);
            // The thumbnail page shows the album-less artist with its country, while the
            // album-artist page leaves it out.
            Assert.Contains("<div class=\"thumb\"><span>Zero Albums</span><span>UK</span></div>", db.GetMIBArtistThumbnailsPage(2, 1, 0));
            Assert.DoesNotContain("Zero Albums", db.GetMIBAlbumArtistDetailsPage(2, 1, 0));
            // With 1 as the third argument, only two artists are listed.
            Assert.Equal(new[] { "Aurora Lane", "Blue Harbor" }, Column(db.GetMIBArtistDetailsPage(1, 1, 1), 0));
            db.SetArtistFilterChar("B");
            Assert.Equal(new[] { "Blue Harbor", "Bright Canal" }, Column(db.GetMIBArtistDetailsPage(1, 1, 0), 0));
            db.SetArtistFilterChar("");
            Func<string> page = () => db.GetMIBArtistDetailsPage(1, 1, 0);
            AssertSort(db.ArtistListSortByName, page, 0);
            AssertSort(db.ArtistListSortByCountry, page, 1);
            AssertSort(db.ArtistListSortByFormed, page, 2);
            AssertSort(db.ArtistListSortByDisbanded, page, 3);
            AssertSort(db.ArtistListSortByCount, page, 4);
        }

        [Fact]
        public void PublisherLists_PageFilterAndSort()
        {
            // The sample has three publishers, all on page 1, and the thumbnail page also shows
            // each one's country.
            Assert.Equal(new[] { "Harbor Music", "Lumen", "North Records" }, Column(db.GetMIBPublisherDetailsPage(1, 1, 0), 0));
            Assert.Contains("<div class=\"thumb\"><span>Lumen</span><span>DE</span></div>", db.GetMIBPublisherThumbnailsPage(1, 1, 0));
            Assert.Equal(new[] { "Harbor Music", "North Records" }, Column(db.GetMIBPublisherDetailsPage(1, 1, 1), 0));
            db.SetPublisherFilterChar("L");
            Assert.Equal(new[] { "Lumen" }, Column(db.GetMIBPublisherDetailsPage(1, 1, 0), 0));
            db.SetPublisherFilterChar("");
            Func<string> page = () => db.GetMIBPublisherDetailsPage(1, 1, 0);
            AssertSort(db.PublisherListSortByName, page, 0);
            AssertSort(db.PublisherListSortByCountry, page, 1);
            AssertSort(db.PublisherListSortByCount, page, 2);
        }

        [Fact]
        public void FavouriteAndRecentLists()
        {
            Assert.Equal(new[] { "Aurora Lane", "Blue Harbor" }, Column(db.GetMIBFavArtistPage(1, 1), 0));
            Assert.Equal(new[] { "River Neons", "Signal Winters" }, Column(db.GetMIBFavAlbumPage(1, 1), 0));
            Assert.Equal(new[] { "Neon Golden", "Paper Harvest", "Summer Neon" }, Column(db.GetMIBFavTracksPage(1, 1), 0));
            // Passing 2 instead of 1 as the second argument gives a different list, which holds
            // one track.
            Assert.Equal(new[] { "Harvest Distant" }, Column(db.GetMIBFavTracksPage(1, 2), 0));
            // Each favourites list has its own filter letter, so setting all three narrows each
            // list separately.
            db.SetFavArtistFilterChar("B");
            db.SetFavAlbumFilterChar("R");
            db.SetFavTrackFilterChar("P");
            Assert.Equal(new[] { "Blue Harbor" }, Column(db.GetMIBFavArtistPage(1, 1), 0));
            Assert.Equal(new[] { "River Neons" }, Column(db.GetMIBFavAlbumPage(1, 1), 0));
            Assert.Equal(new[] { "Paper Harvest" }, Column(db.GetMIBFavTracksPage(1, 1), 0));
            db.SetFavArtistFilterChar("");
            db.SetFavAlbumFilterChar("");
            db.SetFavTrackFilterChar("");
            AssertSort(db.FavArtListSortByName, () => db.GetMIBFavArtistPage(1, 1), 0);
            AssertSort(db.FavArtListSortByDisbanded, () => db.GetMIBFavArtistPage(1, 1), 3);
            AssertSort(db.FavArtListSortByFormed, () => db.GetMIBFavArtistPage(1, 1), 2);
            AssertSort(db.FavArtListSortByCount, () => db.GetMIBFavArtistPage(1, 1), 4);
            AssertSort(db.FavAlbListSortByName, () => db.GetMIBFavAlbumPage(1, 1), 0);
            AssertSort(db.FavAlbListSortByArtist, () => db.GetMIBFavAlbumPage(1, 1), 1);
            AssertSort(db.FavAlbListSortByYear, () => db.GetMIBFavAlbumPage(1, 1), 2);
            AssertSort(db.FavAlbListSortByItems, () => db.GetMIBFavAlbumPage(1, 1), 3);
            AssertSort(db.FavAlbListSortByRelType, () => db.GetMIBFavAlbumPage(1, 1), 5);
            AssertSort(db.FavAlbListSortByRating, () => db.GetMIBFavAlbumPage(1, 1), 6);
            AssertSort(db.FavTrkListSortByName, () => db.GetMIBFavTracksPage(1, 1), 0);
            AssertSort(db.FavTrkListSortByArtist, () => db.GetMIBFavTracksPage(1, 1), 1);
            // The year sits in column 3 of the favourite tracks page, not in column 2 as on the
            // album pages.
            AssertSort(db.FavTrkListSortByYear, () => db.GetMIBFavTracksPage(1, 1), 3);
            AssertSort(db.FavTrkListSortByLength, () => db.GetMIBFavTracksPage(1, 1), 4);
            AssertSort(db.FavTrkListSortByRating, () => db.GetMIBFavTracksPage(1, 1), 5);
            AssertSort(db.FavTrkListSortByPlayed, () => db.GetMIBFavTracksPage(1, 1), 6);
            Assert.Equal("Golden Harvests", Column(db.GetMIBRecentAlbumPage(1, 1), 0)[0]);
        }

        [Fact]
        public void Roots_ShowLettersAndPageOne_AndCachedTwinsKeepACopyPerTab()
        {
            // An artist starting with Q adds Q to the artist root's letters. Because it has no
            // albums, it stays off the album-artist root.
            file.Execute("INSERT INTO Artists (ArtistID, Name) VALUES (31, 'Quasar')");
            // The letter line lists only initials that occur, so no album name starts before D.
            Assert.Contains("<p class=\"letters\"><span>D</span> <span>E</span> <span>G</span>", db.GetMIBAlbumRoot(1));
            Assert.Contains("Page 1 of 2", db.GetMIBAlbumRoot(1));
            Assert.Contains("<span>Q</span>", db.GetMIBArtistRoot(1));
            Assert.Contains("<td>Quasar</td>", db.GetMIBArtistRoot(1));
            Assert.DoesNotContain("Quasar</td>", db.GetMIBAlbumArtistRoot(1));
            // The first cached call for a tab stores that tab's copy of each root.
            string albums = db.GetCachedMIBAlbumRoot(1, "tab1");
            string artists = db.GetCachedMIBArtistRoot(1, "tab1");
            string albumArtists = db.GetCachedMIBAlbumArtistRoot(1, "tab1");
            file.Execute("INSERT INTO Albums (AlbumID, Name) VALUES (33, 'Aardvark')");
            file.Execute("INSERT INTO Artists (ArtistID, Name) VALUES (32, 'Aardvark')");
            // Even after new rows and a cache clear, tab1's stored copies come back unchanged.
            // Tab2 is asked for the first time, so it is built from the current data, including
            // Aardvark.
            db.ClearMIBCahe(0);
            Assert.Equal(albums, db.GetCachedMIBAlbumRoot(1, "tab1"));
            Assert.Equal(artists, db.GetCachedMIBArtistRoot(1, "tab1"));
            Assert.Equal(albumArtists, db.GetCachedMIBAlbumArtistRoot(1, "tab1"));
            Assert.Contains("Aardvark", db.GetCachedMIBAlbumRoot(1, "tab2"));
            // With tab1 active, building the album and artist roots replaces tab1's copies of
            // those two. The album-artist copy was not rebuilt and still equals the first one.
            db.SetActiveTab("tab1");
            db.GetMIBAlbumRoot(1);
            db.GetMIBArtistRoot(1);
            Assert.Contains("Aardvark", db.GetCachedMIBAlbumRoot(1, "tab1"));
            Assert.Contains("Aardvark", db.GetCachedMIBArtistRoot(1, "tab1"));
            Assert.Equal(albumArtists, db.GetCachedMIBAlbumArtistRoot(1, "tab1"));
        }

        [Fact]
        public void Search_FillsTheListsOfItsType_AndPagesAndSortsThem()
        {
            // Adds a publisher with glass in its name so that the publisher search finds one.
            file.Execute("INSERT INTO Publishers (PublisherID, Name) VALUES (4, 'Glass House')");
            // Type 0 searches every list and heads each section with its count.
            string all = db.GetMIBSearch(1, "glass", 0);
            Assert.Contains("<h2>Artists (1)</h2>", all);
            Assert.Contains("<h2>Albums (4)</h2>", all);
            Assert.Contains("<h2>Publishers (1)</h2>", all);
            Assert.Contains("<h2>Tracks (8)</h2>", all);
            // A typed search lists only rows of its own type: 1 gives one row for glass, 2 gives
            // the four albums and 3 gives the publisher.
            Assert.Equal(new[] { "Deep House" }, Column(db.GetMIBSearch(1, "house", 4), 0));
            Assert.Equal(new[] { "Glass Orchard" }, Column(db.GetMIBSearch(1, "glass", 1), 0));
            // The album list is empty after the type-1 search, and the artist list filled by type
            // 1 is empty after type 3. So each typed search leaves only its own list filled.
            Assert.Empty(Column(db.GetMIBSearchAlbumPaging(1, 1), 0));
            Assert.Equal(4, Column(db.GetMIBSearch(1, "glass", 2), 0).Count);
            Assert.Contains("Glass House", db.GetMIBSearch(1, "glass", 3));
            Assert.Equal(new[] { "Glass House" }, Column(db.GetMIBSearchPublisherPaging(1, 1), 0));
            Assert.Empty(Column(db.GetMIBSearchArtistPaging(1, 1), 0));
            Assert.DoesNotContain("Glass Orchard", db.GetMIBSearch(1, "glass", 5));

            // A search for e matches enough rows to need several pages in more than one list, and
            // the paging calls below read from what it found.
            db.GetMIBSearch(1, "e", 0);
            Assert.Equal(25, Column(db.GetMIBSearchTrackPaging(1, 1), 0).Count);
            Assert.Contains("Page 2 of ", db.GetMIBSearchTrackPaging(1, 2));
            Assert.Equal(25, Column(db.GetMIBSearchArtistPaging(1, 1), 0).Count);
            Assert.Contains("Page 2 of 2", db.GetMIBSearchAlbumPaging(1, 2));
            Assert.NotEmpty(Column(db.GetMIBSearchGenrePaging(1, 1), 0));
            // Sorting works on the search lists too, with the same toggle.
            AssertSort(db.SearchArtistListSortByCountry, () => db.GetMIBSearchArtistPaging(1, 1), 1);
            AssertSort(db.SearchAlbumListSortByRating, () => db.GetMIBSearchAlbumPaging(1, 1), 6);
            AssertSort(db.SearchTrackListSortByAlbum, () => db.GetMIBSearchTrackPaging(1, 1), 2);
        }

        [Fact]
        public void ClearMIBCahe_ReloadsTheClearedListsOnTheirNextPage()
        {
            // The search and the album page are built before the inserts, so the library already
            // holds their lists.
            db.GetMIBSearch(1, "glass", 0);
            int tracks = Column(db.GetMIBSearchTrackPaging(1, 1), 0).Count;
            Assert.Equal(7, Column(db.GetMIBAlbumDetailsPage(2, 1, -1), 0).Count);
            // New rows do not show until the list is cleared, so page 2 keeps 7 rows.
            file.Execute("INSERT INTO Albums (AlbumID, Name) VALUES (33, 'Zebra Glass')");
            file.Execute("INSERT INTO Tracks (TrackID, AlbumID, Title) VALUES (67, 33, 'Glass Zebra')");
            Assert.Equal(7, Column(db.GetMIBAlbumDetailsPage(2, 1, -1), 0).Count);
            // Clearing with 4 leaves the album list as it was, while 5 reloads it, so the new
            // album makes 8 rows. The search tracks are not reloaded by either call.
            db.ClearMIBCahe(4);
            Assert.Equal(7, Column(db.GetMIBAlbumDetailsPage(2, 1, -1), 0).Count);
            db.ClearMIBCahe(5);
            Assert.Equal(8, Column(db.GetMIBAlbumDetailsPage(2, 1, -1), 0).Count);
            Assert.Equal(tracks, Column(db.GetMIBSearchTrackPaging(1, 1), 0).Count);
            // Clearing with 12 reloads the search tracks, and Glass Zebra matches glass, adding
            // one row.
            db.ClearMIBCahe(12);
            Assert.Equal(tracks + 1, Column(db.GetMIBSearchTrackPaging(1, 1), 0).Count);
            file.Execute("DELETE FROM Albums WHERE AlbumID=33");
            // Clearing with 0 also reloads the album list, which is back to 7 rows once the album
            // is gone.
            db.ClearMIBCahe(0);
            Assert.Equal(7, Column(db.GetMIBAlbumDetailsPage(2, 1, -1), 0).Count);
        }
    }
}
