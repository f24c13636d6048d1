/*
 * Gives COM clients one object through which they create, connect to, browse, search, sort and
 * import into a music library database, and receive the results as strings. ConnectDatabase must
 * run first: it stores the Manager in _sqlManager and builds twelve paging lists on that Manager's
 * connection, and nearly every later call forwards to that Manager or those lists. The setup
 * methods (CreateNewDatabase, MySQLCaseOK, GetDatabaseUserCount and others) instead build a
 * short-lived Manager from the same connection arguments and leave the stored one alone. Sort
 * methods flip direction flags kept on the Manager and then resort one list, while the WS_ methods
 * fill an HMMWS object that Respond serializes as XML or JSON. Manager and importer events both
 * reach the single client object set by SetNotificationObject, and most failures are reported
 * through the ErrorMessage property.
 */
namespace RenbeZo.Helium.DB.COM
{
    using RenreNix;
    using RenbeZo.Helium.DB;
    using RenbeZo.Helium.DB.Data;
    using RenbeZo.Helium.DB.Data.WS;
    using RenbeZo.Helium.DB.Data.WS.Playlists;
    using RenbeZo.Helium.DB.Helpers.Translation;
    using RenbeZo.Helium.DB.Import;
    using RenbeZo.Helium.DB.Services;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;
    using System;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// ClassInterfaceType.None means COM clients see no generated class interface and reach members
    /// only through the implemented interfaces; the ProgId and Guid are what a client uses to
    /// create the object by name or by class id.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ProgId("Bradevex.DBLibrary"), Guid("5EA1E305-29D8-4cd0-9206-C013E00DCA46"), ComVisible(true)]
    public class BradevexDBLibrary : IBradevexDBLibrary, IBradevexDBNotificationObject, IHMMImportNotification
    {
        /// <summary>
        /// Shared by the album details, thumbnails and root pages and by the AlbumListSort methods,
        /// so paging, filtering and sorting in any of those views show up in the others.
        /// </summary>
        private AlbumsPagingList _albumsPagingList;
        /// <summary>
        /// Used only by the favourite album page, the FavAlbListSort methods and cache code 2; like
        /// every paging list it is rebuilt on each ConnectDatabase.
        /// </summary>
        private FavAlbumsPagingList _favAlbumsPagingList;
        /// <summary>
        /// Used only by the favourite artist page, the FavArtListSort methods and cache code 1.
        /// </summary>
        private FavArtistsPagingList _favArtistsPagingList;
        /// <summary>
        /// A TracksPagingList like the search track list, but a separate instance, so clearing or
        /// paging one does not touch the other's contents.
        /// </summary>
        private TracksPagingList _favTracksPagingList;
        /// <summary>
        /// Stays null until SetNotificationObject is called, and while it is null NotifyClient and
        /// ImportNotification drop every notification.
        /// </summary>
        private IBradevexDBNotificationObject internalNotificationObject = null;
        /// <summary>
        /// Created once in the constructor and never replaced, so importers loaded by ReadImporters
        /// stay with this COM object for its lifetime.
        /// </summary>
        private HMMImporterFramework importerFramework;
        /// <summary>
        /// Starts as null, so ErrorMessage returns null until some method writes it; only the setup
        /// and test methods write it, never the page or WS methods.
        /// </summary>
        private string lastErrorMessage;
        /// <summary>
        /// Shared by the artist details, thumbnails, album-artist details and both artist root
        /// views, and by the ArtistListSort methods.
        /// </summary>
        private ArtistsPagingList _artistsPagingList;
        /// <summary>
        /// A separate AlbumsPagingList from _albumsPagingList, so the recent albums page keeps its
        /// own position and order.
        /// </summary>
        private AlbumsPagingList _recentAlbumsPagingList;
        private PublishersPagingList _publishersPagingList;
        /// <summary>
        /// The five _search fields below are filled together by GetMIBSearch and then paged one by
        /// one by the GetMIBSearch*Paging methods.
        /// </summary>
        private AlbumsPagingList _searchAlbumsPagingList;
        private ArtistsPagingList _searchArtistsPagingList;
        private GenresPagingList _searchGenresPagingList;
        private PublishersPagingList _searchPublishersPagingList;
        private TracksPagingList _searchTracksPagingList;
        /// <summary>
        /// Null until ConnectDatabase and replaced by a new Manager on every ConnectDatabase call;
        /// the short-lived managers built by the setup methods are never stored here.
        /// </summary>
        private Manager _sqlManager;
        /// <summary>
        /// Written into PlayerCommand.Command by WS_GetLyrics.
        /// </summary>
        private const string WS_COMMAND_HMM_VERSION = "hmmver";
        /// <summary>
        /// Written into HMMWS.Status by every web service method before it returns.
        /// </summary>
        private const string WS_STATUS_OK = "ok";
        /// <summary>
        /// Matches the value of the Windows WM_USER message constant (0x0400); here it only serves
        /// as the notify code sent by TestNotify.
        /// </summary>
        private const int WM_USER = 1024;

        /// <summary>
        /// The listener must be set before any importer runs, or import progress never reaches
        /// ImportNotification.
        /// </summary>
        public BradevexDBLibrary()
        {
            // The framework exists from construction, so the importer methods work before
            // ConnectDatabase, unlike the browse methods.
            importerFramework = new HMMImporterFramework();
            importerFramework.setListener(this);
        }

        /// <summary>
        /// Uses a temporary manager that is never stored, so this method does not change the
        /// connection used by the browse methods. The steps run in a fixed order: constructor
        /// error, create if missing, upgrade if needed, then a test connection. Each failure
        /// returns false with lastErrorMessage set. True leaves lastErrorMessage empty.
        /// </summary>
        public bool CreateNewDatabase(DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port)
        {
            // Null arguments from COM clients are normalized to empty strings before they reach
            // Manager. The other methods that build a Manager do the same.
            if (filename == null)
                filename = string.Empty;
            if (databaseName == null)
                databaseName = string.Empty;
            if (serverName == null)
                serverName = string.Empty;
            if (userName == null)
                userName = string.Empty;
            if (password == null)
                password = string.Empty;
            // Built from the normalized arguments, so a COM client passing null for the filename
            // gives Manager an empty string rather than null.
            var manager = new Manager(databaseType, filename, databaseName, serverName, userName, password, port);
            // A non-empty ErrorMessage right after construction means the settings could not be
            // used. Stop before trying to create or upgrade anything.
            if (manager.ErrorMessage != string.Empty)
            {
                // The text is copied at once, since this manager is a local and goes away when the
                // method returns.
                lastErrorMessage = manager.ErrorMessage;
                return false;
            }
            // CreateDatabase is called only when the database is missing. An existing database
            // goes straight on to the upgrade check.
            if (!manager.DatabaseExists && !manager.CreateDatabase())
            {
                lastErrorMessage = manager.ErrorMessage;
                return false;
            }
            // An upgrade failure arrives as an exception, not through ErrorMessage, so it is
            // caught and prefixed here.
            if (manager.NeedsUpgrade)
            {
                // Only the upgrade is wrapped; an exception from the constructor, CreateDatabase
                // or TestConnection is not caught here and reaches the COM caller.
                try
                {
                    manager.UpgradeDatabase();
                }
                catch (Exception ex)
                {
                    // For example, an exception with message "timeout" leaves ErrorMessage as
                    // "Upgrade error: timeout".
                    this.lastErrorMessage = "Upgrade error: " + ex.Message;
                    return false;
                }
            }
            // The final test runs even after a successful create or upgrade, so true also means a
            // connection with these settings could be opened.
            if (manager.TestConnection())
            {
                lastErrorMessage = string.Empty;
                return true;
            }
            // Reached only when every earlier step passed but the test connection failed.
            lastErrorMessage = manager.ErrorMessage;
            return false;
        }

        /// <summary>
        /// Read-only view of lastErrorMessage; because most methods never write it, the value may
        /// come from any earlier failing call, not the most recent one.
        /// </summary>
        public string ErrorMessage
        {
            get
            {

                return lastErrorMessage;
            }
        }

        /// <summary>
        /// Replaces the manager and every paging list on each call, so sorting, filtering and
        /// cached pages from an earlier connection are dropped. All lists share the manager's
        /// ActiveConnection. The error text is returned and is not stored in lastErrorMessage.
        /// </summary>
        public string ConnectDatabase(DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port)
        {
            if (filename == null)
                filename = string.Empty;
            if (databaseName == null)
                databaseName = string.Empty;
            if (serverName == null)
                serverName = string.Empty;
            if (userName == null)
                userName = string.Empty;
            if (password == null)
                password = string.Empty;
            // A new Manager replaces any earlier one; everything that reads _sqlManager from now
            // on works against these settings.
            _sqlManager = new Manager(databaseType, filename, databaseName, serverName, userName, password, port);
            // Registers this object so that manager notifications reach NotifyClient, which
            // swallows exceptions raised by the client.
            _sqlManager.setListener(this);
            // Every browse, search, sort and WS method dereferences these fields or _sqlManager.
            // They are set only here, so calling any of those methods before ConnectDatabase
            // throws a NullReferenceException.
            _favArtistsPagingList = new FavArtistsPagingList(_sqlManager.ActiveConnection);
            // Each list gets the same ActiveConnection object from the Manager, read again for
            // each line but from the one Manager built above.
            _favAlbumsPagingList = new FavAlbumsPagingList(_sqlManager.ActiveConnection);
            _favTracksPagingList = new TracksPagingList(_sqlManager.ActiveConnection);
            _recentAlbumsPagingList = new AlbumsPagingList(_sqlManager.ActiveConnection);
            _albumsPagingList = new AlbumsPagingList(_sqlManager.ActiveConnection);
            _artistsPagingList = new ArtistsPagingList(_sqlManager.ActiveConnection);
            _publishersPagingList = new PublishersPagingList(_sqlManager.ActiveConnection);
            _searchAlbumsPagingList = new AlbumsPagingList(_sqlManager.ActiveConnection);
            _searchArtistsPagingList = new ArtistsPagingList(_sqlManager.ActiveConnection);
            _searchPublishersPagingList = new PublishersPagingList(_sqlManager.ActiveConnection);
            _searchGenresPagingList = new GenresPagingList(_sqlManager.ActiveConnection);
            _searchTracksPagingList = new TracksPagingList(_sqlManager.ActiveConnection);
            // The lists are built even when ErrorMessage is non-empty, so after a failed connect
            // _sqlManager is non-null and the browse methods run against whatever connection the
            // Manager holds.
            return _sqlManager.ErrorMessage;
        }

