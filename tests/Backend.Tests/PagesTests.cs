/*
 * Renders each HTML page the library builds from the seeded sample data and searches it for fixed
 * runs of markup, so each check pins exact cell order, text and adjacency. xUnit creates a new
 * instance for every test, so each fact gets its own SQLite file through the db field. State that
 * one test sets, such as the active track, cannot reach another. The caching test builds its own
 * database because it changes rows with raw SQL through the TestDb handle. The translation test
 * points the library at a temporary skin folder and then back.
 */
namespace Backend.Tests
{
    using RenbeZo.Helium.DB.COM;
    using System.IO;
    using Xunit;

    public class PagesTests
    {
        private readonly BradevexDBLibrary db = TestDb.Sqlite().Sample();

        [Fact]
        public void LibraryPages()
        {
            Assert.Contains("<title>Start</title>", db.GetMIBStartPage(1));
            // The same three figures lead the statistics row below. Deleting one Albums row in the
            // caching test turns the middle figure from 32 to 31.
            Assert.Contains("<td>30</td><td>32</td><td>66</td>", db.GetMIBStartPage(1));
            // Heading, header row and first data row must be adjacent, so Aurora Lane, with 28
            // plays, has to come first.
            Assert.Contains("<h2>Most played artists</h2><table><tr><th>Name</th><th>Plays</th></tr><tr><td>Aurora Lane</td><td>28</td>", db.GetMIBStartPage(1));
            // 3:07 is the 187 seconds the web-service track data reports for Paper Harvest,
            // written as minutes and seconds.
            string album = db.GetMIBAlbumPage(1, 1);
            Assert.Contains("<title>River Neons</title>", album);
            Assert.Contains("<td>River Neons</td><td>Aurora Lane</td><td>1991</td><td>Harbor Music</td><td>Hard Rock</td><td>Single</td>", album);
            Assert.Contains("<tr><td>1</td><td>Paper Harvest</td><td>Aurora Lane</td><td>3:07</td><td>2</td><td>11</td></tr>", album);
            Assert.Contains("<tr><td>Summer Opens</td><td>2001</td><td>Single</td></tr>", db.GetMIBArtistPage("Aurora Lane", 1));
            Assert.Contains("<td>River Neons</td><td>Aurora Lane</td>", db.GetMIBYearPage(1991, 1));
            Assert.DoesNotContain("Glass Rivers", db.GetMIBYearPage(1991, 1));
            Assert.Contains("<td>Lumen</td>", db.GetMIBAlbumPage(32, 1));
            Assert.Contains("Glass Rivers", db.GetMIBPublisherPage("North Records", 1));
            Assert.Contains("Glass Rivers", db.GetMIBGenrePage("Synth Pop", 1));
            Assert.Contains("<tr><td>Electronic</td><td>House</td><td>Deep House</td></tr>", db.GetMIBGenreOverviewPage(1));
            Assert.Contains("<tr><td>Rock</td><td>Indie Rock</td></tr>", db.GetMIBGenreCategoryPage(1, 1));
            Assert.Contains("<td>Distant Velvets</td><td>Morning Alloy</td><td>Hard Rock</td>", db.GetMIBGenreStylePage(1, 1));
            Assert.DoesNotContain("Synth Pop", db.GetMIBGenreStylePage(1, 1));
            Assert.Contains("<td>Blue Harbor</td>", db.GetMIBCountryPage("DE", 1));
            // Aurora Lane is US in the artist summary, so the DE page must leave her out while it
            // lists Blue Harbor.
            Assert.DoesNotContain("Aurora Lane", db.GetMIBCountryPage("DE", 1));
            Assert.Contains("<tr><td>DE</td><td>8</td></tr>", db.GetMIBCountriesList(1));
            Assert.Contains("<td>30</td><td>32</td><td>66</td><td>4</td><td>3</td><td>3</td><td>273:00</td>", db.GetMIBStatisticsPage(1));
            // Changing the argument from 1 to 2 changes every figure, here to 1, 1 and 1.
            Assert.Contains("<td>1</td><td>1</td><td>1</td>", db.GetMIBStatisticsPage(2));
            Assert.Contains("<td>Paper Harvest</td><td>Aurora Lane</td><td>River Neons</td><td>1991</td><td>Hard Rock</td><td>3:07</td><td>2</td><td>11</td><td>First line of the song</td><td>D:/Music/1.mp3</td>", db.GetMIBTrackPage(1, 1));
            string favourites = db.GetMIBFavouriteRoot(1);
            Assert.Contains("<td>Blue Harbor</td>", favourites);
            Assert.Contains("<td>Glass Rivers</td>", favourites);
            Assert.DoesNotContain("Foxglove", favourites);
            // The count of 2 matches the two albums, 21 and 1, that the web service returns for
            // 1991.
            Assert.Contains("<tr><td>1991</td><td>2</td></tr>", db.GetMIBYearRoot(1));
        }

