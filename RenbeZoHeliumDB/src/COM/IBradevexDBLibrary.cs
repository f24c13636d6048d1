/*
 * Declares the COM-visible dual interface that native and script clients use to drive the library,
 * with each member pinned to a DispId numbered from 1 to 227 in order. The calls come in a few
 * shapes. Database setup calls take a full set of file and server connection arguments.
 * Argument-free checks and actions can only work from state set by earlier calls. Page and chart
 * calls take ids or names plus a user id and return text, and web-service calls end with a bool
 * that picks JSON or XML. Many void members only store state, such as sort order, filter
 * characters, active tab, active track or the notification object, and later string calls read it,
 * so a client should keep one instance and set that state before fetching. Importers are reached
 * through ReadImporters, then ImportersCount and GetImporter or one of the import calls.
 */
using System;

namespace RenbeZo.Helium.DB.COM
{
    /// <summary>
    /// No InterfaceType is given, so COM interop exposes this as a dual interface and both vtable
    /// and IDispatch callers depend on it. Methods may only be added at the end with new DispIds;
    /// reordering, removing or changing a signature breaks early-bound clients built against the
    /// earlier layout.
    /// </summary>
    [System.Runtime.InteropServices.Guid("9A4AC26B-8AF6-49cc-9EC1-AC57F9142ECF")]
    [System.Runtime.InteropServices.ComVisible(true)]
    public interface IBradevexDBLibrary
    {
        /// <summary>
        /// Both the file-based and server-based connection details travel in one parameter list, so
        /// callers pass every argument and the database type decides which of them are used.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1)]
        bool CreateNewDatabase(DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port);
        /// <summary>
        /// Read after a call that reports failure to get the reason text.
        /// </summary>
        [System.Runtime.InteropServices.DispId(2)]
        string ErrorMessage { get; }
        /// <summary>
        /// Returns a string rather than a bool, unlike CreateNewDatabase, so callers must check the
        /// returned text and not a success flag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(3)]
        string ConnectDatabase(DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port);
        /// <summary>
        /// Takes no arguments, so the server it lists from has to come from state set earlier. The
        /// result arrives as one string rather than an array, so COM callers receive a single BSTR
        /// and must split it themselves.
        /// </summary>
        [System.Runtime.InteropServices.DispId(4)]
        string ServerDatabaseList();
        /// <summary>
        /// Takes no connection arguments, so it acts on whatever database an earlier connect call
        /// selected; call NeedsUpgrade first to see whether it is needed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(5)]
        void UpgradeDatabase();
        /// <summary>
        /// Takes no arguments and acts on the database chosen by an earlier connect call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(6)]
        void DeleteDatabase();
        /// <summary>
        /// Has no connection parameters, unlike ConnectDatabase, so it can only test details stored
        /// by an earlier call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(7)]
        bool TestConnect();
        /// <summary>
        /// Across COM a bool return marshals as VARIANT_BOOL, so script callers see success as -1,
        /// not 1. Test for nonzero rather than comparing with 1.
        /// </summary>
        [System.Runtime.InteropServices.DispId(8)]
        bool VerifyDatabase();
        /// <summary>
        /// Reports only a yes or no. Any reason text has to come from another member, since this
        /// signature carries none.
        /// </summary>
        [System.Runtime.InteropServices.DispId(9)]
        bool NeedsUpgrade();
        /// <summary>
        /// The version comes back as text, so any ordering or comparison of versions is left to the
        /// caller.
        /// </summary>
        [System.Runtime.InteropServices.DispId(10)]
        string CurrentDBVersion();
        /// <summary>
        /// The object passed here receives NotifyClient calls with progress codes and text during
        /// long operations such as imports.
        /// </summary>
        [System.Runtime.InteropServices.DispId(11)]
        void SetNotificationObject(IBradevexDBNotificationObject notificationObbject);
        /// <summary>
        /// Counts the importers found by ReadImporters, so call that first; indexes for GetImporter
        /// and ImportUsingImporter run from zero to this count minus one.
        /// </summary>
        [System.Runtime.InteropServices.DispId(12)]
        int ImportersCount();
        /// <summary>
        /// Returns a COM interface pointer, so each successful call hands the client a reference
        /// that it is responsible for releasing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(13)]
        IBradevexDBImporter GetImporter(int index);
        /// <summary>
        /// Loads importers from the given path and fills the list that ImportersCount and
        /// GetImporter read.
        /// </summary>
        [System.Runtime.InteropServices.DispId(14)]
        void ReadImporters(string importerPath);
        /// <summary>
        /// The index refers to the list built by the last ReadImporters call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(15)]
        bool ImportUsingImporter(int index);
        /// <summary>
        /// Picks the importer by its filename instead of its position, so the choice survives a
        /// change in list order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(16)]
        bool ImportUsingImporterByFilename(string filename);
        /// <summary>
        /// Takes no arguments, like TestConnect, although MySQLCaseOK and the setup methods take
        /// the full connection set, so what it tests must already be stored.
        /// </summary>
        [System.Runtime.InteropServices.DispId(17)]
        bool TestConnectMSSQL();
        /// <summary>
        /// Same shape as TestConnectMSSQL: no arguments and a VARIANT_BOOL result for COM callers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(18)]
        bool TestConnectMYSQL();
        /// <summary>
        /// Void and argument-free, so its only visible effect can reach the client through the
        /// object given to SetNotificationObject; set that first or nothing can be observed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(19)]
        void TestNotify();
        /// <summary>
        /// Takes no user or connection argument, so the conversion needs nothing but the input
        /// string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(20)]
        string XMLToJSON(string xml);
        /// <summary>
        /// Returns an int rather than a bool, so callers compare against the codes the
        /// implementation defines.
        /// </summary>
        [System.Runtime.InteropServices.DispId(21)]
        int MySQLCaseOK(DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port);
        /// <summary>
        /// Takes a user id ahead of the same seven connection arguments that CreateNewDatabase
        /// takes. Its void return means failures can only reach COM callers as a failed HRESULT
        /// from an exception.
        /// </summary>
        [System.Runtime.InteropServices.DispId(22)]
        void createDefaultSMPs(int aUserID, DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port);
        /// <summary>
        /// Takes only a database name and none of the server or credential arguments the other
        /// setup methods carry.
        /// </summary>
        [System.Runtime.InteropServices.DispId(23)]
        void shrinkSQLCompactDatabase(string databaseName);
        /// <summary>
        /// DatabaseType is an enum, so across COM it travels as its underlying integer, and script
        /// callers must pass the numeric value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(24)]
        int GetDatabaseUserCount(DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port);
        /// <summary>
        /// The new password follows the existing password at the end of the list. Both are strings,
        /// so positional callers can swap them without any type error.
        /// </summary>
        [System.Runtime.InteropServices.DispId(25)]
        void UpdateDefaultUserPassword(DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port, string newPassword);
        /// <summary>
        /// The year travels as a plain int, so any year range check is left to the implementation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(26)]
        string GetMIBYearPage(int year, int userID);
        /// <summary>
        /// Genre is matched by name text rather than by id, unlike the category and style pages
        /// below.
        /// </summary>
        [System.Runtime.InteropServices.DispId(27)]
        string GetMIBGenrePage(string genre, int userID);
        /// <summary>
        /// Publisher is passed as text, like the genre page, so the caller supplies the stored
        /// name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(28)]
        string GetMIBPublisherPage(string publisher, int userID);
        /// <summary>
        /// The album is identified by numeric id, and the user id comes last, as in the other page
        /// methods here.
        /// </summary>
        [System.Runtime.InteropServices.DispId(29)]
        string GetMIBAlbumPage(int albumID, int userID);
        /// <summary>
        /// Only a user id is needed, so the start page content is chosen per user and by any state
        /// set earlier.
        /// </summary>
        [System.Runtime.InteropServices.DispId(30)]
        string GetMIBStartPage(int userID);
        [System.Runtime.InteropServices.DispId(31)]
        string GetMIBGenreOverviewPage(int userID);
        /// <summary>
        /// Takes only the user id, like the overview page above.
        /// </summary>
        [System.Runtime.InteropServices.DispId(32)]
        string GetMIBStatisticsPage(int userID);
        /// <summary>
        /// Takes a numeric category id, while GetMIBGenrePage takes a genre name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(33)]
        string GetMIBGenreCategoryPage(int categoryID, int userID);
        [System.Runtime.InteropServices.DispId(34)]
        string GetMIBGenreStylePage(int styleID, int userID);
        /// <summary>
        /// The pageID selects which page of the favourite list to return. It is combined with any
        /// favourite filter char or sort set before the call.
        /// </summary>
        [System.Runtime.InteropServices.DispId(35)]
        string GetMIBFavArtistPage(int pageID, int userID);
        /// <summary>
        /// Paged like the favourite artist page, so the fav album filter and sort setters apply to
        /// it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(36)]
        string GetMIBFavAlbumPage(int pageID, int userID);
        /// <summary>
        /// These Ajax page methods take an artist name, not an ID, so names must match the stored
        /// text.
        /// </summary>
        [System.Runtime.InteropServices.DispId(37)]
        string GetMIBAjaxDiscographyPage(string artist, int userID);
        /// <summary>
        /// IDispatch callers bind by name, so the spelling shown here is the name they must use.
        /// Renaming it changes the dispatch name and breaks late-bound scripts.
        /// </summary>
        [System.Runtime.InteropServices.DispId(38)]
        string GetMIBAjaxApperancesPage(string artist, int userID);
        [System.Runtime.InteropServices.DispId(39)]
        string GetMIBAjaxRemixesPage(string artist, int userID);
        [System.Runtime.InteropServices.DispId(40)]
        string GetMIBAjaxRelationsPage(string artist, int userID);
        /// <summary>
        /// Country is passed as text, so it must match the stored country value.
        /// </summary>
        [System.Runtime.InteropServices.DispId(41)]
        string GetMIBCountryPage(string country, int userID);
        [System.Runtime.InteropServices.DispId(42)]
        string GetMIBArtistPage(string artist, int userID);
        [System.Runtime.InteropServices.DispId(43)]
        string GetMIBFavTracksPage(int pageID, int userID);
        /// <summary>
        /// The period lives in the method name rather than an argument, so the three-month,
        /// six-month, yearly and overall variants for artists, albums and tracks make twelve
        /// separate DispIds from 44 to 55.
        /// </summary>
        [System.Runtime.InteropServices.DispId(44)]
        string GetMIBRolling3MonthChartsByArtist(int userID);
        [System.Runtime.InteropServices.DispId(45)]
        string GetMIBRolling6MonthChartsByArtist(int userID);
        [System.Runtime.InteropServices.DispId(46)]
        string GetMIBRollingYearlyChartsByArtist(int userID);
        [System.Runtime.InteropServices.DispId(47)]
        string GetMIBRollingOverallChartsByArtist(int userID);
        [System.Runtime.InteropServices.DispId(48)]
        string GetMIBRolling3MonthChartsByAlbum(int userID);
        [System.Runtime.InteropServices.DispId(49)]
        string GetMIBRolling6MonthChartsByAlbum(int userID);
        [System.Runtime.InteropServices.DispId(50)]
        string GetMIBRollingYearlyChartsByAlbum(int userID);
        [System.Runtime.InteropServices.DispId(51)]
        string GetMIBRollingOverallChartsByAlbum(int userID);
        [System.Runtime.InteropServices.DispId(52)]
        string GetMIBRolling3MonthChartsByTrack(int userID);
        [System.Runtime.InteropServices.DispId(53)]
        string GetMIBRolling6MonthChartsByTrack(int userID);
        [System.Runtime.InteropServices.DispId(54)]
        string GetMIBRollingYearlyChartsByTrack(int userID);
        [System.Runtime.InteropServices.DispId(55)]
        string GetMIBRollingOverallChartsByTrack(int userID);
        /// <summary>
        /// Paged by pageID like the favourite pages.
        /// </summary>
        [System.Runtime.InteropServices.DispId(56)]
        string GetMIBRecentAlbumPage(int pageID, int userID);
        [System.Runtime.InteropServices.DispId(57)]
        string GetMIBTopArtists(int userID);
        [System.Runtime.InteropServices.DispId(58)]
        string GetMIBMostPlayedArtists(int userID);
        [System.Runtime.InteropServices.DispId(59)]
        string GetMIBTopGenres(int userID);
        [System.Runtime.InteropServices.DispId(60)]
        string GetMIBMostPlayedGenres(int userID);
        [System.Runtime.InteropServices.DispId(61)]
        string GetMIBTopYears(int userID);
        [System.Runtime.InteropServices.DispId(62)]
        string GetMIBTopPublishers(int userID);
        [System.Runtime.InteropServices.DispId(63)]
        string GetMIBTopCountries(int userID);
        /// <summary>
        /// The three ints are pageID, userID and a release type filter. They share one type, so a
        /// swapped argument compiles and runs without complaint.
        /// </summary>
        [System.Runtime.InteropServices.DispId(64)]
        string GetMIBAlbumDetailsPage(int pageID, int userID, int releaseTypeFilter);
        /// <summary>
        /// Same signature as the details page, so one caller can switch between the two views with
        /// the same arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispId(65)]
        string GetMIBAlbumThumbnailsPage(int pageID, int userID, int releaseTypeFilter);
        /// <summary>
        /// artistFilter follows pageID and userID, in the same order as the album pages.
        /// </summary>
        [System.Runtime.InteropServices.DispId(66)]
        string GetMIBArtistDetailsPage(int pageID, int userID, int artistFilter);
        [System.Runtime.InteropServices.DispId(67)]
        string GetMIBArtistThumbnailsPage(int pageID, int userID, int artistFilter);
        [System.Runtime.InteropServices.DispId(68)]
        string GetMIBPublisherDetailsPage(int pageID, int userID, int publisherFilter);
        [System.Runtime.InteropServices.DispId(69)]
        string GetMIBPublisherThumbnailsPage(int pageID, int userID, int publisherFilter);
        /// <summary>
        /// Takes only the user id, unlike the paged favourite track page.
        /// </summary>
        [System.Runtime.InteropServices.DispId(70)]
        string GetMIBMostPlayedTracksPage(int userID);
        [System.Runtime.InteropServices.DispId(71)]
        string GetMIBLastPlayedTracksPage(int userID);
        /// <summary>
        /// The date is passed as an int, and its encoding must match what the implementation
        /// expects for the day, week, month or year chart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(72)]
        string GetMIBAlbumChartsByDate(int userID, int date);
        /// <summary>
        /// Unlike the page methods above, chart and search methods put userID first. With two int
        /// arguments a swapped call compiles and runs silently.
        /// </summary>
        [System.Runtime.InteropServices.DispId(73)]
        string GetMIBAlbumChartsByWeek(int userID, int date);
        [System.Runtime.InteropServices.DispId(74)]
        string GetMIBAlbumChartsByMonth(int userID, int date);
        [System.Runtime.InteropServices.DispId(75)]
        string GetMIBAlbumChartsByYear(int userID, int date);
        [System.Runtime.InteropServices.DispId(76)]
        string GetMIBArtistChartsByDate(int userID, int date);
        [System.Runtime.InteropServices.DispId(77)]
        string GetMIBArtistChartsByWeek(int userID, int date);
        [System.Runtime.InteropServices.DispId(78)]
        string GetMIBArtistChartsByMonth(int userID, int date);
        [System.Runtime.InteropServices.DispId(79)]
        string GetMIBArtistChartsByYear(int userID, int date);
        [System.Runtime.InteropServices.DispId(80)]
        string GetMIBTrackChartsByDate(int userID, int date);
        [System.Runtime.InteropServices.DispId(81)]
        string GetMIBTrackChartsByWeek(int userID, int date);
        [System.Runtime.InteropServices.DispId(82)]
        string GetMIBTrackChartsByMonth(int userID, int date);
        [System.Runtime.InteropServices.DispId(83)]
        string GetMIBTrackChartsByYear(int userID, int date);
        /// <summary>
        /// Fills the search result lists that the paging and search sort methods below read, so it
        /// must run before them.
        /// </summary>
        [System.Runtime.InteropServices.DispId(84)]
        string GetMIBSearch(int userID, string searchArg, int searchType);
        /// <summary>
        /// pageID comes second here, the reverse of the favourite page methods, which take pageID
        /// before userID.
        /// </summary>
        [System.Runtime.InteropServices.DispId(85)]
        string GetMIBSearchArtistPaging(int userID, int pageID);
        [System.Runtime.InteropServices.DispId(86)]
        string GetMIBSearchAlbumPaging(int userID, int pageID);
        [System.Runtime.InteropServices.DispId(87)]
        string GetMIBSearchPublisherPaging(int userID, int pageID);
        [System.Runtime.InteropServices.DispId(88)]
        string GetMIBSearchGenrePaging(int userID, int pageID);
        /// <summary>
        /// Pages the track results from the last GetMIBSearch, in the same argument order as the
        /// other search paging calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(89)]
        string GetMIBSearchTrackPaging(int userID, int pageID);
        /// <summary>
        /// useLastFM is an int flag, not a bool, to suit script callers.
        /// </summary>
        [System.Runtime.InteropServices.DispId(90)]
        string GetNowPlayingPage(int userID, int detailID, int useLastFM);
        /// <summary>
        /// detailID names a track entry, and userID comes first, as in the chart methods.
        /// </summary>
        [System.Runtime.InteropServices.DispId(91)]
        string GetMIBTrackPage(int userID, int detailID);
        /// <summary>
        /// The cache type picks which cached pages are dropped; call it after data changes so the
        /// page methods do not serve stale HTML.
        /// </summary>
        [System.Runtime.InteropServices.DispId(92)]
        void ClearMIBCahe(int cacheType);
        /// <summary>
        /// Takes no arguments, so the document it returns cannot depend on any track.
        /// </summary>
        [System.Runtime.InteropServices.DispId(93)]
        string GetNowPlayingNoFileDocument();
        [System.Runtime.InteropServices.DispId(94)]
        string GetNowPlayingNotInDBDocument();
        /// <summary>
        /// Takes the album id first and the user id second; the Empty variants below take nothing.
        /// </summary>
        [System.Runtime.InteropServices.DispId(95)]
        string GetSummaryForAlbum(int albumID, int userID);
        [System.Runtime.InteropServices.DispId(96)]
        string GetSummaryForArtist(int artistID, int userID);
        /// <summary>
        /// Has no arguments, giving the caller a result to show when no album is selected.
        /// </summary>
        [System.Runtime.InteropServices.DispId(97)]
        string GetSummaryForAlbumEmpty();
        [System.Runtime.InteropServices.DispId(98)]
        string GetSummaryForArtistEmpty();
        [System.Runtime.InteropServices.DispId(99)]
        string GetSummaryForTrack(int detailID, int userID);
        [System.Runtime.InteropServices.DispId(100)]
        string GetSummaryForTrackEmpty();
        [System.Runtime.InteropServices.DispId(101)]
        string GetSummaryForTrackNotInDB();
        [System.Runtime.InteropServices.DispId(102)]
        string GetSummaryForPodcast(int podcastID, int userID);
        /// <summary>
        /// All file details travel in one string, so the caller and implementation must agree on
        /// its layout.
        /// </summary>
        [System.Runtime.InteropServices.DispId(103)]
        string GetSummaryForMultipleFiles(string data);
        /// <summary>
        /// The gadget methods take an id then a user id. Most take a detailID, but GetGadgetAlbum
        /// takes an albumID.
        /// </summary>
        [System.Runtime.InteropServices.DispId(104)]
        string GetGadgetFavourites(int detailID, int userID);
        [System.Runtime.InteropServices.DispId(105)]
        string GetGadgetLyrics(int detailID, int userID);
        [System.Runtime.InteropServices.DispId(106)]
        string GetGadgetSuggested(int detailID, int userID);
        [System.Runtime.InteropServices.DispId(107)]
        string GetGadgetAlbum(int albumID, int userID);
        [System.Runtime.InteropServices.DispId(108)]
        string GetGadgetArtist(int detailID, int userID);
        /// <summary>
        /// Takes a template path and returns text rather than a success flag, so callers inspect
        /// the returned string.
        /// </summary>
        [System.Runtime.InteropServices.DispId(109)]
        string InitGeneralHelper(string templatePath);
        [System.Runtime.InteropServices.DispId(110)]
        string GetMIBCountriesList(int userID);
        /// <summary>
        /// Takes only a user id, while the dated chart methods above also take an encoded date.
        /// </summary>
        [System.Runtime.InteropServices.DispId(111)]
        string GetCharts(int userID);
        /// <summary>
        /// Sort methods take an int flag for ascending and return nothing; they change state that
        /// the next page or list call reads, so call them before fetching the page.
        /// Sort state is held per list, so sorting artists does not change the album or search
        /// order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(112)]
        void ArtistListSortByName(int ascending);
        [System.Runtime.InteropServices.DispId(113)]
        void ArtistListSortByCountry(int ascending);
        [System.Runtime.InteropServices.DispId(114)]
        void ArtistListSortByCount(int ascending);
        [System.Runtime.InteropServices.DispId(115)]
        void AlbumListSortByName(int ascending);
        [System.Runtime.InteropServices.DispId(116)]
        void AlbumListSortByArtist(int ascending);
        [System.Runtime.InteropServices.DispId(117)]
        void AlbumListSortByCount(int ascending);
        [System.Runtime.InteropServices.DispId(118)]
        void AlbumListSortByLength(int ascending);
        [System.Runtime.InteropServices.DispId(119)]
        void AlbumListSortByYear(int ascending);
        [System.Runtime.InteropServices.DispId(120)]
        void AlbumListSortByReleaseType(int ascending);
        [System.Runtime.InteropServices.DispId(121)]
        void AlbumListSortByRating(int ascending);
        [System.Runtime.InteropServices.DispId(122)]
        void ArtistListSortByFormed(int ascending);
        [System.Runtime.InteropServices.DispId(123)]
        void ArtistListSortByDisbanded(int ascending);
        [System.Runtime.InteropServices.DispId(124)]
        void SearchArtistListSortByName(int ascending);
        [System.Runtime.InteropServices.DispId(125)]
        void SearchArtistListSortByCountry(int ascending);
        [System.Runtime.InteropServices.DispId(126)]
        void SearchArtistListSortByCount(int ascending);
        [System.Runtime.InteropServices.DispId(127)]
        void SearchArtistListSortByFormed(int ascending);
        [System.Runtime.InteropServices.DispId(128)]
        void SearchArtistListSortByDisbanded(int ascending);
        [System.Runtime.InteropServices.DispId(129)]
        void SearchAlbumListSortByName(int ascending);
        [System.Runtime.InteropServices.DispId(130)]
        void SearchAlbumListSortByArtist(int ascending);
        [System.Runtime.InteropServices.DispId(131)]
        void SearchAlbumListSortByCount(int ascending);
        [System.Runtime.InteropServices.DispId(132)]
        void SearchAlbumListSortByLength(int ascending);
        [System.Runtime.InteropServices.DispId(133)]
        void SearchAlbumListSortByYear(int ascending);
        [System.Runtime.InteropServices.DispId(134)]
        void SearchAlbumListSortByReleaseType(int ascending);
        [System.Runtime.InteropServices.DispId(135)]
        void SearchAlbumListSortByRating(int ascending);
        /// <summary>
        /// Takes no arguments, so which albums count as visible depends on state from earlier list,
        /// sort and filter calls.
        /// </summary>
        [System.Runtime.InteropServices.DispId(136)]
        string VisibleAlbumsList();
        /// <summary>
        /// The artist counterpart of VisibleAlbumsList, also argument-free.
        /// </summary>
        [System.Runtime.InteropServices.DispId(137)]
        string VisibleArtistsList();
        [System.Runtime.InteropServices.DispId(138)]
        string GetDiscoverArtistsPage(string artist, int userID);
        /// <summary>
        /// The caller supplies XML data as a string, so this call works from data passed in rather
        /// than fetching it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(139)]
        string GetDiscoverArtistsPageSimilar(string artist, int userID, string xmlData);
        [System.Runtime.InteropServices.DispId(140)]
        string GetDiscoverArtistsPageMain(string artist, int userID);
        /// <summary>
        /// divId is a plain string passed with the artist and user id, so the caller must supply a
        /// value that matches its page.
        /// </summary>
        [System.Runtime.InteropServices.DispId(141)]
        string GetDiscoverArtistsTrackList(string artist, int userID, string divId);
        /// <summary>
        /// Takes a numeric artist id, unlike the Ajax page methods above, which take an artist
        /// name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(142)]
        string GetMIBAjaxVideos(int artistID, int userID);
        [System.Runtime.InteropServices.DispId(143)]
        string GetDiscoverTracksPage(int detailID, int userID);
        [System.Runtime.InteropServices.DispId(144)]
        string GetDiscoverTracksPageAjax(int detailID, int userID, string xmlData);
        [System.Runtime.InteropServices.DispId(145)]
        string GetDiscoverTracksPageMain(int detailID, int userID);
        /// <summary>
        /// Has no isJSON flag and no underscore in its name, unlike the WS_ methods, so its output
        /// format is fixed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(146)]
        string WSGetLastPlayedTracks(int userID);
        [System.Runtime.InteropServices.DispId(147)]
        void SearchTrackListSortByTitle(int ascending);
        [System.Runtime.InteropServices.DispId(148)]
        void SearchTrackListSortByArtist(int ascending);
        [System.Runtime.InteropServices.DispId(149)]
        void SearchTrackListSortByAlbum(int ascending);
        [System.Runtime.InteropServices.DispId(150)]
        void SearchTrackListSortByYear(int ascending);
        [System.Runtime.InteropServices.DispId(151)]
        void SearchTrackListSortByLength(int ascending);
        [System.Runtime.InteropServices.DispId(152)]
        void SearchTrackListSortByRating(int ascending);
        /// <summary>
        /// Takes the artist by name and returns text, like GetDiscoverArtistsPage but with XML in
        /// the name.
        /// </summary>
        [System.Runtime.InteropServices.DispId(153)]
        string GetDiscoverArtistsAsXML(string artist, int userId);
        /// <summary>
        /// Web service methods return JSON when isJSON is true and XML otherwise.
        /// </summary>
        [System.Runtime.InteropServices.DispId(154)]
        string WS_GetPlaylists(int userId, bool isJSON);
        /// <summary>
        /// The playlist id goes between the user id and the format flag.
        /// </summary>
        [System.Runtime.InteropServices.DispId(155)]
        string WS_GetPlaylistContents(int userId, int playlistId, bool isJSON);
        /// <summary>
        /// Takes only the format flag and no user id, so the letter list cannot vary by user.
        /// </summary>
        [System.Runtime.InteropServices.DispId(156)]
        string WS_GetArtistLetters(bool isJSON);
        /// <summary>
        /// searchArg is free text, which pairs naturally with the letters returned by
        /// WS_GetArtistLetters.
        /// </summary>
        [System.Runtime.InteropServices.DispId(157)]
        string WS_GetArtistItems(int userId, string searchArg, bool isJSON);
        [System.Runtime.InteropServices.DispId(158)]
        string WS_GetArtistFavourites(int userId, bool isJSON);
        [System.Runtime.InteropServices.DispId(159)]
        string WS_GetArtistTracks(int userId, string searchArg, bool isJSON);
        /// <summary>
        /// isArtist tells whether the id names an artist or something else, so the same id can
        /// point to different records.
        /// </summary>
        [System.Runtime.InteropServices.DispId(160)]
        string WS_GetArtistInformation(int userId, int id, bool isArtist, bool isJSON);
        [System.Runtime.InteropServices.DispId(161)]
        string WS_GetArtistDiscover(int userId, string artist, bool isJSON);
        /// <summary>
        /// Like WS_GetArtistLetters, it takes no user id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(162)]
        string WS_GetAlbumLetters(bool isJSON);
        [System.Runtime.InteropServices.DispId(163)]
        string WS_GetAlbumItems(int userId, string searchArg, bool isJSON);
        [System.Runtime.InteropServices.DispId(164)]
        string WS_GetAlbumFavourites(int userId, bool isJSON);
        /// <summary>
        /// Year is an int here, while the search and item calls take text arguments.
        /// </summary>
        [System.Runtime.InteropServices.DispId(165)]
        string WS_GetAlbumsFromYear(int userId, int year, bool isJSON);
        [System.Runtime.InteropServices.DispId(166)]
        string WS_GetAlbumsFromArtist(int userId, string searchArg, bool isJSON);
        [System.Runtime.InteropServices.DispId(167)]
        string WS_GetAlbumInformation(int userId, int id, bool isAlbum, bool isJSON);
        /// <summary>
        /// isAlbum plays the same role as isArtist in WS_GetArtistInformation and picks what the id
        /// refers to.
        /// </summary>
        [System.Runtime.InteropServices.DispId(168)]
        string WS_GetAlbumTracks(int userId, int id, bool isAlbum, bool isJSON);
        [System.Runtime.InteropServices.DispId(169)]
        string WS_GetGenreLetters(bool isJSON);
        [System.Runtime.InteropServices.DispId(170)]
        string WS_GetGenreItems(int userId, string searchArg, bool isJSON);
        [System.Runtime.InteropServices.DispId(171)]
        string WS_GetGenreTracks(int userId, string searchArg, bool isJSON);
        [System.Runtime.InteropServices.DispId(172)]
        string WS_GetRatingValues(int userId, bool isJSON);
        /// <summary>
        /// The rating travels as an int; the valid values are whatever WS_GetRatingValues reports.
        /// </summary>
        [System.Runtime.InteropServices.DispId(173)]
        string WS_GetRatingTracks(int userId, int rating, bool isJSON);
        [System.Runtime.InteropServices.DispId(174)]
        string WS_GetYears(int userId, bool isJSON);
        /// <summary>
        /// searchType is a string here, while GetMIBSearch takes it as an int, so values cannot be
        /// carried from one call to the other without converting.
        /// </summary>
        [System.Runtime.InteropServices.DispId(175)]
        string WS_GetSearch(int userId, string searchArg, string searchType, bool exact, bool isJSON);
        /// <summary>
        /// Takes an id and the format flag but no user id, so the result cannot vary by user.
        /// </summary>
        [System.Runtime.InteropServices.DispId(176)]
        string WS_GetLyrics(int id, bool isJSON);
        /// <summary>
        /// The id comes before the userId, the reverse of WS_GetArtistInformation. Both are ints,
        /// so a swap is not caught.
        /// </summary>
        [System.Runtime.InteropServices.DispId(177)]
        string WS_GetTrackInformation(int id, int userId, bool isJSON);
        /// <summary>
        /// The index selects one subtrack under the parent id, while WS_GetSubtracksForParent
        /// returns them all.
        /// </summary>
        [System.Runtime.InteropServices.DispId(178)]
        string WS_GetSubtrack(int id, int index, int userId, bool isJSON);
        [System.Runtime.InteropServices.DispId(179)]
        string WS_GetSubtracksForParent(int id, int userId, bool isJSON);
        [System.Runtime.InteropServices.DispId(180)]
        string WS_GetFavouriteTracks(int userId, bool isJSON);
        /// <summary>
        /// The id comes after the userId here, the reverse of WS_GetTrackInformation.
        /// </summary>
        [System.Runtime.InteropServices.DispId(181)]
        string WS_GetSuggestedTracks(int userId, int id, bool isJSON);
        /// <summary>
        /// Sets whether later list calls follow the stored sort order.
        /// </summary>
        [System.Runtime.InteropServices.DispId(182)]
        void SetUseSortOrder(bool useSortOrder);
        /// <summary>
        /// The album id is a string here, not the int used by the local album methods, so the two
        /// kinds of id cannot be mixed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(183)]
        string GetMIBOnlineAlbum(string albumId);
        [System.Runtime.InteropServices.DispId(184)]
        string GetMIBOnlineArtist(string artistId);
        [System.Runtime.InteropServices.DispId(185)]
        string GetMIBFavouriteRoot(int userId);
        /// <summary>
        /// Takes only the user id, while GetCachedYearRootPage is the cached counterpart.
        /// </summary>
        [System.Runtime.InteropServices.DispId(186)]
        string GetMIBYearRoot(int userId);
        /// <summary>
        /// Stores the track for later calls rather than returning data.
        /// </summary>
        [System.Runtime.InteropServices.DispId(187)]
        void SetActiveTrackId(int trackId);
        /// <summary>
        /// Cached page methods take a tab name so each tab keeps its own cached page.
        /// </summary>
        [System.Runtime.InteropServices.DispId(188)]
        string GetCachedStartPage(int userId, string tabName);
        /// <summary>
        /// Takes the artist name, then the user id, then the tab name that selects the cache slot.
        /// </summary>
        [System.Runtime.InteropServices.DispId(189)]
        string GetCachedArtistPage(string artist, int userId, string tabName);
        /// <summary>
        /// Filter char setters only store state; the matching list page calls apply them
        /// afterwards.
        /// </summary>
        [System.Runtime.InteropServices.DispId(190)]
        void SetArtistFilterChar(string filterChar);
        [System.Runtime.InteropServices.DispId(191)]
        void SetAlbumFilterChar(string filterChar);
        [System.Runtime.InteropServices.DispId(192)]
        void SetFavArtistFilterChar(string filterChar);
        [System.Runtime.InteropServices.DispId(193)]
        void SetFavAlbumFilterChar(string filterChar);
        [System.Runtime.InteropServices.DispId(194)]
        void SetFavTrackFilterChar(string filterChar);
        [System.Runtime.InteropServices.DispId(195)]
        void SetPublisherFilterChar(string filterChar);
        /// <summary>
        /// Only stores the tab name. Cached page calls also take their tab name as an argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(196)]
        void SetActiveTab(string tabName);
        /// <summary>
        /// The publisher sort setters at 197, 198 and 227 sit apart in the DispId sequence, so
        /// their numbers do not show that they belong together.
        /// </summary>
        [System.Runtime.InteropServices.DispId(197)]
        void PublisherListSortByName(int ascending);
        [System.Runtime.InteropServices.DispId(198)]
        void PublisherListSortByCount(int ascending);
        [System.Runtime.InteropServices.DispId(199)]
        string GetCachedYearRootPage(int userId);
        [System.Runtime.InteropServices.DispId(200)]
        string GetCachedGenreRootPage(int userId);
        /// <summary>
        /// Same three-int signature as GetMIBArtistDetailsPage, so the shared filter argument order
        /// applies here too.
        /// </summary>
        [System.Runtime.InteropServices.DispId(201)]
        string GetMIBAlbumArtistDetailsPage(int pageID, int userID, int artistFilter);
        /// <summary>
        /// Returns the playlist root for one user; contents and folders are then fetched by id.
        /// </summary>
        [System.Runtime.InteropServices.DispId(202)]
        string GetMIBPlaylistRoot(int userID);
        [System.Runtime.InteropServices.DispId(203)]
        string GetMIBPlaylistContents(int userID, int playlistId);
        /// <summary>
        /// folderId and the playlistId of GetMIBPlaylistContents are both ints, so passing one
        /// where the other belongs compiles and runs unnoticed.
        /// </summary>
        [System.Runtime.InteropServices.DispId(204)]
        string GetMIBPlaylistFolder(int userID, int folderId);
        [System.Runtime.InteropServices.DispId(205)]
        string GetMIBAlbumRoot(int userID);
        [System.Runtime.InteropServices.DispId(206)]
        string GetMIBArtistRoot(int userID);
        [System.Runtime.InteropServices.DispId(207)]
        string GetMIBAlbumArtistRoot(int userID);
        /// <summary>
        /// Cached counterpart of GetMIBAlbumRoot, which adds the tab name that keys the cached
        /// copy.
        /// </summary>
        [System.Runtime.InteropServices.DispId(208)]
        string GetCachedMIBAlbumRoot(int userID, string tabName);
        [System.Runtime.InteropServices.DispId(209)]
        string GetCachedMIBArtistRoot(int userID, string tabName);
        [System.Runtime.InteropServices.DispId(210)]
        string GetCachedMIBAlbumArtistRoot(int userID, string tabName);
        /// <summary>
        /// The favourite sort setters use shortened names such as FavArt, FavAlb and FavTrk.
        /// IDispatch callers must use those exact names.
        /// </summary>
        [System.Runtime.InteropServices.DispId(211)]
        void FavArtListSortByCount(int ascending);
        [System.Runtime.InteropServices.DispId(212)]
        void FavArtListSortByDisbanded(int ascending);
        [System.Runtime.InteropServices.DispId(213)]
        void FavArtListSortByFormed(int ascending);
        [System.Runtime.InteropServices.DispId(214)]
        void FavArtListSortByName(int ascending);
        /// <summary>
        /// Applies to the favourite album list, which GetMIBFavAlbumPage pages through.
        /// </summary>
        [System.Runtime.InteropServices.DispId(215)]
        void FavAlbListSortByArtist(int ascending);
        [System.Runtime.InteropServices.DispId(216)]
        void FavAlbListSortByItems(int ascending);
        [System.Runtime.InteropServices.DispId(217)]
        void FavAlbListSortByYear(int ascending);
        [System.Runtime.InteropServices.DispId(218)]
        void FavAlbListSortByName(int ascending);
        [System.Runtime.InteropServices.DispId(219)]
        void FavAlbListSortByRating(int ascending);
        [System.Runtime.InteropServices.DispId(220)]
        void FavAlbListSortByRelType(int ascending);
        /// <summary>
        /// Applies to the favourite track list, which GetMIBFavTracksPage pages through.
        /// </summary>
        [System.Runtime.InteropServices.DispId(221)]
        void FavTrkListSortByArtist(int ascending);
        [System.Runtime.InteropServices.DispId(222)]
        void FavTrkListSortByName(int ascending);
        [System.Runtime.InteropServices.DispId(223)]
        void FavTrkListSortByYear(int ascending);
        [System.Runtime.InteropServices.DispId(224)]
        void FavTrkListSortByRating(int ascending);
        [System.Runtime.InteropServices.DispId(225)]
        void FavTrkListSortByPlayed(int ascending);
        /// <summary>
        /// Last favourite sort setter, followed only by the publisher country sort added at DispId
        /// 227.
        /// </summary>
        [System.Runtime.InteropServices.DispId(226)]
        void FavTrkListSortByLength(int ascending);
        /// <summary>
        /// Added at the end with the next DispId so that existing slots stay where they are.
        /// </summary>
        [System.Runtime.InteropServices.DispId(227)]
        void PublisherListSortByCountry(int ascending);
    }
}