        /// <summary>
        /// Returns an empty string and leaves lastErrorMessage unchanged when ConnectDatabase has
        /// not run, unlike TestConnect, which writes a message in that case.
        /// </summary>
        public string ServerDatabaseList()
        {
            if (_sqlManager != null)
            {
                string serverDatabaseList = _sqlManager.ServerDatabaseList;
                // The message is read after the list because the property read is what can set it;
                // it is copied even when empty, so a successful call clears an older error.
                lastErrorMessage = _sqlManager.ErrorMessage;
                return serverDatabaseList;
            }
            return string.Empty;
        }

        /// <summary>
        /// lastErrorMessage is cleared first, so after this call it holds either the manager's
        /// message from this upgrade or nothing. Without a connection, or when no upgrade is
        /// needed, the result is an empty message.
        /// </summary>
        public void UpgradeDatabase()
        {
            lastErrorMessage = string.Empty;
            if ((_sqlManager != null) && _sqlManager.NeedsUpgrade)
            {
                // No try block here, unlike CreateNewDatabase, so an exception from the upgrade
                // propagates and leaves lastErrorMessage as the empty string set above.
                _sqlManager.UpgradeDatabase();
                lastErrorMessage = _sqlManager.ErrorMessage;
            }
        }

        /// <summary>
        /// Does nothing when no manager is stored and never writes lastErrorMessage, so the caller
        /// has no error text to check afterwards.
        /// </summary>
        public void DeleteDatabase()
        {
            if (_sqlManager != null)
            {
                _sqlManager.DeleteDatabase();
            }
        }

        /// <summary>
        /// On failure the manager's message is copied into lastErrorMessage. On success the
        /// previous message is left as it was.
        /// </summary>
        public bool TestConnect()
        {
            if (_sqlManager != null)
            {
                bool connected = _sqlManager.TestConnection();
                if (!connected)
                {
                    lastErrorMessage = _sqlManager.ErrorMessage;
                }
                return connected;
            }
            // The same fixed text is used by VerifyDatabase, NeedsUpgrade and both server tests
            // when ConnectDatabase has not run.
            lastErrorMessage = "_sqlManager not assigned";
            return false;
        }

        /// <summary>
        /// Follows the same pattern as TestConnect: a failure copies the manager's message, and a
        /// success leaves any earlier message untouched.
        /// </summary>
        public bool VerifyDatabase()
        {
            if (_sqlManager != null)
            {
                bool verified = _sqlManager.VerifyDatabase();
                if (!verified)
                {
                    lastErrorMessage = _sqlManager.ErrorMessage;
                }
                return verified;
            }
            lastErrorMessage = "_sqlManager not assigned";
            return false;
        }

        /// <summary>
        /// Without a manager this returns false, which looks the same as "no upgrade needed"; only
        /// ErrorMessage tells the two apart.
        /// </summary>
        public bool NeedsUpgrade()
        {
            if (_sqlManager != null)
            {
                return _sqlManager.NeedsUpgrade;
            }
            lastErrorMessage = "_sqlManager not assigned";
            return false;
        }

        /// <summary>
        /// A fixed schema version string returned without consulting any database.
        /// </summary>
        public string CurrentDBVersion()
        {
            return Manager.DBVersion;
        }

        /// <summary>
        /// Replaces any earlier client object; passing null turns off both manager and importer
        /// notifications, since both forwarding paths check for null.
        /// </summary>
        public void SetNotificationObject(IBradevexDBNotificationObject notificationObbject)
        {
            internalNotificationObject = notificationObbject;
        }

        /// <summary>
        /// Exceptions thrown by the client's callback are swallowed so that a faulty listener
        /// cannot abort the operation that raised the notification.
        /// </summary>
        public void NotifyClient(int NotifyCode, string StringValue)
        {
            // Reached from the Manager through the listener set in ConnectDatabase and from
            // TestNotify; with no client object the call is silently dropped.
            if (internalNotificationObject != null)
                try
                {
                    internalNotificationObject.NotifyClient(NotifyCode, StringValue);
                }
                catch (Exception)
                {
                }
        }

        /// <summary>
        /// Counts whatever the framework holds, so it is 0 until ReadImporters has loaded some.
        /// </summary>
        public int ImportersCount()
        {
            return importerFramework.importerCount();
        }

        /// <summary>
        /// Returns a new BradevexDBImporter that holds only the name and filename copied from the
        /// framework's importer. Changes to the returned object do not affect the framework.
        /// </summary>
        public IBradevexDBImporter GetImporter(int index)
        {
            // The index goes to the framework unchanged; if the framework hands back null, the
            // property reads below throw a NullReferenceException.
            HMMImporter importer = importerFramework.getImporter(index);
            BradevexDBImporter copy = new BradevexDBImporter();
            copy.ImporterName = importer.ImporterName;
            copy.Filename = importer.Filename;
            return copy;
        }

        /// <summary>
        /// Loads importers from the given path into the framework created in the constructor;
        /// GetImporter and ImportUsingImporter then use indexes into that set.
        /// </summary>
        public void ReadImporters(string importerPath)
        {
            importerFramework.loadAvailableImporters(importerPath);
        }

        /// <summary>
        /// Progress during the import reaches the client through ImportNotification, which does not
        /// swallow client exceptions.
        /// </summary>
        public bool ImportUsingImporter(int index)
        {
            return importerFramework.ImportData(index);
        }

        public bool ImportUsingImporterByFilename(string filename)
        {
            // Same as ImportUsingImporter, but the importer is chosen by its file name instead of
            // by index.
            return importerFramework.ImportDataByFilename(filename);
        }

        /// <summary>
        /// This and TestConnectMYSQL make the same call, and both copy the manager's message into
        /// lastErrorMessage when the test fails.
        /// </summary>
        public bool TestConnectMSSQL()
        {
            if (_sqlManager != null)
            {
                // Uses TestServerConnection, not TestConnection, so it checks the server rather
                // than the database file or catalogue.
                bool connected = _sqlManager.TestServerConnection();
                if (!connected)
                {
                    lastErrorMessage = _sqlManager.ErrorMessage;
                }
                return connected;
            }
            // Set only when ConnectDatabase has not run; a failed test copies the manager's
            // message instead.
            lastErrorMessage = "_sqlManager not assigned";
            return false;
        }

        public bool TestConnectMYSQL()
        {
            if (_sqlManager != null)
            {
                // The same call and the same error handling as TestConnectMSSQL.
                bool connected = _sqlManager.TestServerConnection();
                if (!connected)
                {
                    lastErrorMessage = _sqlManager.ErrorMessage;
                }
                return connected;
            }
            lastErrorMessage = "_sqlManager not assigned";
            return false;
        }

        /// <summary>
        /// Sends the client's notification object one notification.
        /// </summary>
        public void TestNotify()
        {
            // The client object receives NotifyCode 1024 and the text "TestNotify", passing
            // through the same exception-swallowing path as Manager notifications.
            NotifyClient(WM_USER, "TestNotify");
        }

        /// <summary>
        /// Converts an XML string to JSON in the same way Respond does: only the root element is
        /// converted, with or without a declaration before it.
        /// </summary>
        public string XMLToJSON(string xml)
        {
            // The converter instance is not passed anywhere; the conversion uses JsonConvert's
            // static method with its defaults.
            XmlNodeConverter converter = new XmlNodeConverter();
            XmlDocument doc = new XmlDocument();
            // A null resolver stops LoadXml from fetching external DTDs or entities named in the
            // caller's XML.
            doc.XmlResolver = null;
            // Malformed XML makes LoadXml throw an XmlException, which propagates to the COM
            // caller.
            doc.LoadXml(xml);
            // For example, "<a><b>1</b></a>" becomes {"a":{"b":"1"}}, with the root element's name
            // kept as the outer key.
            return JsonConvert.SerializeXmlNode(doc.DocumentElement);
        }

        /// <summary>
        /// Runs against a temporary manager. The status comes from TestMySQLCase, and the manager's
        /// message is always copied, even when it is empty.
        /// </summary>
        public int MySQLCaseOK(DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port)
        {
            if (filename == null)
                filename = string.Empty;
            if (databaseName == null)
                databaseName = string.Empty;
            if (serverName == null)
                serverName = string.Empty;
            if (userName == null)
                userName = string.Empty;
            if (password == null)
                password = string.Empty;
            Manager manager = new Manager(databaseType, filename, databaseName, serverName, userName, password, port);
            // The integer is returned as the Manager produced it; this class does not interpret
            // the status.
            int status = manager.TestMySQLCase();
            lastErrorMessage = manager.ErrorMessage;
            return status;
        }

        /// <summary>
        /// Uses a short-lived manager for the given database; the stored connection is neither used
        /// nor changed, and no error message is recorded.
        /// </summary>
        public void createDefaultSMPs(int aUserID, DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port)
        {
            if (filename == null)
                filename = string.Empty;
            if (databaseName == null)
                databaseName = string.Empty;
            if (serverName == null)
                serverName = string.Empty;
            if (userName == null)
                userName = string.Empty;
            if (password == null)
                password = string.Empty;
            // Only the connection arguments are normalized; aUserID is passed on unchanged.
            Manager manager = new Manager(databaseType, filename, databaseName, serverName, userName, password, port);
            manager.createDefaultSMPs(aUserID);
        }

        /// <summary>
        /// The databaseName argument is used both as the Manager filename and as the file to
        /// shrink. The server credentials are empty and the port is 0.
        /// </summary>
        public void shrinkSQLCompactDatabase(string databaseName)
        {
            // databaseName is not normalized here, so a null from the client goes straight to the
            // Manager constructor and to ShrinkSQLCompactDB.
            Manager manager = new Manager(DatabaseType.SQLCompact, databaseName, string.Empty, string.Empty, string.Empty, string.Empty, 0);
            manager.ShrinkSQLCompactDB(databaseName);
        }

        /// <summary>
        /// Short-lived manager again; the count comes straight from getUserDBCount and no error
        /// message is copied into lastErrorMessage.
        /// </summary>
        public int GetDatabaseUserCount(DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port)
        {
            if (filename == null)
                filename = string.Empty;
            if (databaseName == null)
                databaseName = string.Empty;
            if (serverName == null)
                serverName = string.Empty;
            if (userName == null)
                userName = string.Empty;
            if (password == null)
                password = string.Empty;
            Manager manager = new Manager(databaseType, filename, databaseName, serverName, userName, password, port);
            return manager.getUserDBCount();
        }