        [Fact]
        public void ArtistSections()
        {
            Assert.Contains("<td>Night Signals</td><td>2002</td><td>EP</td>", db.GetMIBAjaxDiscographyPage("Aurora Lane", 1));
            Assert.Contains("<td>Signal Winters</td><td>Cinder Falls</td>", db.GetMIBAjaxApperancesPage("Aurora Lane", 1));
            // Appearances hold other artists' albums only, so her own River Neons is left out.
            Assert.DoesNotContain("River Neons", db.GetMIBAjaxApperancesPage("Aurora Lane", 1));
            Assert.Contains("<td>Hollow Velvet</td><td>Aurora Lane</td><td>Night Signals</td>", db.GetMIBAjaxRemixesPage("Blue Harbor", 1));
            Assert.Contains("<tr><td>Blue Harbor</td><td>member of</td></tr>", db.GetMIBAjaxRelationsPage("Aurora Lane", 1));
            Assert.Contains("<tr><td>Live at the Harbor</td><td>http://videos.example/1</td></tr>", db.GetMIBAjaxVideos(1, 1));
            Assert.DoesNotContain("<html>", db.GetMIBAjaxVideos(1, 1));
        }

        [Fact]
        public void PlaylistPages()
        {
            // Only top-level entries show here. Chill sits inside folder 1, so it appears in
            // GetMIBPlaylistFolder instead.
            string root = db.GetMIBPlaylistRoot(1);
            Assert.Contains("<td>Mixes</td>", root);
            Assert.Contains("<td>Road trip</td>", root);
            Assert.DoesNotContain("Chill", root);
            Assert.Contains("<td>Chill</td>", db.GetMIBPlaylistFolder(1, 1));
            Assert.Contains("<td>Old mixes</td>", db.GetMIBPlaylistFolder(1, 1));
            string contents = db.GetMIBPlaylistContents(1, 1);
            // Checks playlist order rather than ID order. Echo Night is track 5 and Paper Harvest
            // is track 1, matching the 5,3,1 that the web service returns.
            Assert.True(contents.IndexOf("Echo Night") < contents.IndexOf("Summer Neon") && contents.IndexOf("Summer Neon") < contents.IndexOf("Paper Harvest"));
            // Playlist 3 runs in ID order from track 1 and leaves out subtrack 65, Part One.
            string smart = db.GetMIBPlaylistContents(1, 3);
            Assert.Contains("<tr><td>Paper Harvest</td><td>Aurora Lane</td><td>River Neons</td><td>1991</td><td>3:07</td><td>2</td><td>11</td></tr><tr><td>Neon Golden</td>", smart);
            Assert.DoesNotContain("Part One", smart);
        }

        [Fact]
        public void NowPlaying_MarksTheActiveTrack_AndLinksLastFmForAnyNonZeroFlag()
        {
            db.SetActiveTrackId(2);
            Assert.Contains("<tr class=\"active\"><td>2</td><td>Neon Golden</td>", db.GetMIBAlbumPage(1, 1));
            // The flag is tried at 0, -1 and 1, and only 0 drops the link. The artist name is
            // percent-encoded, with its space written as %20.
            Assert.DoesNotContain("last.fm", db.GetNowPlayingPage(1, 1, 0));
            Assert.Contains("<a href=\"https://www.last.fm/music/Aurora%20Lane\">", db.GetNowPlayingPage(1, 1, -1));
            Assert.Contains("<a href=\"https://www.last.fm/music/Aurora%20Lane\">", db.GetNowPlayingPage(1, 1, 1));
            // Although track 2 is active, this page is titled Paper Harvest, so it renders from
            // its arguments and not from the active track.
            Assert.Contains("<title>Paper Harvest</title>", db.GetNowPlayingPage(1, 1, 0));
            Assert.Contains("No file is playing.", db.GetNowPlayingNoFileDocument());
            Assert.Contains("This file is not in the database.", db.GetNowPlayingNotInDBDocument());
        }

