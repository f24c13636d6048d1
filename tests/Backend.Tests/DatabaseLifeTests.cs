/*
 * Runs the library through the life of a database: creating it on SQLite or a MariaDB server,
 * connecting, checking the schema, upgrading and deleting. When a call returns false, the reason
 * is read back from ErrorMessage. The remaining tests cover the default user password and smart
 * playlists, shrinking a file, delivery to a client set with SetNotificationObject, XML to JSON
 * conversion and template loading.
 */
namespace Backend.Tests
{
    using RenbeZo.Helium.DB;
    using RenbeZo.Helium.DB.COM;
    using System;
    using System.IO;
    using Xunit;

    public class DatabaseLifeTests
    {
        [Fact]
        public void CreateNewDatabase_SQLite_MakesSchemaUserAndVersion_AndGoesOnWhenItExists()
        {
            TestDb file = TestDb.Sqlite();
            BradevexDBLibrary db = new BradevexDBLibrary();
            // The error message is the assertion text, so a failed create reports the library's
            // reason.
            Assert.True(file.Create(db), db.ErrorMessage);
            // Connect returns an empty string when the connection succeeds.
            Assert.Equal(string.Empty, file.Connect(db));
            Assert.True(db.VerifyDatabase());
            Assert.False(db.NeedsUpgrade());
            // A new database already holds the current version, so NeedsUpgrade is false right
            // after creation.
            Assert.Equal("10.02", file.Scalar("SELECT Value FROM Settings WHERE Name='DBVersion'"));
            // Creation adds exactly one user.
            Assert.Equal(1, db.GetDatabaseUserCount(file.Type, file.File, "", "", "", "", 0));
            // Creating over an existing file still returns true.
            Assert.True(file.Create(db));
            db.DeleteDatabase();
            // DeleteDatabase removes the SQLite file itself.
            Assert.False(File.Exists(file.File));
        }

        [Fact]
        public void MariaDb_CreateListCaseAndDelete()
        {
            // Needs a reachable MariaDB server that accepts TestDb's user, password and port.
            TestDb server = TestDb.MariaDb();
            BradevexDBLibrary db = new BradevexDBLibrary();
            Assert.True(server.Create(db), db.ErrorMessage);
            server.Connect(db);
            Assert.True(db.TestConnect());
            Assert.True(db.VerifyDatabase(), db.ErrorMessage);
            Assert.True(db.TestConnectMYSQL());
            // ServerDatabaseList returns one database name per CRLF-separated line.
            Assert.Contains(server.Name, db.ServerDatabaseList().Split(new[] { "\r\n" }, StringSplitOptions.None));
            // MySQLCaseOK gives 0 for this server, while the failing login and the SQLCompact
            // settings further down give -1 and 1.
            Assert.Equal(0, db.MySQLCaseOK(server.Type, "", server.Name, server.Host, TestDb.User, TestDb.Password, TestDb.Port));
            db.DeleteDatabase();
            Assert.DoesNotContain(server.Name, db.ServerDatabaseList());
        }

        [Fact]
        public void UnusableSettingsAndWrongLogins_ReportTheReason()
        {
            BradevexDBLibrary db = new BradevexDBLibrary();
            // Null settings for a file database and an empty database name for a server must both
            // return false and leave a reason.
            Assert.False(db.CreateNewDatabase(DatabaseType.SQLCompact, null, null, null, null, null, 0));
            Assert.NotEmpty(db.ErrorMessage);
            Assert.False(db.CreateNewDatabase(DatabaseType.MySQL, "", "", TestDb.Server, TestDb.User, TestDb.Password, TestDb.Port));
            Assert.NotEmpty(db.ErrorMessage);

            // The result of ConnectDatabase is not checked here. The wrong password shows up in
            // the calls after it, which put the server's Access denied text into ErrorMessage.
            db.ConnectDatabase(DatabaseType.MySQL, "", "mysql", TestDb.Server, TestDb.User, "wrong", TestDb.Port);
            Assert.False(db.TestConnect());
            Assert.Contains("Access denied", db.ErrorMessage);
            // TestConnectMSSQL also fails with the same message on these MySQL settings.
            Assert.False(db.TestConnectMSSQL());
            Assert.Contains("Access denied", db.ErrorMessage);
            Assert.Equal(-1, db.MySQLCaseOK(DatabaseType.MySQL, "", "mysql", TestDb.Server, TestDb.User, "wrong", TestDb.Port));
            Assert.Contains("Access denied", db.ErrorMessage);
            Assert.Equal(1, db.MySQLCaseOK(DatabaseType.SQLCompact, "x.db", "", "", "", "", 0));
        }

