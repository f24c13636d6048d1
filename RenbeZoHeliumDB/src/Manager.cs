/*
 * Manages one music database, held either in a file through SqliteConnection or on a MySQL or SQL
 * Server server. For servers the constructor builds two connections: serverConnection has no
 * database and is used to list, create and drop databases, while ActiveConnection points into the
 * named database and is used for tables and data. Most public members catch exceptions and report
 * through ErrorMessage together with false, -1 or an empty result; UpgradeDatabase rethrows
 * instead. CreateDatabase, MissingTables, NeedsUpgrade and UpgradeDatabase all walk the same
 * Schema list. WriteVersion records DBVersion in Settings after the tables exist.
 */
namespace RenbeZo.Helium.DB
{
    using Mono.Data.Sqlite;
    using MySqlConnector;
    using RenbeZo.Helium.DB.COM;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Owns one connection to the music database: its life (create, check, upgrade, delete) and
    /// the pages, lists and charts built from it.
    /// </summary>
    public partial class Manager
    {
        /// <summary>
        /// The schema of version 10.02, one table a line: its name, then its columns.
        /// </summary>
        private static readonly string[] Schema =
        {
            "Settings (Name VARCHAR(255), Value VARCHAR(255))",
            "Users (UserID INT, UserName VARCHAR(255), Password VARCHAR(255))",
            "Artists (ArtistID INT, Name VARCHAR(255), SortName VARCHAR(255), Country VARCHAR(255), Formed INT, Disbanded INT, MBID VARCHAR(255))",
            "Publishers (PublisherID INT, Name VARCHAR(255), Country VARCHAR(255))",
            "GenreCategories (CategoryID INT, Name VARCHAR(255))",
            "GenreStyles (StyleID INT, CategoryID INT, Name VARCHAR(255))",
            "Genres (GenreID INT, StyleID INT, Name VARCHAR(255))",
            "Albums (AlbumID INT, Name VARCHAR(255), SortName VARCHAR(255), ArtistID INT, PublisherID INT, GenreID INT, Year INT, ReleaseType INT, DateAdded INT, MBID VARCHAR(255))",
            "Tracks (TrackID INT, AlbumID INT, ArtistID INT, GenreID INT, RemixArtistID INT, ParentID INT, TrackNo INT, Title VARCHAR(255), Year INT, Length INT, Filename TEXT, Lyrics TEXT)",
            "Ratings (UserID INT, TrackID INT, Rating INT)",
            "Favourites (UserID INT, ItemType INT, ItemID INT)",
            "PlayHistory (UserID INT, TrackID INT, PlayDate INT)",
            "PlaylistFolders (FolderID INT, UserID INT, ParentID INT, Name VARCHAR(255))",
            "Playlists (PlaylistID INT, UserID INT, FolderID INT, Name VARCHAR(255), Criteria VARCHAR(255))",
            "PlaylistTracks (PlaylistID INT, TrackID INT, Position INT)",
            "ArtistRelations (ArtistID INT, RelatedArtistID INT, Relation VARCHAR(255))",
            "Videos (VideoID INT, ArtistID INT, Title VARCHAR(255), Url TEXT)",
            "Podcasts (PodcastID INT, Name VARCHAR(255), Url TEXT, Description TEXT)"
        };

        /// <summary>
        /// NeedsUpgrade compares this value as an invariant-culture double. A stored 10.01 is lower
        /// and triggers an upgrade, while a stored 10.1 parses as higher and does not.
        /// </summary>
        public const string DBVersion = "10.02";
        /// <summary>
        /// The code sent to the listener with every progress text.
        /// </summary>
        private const int NotifyProgress = 1;

        private readonly DatabaseType databaseType;
        private readonly string filename;
        private readonly string databaseName;
        /// <summary>
        /// Null for the file-based type, which has no server. TestServerConnection then falls back
        /// to ActiveConnection.
        /// </summary>
        private readonly DbConnection serverConnection;
        /// <summary>
        /// Optional; progress messages are dropped while it is null.
        /// </summary>
        private IBradevexDBNotificationObject listener;