        [Fact]
        public void Summaries()
        {
            Assert.Contains("<td>River Neons</td><td>Aurora Lane</td><td>1991</td><td>4</td><td>10:31</td><td>21</td>", db.GetSummaryForAlbum(1, 1));
            Assert.Contains("<td>Aurora Lane</td><td>US</td><td>3</td><td>9</td><td>28</td>", db.GetSummaryForArtist(1, 1));
            // With 2 as the second argument the last cells read 1 and 0, where the track page
            // shows 2 and 11 for argument 1.
            Assert.Contains("<td>Paper Harvest</td><td>Aurora Lane</td><td>River Neons</td><td>3:07</td><td>1</td><td>0</td>", db.GetSummaryForTrack(1, 2));
            Assert.Contains("<td>Music Talk</td><td>http://podcasts.example/talk</td><td>Weekly talk about new albums</td>", db.GetSummaryForPodcast(1, 1));
            // The list is split on commas, the space before 2 is tolerated and x is skipped, which
            // leaves tracks 1 and 2. 3:07 plus 3:44 is 411 seconds, shown as 6:51.
            Assert.Contains("<td>2</td><td>6:51</td>", db.GetSummaryForMultipleFiles("1, 2,x"));
            Assert.Contains("No album is selected.", db.GetSummaryForAlbumEmpty());
            Assert.Contains("No artist is selected.", db.GetSummaryForArtistEmpty());
            Assert.Contains("No track is selected.", db.GetSummaryForTrackEmpty());
            Assert.Contains("This track is not in the database.", db.GetSummaryForTrackNotInDB());
        }

        [Fact]
        public void Gadgets()
        {
            // Only the second argument changes between these calls, and with 2 Summer Neon drops
            // out.
            Assert.Contains("<td>Summer Neon</td>", db.GetGadgetFavourites(0, 1));
            Assert.DoesNotContain("Summer Neon", db.GetGadgetFavourites(0, 2));
            Assert.Contains("<pre>First line of the song</pre>", db.GetGadgetLyrics(1, 1));
            string suggested = db.GetGadgetSuggested(1, 1);
            Assert.Contains("<td>Echo Night</td><td>Aurora Lane</td>", suggested);
            Assert.DoesNotContain("Paper Harvest", suggested);
            // Splitting on the row tag gives one more piece than there are tags, so Length - 1
            // counts eleven rows. The web service gives ten suggestions for the same track.
            Assert.Equal(11, suggested.Split(new[] { "<tr>" }, System.StringSplitOptions.None).Length - 1);
            Assert.Contains("<td>2</td><td>Neon Golden</td><td>3:44</td>", db.GetGadgetAlbum(1, 1));
            Assert.Contains("<td>Summer Opens</td>", db.GetGadgetArtist(1, 1));
        }

        [Fact]
        public void DiscoverPages()
        {
            Assert.Contains("<tr><td>Cinder Falls</td><td>influenced by</td></tr>", db.GetDiscoverArtistsPage("Aurora Lane", 1));
            // Artist names are found at any depth, since Blue Harbor sits under an extra x
            // element. Yes or No tells whether the library holds that artist.
            Assert.Contains("<tr><td>Blue Harbor</td><td>Yes</td></tr><tr><td>Nobody</td><td>No</td></tr>",
                db.GetDiscoverArtistsPageSimilar("Aurora Lane", 1, "<r><x><artist><name>Blue Harbor</name></artist></x><artist><name>Nobody</name></artist></r>"));
            string main = db.GetDiscoverArtistsPageMain("Aurora Lane", 1);
            Assert.Contains("<td>Night Signals</td><td>2002</td>", main);
            Assert.Contains("<tr><td>Paper Harvest</td><td>River Neons</td><td>11</td></tr><tr><td>Neon Golden</td>", main);
            Assert.StartsWith("<div id=\"d1\"><table>", db.GetDiscoverArtistsTrackList("Aurora Lane", 1, "d1"));
            // Equal pins the whole string: the relations in this order, with no declaration and no
            // whitespace.
            Assert.Equal("<Artists><Artist><Name>Blue Harbor</Name><Relation>member of</Relation></Artist><Artist><Name>Cinder Falls</Name><Relation>influenced by</Relation></Artist></Artists>",
                db.GetDiscoverArtistsAsXML("Aurora Lane", 1));
            Assert.Contains("Suggested tracks", db.GetDiscoverTracksPage(1, 1));
            // A suggestion matches only when title and artist both agree, so the same title by
            // Foxglove gets No.
            Assert.Contains("<tr><td>Neon Golden</td><td>Aurora Lane</td><td>Yes</td></tr><tr><td>Neon Golden</td><td>Foxglove</td><td>No</td></tr>",
                db.GetDiscoverTracksPageAjax(1, 1, "<lfm><track><name>Neon Golden</name><artist><name>Aurora Lane</name></artist></track><track><name>Neon Golden</name><artist><name>Foxglove</name></artist></track></lfm>"));
            string tracksMain = db.GetDiscoverTracksPageMain(1, 1);
            Assert.Contains("<td>Neon Golden</td>", tracksMain);
            Assert.Contains("<td>Night Signals</td>", tracksMain);
            Assert.Contains("<title>Glass Rivers</title>", db.GetMIBOnlineAlbum("mbid-album-2"));
            // An unknown mbid value gives a message page rather than an exception.
            Assert.Contains("This album is not in the library.", db.GetMIBOnlineAlbum("unknown"));
            Assert.Contains("<title>Blue Harbor</title>", db.GetMIBOnlineArtist("mbid-artist-2"));
            Assert.Contains("This artist is not in the library.", db.GetMIBOnlineArtist("unknown"));
        }