        public void UpdateDefaultUserPassword(DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port, string newPassword)
        {
            if (filename == null)
                filename = string.Empty;
            if (databaseName == null)
                databaseName = string.Empty;
            if (serverName == null)
                serverName = string.Empty;
            if (userName == null)
                userName = string.Empty;
            if (password == null)
                password = string.Empty;
            Manager manager = new Manager(databaseType, filename, databaseName, serverName, userName, password, port);
            // newPassword is passed as received; only the seven connection arguments get the
            // null-to-empty treatment.
            manager.updateDefaultUserPassword(newPassword);
        }

        /// <summary>
        /// This and the page methods that follow forward straight to the stored Manager and return
        /// its document string unchanged; none of them write lastErrorMessage.
        /// </summary>
        public string GetMIBYearPage(int year, int userID)
        {
            return _sqlManager.GetMIBYearDocument(year, userID);
        }

        public string GetMIBGenrePage(string genre, int userID)
        {
            return _sqlManager.GetMIBGenreDocument(genre, userID);
        }

        public string GetMIBPublisherPage(string publisher, int userID)
        {
            return _sqlManager.GetMIBPublisherDocument(publisher, userID);
        }

        public string GetMIBAlbumPage(int albumID, int userID)
        {
            // albumID and userID are passed in the same order they arrive.
            return _sqlManager.GetMIBAlbumDocument(albumID, userID);
        }

        public string GetMIBStartPage(int userID)
        {
            // The uncached start page; GetCachedStartPage produces the cached form for a given
            // tab.
            return _sqlManager.GetMIBStartDocument(userID);
        }

        public string GetMIBGenreOverviewPage(int userID)
        {
            // Uncached; GetCachedGenreRootPage produces the cached genre root document.
            return _sqlManager.GetMIBGenreOverviewDocument(userID);
        }

        public string GetMIBStatisticsPage(int userID)
        {
            return _sqlManager.GetMIBStatisticsDocument(userID);
        }

        public string GetMIBGenreCategoryPage(int categoryID, int userID)
        {
            // The category and style pages pass a numeric id, unlike the genre page, which passes
            // the genre name as a string.
            return _sqlManager.GetMIBGenreCategoryDocument(categoryID, userID);
        }

        public string GetMIBGenreStylePage(int styleID, int userID)
        {
            return _sqlManager.GetMIBGenreStyleDocument(styleID, userID);
        }

        /// <summary>
        /// Pages through the list held for this component, so sort and filter state persists
        /// between page requests until the cache is cleared or the database is reconnected.
        /// </summary>
        public string GetMIBFavArtistPage(int pageID, int userID)
        {
            return _sqlManager.GetMIBFavArtistsDocument(pageID, userID, _favArtistsPagingList);
        }

        public string GetMIBFavAlbumPage(int pageID, int userID)
        {
            // The favourite album list is passed so its page position and sort persist between
            // requests.
            return _sqlManager.GetMIBFavAlbumsDocument(pageID, userID, _favAlbumsPagingList);
        }

        public string GetMIBAjaxDiscographyPage(string artist, int userID)
        {
            // The four Ajax artist pages below take the artist by name and use no paging list.
            return _sqlManager.GetMIBAjaxDiscography(artist, userID);
        }

        public string GetMIBAjaxApperancesPage(string artist, int userID)
        {
            return _sqlManager.GetMIBAjaxAppearances(artist, userID);
        }

        public string GetMIBAjaxRemixesPage(string artist, int userID)
        {
            return _sqlManager.GetMIBAjaxRemixes(artist, userID);
        }

        public string GetMIBAjaxRelationsPage(string artist, int userID)
        {
            return _sqlManager.GetMIBAjaxRelations(artist, userID);
        }

        public string GetMIBCountryPage(string country, int userID)
        {
            // The country page also takes a name string; GetMIBCountriesList produces the list of
            // countries.
            return _sqlManager.GetMIBCountryDocument(country, userID);
        }

        public string GetMIBArtistPage(string artist, int userID)
        {
            return _sqlManager.GetMIBArtistDocument(artist, userID);
        }

        public string GetMIBFavTracksPage(int pageID, int userID)
        {
            // Uses _favTracksPagingList, whose sort flags are shared with the search track list.
            return _sqlManager.GetMIBFavTracksDocument(pageID, userID, _favTracksPagingList);
        }

        public string GetMIBRolling3MonthChartsByArtist(int userID)
        {
            // The twelve rolling chart methods differ only in time span (3 months, 6 months,
            // yearly, overall) and subject (artist, album, track); none of them uses a paging
            // list.
            return _sqlManager.GetMIBRolling3MonthChartByArtist(userID);
        }

        public string GetMIBRolling6MonthChartsByArtist(int userID)
        {
            return _sqlManager.GetMIBRolling6MonthChartByArtist(userID);
        }

        public string GetMIBRollingYearlyChartsByArtist(int userID)
        {
            return _sqlManager.GetMIBRollingYearlyChartByArtist(userID);
        }

        public string GetMIBRollingOverallChartsByArtist(int userID)
        {
            return _sqlManager.GetMIBRollingOverallChartByArtist(userID);
        }

        public string GetMIBRolling3MonthChartsByAlbum(int userID)
        {
            return _sqlManager.GetMIBRolling3MonthChartByAlbum(userID);
        }

        public string GetMIBRolling6MonthChartsByAlbum(int userID)
        {
            return _sqlManager.GetMIBRolling6MonthChartByAlbum(userID);
        }

        public string GetMIBRollingYearlyChartsByAlbum(int userID)
        {
            return _sqlManager.GetMIBRollingYearlyChartByAlbum(userID);
        }

        public string GetMIBRollingOverallChartsByAlbum(int userID)
        {
            return _sqlManager.GetMIBRollingOverallChartByAlbum(userID);
        }

        public string GetMIBRolling3MonthChartsByTrack(int userID)
        {
            return _sqlManager.GetMIBRolling3MonthChartByTrack(userID);
        }

        public string GetMIBRolling6MonthChartsByTrack(int userID)
        {
            return _sqlManager.GetMIBRolling6MonthChartByTrack(userID);
        }

        public string GetMIBRollingYearlyChartsByTrack(int userID)
        {
            return _sqlManager.GetMIBRollingYearlyChartByTrack(userID);
        }

        public string GetMIBRollingOverallChartsByTrack(int userID)
        {
            return _sqlManager.GetMIBRollingOverallChartByTrack(userID);
        }

        public string GetMIBRecentAlbumPage(int pageID, int userID)
        {
            // The recent album list is kept apart from the main album list, so paging one does not
            // move the other.
            return _sqlManager.GetMIBRecentAlbumsDocument(pageID, userID, _recentAlbumsPagingList);
        }

        public string GetMIBTopArtists(int userID)
        {
            // The top and most-played methods below take only the user id and use no paging list.
            return _sqlManager.GetMIBTopArtistsDocument(userID);
        }

        public string GetMIBMostPlayedArtists(int userID)
        {
            return _sqlManager.GetMIBMostPlayedArtistsDocument(userID);
        }

        public string GetMIBTopGenres(int userID)
        {
            return _sqlManager.GetMIBTopGenresDocument(userID);
        }

        public string GetMIBMostPlayedGenres(int userID)
        {
            return _sqlManager.GetMIBMostPlayedGenresDocument(userID);
        }

        public string GetMIBTopYears(int userID)
        {
            return _sqlManager.GetMIBTopYearsDocument(userID);
        }

        public string GetMIBTopPublishers(int userID)
        {
            return _sqlManager.GetMIBTopPublishersDocument(userID);
        }

        public string GetMIBTopCountries(int userID)
        {
            return _sqlManager.GetMIBTopCountriesDocument(userID);
        }

        public string GetMIBAlbumDetailsPage(int pageID, int userID, int releaseTypeFilter)
        {
            // The details and thumbnails pages share _albumsPagingList, so a sort applied for one
            // view also applies to the other.
            return _sqlManager.GetMIBAlbumDetailsListDocument(pageID, userID, _albumsPagingList, releaseTypeFilter);
        }

        public string GetMIBAlbumThumbnailsPage(int pageID, int userID, int releaseTypeFilter)
        {
            return _sqlManager.GetMIBAlbumThumbsListDocument(pageID, userID, _albumsPagingList, releaseTypeFilter);
        }

        /// <summary>
        /// Details and thumbnails of artists both page _artistsPagingList; artistFilter is passed
        /// as given and not checked here.
        /// </summary>
        public string GetMIBArtistDetailsPage(int pageID, int userID, int artistFilter)
        {
            return _sqlManager.GetMIBArtistDetailsListDocument(pageID, userID, _artistsPagingList, artistFilter);
        }

        public string GetMIBArtistThumbnailsPage(int pageID, int userID, int artistFilter)
        {
            // Thumbnail view of the same artist list as the details page above.
            return _sqlManager.GetMIBArtistThumbsListDocument(pageID, userID, _artistsPagingList, artistFilter);
        }

        public string GetMIBPublisherDetailsPage(int pageID, int userID, int publisherFilter)
        {
            // Publisher details and thumbnails share _publishersPagingList, so a publisher sort
            // applies to both views.
            return _sqlManager.GetMIBPublisherDetailsListDocument(pageID, userID, _publishersPagingList, publisherFilter);
        }

        public string GetMIBPublisherThumbnailsPage(int pageID, int userID, int publisherFilter)
        {
            return _sqlManager.GetMIBPublisherThumbsListDocument(pageID, userID, _publishersPagingList, publisherFilter);
        }

        public string GetMIBMostPlayedTracksPage(int userID)
        {
            // The most-played and last-played track pages take no paging list, unlike the
            // favourite tracks page.
            return _sqlManager.GetMIBMostPlayedTracksDocument(userID);
        }

        public string GetMIBLastPlayedTracksPage(int userID)
        {
            return _sqlManager.GetMIBLastPlayedTracksDocument(userID);
        }

        public string GetMIBAlbumChartsByDate(int userID, int date)
        {
            // The date value is passed through unchanged; how it is read is decided by the
            // Manager.
            return _sqlManager.GetMIBAlbumChartsByDateDocument(userID, date);
        }

        public string GetMIBAlbumChartsByWeek(int userID, int date)
        {
            // The week, month and year variants call the Manager's For-Week, For-Month and
            // For-Year methods with the same userID and date order.
            return _sqlManager.GetMIBAlbumChartsForWeekDocument(userID, date);
        }