        [Fact]
        public void OlderVersionOrMissingTable_NeedsUpgrade_AndUpgradeNotifiesAndRepairs()
        {
            TestDb file = TestDb.Sqlite();
            BradevexDBLibrary db = file.Library();
            RecordingNotification client = new RecordingNotification();
            db.SetNotificationObject(client);
            // Lowering the stored version below the one the library writes is enough to make
            // NeedsUpgrade true.
            file.Execute("UPDATE Settings SET Value='10.01' WHERE Name='DBVersion'");
            Assert.True(db.NeedsUpgrade());
            db.UpgradeDatabase();
            Assert.False(db.NeedsUpgrade());

            // VerifyDatabase finds the missing table, names it in ErrorMessage, and NeedsUpgrade
            // then reports true.
            file.Execute("DROP TABLE Videos");
            Assert.False(db.VerifyDatabase());
            Assert.Contains("Videos", db.ErrorMessage);
            Assert.True(db.NeedsUpgrade());
            // Clearing the list first leaves only this upgrade's notifications. Only the missing
            // table is created and then the version is written, so tables that already exist
            // produce no message.
            client.Calls.Clear();
            db.UpgradeDatabase();
            Assert.Equal(string.Empty, db.ErrorMessage);
            Assert.True(db.VerifyDatabase());
            Assert.Equal(new[] { "1:Creating table Videos", "1:Writing version 10.02" }, client.Calls);
        }

        [Fact]
        public void UsersSmartPlaylistsAndShrink()
        {
            TestDb file = TestDb.Sqlite();
            BradevexDBLibrary db = file.Library();
            // The empty strings and the zero fill the server settings that a file database does
            // not use.
            db.UpdateDefaultUserPassword(file.Type, file.File, "", "", "", "", 0, "secret");
            Assert.Equal("secret", file.Scalar("SELECT Password FROM Users WHERE UserID=1"));

            db.createDefaultSMPs(1, file.Type, file.File, "", "", "", "", 0);
            // A second call must not add duplicates: four default playlists remain.
            db.createDefaultSMPs(1, file.Type, file.File, "", "", "", "", 0);
            Assert.Equal(4L, file.Scalar("SELECT COUNT(*) FROM Playlists WHERE UserID=1 AND Criteria IN ('mostplayed','toprated','recent','neverplayed')"));

            // A large row written and then deleted leaves free space in the file, and shrinking
            // must give that space back.
            file.Execute("INSERT INTO Podcasts (PodcastID, Description) VALUES (1, @p0)", new string('x', 200000));
            file.Execute("DELETE FROM Podcasts");
            long before = new FileInfo(file.File).Length;
            db.shrinkSQLCompactDatabase(file.File);
            Assert.True(new FileInfo(file.File).Length < before);
        }

        [Fact]
        public void TestNotify_ReachesTheClient()
        {
            BradevexDBLibrary db = new BradevexDBLibrary();
            RecordingNotification client = new RecordingNotification();
            db.SetNotificationObject(client);
            db.TestNotify();
            // TestNotify makes exactly one call to the client, even with no database connected.
            Assert.Single(client.Calls);
        }

        [Fact]
        public void XMLToJSON_ConvertsTheRootElement_WithOrWithoutDeclaration()
        {
            BradevexDBLibrary db = new BradevexDBLibrary();
            // The root element becomes the single top-level key, and leaf text stays a string.
            Assert.Equal("{\"a\":{\"b\":\"1\"}}", db.XMLToJSON("<a><b>1</b></a>"));
            // An XML declaration before the root does not change the result.
            Assert.Equal("{\"a\":{\"b\":\"1\"}}", db.XMLToJSON("<?xml version=\"1.0\"?><a><b>1</b></a>"));
        }

        [Fact]
        public void InitGeneralHelper_ReadsTemplates_OrNamesTheMissingOne()
        {
            BradevexDBLibrary db = new BradevexDBLibrary();
            // An empty string means the templates were read; otherwise the message names the file
            // that was not found.
            Assert.Equal(string.Empty, db.InitGeneralHelper(TestDb.Templates));
            Assert.Contains("template.html", db.InitGeneralHelper(Path.GetTempPath() + "none" + Path.DirectorySeparatorChar));
        }
    }
}