        public Manager(DatabaseType databaseType, string filename, string databaseName, string serverName, string userName, string password, int port)
        {
            this.databaseType = databaseType;
            this.filename = filename;
            this.databaseName = databaseName;
            // Validation below can only set a message and never throws, so callers have to check
            // ErrorMessage after construction.
            ErrorMessage = string.Empty;
            switch (databaseType)
            {
                case DatabaseType.SQLCompact:
                    // The file-based type returns early because it needs only a file name, so the
                    // server and database-name check at the end does not apply to it.
                    ActiveConnection = new SqliteConnection("Data Source=" + filename);
                    if (filename == string.Empty)
                        ErrorMessage = "No database file given";
                    return;
                case DatabaseType.MySQL:
                    MySqlConnectionStringBuilder mySql = new MySqlConnectionStringBuilder();
                    mySql.Server = serverName;
                    // A port of 0 or less keeps the builder's default port.
                    if (port > 0)
                        mySql.Port = (uint)port;
                    mySql.UserID = userName;
                    mySql.Password = password;
                    // The server connection is built before Database is set, so it reaches the
                    // server without selecting a database that may not exist yet.
                    serverConnection = new MySqlConnection(mySql.ConnectionString);
                    mySql.Database = databaseName;
                    ActiveConnection = new MySqlConnection(mySql.ConnectionString);
                    break;
                default:
                    SqlConnectionStringBuilder sql = new SqlConnectionStringBuilder();
                    // SQL Server takes the port inside DataSource, for example "db1,5000" for
                    // server db1 and port 5000.
                    sql.DataSource = port > 0 ? serverName + "," + port : serverName;
                    sql.UserID = userName;
                    sql.Password = password;
                    serverConnection = new SqlConnection(sql.ConnectionString);
                    // InitialCatalog is added only after serverConnection is built, for the same
                    // reason as in the MySQL branch.
                    sql.InitialCatalog = databaseName;
                    ActiveConnection = new SqlConnection(sql.ConnectionString);
                    break;
            }
            // An empty name is only recorded; the connections are still created.
            if (serverName == string.Empty || databaseName == string.Empty)
                ErrorMessage = "No server or database name given";
        }

        public DbConnection ActiveConnection { get; private set; }

        public string ErrorMessage { get; private set; }

        public void setListener(IBradevexDBNotificationObject listener)
        {
            this.listener = listener;
        }

        private void Notify(string text)
        {
            if (listener != null)
                listener.NotifyClient(NotifyProgress, text);
        }

        /// <summary>
        /// Lets each catch block store the message and return false in one statement.
        /// </summary>
        private bool Fail(Exception ex)
        {
            ErrorMessage = ex.Message;
            return false;
        }

        /// <summary>
        /// The database name as an identifier of the server's SQL dialect.
        /// </summary>
        private string QuotedDatabaseName
        {
            get
            {
                // Doubling the closing quote character keeps a name that contains it inside one
                // identifier. For example, my`db becomes `my``db`.
                if (databaseType == DatabaseType.MySQL)
                    return "`" + databaseName.Replace("`", "``") + "`";
                return "[" + databaseName.Replace("]", "]]") + "]";
            }
        }

        public bool DatabaseExists
        {
            get
            {
                try
                {
                    // For the file type, the database exists when its file does. For servers, the
                    // name is passed as @p0 to a catalogue query on serverConnection.
                    if (databaseType == DatabaseType.SQLCompact)
                        return File.Exists(filename);
                    string sql = databaseType == DatabaseType.MySQL
                        ? "SELECT COUNT(*) FROM information_schema.SCHEMATA WHERE SCHEMA_NAME=@p0"
                        : "SELECT COUNT(*) FROM sys.databases WHERE name=@p0";
                    return Convert.ToInt32(DbHelper.Scalar(serverConnection, sql, databaseName)) > 0;
                }
                catch (Exception ex)
                {
                    // A failure reads as "does not exist", with the reason left in ErrorMessage.
                    return Fail(ex);
                }
            }
        }

        public bool CreateDatabase()
        {
            try
            {
                // Only servers need an explicit CREATE DATABASE. For the file type, Sqlite creates
                // the file when ActiveConnection first opens.
                if (databaseType != DatabaseType.SQLCompact)
                    DbHelper.Execute(serverConnection, "CREATE DATABASE " + QuotedDatabaseName);
                foreach (string table in Schema)
                {
                    CreateTable(table);
                }
                // The first user gets UserID 1, the name Default and an empty password.
                // updateDefaultUserPassword later targets the lowest UserID.
                DbHelper.Execute(ActiveConnection, "INSERT INTO Users (UserID, UserName, Password) VALUES (@p0, @p1, @p2)", 1, "Default", string.Empty);
                // The version is written last, so a creation that fails partway leaves no
                // DBVersion row, and NeedsUpgrade reads that as needing an upgrade.
                WriteVersion();
                ErrorMessage = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                return Fail(ex);
            }
        }