        public string GetMIBAlbumChartsByMonth(int userID, int date)
        {
            return _sqlManager.GetMIBAlbumChartsForMonthDocument(userID, date);
        }

        public string GetMIBAlbumChartsByYear(int userID, int date)
        {
            return _sqlManager.GetMIBAlbumChartsForYearDocument(userID, date);
        }

        public string GetMIBArtistChartsByDate(int userID, int date)
        {
            // The artist charts follow the same By-Date, Week, Month and Year pattern as the album
            // charts above.
            return _sqlManager.GetMIBArtistChartsByDateDocument(userID, date);
        }

        public string GetMIBArtistChartsByWeek(int userID, int date)
        {
            return _sqlManager.GetMIBArtistChartsForWeekDocument(userID, date);
        }

        public string GetMIBArtistChartsByMonth(int userID, int date)
        {
            return _sqlManager.GetMIBArtistChartsForMonthDocument(userID, date);
        }

        public string GetMIBArtistChartsByYear(int userID, int date)
        {
            return _sqlManager.GetMIBArtistChartsForYearDocument(userID, date);
        }

        public string GetMIBTrackChartsByDate(int userID, int date)
        {
            // The track charts follow the same pattern again.
            return _sqlManager.GetMIBTrackChartsByDateDocument(userID, date);
        }

        public string GetMIBTrackChartsByWeek(int userID, int date)
        {
            return _sqlManager.GetMIBTrackChartsForWeekDocument(userID, date);
        }

        public string GetMIBTrackChartsByMonth(int userID, int date)
        {
            return _sqlManager.GetMIBTrackChartsForMonthDocument(userID, date);
        }

        public string GetMIBTrackChartsByYear(int userID, int date)
        {
            return _sqlManager.GetMIBTrackChartsForYearDocument(userID, date);
        }

        /// <summary>
        /// Fills the five search paging lists. The GetMIBSearch*Paging methods below page through
        /// those same lists, so they reflect the most recent search.
        /// </summary>
        public string GetMIBSearch(int userID, string searchArg, int searchType)
        {
            return _sqlManager.GetMIBSearchDocument(userID, searchArg, searchType, _searchArtistsPagingList, _searchAlbumsPagingList,
                _searchPublishersPagingList, _searchGenresPagingList, _searchTracksPagingList);
        }

        public string GetMIBSearchArtistPaging(int userID, int pageID)
        {
            // The paging methods take userID before pageID, the reverse of the favourite and
            // browse pages, which take pageID first.
            return _sqlManager.GetMIBSearchArtistPagingDocument(userID, pageID, _searchArtistsPagingList);
        }

        public string GetMIBSearchAlbumPaging(int userID, int pageID)
        {
            return _sqlManager.GetMIBSearchAlbumPagingDocument(userID, pageID, _searchAlbumsPagingList);
        }

        public string GetMIBSearchPublisherPaging(int userID, int pageID)
        {
            return _sqlManager.GetMIBSearchPublisherPagingDocument(userID, pageID, _searchPublishersPagingList);
        }

        public string GetMIBSearchGenrePaging(int userID, int pageID)
        {
            return _sqlManager.GetMIBSearchGenrePagingDocument(userID, pageID, _searchGenresPagingList);
        }

        public string GetMIBSearchTrackPaging(int userID, int pageID)
        {
            return _sqlManager.GetMIBSearchTrackPagingDocument(userID, pageID, _searchTracksPagingList);
        }

        /// <summary>
        /// Any value but 0 enables the LastFM option, so script callers may pass true as -1.
        /// </summary>
        public string GetNowPlayingPage(int userID, int detailID, int useLastFM)
        {
            return _sqlManager.GetNowPlayingDocument(userID, detailID, useLastFM != 0);
        }

        public string GetMIBTrackPage(int userID, int detailID)
        {
            // The userID and detailID order of the call matches the parameters here.
            return _sqlManager.GetMIBTrackDocument(userID, detailID);
        }

        /// <summary>
        /// Code 0 clears every paging list, codes 1 to 12 clear a single list each, and any other
        /// value does nothing.
        /// </summary>
        public void ClearMIBCahe(int cacheType)
        {
            switch (cacheType)
            {
                case 0:
                    // Calling this before ConnectDatabase throws, since the lists are still null;
                    // clearing never resets the sort direction flags, which live on the Manager.
                    _favArtistsPagingList.Clear();
                    _favAlbumsPagingList.Clear();
                    _favTracksPagingList.Clear();
                    _recentAlbumsPagingList.Clear();
                    _albumsPagingList.Clear();
                    _artistsPagingList.Clear();
                    _publishersPagingList.Clear();
                    _searchArtistsPagingList.Clear();
                    _searchAlbumsPagingList.Clear();
                    _searchPublishersPagingList.Clear();
                    _searchGenresPagingList.Clear();
                    _searchTracksPagingList.Clear();
                    return;

                case 1:
                    // Codes 1 to 7 map to favourite artists, favourite albums, favourite tracks,
                    // recent albums, albums, artists and publishers, in that order.
                    _favArtistsPagingList.Clear();
                    return;

                case 2:
                    _favAlbumsPagingList.Clear();
                    return;

                case 3:
                    _favTracksPagingList.Clear();
                    return;

                case 4:
                    _recentAlbumsPagingList.Clear();
                    return;

                case 5:
                    _albumsPagingList.Clear();
                    return;

                case 6:
                    _artistsPagingList.Clear();
                    return;

                case 7:
                    _publishersPagingList.Clear();
                    return;

                case 8:
                    // Codes 8 to 12 map to the search artists, albums, publishers, genres and
                    // tracks lists, in that order.
                    _searchArtistsPagingList.Clear();
                    return;

                case 9:
                    _searchAlbumsPagingList.Clear();
                    return;

                case 10:
                    _searchPublishersPagingList.Clear();
                    return;

                case 11:
                    _searchGenresPagingList.Clear();
                    return;

                case 12:
                    _searchTracksPagingList.Clear();
                    return;
            }
        }

        public string GetNowPlayingNoFileDocument()
        {
            // Returns the Manager's fixed Now Playing document for the no-file case, with no user
            // or track argument.
            return _sqlManager.GetNowPlayingNoFileDocument();
        }

        public string GetNowPlayingNotInDBDocument()
        {
            return _sqlManager.GetNowPlayingNotInDBDocument();
        }

        public string GetSummaryForAlbum(int albumID, int userID)
        {
            // The summary methods below forward ids and the user id in the same order they are
            // received.
            return _sqlManager.GetSummaryForAlbum(albumID, userID);
        }

        public string GetSummaryForArtist(int artistID, int userID)
        {
            return _sqlManager.GetSummaryForArtist(artistID, userID);
        }

        public string GetSummaryForAlbumEmpty()
        {
            // The Empty and NotInDB variants take no arguments and return the Manager's document
            // for that case.
            return _sqlManager.GetSummaryForAlbumEmpty();
        }

        public string GetSummaryForArtistEmpty()
        {
            return _sqlManager.GetSummaryForArtistEmpty();
        }

        public string GetSummaryForTrack(int detailID, int userID)
        {
            return _sqlManager.GetSummaryForTrack(detailID, userID);
        }

        public string GetSummaryForTrackEmpty()
        {
            return _sqlManager.GetSummaryForTrackEmpty();
        }

        public string GetSummaryForTrackNotInDB()
        {
            return _sqlManager.GetSummaryForTrackNotInDB();
        }

        public string GetSummaryForPodcast(int podcastID, int userID)
        {
            return _sqlManager.GetSummaryForPodcast(podcastID, userID);
        }

        public string GetSummaryForMultipleFiles(string data)
        {
            // The data string is handed to GetSummaryMulti as is; its layout is defined by the
            // Manager.
            return _sqlManager.GetSummaryMulti(data);
        }

        public string GetGadgetFavourites(int detailID, int userID)
        {
            // The gadget methods take a detail id, except GetGadgetAlbum, which takes an album id.
            return _sqlManager.GetGadgetFavourites(detailID, userID);
        }

        public string GetGadgetLyrics(int detailID, int userID)
        {
            return _sqlManager.GetGadgetLyrics(detailID, userID);
        }

        public string GetGadgetSuggested(int detailID, int userID)
        {
            return _sqlManager.GetGadgetSuggested(detailID, userID);
        }

        public string GetGadgetAlbum(int albumID, int userID)
        {
            return _sqlManager.GetGadgetAlbum(albumID, userID);
        }

        public string GetGadgetArtist(int detailID, int userID)
        {
            return _sqlManager.GetGadgetArtist(detailID, userID);
        }