        [Fact]
        public void CachedPages_KeepACopyPerTab_UntilTheUncachedTwinReplacesIt()
        {
            // Needs the TestDb handle, not just a library, so it can change rows behind the
            // library's back.
            TestDb file = TestDb.Sqlite();
            BradevexDBLibrary library = file.Sample();
            string start = library.GetCachedStartPage(1, "tab1");
            string artist = library.GetCachedArtistPage("Aurora Lane", 1, "tab1");
            string years = library.GetCachedYearRootPage(1);
            string genres = library.GetCachedGenreRootPage(1);
            // Each change targets one cached page: artist 1's country, album 1's year, genre 4's
            // name, and the start page's middle figure through the deleted album.
            file.Execute("UPDATE Artists SET Country='NZ' WHERE ArtistID=1");
            file.Execute("UPDATE Albums SET Year=1800 WHERE AlbumID=1");
            file.Execute("UPDATE Genres SET Name='Acid House' WHERE GenreID=4");
            file.Execute("DELETE FROM Albums WHERE AlbumID=2");
            Assert.Equal(start, library.GetCachedStartPage(1, "tab1"));
            Assert.Equal(artist, library.GetCachedArtistPage("Aurora Lane", 1, "tab1"));
            // Year and genre roots take no tab, so one copy serves every tab.
            Assert.Equal(years, library.GetCachedYearRootPage(1));
            Assert.Equal(genres, library.GetCachedGenreRootPage(1));
            // A new tab has no copy yet, so it renders fresh and shows 31 and NZ.
            Assert.Contains("<td>30</td><td>31</td>", library.GetCachedStartPage(1, "tab2"));
            Assert.Contains("<td>NZ</td>", library.GetCachedArtistPage("Aurora Lane", 1, "tab2"));

            // The uncached twins replace the copies of the active tab, so SetActiveTab must come
            // first. GetMIBYearRoot and GetMIBGenreOverviewPage refresh the two roots that have no
            // tab.
            library.SetActiveTab("tab1");
            library.GetMIBStartPage(1);
            library.GetMIBArtistPage("Aurora Lane", 1);
            library.GetMIBYearRoot(1);
            library.GetMIBGenreOverviewPage(1);
            Assert.Contains("<td>30</td><td>31</td>", library.GetCachedStartPage(1, "tab1"));
            Assert.Contains("<td>NZ</td>", library.GetCachedArtistPage("Aurora Lane", 1, "tab1"));
            Assert.Contains("<td>1800</td>", library.GetCachedYearRootPage(1));
            Assert.Contains("Acid House", library.GetCachedGenreRootPage(1));
        }

        [Fact]
        public void Translations_AreLoadedFromTheSkinFolders_AndUsedOnPages()
        {
            // The path ends in a separator so that folder names can be appended by plain
            // concatenation. The GUID keeps runs apart.
            string skins = Path.Combine(Path.GetTempPath(), "skins-" + System.Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            foreach (string folder in new[] { "MiB Skins", "Now Playing", "Summary" })
            {
                Directory.CreateDirectory(skins + folder + "/Default");
                File.Copy(TestDb.Templates + folder + "/Default/template.html", skins + folder + "/Default/template.html");
            }
            // One English=translated pair per line. Name has no entry, so it stays English in the
            // heading row below.
            File.WriteAllText(skins + "MiB Skins/Default/translation.txt", "Most played artists=Meistgespielte Interpreten\nPlays=Wiedergaben\n");
            File.WriteAllText(skins + "Summary/Default/translation.txt", "No track is selected.=Kein Titel gewaehlt.\n");
            // An empty return means the folder loaded. From then on, page text and Summary
            // messages are swapped for their translations.
            Assert.Equal(string.Empty, db.InitGeneralHelper(skins));
            Assert.Contains("<h2>Meistgespielte Interpreten</h2><table><tr><th>Name</th><th>Wiedergaben</th>", db.GetMIBStartPage(1));
            Assert.Contains("Kein Titel gewaehlt.", db.GetSummaryForTrackEmpty());
            // Points the library back at the build-output templates.
            db.InitGeneralHelper(TestDb.Templates);
        }
    }
}