        private void CreateTable(string table)
        {
            // Progress is announced before the statement runs, so the table that fails is the last
            // one announced.
            Notify("Creating table " + TableName(table));
            DbHelper.Execute(ActiveConnection, "CREATE TABLE " + table);
        }

        private static string TableName(string table)
        {
            // Takes everything before the first space: "Ratings (UserID INT, ...)" gives Ratings.
            // Every Schema entry has a space right after its table name.
            return table.Substring(0, table.IndexOf(' '));
        }

        private void WriteVersion()
        {
            // Deleting before inserting keeps at most one DBVersion row, which is the row the
            // Scalar in NeedsUpgrade reads.
            DbHelper.Execute(ActiveConnection, "DELETE FROM Settings WHERE Name=@p0", "DBVersion");
            DbHelper.Execute(ActiveConnection, "INSERT INTO Settings (Name, Value) VALUES (@p0, @p1)", "DBVersion", DBVersion);
        }

        /// <summary>
        /// The schema's tables that do not answer a query.
        /// </summary>
        private List<string> MissingTables()
        {
            List<string> missing = new List<string>();
            foreach (string table in Schema)
            {
                try
                {
                    // WHERE 1=0 returns no rows, so the query only proves that the table exists
                    // and can be read. Any exception marks the table missing, and ErrorMessage
                    // keeps the message of the last failing table.
                    DbHelper.Scalar(ActiveConnection, "SELECT COUNT(*) FROM " + TableName(table) + " WHERE 1=0");
                }
                catch (Exception ex)
                {
                    ErrorMessage = ex.Message;
                    missing.Add(table);
                }
            }
            return missing;
        }

        public bool NeedsUpgrade
        {
            get
            {
                try
                {
                    object version = DbHelper.Scalar(ActiveConnection, "SELECT Value FROM Settings WHERE Name=@p0", "DBVersion");
                    double stored;
                    // A missing row, or a value that does not parse as a number, counts as needing
                    // an upgrade.
                    if (version == null || !double.TryParse(version.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out stored))
                        return true;
                    // Example: a stored 10.01 is below 10.02, so the result is true without
                    // probing the tables. A current version still needs an upgrade when any Schema
                    // table fails the probe.
                    return stored < double.Parse(DBVersion, CultureInfo.InvariantCulture) || MissingTables().Count > 0;
                }
                catch (Exception ex)
                {
                    // Any error, such as an unreadable Settings table, is treated as needing an
                    // upgrade.
                    Fail(ex);
                    return true;
                }
            }
        }

        /// <summary>
        /// Creates the tables that are missing and writes the current version. A failure is
        /// stored in ErrorMessage and thrown on to the caller.
        /// </summary>
        public void UpgradeDatabase()
        {
            try
            {
                // Only tables that fail MissingTables' probe are created. Existing tables keep
                // their current columns even if Schema lists more.
                foreach (string table in MissingTables())
                {
                    CreateTable(table);
                }
                Notify("Writing version " + DBVersion);
                WriteVersion();
                ErrorMessage = string.Empty;
            }
            catch (Exception ex)
            {
                Fail(ex);
                throw;
            }
        }

        public bool TestConnection()
        {
            return Open(ActiveConnection);
        }

        public bool TestServerConnection()
        {
            return Open(serverConnection ?? ActiveConnection);
        }

        private bool Open(DbConnection connection)
        {
            try
            {
                // Opening and closing at once only proves that the connection string and
                // credentials work; nothing is left open.
                connection.Open();
                connection.Close();
                ErrorMessage = string.Empty;
                return true;
            }
            catch (Exception ex)
            {
                return Fail(ex);
            }
        }

        public bool VerifyDatabase()
        {
            List<string> missing = MissingTables();
            if (missing.Count == 0)
                return true;
            // The message names only the first missing table, placed before the message
            // MissingTables stored.
            ErrorMessage = "Table " + TableName(missing[0]) + " cannot be read: " + ErrorMessage;
            return false;
        }