        /// <summary>
        /// The template path is concatenated directly with sub-folder names, so it must end in a
        /// directory separator. For example, "C:\T\" becomes "C:\T\MiB Skins\Default\".
        /// Translations are loaded before the general helper is initialized.
        /// </summary>
        public string InitGeneralHelper(string templatePath)
        {
            // Translations come from three fixed sub-folders under the template path; a template
            // path missing its trailing separator produces joined names such as "C:\TMiB
            // Skins\Default\".
            TranslationHelper.LoadTranslations(templatePath + @"MiB Skins\Default\",
                templatePath + @"Now Playing\Default\",
                templatePath + @"Summary\Default\");
            // Neither call touches _sqlManager, so this can run before ConnectDatabase.
            return GeneralHelper.InitGeneralHelper(templatePath);
        }

        public string GetMIBCountriesList(int userID)
        {
            // Unlike GetMIBCountryPage, this takes no country and returns the list document.
            return _sqlManager.GetMIBCountriesListDocument(userID);
        }

        public string GetCharts(int userID)
        {
            // Forwards to GetMIBChartsDocument; the Manager method's name differs from this one's.
            return _sqlManager.GetMIBChartsDocument(userID);
        }

        /// <summary>
        /// Each sort call flips the manager's shared direction flag; the int argument plays no part
        /// in the direction. Two calls in a row therefore restore the previous direction, and the
        /// column is recorded in the manager before the list is resorted.
        /// </summary>
        public void ArtistListSortByName(int ascending)
        {
            // Example: with ArtistListSortAsc false, this call makes it true and sorts by name
            // ascending; a following ArtistListSortByCountry makes it false and sorts by country
            // descending, so changing column also flips the direction.
            _sqlManager.ArtistListSort = ArtistListSort.Name;
            if (_sqlManager.ArtistListSortAsc)
            {
                _sqlManager.ArtistListSortAsc = false;
            }
            else
            {
                _sqlManager.ArtistListSortAsc = true;
            }
            // The sort uses the flag's new value, which is why the flip must happen before this
            // call.
            _artistsPagingList.SortByName(_sqlManager.ArtistListSortAsc);
        }

        public void ArtistListSortByCountry(int ascending)
        {
            _sqlManager.ArtistListSort = ArtistListSort.Country;
            if (_sqlManager.ArtistListSortAsc)
            {
                _sqlManager.ArtistListSortAsc = false;
            }
            else
            {
                _sqlManager.ArtistListSortAsc = true;
            }
            // Same toggle as the name sort, applied to the country column.
            _artistsPagingList.SortByCountry(_sqlManager.ArtistListSortAsc);
        }

        public void ArtistListSortByCount(int ascending)
        {
            _sqlManager.ArtistListSort = ArtistListSort.Count;
            if (_sqlManager.ArtistListSortAsc)
            {
                _sqlManager.ArtistListSortAsc = false;
            }
            else
            {
                _sqlManager.ArtistListSortAsc = true;
            }
            // Count sort on the same list and flag.
            _artistsPagingList.SortByCount(_sqlManager.ArtistListSortAsc);
        }

        public void ArtistListSortByFormed(int ascending)
        {
            _sqlManager.ArtistListSort = ArtistListSort.Formed;
            if (_sqlManager.ArtistListSortAsc)
            {
                _sqlManager.ArtistListSortAsc = false;
            }
            else
            {
                _sqlManager.ArtistListSortAsc = true;
            }
            // Formed sort on the same list and flag.
            _artistsPagingList.SortByFormed(_sqlManager.ArtistListSortAsc);
        }

        public void ArtistListSortByDisbanded(int ascending)
        {

            // Disbanded sort on the same list and flag.
            _sqlManager.ArtistListSort = ArtistListSort.Disbanded;
            if (_sqlManager.ArtistListSortAsc)
            {
                _sqlManager.ArtistListSortAsc = false;
            }
            else
            {
                _sqlManager.ArtistListSortAsc = true;
            }
            _artistsPagingList.SortByDisbanded(_sqlManager.ArtistListSortAsc);
        }

        public void AlbumListSortByName(int ascending)
        {
            // Album sorts toggle AlbumListSortAsc; the column is stored first so the Manager has
            // both column and direction for later page builds.
            _sqlManager.AlbumListSort = AlbumListSort.Name;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // The second argument is always true here and in the search album name sort; the
            // favourite album list's SortByName takes only the direction.
            _albumsPagingList.SortByName(_sqlManager.AlbumListSortAsc, true);
        }

        public void AlbumListSortByArtist(int ascending)
        {
            _sqlManager.AlbumListSort = AlbumListSort.Artist;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // Same toggle, sorting by artist.
            _albumsPagingList.SortByArtist(_sqlManager.AlbumListSortAsc);
        }

        public void AlbumListSortByCount(int ascending)
        {
            // The Count sort records AlbumListSort.Items and calls SortByItems, so the stored
            // column name differs from this method's name.
            _sqlManager.AlbumListSort = AlbumListSort.Items;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // Direction comes from the shared album flag flipped just above.
            _albumsPagingList.SortByItems(_sqlManager.AlbumListSortAsc);
        }

        public void AlbumListSortByLength(int ascending)
        {
            _sqlManager.AlbumListSort = AlbumListSort.Length;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // Length sort on the same list and flag.
            _albumsPagingList.SortByLength(_sqlManager.AlbumListSortAsc);
        }

        public void AlbumListSortByYear(int ascending)
        {
            _sqlManager.AlbumListSort = AlbumListSort.Year;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // Year sort on the same list and flag.
            _albumsPagingList.SortByYear(_sqlManager.AlbumListSortAsc);
        }

        public void AlbumListSortByReleaseType(int ascending)
        {
            _sqlManager.AlbumListSort = AlbumListSort.ReleaseType;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // Release type sort on the same list and flag.
            _albumsPagingList.SortByReleaseType(_sqlManager.AlbumListSortAsc);
        }

        public void AlbumListSortByRating(int ascending)
        {
            _sqlManager.AlbumListSort = AlbumListSort.Rating;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // Rating sort on the same list and flag.
            _albumsPagingList.SortByRating(_sqlManager.AlbumListSortAsc);
        }

        /// <summary>
        /// The search artist list shares ArtistListSort and ArtistListSortAsc with the main artist
        /// list. Sorting either list flips the direction the other list will use next.
        /// </summary>
        public void SearchArtistListSortByName(int ascending)
        {
            _sqlManager.ArtistListSort = ArtistListSort.Name;
            if (_sqlManager.ArtistListSortAsc)
            {
                _sqlManager.ArtistListSortAsc = false;
            }
            else
            {
                _sqlManager.ArtistListSortAsc = true;
            }
            // Only the search list is resorted; the main artist list keeps its order even though
            // its next direction has now changed.
            _searchArtistsPagingList.SortByName(_sqlManager.ArtistListSortAsc);
        }

        public void SearchArtistListSortByCountry(int ascending)
        {
            _sqlManager.ArtistListSort = ArtistListSort.Country;
            if (_sqlManager.ArtistListSortAsc)
            {
                _sqlManager.ArtistListSortAsc = false;
            }
            else
            {
                _sqlManager.ArtistListSortAsc = true;
            }
            // Country sort of the search artist list, flipping the shared artist flag.
            _searchArtistsPagingList.SortByCountry(_sqlManager.ArtistListSortAsc);
        }

        public void SearchArtistListSortByCount(int ascending)
        {
            _sqlManager.ArtistListSort = ArtistListSort.Count;
            if (_sqlManager.ArtistListSortAsc)
            {
                _sqlManager.ArtistListSortAsc = false;
            }
            else
            {
                _sqlManager.ArtistListSortAsc = true;
            }
            // Count sort of the search artist list.
            _searchArtistsPagingList.SortByCount(_sqlManager.ArtistListSortAsc);
        }

        public void SearchArtistListSortByFormed(int ascending)
        {
            _sqlManager.ArtistListSort = ArtistListSort.Formed;
            if (_sqlManager.ArtistListSortAsc)
            {
                _sqlManager.ArtistListSortAsc = false;
            }
            else
            {
                _sqlManager.ArtistListSortAsc = true;
            }
            // Formed sort of the search artist list.
            _searchArtistsPagingList.SortByFormed(_sqlManager.ArtistListSortAsc);
        }

        public void SearchArtistListSortByDisbanded(int ascending)
        {
            _sqlManager.ArtistListSort = ArtistListSort.Disbanded;
            if (_sqlManager.ArtistListSortAsc)
            {
                _sqlManager.ArtistListSortAsc = false;
            }
            else
            {
                _sqlManager.ArtistListSortAsc = true;
            }
            // Disbanded sort of the search artist list.
            _searchArtistsPagingList.SortByDisbanded(_sqlManager.ArtistListSortAsc);
        }

        /// <summary>
        /// Uses the same AlbumListSortAsc flag as the main album list, so directions alternate
        /// across both lists.
        /// </summary>
        public void SearchAlbumListSortByName(int ascending)
        {
            _sqlManager.AlbumListSort = AlbumListSort.Name;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // The same fixed second argument as the main album name sort.
            _searchAlbumsPagingList.SortByName(_sqlManager.AlbumListSortAsc, true);
        }

        public void SearchAlbumListSortByArtist(int ascending)
        {
            _sqlManager.AlbumListSort = AlbumListSort.Artist;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // Artist sort of the search album list, flipping the shared album flag.
            _searchAlbumsPagingList.SortByArtist(_sqlManager.AlbumListSortAsc);
        }

        public void SearchAlbumListSortByCount(int ascending)
        {
            _sqlManager.AlbumListSort = AlbumListSort.Items;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // Like the main album count sort, this records Items and calls SortByItems.
            _searchAlbumsPagingList.SortByItems(_sqlManager.AlbumListSortAsc);
        }

        public void SearchAlbumListSortByLength(int ascending)
        {
            _sqlManager.AlbumListSort = AlbumListSort.Length;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // Length sort of the search album list.
            _searchAlbumsPagingList.SortByLength(_sqlManager.AlbumListSortAsc);
        }

        public void SearchAlbumListSortByYear(int ascending)
        {
            _sqlManager.AlbumListSort = AlbumListSort.Year;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // Year sort of the search album list.
            _searchAlbumsPagingList.SortByYear(_sqlManager.AlbumListSortAsc);
        }

        public void SearchAlbumListSortByReleaseType(int ascending)
        {
            _sqlManager.AlbumListSort = AlbumListSort.ReleaseType;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // Release type sort of the search album list.
            _searchAlbumsPagingList.SortByReleaseType(_sqlManager.AlbumListSortAsc);
        }

        public void SearchAlbumListSortByRating(int ascending)
        {
            _sqlManager.AlbumListSort = AlbumListSort.Rating;
            if (_sqlManager.AlbumListSortAsc)
            {
                _sqlManager.AlbumListSortAsc = false;
            }
            else
            {
                _sqlManager.AlbumListSortAsc = true;
            }
            // Rating sort of the search album list.
            _searchAlbumsPagingList.SortByRating(_sqlManager.AlbumListSortAsc);
        }

        public void SearchTrackListSortByTitle(int ascending)
        {
            // Search track sorts toggle TrackListSortAsc, the same flag the favourite track sorts
            // use.
            _sqlManager.TrackListSort = TrackListSort.Title;
            if (_sqlManager.TrackListSortAsc)
            {
                _sqlManager.TrackListSortAsc = false;
            }
            else
            {
                _sqlManager.TrackListSortAsc = true;
            }
            // Example: two title sorts in a row with the flag starting false give ascending and
            // then descending.
            _searchTracksPagingList.SortByTitle(_sqlManager.TrackListSortAsc);
        }

        public void SearchTrackListSortByArtist(int ascending)
        {
            _sqlManager.TrackListSort = TrackListSort.Artist;
            if (_sqlManager.TrackListSortAsc)
            {
                _sqlManager.TrackListSortAsc = false;
            }
            else
            {
                _sqlManager.TrackListSortAsc = true;
            }
            // Artist sort of the search track list.
            _searchTracksPagingList.SortByArtist(_sqlManager.TrackListSortAsc);
        }

        public void SearchTrackListSortByAlbum(int ascending)
        {
            _sqlManager.TrackListSort = TrackListSort.Album;
            if (_sqlManager.TrackListSortAsc)
            {
                _sqlManager.TrackListSortAsc = false;
            }
            else
            {
                _sqlManager.TrackListSortAsc = true;
            }
            // Album sort, available on the search track list but not among the favourite track
            // sorts.
            _searchTracksPagingList.SortByAlbum(_sqlManager.TrackListSortAsc);
        }

        public void SearchTrackListSortByYear(int ascending)
        {
            _sqlManager.TrackListSort = TrackListSort.Year;
            if (_sqlManager.TrackListSortAsc)
            {
                _sqlManager.TrackListSortAsc = false;
            }
            else
            {
                _sqlManager.TrackListSortAsc = true;
            }
            // Year sort of the search track list.
            _searchTracksPagingList.SortByYear(_sqlManager.TrackListSortAsc);
        }

        public void SearchTrackListSortByLength(int ascending)
        {
            _sqlManager.TrackListSort = TrackListSort.Length;
            if (_sqlManager.TrackListSortAsc)
            {
                _sqlManager.TrackListSortAsc = false;
            }
            else
            {
                _sqlManager.TrackListSortAsc = true;
            }
            // Length sort of the search track list.
            _searchTracksPagingList.SortByLength(_sqlManager.TrackListSortAsc);
        }

        public void SearchTrackListSortByRating(int ascending)
        {
            _sqlManager.TrackListSort = TrackListSort.Rating;
            if (_sqlManager.TrackListSortAsc)
            {
                _sqlManager.TrackListSortAsc = false;
            }
            else
            {
                _sqlManager.TrackListSortAsc = true;
            }
            // Rating sort of the search track list.
            _searchTracksPagingList.SortByRating(_sqlManager.TrackListSortAsc);
        }

        public string VisibleAlbumsList()
        {
            // Returns the Manager's ActiveAlbumIDs string as is; this class does not parse it.
            return _sqlManager.ActiveAlbumIDs;
        }

        public string VisibleArtistsList()
        {
            // Returns the Manager's ActiveArtistIDs string as is.
            return _sqlManager.ActiveArtistIDs;
        }

        public string GetDiscoverArtistsPage(string artist, int userID)
        {
            // The discover artist methods take the artist by name; the Similar variant also passes
            // the caller's xmlData through unchanged.
            return _sqlManager.GetMIBDiscoverArtists(artist, userID);
        }

        public string GetDiscoverArtistsPageSimilar(string artist, int userID, string xmlData)
        {
            return _sqlManager.GetMIBDiscoverArtistsPageSimilar(artist, userID, xmlData);
        }

        public string GetDiscoverArtistsPageMain(string artist, int userID)
        {
            return _sqlManager.GetMIBDiscoverArtistsPageMain(artist, userID);
        }

        public string GetDiscoverArtistsTrackList(string artist, int userID, string divId)
        {
            // divId is passed through untouched to the Manager.
            return _sqlManager.GetMIBDiscoverArtistsTracklist(artist, userID, divId);
        }

        public string GetMIBAjaxVideos(int artistID, int userID)
        {
            // Unlike the other Ajax artist pages, this takes a numeric artist id.
            return _sqlManager.GetMIBAjaxVideos(artistID, userID);
        }

        public string GetDiscoverTracksPage(int detailID, int userID)
        {
            return _sqlManager.GetMIBDiscoverTracks(detailID, userID);
        }

        public string GetDiscoverTracksPageAjax(int detailID, int userID, string xmlData)
        {
            // The Manager method takes xmlData before userID, so the arguments are reordered
            // relative to this method's parameters.
            return _sqlManager.GetMIBDiscoverTracksPageAjax(detailID, xmlData, userID);
        }

        public string GetDiscoverTracksPageMain(int detailID, int userID)
        {
            return _sqlManager.GetMIBDiscoverTracksPageMain(detailID, userID);
        }

        public string WSGetLastPlayedTracks(int userID)
        {
            // Always answers in XML, since Respond is called with false and this method has no
            // isJSON parameter.
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            listItems.TrackListItems = DataServiceWS.Instance.Tracks.GetLastPlayedTracks(userID, _sqlManager.ActiveConnection);
            return Respond(listItems, false);
        }

        public string GetDiscoverArtistsAsXML(string artist, int userId)
        {
            // Returns the Manager's XML directly without going through Respond.
            return _sqlManager.GetDiscoverArtistsAsXML(artist, userId);
        }

        /// <summary>
        /// Every WS method sets Status to "ok" before querying. An exception from the data service
        /// propagates to the caller and no error status is produced.
        /// </summary>
        public string WS_GetPlaylists(int userId, bool isJSON)
        {
            HMMWS list = new HMMWS();
            list.Status = WS_STATUS_OK;
            // The second argument is a fixed 0, passed on every call; this method has no parameter
            // to change it.
            list.Playlists = DataServiceWS.Instance.Playlists.GetPlaylists(userId, 0, _sqlManager.ActiveConnection);
            return Respond(list, isJSON);
        }

        public string WS_GetPlaylistContents(int userId, int playlistId, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // The playlist contents are put in TrackListItems, the same field the track queries
            // use.
            listItems.TrackListItems = DataServiceWS.Instance.Playlists.GetTracksFromPlaylist(userId, playlistId, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetArtistLetters(bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Artist letters honour the UseSortOrder flag set through SetUseSortOrder.
            listItems.Letters = DataServiceWS.Instance.Artists.ArtistLetters(_sqlManager.ActiveConnection, _sqlManager.UseSortOrder);
            return Respond(listItems, isJSON);
        }

        public string WS_GetArtistItems(int userId, string searchArg, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // searchArg is passed unchanged to the data service.
            listItems.ArtistListItems = DataServiceWS.Instance.Artists.ArtistListItems(userId, searchArg, _sqlManager.ActiveConnection, _sqlManager.UseSortOrder);
            return Respond(listItems, isJSON);
        }

        public string WS_GetArtistFavourites(int userId, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Favourite artists also honour UseSortOrder.
            listItems.ArtistListItems = DataServiceWS.Instance.Artists.FavouriteArtistListItems(userId, _sqlManager.ActiveConnection, _sqlManager.UseSortOrder);
            return Respond(listItems, isJSON);
        }

        public string WS_GetArtistTracks(int userId, string searchArg, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Tracks for an artist go into TrackListItems rather than ArtistListItems.
            listItems.TrackListItems = DataServiceWS.Instance.Artists.GetTracksFromArtist(userId, searchArg, _sqlManager.ActiveConnection, _sqlManager.UseSortOrder);
            return Respond(listItems, isJSON);
        }

        public string WS_GetArtistInformation(int userId, int id, bool isArtist, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // isArtist is passed through; the data service decides what id means in each case.
            listItems.ArtistListItems = DataServiceWS.Instance.Artists.GetArtistInformation(userId, id, isArtist, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetArtistDiscover(int userId, string artist, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Discovered artists are returned as ArtistListItems and do not use UseSortOrder.
            listItems.ArtistListItems = DataServiceWS.Instance.Artists.DiscoverArtists(userId, artist, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetAlbumLetters(bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Album letters honour UseSortOrder like the artist letters.
            listItems.Letters = DataServiceWS.Instance.Albums.AlbumLetters(_sqlManager.ActiveConnection, _sqlManager.UseSortOrder);
            return Respond(listItems, isJSON);
        }

        public string WS_GetAlbumItems(int userId, string searchArg, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Matching albums fill AlbumListItems.
            listItems.AlbumListItems = DataServiceWS.Instance.Albums.AlbumListItems(userId, searchArg, _sqlManager.ActiveConnection, _sqlManager.UseSortOrder);
            return Respond(listItems, isJSON);
        }

        public string WS_GetAlbumFavourites(int userId, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Favourite albums honour UseSortOrder.
            listItems.AlbumListItems = DataServiceWS.Instance.Albums.FavouriteAlbumListItems(userId, _sqlManager.ActiveConnection, _sqlManager.UseSortOrder);
            return Respond(listItems, isJSON);
        }

        public string WS_GetAlbumsFromYear(int userId, int year, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // The year is passed as an int, just as WS_GetYears returns it in the Letters field.
            listItems.AlbumListItems = DataServiceWS.Instance.Albums.AlbumsFromYear(userId, year, _sqlManager.ActiveConnection, _sqlManager.UseSortOrder);
            return Respond(listItems, isJSON);
        }

        public string WS_GetAlbumsFromArtist(int userId, string searchArg, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Albums for an artist name, sorted with UseSortOrder.
            listItems.AlbumListItems = DataServiceWS.Instance.Albums.AlbumsFromArtist(userId, searchArg, _sqlManager.ActiveConnection, _sqlManager.UseSortOrder);
            return Respond(listItems, isJSON);
        }

        public string WS_GetAlbumInformation(int userId, int id, bool isAlbum, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // The data service takes the id before the user id, the reverse of this method's
            // parameter order.
            listItems.AlbumListItems = DataServiceWS.Instance.Albums.AlbumInfo(id, userId, isAlbum, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetAlbumTracks(int userId, int id, bool isAlbum, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Again the id comes before userId, and the result fills TrackListItems.
            listItems.TrackListItems = DataServiceWS.Instance.Albums.GetTracksFromAlbum(id, userId, isAlbum, _sqlManager.ActiveConnection, _sqlManager.UseSortOrder);
            return Respond(listItems, isJSON);
        }

        public string WS_GetGenreLetters(bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Genre letters are fetched without the UseSortOrder flag, unlike the artist and album
            // letters.
            listItems.Letters = DataServiceWS.Instance.Genres.GenreLetters(_sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetGenreItems(int userId, string searchArg, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Genre items fill GenreListItems and take no sort flag.
            listItems.GenreListItems = DataServiceWS.Instance.Genres.GenreListItems(userId, searchArg, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        /// <summary>
        /// A userId of 0 is replaced by the database's default user before the query runs.
        /// </summary>
        public string WS_GetGenreTracks(int userId, string searchArg, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            if (userId == 0)
            {
                userId = WSHelpers.GetDefaultUserID(_sqlManager.ActiveConnection);
            }
            // Status is set after the default user lookup here, but as in the other WS methods it
            // is "ok" whenever the method returns normally.
            listItems.Status = WS_STATUS_OK;
            listItems.TrackListItems = DataServiceWS.Instance.Genres.GetTracksFromGenre(userId, searchArg, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetRatingValues(int userId, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Rating values are returned in the Letters field, the same field the letter lists
            // use.
            listItems.Letters = DataServiceWS.Instance.Ratings.RatingValues(userId, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetRatingTracks(int userId, int rating, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // rating is passed as the caller gave it; no range check is done here.
            listItems.TrackListItems = DataServiceWS.Instance.Ratings.GetTracksFromRating(userId, rating, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetYears(int userId, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Years are also returned in the Letters field.
            listItems.Letters = DataServiceWS.Instance.Years.GetYears(userId, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetSearch(int userId, string searchArg, string searchType, bool exact, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // searchType stays a string and exact is passed as is; results go into TrackListItems.
            listItems.TrackListItems = DataServiceWS.Instance.Search.GetSearchResult(searchArg, searchType, exact, userId, _sqlManager.ActiveConnection, _sqlManager.UseSortOrder);
            return Respond(listItems, isJSON);
        }

        /// <summary>
        /// The lyrics are returned in PlayerCommand.Value3, with the command set to the "hmmver"
        /// constant. No track list is filled.
        /// </summary>
        public string WS_GetLyrics(int id, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            listItems.PlayerCommand.Command = WS_COMMAND_HMM_VERSION;
            listItems.PlayerCommand.Value3 = DataServiceWS.Instance.Tracks.GetLyrics(id, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetTrackInformation(int id, int userId, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // The id comes before userId, matching this method's own parameter order.
            listItems.TrackListItems = DataServiceWS.Instance.Tracks.GetTrackInformation(id, userId, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetSubtrack(int id, int index, int userId, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // index picks a sub-track of the track given by id.
            listItems.TrackListItems = DataServiceWS.Instance.Tracks.GetSubtrackInformation(id, index, userId, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetSubtracksForParent(int id, int userId, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Returns every sub-track listed for the parent id as TrackListItems.
            listItems.TrackListItems = DataServiceWS.Instance.Tracks.GetSubtracks(id, userId, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetFavouriteTracks(int userId, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // Favourite tracks for the user, without the UseSortOrder flag.
            listItems.TrackListItems = DataServiceWS.Instance.Tracks.GetFavouriteTracksForUser(userId, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        public string WS_GetSuggestedTracks(int userId, int id, bool isJSON)
        {
            HMMWS listItems = new HMMWS();
            listItems.Status = WS_STATUS_OK;
            // The data service takes the id before userId, the reverse of this method's
            // parameters.
            listItems.TrackListItems = DataServiceWS.Instance.Tracks.GetSuggestedTracks(id, userId, _sqlManager.ActiveConnection);
            return Respond(listItems, isJSON);
        }

        /// <summary>
        /// Both branches serialize HMMWS through a Utf8StringWriter, so the XML declaration says
        /// utf-8 and not the utf-16 a plain StringWriter reports. For JSON the XML is parsed again
        /// and only the root element is converted, so the JSON carries no declaration.
        /// </summary>
        private string Respond(HMMWS data, bool isJSON)
        {
            if (isJSON)
            {
                XmlSerializer serializer = new XmlSerializer(typeof(HMMWS));
                string serialized;
                // The serialized text is read inside the using block, while the writer is still
                // open.
                using (StringWriter writer = new Utf8StringWriter())
                {
                    serializer.Serialize(writer, data);
                    serialized = writer.ToString();
                }
                XmlDocument doc = new XmlDocument();
                // Parses the text just produced, so it can only fail if the serializer output were
                // not well-formed.
                doc.LoadXml(serialized);
                // The serializer always writes the XML declaration first, so FirstChild is the
                // declaration and NextSibling is the HMMWS root element. Converting FirstChild
                // instead would produce JSON for the declaration only.
                return JsonConvert.SerializeXmlNode(doc.FirstChild.NextSibling);
            }
            // The XML branch returns the serializer output directly, declaration included.
            XmlSerializer xs = new XmlSerializer(typeof(HMMWS));
            string xml;
            using (StringWriter writer = new Utf8StringWriter())
            {
                xs.Serialize(writer, data);
                xml = writer.ToString();
            }
            return xml;
        }

        /// <summary>
        /// The flag is read by the WS artist, album, search and track queries that pass
        /// UseSortOrder.
        /// </summary>
        public void SetUseSortOrder(bool useSortOrder)
        {
            // The flag lives on the current Manager, so after a new ConnectDatabase the new
            // Manager's own value applies until this is called again.
            _sqlManager.UseSortOrder = useSortOrder;
        }

        public string GetMIBOnlineAlbum(string albumId)
        {
            // albumId is a string here, unlike the numeric album ids used by the local album
            // pages.
            return _sqlManager.GetMIBNewDiscoverAlbumPage(albumId);
        }

        public string GetMIBOnlineArtist(string artistId)
        {
            return _sqlManager.GetMIBNewDiscoverArtistPage(artistId);
        }

        public string GetMIBFavouriteRoot(int userId)
        {
            // The favourite and year root pages take only the user id.
            return _sqlManager.GetMIBFavouriteRootPage(userId);
        }

        public string GetMIBYearRoot(int userId)
        {
            return _sqlManager.GetMIBYearRootPage(userId);
        }

        public void SetActiveTrackId(int trackId)
        {
            // Stores the track id on the Manager; nothing is returned and no page is built.
            _sqlManager.SetActiveTrackId(trackId);
        }

        public string GetCachedStartPage(int userId, string tabName)
        {
            // TrimStart removes leading whitespace, so the cached page starts with its first
            // non-blank character.
            return _sqlManager.GetMIBStartDocumentCached(userId, tabName).TrimStart();
        }

        public string GetCachedArtistPage(string artist, int userId, string tabName)
        {
            // Same leading-whitespace trim as the cached start page; a null document from the
            // Manager would throw at TrimStart.
            return _sqlManager.GetMIBArtistDocumentCached(artist, userId, tabName).TrimStart();
        }

        public void SetArtistFilterChar(string filterChar)
        {
            // Each filter setter writes one Manager property and nothing else: no list is cleared
            // or resorted, so the value only matters to later page requests, and null is stored as
            // given.
            _sqlManager.ArtistFilterChar = filterChar;
        }

        public void SetAlbumFilterChar(string filterChar)
        {
            // Album filter character, stored the same way as the artist one.
            _sqlManager.AlbumFilterChar = filterChar;
        }

        public void SetFavArtistFilterChar(string filterChar)
        {
            // Favourite lists have their own filter properties, separate from the main artist and
            // album filters.
            _sqlManager.FavArtistFilterChar = filterChar;
        }

        public void SetFavAlbumFilterChar(string filterChar)
        {
            _sqlManager.FavAlbumFilterChar = filterChar;
        }

        public void SetFavTrackFilterChar(string filterChar)
        {
            _sqlManager.FavTrackFilterChar = filterChar;
        }

        public void SetPublisherFilterChar(string filterChar)
        {
            // Publisher filter character, stored on the Manager like the others.
            _sqlManager.PublisherFilterChar = filterChar;
        }

        /// <summary>
        /// A null or empty tab name falls back to "tab1".
        /// </summary>
        public void SetActiveTab(string tabName)
        {
            if (string.IsNullOrEmpty(tabName))
                tabName = "tab1";
            _sqlManager.ActiveTab = tabName;
        }

        /// <summary>
        /// Publisher sorts toggle PublisherListSortAsc, which is shared by the name, count and
        /// country sorts.
        /// </summary>
        public void PublisherListSortByName(int ascending)
        {
            _sqlManager.PublisherListSort = PublisherListSort.Name;
            if (_sqlManager.PublisherListSortAsc)
            {
                _sqlManager.PublisherListSortAsc = false;
            }
            else
            {
                _sqlManager.PublisherListSortAsc = true;
            }
            // Example: starting from false, name then count gives ascending by name and then
            // descending by count.
            _publishersPagingList.SortByName(_sqlManager.PublisherListSortAsc);
        }

        public void PublisherListSortByCount(int ascending)
        {
            _sqlManager.PublisherListSort = PublisherListSort.Count;
            if (_sqlManager.PublisherListSortAsc)
            {
                _sqlManager.PublisherListSortAsc = false;
            }
            else
            {
                _sqlManager.PublisherListSortAsc = true;
            }
            // Count sort of the publisher list using the same flag.
            _publishersPagingList.SortByCount(_sqlManager.PublisherListSortAsc);
        }

        public string GetCachedYearRootPage(int userId)
        {
            // Cached year root document; GetMIBYearRoot builds the uncached version.
            return _sqlManager.GetMIBYearRootPageCached(userId);
        }

        public string GetCachedGenreRootPage(int userId)
        {
            return _sqlManager.GetMIBGenreOverviewDocumentCached(userId);
        }

        public string GetMIBAlbumArtistDetailsPage(int pageID, int userID, int artistFilter)
        {
            // Pages the same _artistsPagingList as the artist details page, so album artist and
            // artist views share position and sort.
            return _sqlManager.GetMIBAlbumArtistDetailsListDocument(pageID, userID, _artistsPagingList, artistFilter);
        }

        /// <summary>
        /// The folder id -1 requests the root level of playlists. GetMIBPlaylistFolder passes a
        /// real folder id to the same call.
        /// </summary>
        public string GetMIBPlaylistRoot(int userID)
        {
            return _sqlManager.GetMIBPlaylists(-1, userID);
        }

        public string GetMIBPlaylistContents(int userID, int playlistId)
        {
            // The Manager takes playlistId before userID, the reverse of this method's parameters.
            return _sqlManager.GetMIBPlaylistContents(playlistId, userID);
        }

        public string GetMIBPlaylistFolder(int userID, int folderId)
        {
            return _sqlManager.GetMIBPlaylists(folderId, userID);
        }

        public string GetMIBAlbumRoot(int userID)
        {
            // The album root uses _albumsPagingList, so its state is shared with the album details
            // and thumbnails pages.
            return _sqlManager.GetMIBAlbumRootDocument(userID, _albumsPagingList);
        }

        /// <summary>
        /// The last argument chooses between the artist view (false) and the album-artist view
        /// (true). Both views share _artistsPagingList.
        /// </summary>
        public string GetMIBArtistRoot(int userID)
        {
            return _sqlManager.GetMIBArtistRootDocument(userID, _artistsPagingList, false);
        }

        public string GetMIBAlbumArtistRoot(int userID)
        {
            // The same call as GetMIBArtistRoot with the final flag set to true.
            return _sqlManager.GetMIBArtistRootDocument(userID, _artistsPagingList, true);
        }

        public string GetCachedMIBAlbumRoot(int userID, string tabName)
        {
            // The cached album root also receives the tab name; the list passed is the same one
            // the uncached root uses.
            return _sqlManager.GetMIBCachedAlbumRootDocument(userID, _albumsPagingList, tabName);
        }

        public string GetCachedMIBArtistRoot(int userID, string tabName)
        {
            // Cached artist view (false) with the tab name; the album-artist version below passes
            // true.
            return _sqlManager.GetMIBCachedArtistRootDocument(userID, _artistsPagingList, false, tabName);
        }

        public string GetCachedMIBAlbumArtistRoot(int userID, string tabName)
        {
            return _sqlManager.GetMIBCachedArtistRootDocument(userID, _artistsPagingList, true, tabName);
        }

        /// <summary>
        /// Favourite artists have their own FavArtListSortAsc flag, separate from the artist and
        /// search lists.
        /// </summary>
        public void FavArtListSortByCount(int ascending)
        {
            _sqlManager.FavArtListSort = FavArtListSort.Count;
            if (_sqlManager.FavArtListSortAsc)
            {
                _sqlManager.FavArtListSortAsc = false;
            }
            else
            {
                _sqlManager.FavArtListSortAsc = true;
            }
            // Example: with FavArtListSortAsc true, this sets it false and sorts favourite artists
            // by count descending, while ArtistListSortAsc stays as it was.
            _favArtistsPagingList.SortByCount(_sqlManager.FavArtListSortAsc);
        }

        public void FavArtListSortByDisbanded(int ascending)
        {
            _sqlManager.FavArtListSort = FavArtListSort.Disbanded;
            if (_sqlManager.FavArtListSortAsc)
            {
                _sqlManager.FavArtListSortAsc = false;
            }
            else
            {
                _sqlManager.FavArtListSortAsc = true;
            }
            // Disbanded sort of the favourite artist list.
            _favArtistsPagingList.SortByDisbanded(_sqlManager.FavArtListSortAsc);
        }

        public void FavArtListSortByFormed(int ascending)
        {
            _sqlManager.FavArtListSort = FavArtListSort.Formed;
            if (_sqlManager.FavArtListSortAsc)
            {
                _sqlManager.FavArtListSortAsc = false;
            }
            else
            {
                _sqlManager.FavArtListSortAsc = true;
            }
            // Formed sort of the favourite artist list.
            _favArtistsPagingList.SortByFormed(_sqlManager.FavArtListSortAsc);
        }

        public void FavArtListSortByName(int ascending)
        {
            _sqlManager.FavArtListSort = FavArtListSort.Name;
            if (_sqlManager.FavArtListSortAsc)
            {
                _sqlManager.FavArtListSortAsc = false;
            }
            else
            {
                _sqlManager.FavArtListSortAsc = true;
            }
            // Name sort of the favourite artist list.
            _favArtistsPagingList.SortByName(_sqlManager.FavArtListSortAsc);
        }

        public void FavAlbListSortByName(int ascending)
        {
            // Favourite album sorts toggle their own FavAlbListSortAsc flag, independent of the
            // main and search album lists.
            _sqlManager.FavAlbListSort = FavAlbListSort.Name;
            if (_sqlManager.FavAlbListSortAsc)
            {
                _sqlManager.FavAlbListSortAsc = false;
            }
            else
            {
                _sqlManager.FavAlbListSortAsc = true;
            }
            // SortByName on the favourite album list takes only the direction, unlike the main
            // album list's two-argument call.
            _favAlbumsPagingList.SortByName(_sqlManager.FavAlbListSortAsc);
        }

        public void FavAlbListSortByArtist(int ascending)
        {
            _sqlManager.FavAlbListSort = FavAlbListSort.Artist;
            if (_sqlManager.FavAlbListSortAsc)
            {
                _sqlManager.FavAlbListSortAsc = false;
            }
            else
            {
                _sqlManager.FavAlbListSortAsc = true;
            }
            // Artist sort of the favourite album list.
            _favAlbumsPagingList.SortByArtist(_sqlManager.FavAlbListSortAsc);
        }

        public void FavAlbListSortByItems(int ascending)
        {
            _sqlManager.FavAlbListSort = FavAlbListSort.Items;
            if (_sqlManager.FavAlbListSortAsc)
            {
                _sqlManager.FavAlbListSortAsc = false;
            }
            else
            {
                _sqlManager.FavAlbListSortAsc = true;
            }
            // Items sort of the favourite album list.
            _favAlbumsPagingList.SortByItems(_sqlManager.FavAlbListSortAsc);
        }

        public void FavAlbListSortByYear(int ascending)
        {
            _sqlManager.FavAlbListSort = FavAlbListSort.Year;
            if (_sqlManager.FavAlbListSortAsc)
            {
                _sqlManager.FavAlbListSortAsc = false;
            }
            else
            {
                _sqlManager.FavAlbListSortAsc = true;
            }
            // Year sort of the favourite album list.
            _favAlbumsPagingList.SortByYear(_sqlManager.FavAlbListSortAsc);
        }

        public void FavAlbListSortByRating(int ascending)
        {
            _sqlManager.FavAlbListSort = FavAlbListSort.Rating;
            if (_sqlManager.FavAlbListSortAsc)
            {
                _sqlManager.FavAlbListSortAsc = false;
            }
            else
            {
                _sqlManager.FavAlbListSortAsc = true;
            }
            // Rating sort of the favourite album list.
            _favAlbumsPagingList.SortByRating(_sqlManager.FavAlbListSortAsc);
        }

        public void FavAlbListSortByRelType(int ascending)
        {
            _sqlManager.FavAlbListSort = FavAlbListSort.ReleaseType;
            if (_sqlManager.FavAlbListSortAsc)
            {
                _sqlManager.FavAlbListSortAsc = false;
            }
            else
            {
                _sqlManager.FavAlbListSortAsc = true;
            }
            // Release type sort, recorded as FavAlbListSort.ReleaseType and applied through
            // SortByRelType.
            _favAlbumsPagingList.SortByRelType(_sqlManager.FavAlbListSortAsc);
        }

        /// <summary>
        /// Favourite tracks use the same TrackListSort flags as search tracks, so a sort on one
        /// list changes the next direction used by the other.
        /// </summary>
        public void FavTrkListSortByArtist(int ascending)
        {
            _sqlManager.TrackListSort = TrackListSort.Artist;
            if (_sqlManager.TrackListSortAsc)
            {
                _sqlManager.TrackListSortAsc = false;
            }
            else
            {
                _sqlManager.TrackListSortAsc = true;
            }
            _favTracksPagingList.SortByArtist(_sqlManager.TrackListSortAsc);
        }

        public void FavTrkListSortByName(int ascending)
        {
            // The Name sort records TrackListSort.Title and calls SortByTitle.
            _sqlManager.TrackListSort = TrackListSort.Title;
            if (_sqlManager.TrackListSortAsc)
            {
                _sqlManager.TrackListSortAsc = false;
            }
            else
            {
                _sqlManager.TrackListSortAsc = true;
            }
            // Direction comes from TrackListSortAsc, which the search track sorts also flip.
            _favTracksPagingList.SortByTitle(_sqlManager.TrackListSortAsc);
        }

        public void FavTrkListSortByYear(int ascending)
        {
            _sqlManager.TrackListSort = TrackListSort.Year;
            if (_sqlManager.TrackListSortAsc)
            {
                _sqlManager.TrackListSortAsc = false;
            }
            else
            {
                _sqlManager.TrackListSortAsc = true;
            }
            // Year sort of the favourite track list.
            _favTracksPagingList.SortByYear(_sqlManager.TrackListSortAsc);
        }

        public void FavTrkListSortByRating(int ascending)
        {
            _sqlManager.TrackListSort = TrackListSort.Rating;
            if (_sqlManager.TrackListSortAsc)
            {
                _sqlManager.TrackListSortAsc = false;
            }
            else
            {
                _sqlManager.TrackListSortAsc = true;
            }
            // Rating sort of the favourite track list.
            _favTracksPagingList.SortByRating(_sqlManager.TrackListSortAsc);
        }

        public void FavTrkListSortByPlayed(int ascending)
        {
            // Played is a column offered only among the favourite track sorts.
            _sqlManager.TrackListSort = TrackListSort.Played;
            if (_sqlManager.TrackListSortAsc)
            {
                _sqlManager.TrackListSortAsc = false;
            }
            else
            {
                _sqlManager.TrackListSortAsc = true;
            }
            // Played sort of the favourite track list.
            _favTracksPagingList.SortByPlayed(_sqlManager.TrackListSortAsc);
        }

        public void FavTrkListSortByLength(int ascending)
        {
            _sqlManager.TrackListSort = TrackListSort.Length;
            if (_sqlManager.TrackListSortAsc)
            {
                _sqlManager.TrackListSortAsc = false;
            }
            else
            {
                _sqlManager.TrackListSortAsc = true;
            }
            // Length sort of the favourite track list.
            _favTracksPagingList.SortByLength(_sqlManager.TrackListSortAsc);
        }

        public void PublisherListSortByCountry(int ascending)
        {
            // Country sort flips the same PublisherListSortAsc flag as the name and count sorts.
            _sqlManager.PublisherListSort = PublisherListSort.Country;
            if (_sqlManager.PublisherListSortAsc)
            {
                _sqlManager.PublisherListSortAsc = false;
            }
            else
            {
                _sqlManager.PublisherListSortAsc = true;
            }
            // Resorts _publishersPagingList, so both the publisher details and thumbnails views
            // show the new order.
            _publishersPagingList.SortByCountry(_sqlManager.PublisherListSortAsc);
        }

        /// <summary>
        /// Importer callback registered in the constructor. Unlike NotifyClient, an exception
        /// thrown by the client here propagates back into the importer framework.
        /// </summary>
        public void ImportNotification(int NotifyCode, string StringValue)
        {
            if (internalNotificationObject != null)
            {
                // The code and text are forwarded unchanged to the client's NotifyClient.
                internalNotificationObject.NotifyClient(NotifyCode, StringValue);
            }
        }

        /// <summary>
        /// Reporting UTF8 makes XmlSerializer write encoding="utf-8" in the declaration. The text
        /// itself is still held as a .NET string.
        /// </summary>
        public class Utf8StringWriter : StringWriter
        {
            /// <summary>
            /// Only Encoding is overridden; every write still goes into the StringWriter's
            /// in-memory buffer.
            /// </summary>
            public override Encoding Encoding
            {
                get
                {
                    return Encoding.UTF8;
                }
            }
        }
    }
}