        public void DeleteDatabase()
        {
            try
            {
                // The file-based database is removed by deleting its file. Servers drop it through
                // serverConnection, not through ActiveConnection, which points into that database.
                if (databaseType == DatabaseType.SQLCompact)
                {
                    ActiveConnection.Close();
                    File.Delete(filename);
                }
                else
                {
                    DbHelper.Execute(serverConnection, "DROP DATABASE " + QuotedDatabaseName);
                }
                ErrorMessage = string.Empty;
            }
            catch (Exception ex)
            {
                // The error is stored but not returned, so callers must check ErrorMessage.
                Fail(ex);
            }
        }

        public string ServerDatabaseList
        {
            get
            {
                List<string> names = new List<string>();
                try
                {
                    // The file type has no server, so it returns an empty string with ErrorMessage
                    // cleared.
                    if (databaseType != DatabaseType.SQLCompact)
                    {
                        string sql = databaseType == DatabaseType.MySQL ? "SHOW DATABASES" : "SELECT name FROM sys.databases";
                        foreach (System.Data.DataRow row in DbHelper.Table(serverConnection, sql).Rows)
                        {
                            names.Add(row[0].ToString());
                        }
                    }
                    ErrorMessage = string.Empty;
                }
                catch (Exception ex)
                {
                    Fail(ex);
                }
                // Names are joined one per line with CRLF. An error gives an empty string, with
                // the reason in ErrorMessage.
                return string.Join("\r\n", names);
            }
        }

        /// <summary>
        /// MySQL only: 1 when the server ignores the case of table names, 0 when it does not, -1
        /// when it cannot be reached. The other types always answer 1.
        /// </summary>
        public int TestMySQLCase()
        {
            if (databaseType != DatabaseType.MySQL)
                return 1;
            try
            {
                // A server value of 0 maps to 0; any other value, such as 1 or 2, maps to 1.
                return Convert.ToInt32(DbHelper.Scalar(serverConnection, "SELECT @@lower_case_table_names")) != 0 ? 1 : 0;
            }
            catch (Exception ex)
            {
                Fail(ex);
                return -1;
            }
        }

        public int getUserDBCount()
        {
            try
            {
                // Returning -1 on error lets callers tell a failed count from a table with no
                // users.
                return Convert.ToInt32(DbHelper.Scalar(ActiveConnection, "SELECT COUNT(*) FROM Users"));
            }
            catch (Exception ex)
            {
                Fail(ex);
                return -1;
            }
        }

        public void updateDefaultUserPassword(string newPassword)
        {
            try
            {
                // The default user is taken to be the one with the lowest UserID, which
                // CreateDatabase sets to 1.
                object userID = DbHelper.Scalar(ActiveConnection, "SELECT MIN(UserID) FROM Users");
                DbHelper.Execute(ActiveConnection, "UPDATE Users SET Password=@p0 WHERE UserID=@p1", newPassword, userID);
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        /// <summary>
        /// The smart playlists every user starts with, by name and rule.
        /// </summary>
        private static readonly string[,] DefaultSMPs =
        {
            { "Most played", "mostplayed" },
            { "Top rated", "toprated" },
            { "Recently added", "recent" },
            { "Never played", "neverplayed" }
        };

        public void createDefaultSMPs(int userID)
        {
            try
            {
                for (int i = 0; i < DefaultSMPs.GetLength(0); i++)
                {
                    // A rule the user already has is skipped, so calling this again adds only the
                    // missing default playlists.
                    if (Convert.ToInt32(DbHelper.Scalar(ActiveConnection, "SELECT COUNT(*) FROM Playlists WHERE UserID=@p0 AND Criteria=@p1", userID, DefaultSMPs[i, 1])) > 0)
                        continue;
                    // A new ID is one more than the highest across all users' playlists, and 1
                    // when the table is empty. For example, existing IDs 1 to 7 give 8.
                    object id = DbHelper.Scalar(ActiveConnection, "SELECT COALESCE(MAX(PlaylistID), 0) + 1 FROM Playlists");
                    DbHelper.Execute(ActiveConnection, "INSERT INTO Playlists (PlaylistID, UserID, FolderID, Name, Criteria) VALUES (@p0, @p1, -1, @p2, @p3)",
                        Convert.ToInt32(id), userID, DefaultSMPs[i, 0], DefaultSMPs[i, 1]);
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }

        public void ShrinkSQLCompactDB(string filename)
        {
            try
            {
                // Works on the file named by the argument, not on the manager's own file, through
                // a new connection that DbHelper opens and closes.
                DbHelper.Execute(new SqliteConnection("Data Source=" + filename), "VACUUM");
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
        }
    }
}
