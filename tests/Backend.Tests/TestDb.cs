/*
 * Creates the databases the tests run on and gives raw SQL access to them beside the library. A
 * factory picks SQLite or MariaDB settings. Library creates, connects and loads templates in that
 * order, and Sample adds the seed rows. Scalar and Execute each build a new Manager from the same
 * settings. RecordingNotification keeps each notification as a code:value string, in arrival
 * order.
 */
namespace Backend.Tests
{
    using RenbeZo.Helium.DB;
    using RenbeZo.Helium.DB.COM;
    using System;
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Test databases: SQLite files in the temp folder, and MariaDB databases on the server that
    /// BACKEND_DB_SERVER, BACKEND_DB_PORT, BACKEND_DB_USER and BACKEND_DB_PASSWORD name.
    /// </summary>
    public class TestDb
    {
        public static readonly string Server = Env("BACKEND_DB_SERVER", "localhost");
        /// <summary>
        /// int.Parse runs in the static initializer, so a non-numeric BACKEND_DB_PORT fails the
        /// first use of TestDb with a TypeInitializationException.
        /// </summary>
        public static readonly int Port = int.Parse(Env("BACKEND_DB_PORT", "3306"));
        public static readonly string User = Env("BACKEND_DB_USER", "backend");
        public static readonly string Password = Env("BACKEND_DB_PASSWORD", "backend");
        public static readonly string Templates = AppDomain.CurrentDomain.BaseDirectory + Path.DirectorySeparatorChar;

        public DatabaseType Type;
        public string File = string.Empty;
        public string Name = string.Empty;
        public string Host = string.Empty;

        private static string Env(string name, string fallback)
        {
            // Only an unset variable falls back, and any value that is set is used as given.
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }

        public static TestDb Sqlite()
        {
            return new TestDb { Type = DatabaseType.SQLCompact, File = Path.Combine(Path.GetTempPath(), "backend-" + Guid.NewGuid().ToString("N") + ".db") };
        }

        public static TestDb MariaDb()
        {
            // Eight GUID characters keep database names apart on a shared server. File stays empty
            // for this kind, as Name and Host do for SQLite.
            return new TestDb { Type = DatabaseType.MySQL, Name = "backend_test_" + Guid.NewGuid().ToString("N").Substring(0, 8), Host = Server };
        }

        public bool Create(BradevexDBLibrary db)
        {
            return db.CreateNewDatabase(Type, File, Name, Host, User, Password, Port);
        }

        public string Connect(BradevexDBLibrary db)
        {
            return db.ConnectDatabase(Type, File, Name, Host, User, Password, Port);
        }

        public Manager Manager()
        {
            return new Manager(Type, File, Name, Host, User, Password, Port);
        }

        /// <summary>
        /// A library connected to a new database of this kind.
        /// </summary>
        public BradevexDBLibrary Library()
        {
            BradevexDBLibrary db = new BradevexDBLibrary();
            // A failed create throws with the library's message, and the string that Connect
            // returns is not checked.
            if (!Create(db))
                throw new InvalidOperationException(db.ErrorMessage);
            Connect(db);
            db.InitGeneralHelper(Templates);
            return db;
        }

        /// <summary>
        /// A library connected to a new database that holds the example's sample library.
        /// </summary>
        public BradevexDBLibrary Sample()
        {
            BradevexDBLibrary db = Library();
            string seed = System.IO.File.ReadAllText(Templates + "../../../../../examples/sample-library.sql");
            // Everything before the first INSERT is skipped, and the rest is split where a
            // semicolon meets a line feed, so statements must end that way. A seed without INSERT
            // makes Substring throw.
            foreach (string statement in seed.Substring(seed.IndexOf("INSERT")).Split(new[] { ";\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Runs through a separate Manager, not db, so the library sees these rows only
                // because both use the same database.
                Execute(statement);
            }
            return db;
        }

        public object Scalar(string sql, params object[] args)
        {
            return DbHelper.Scalar(Manager().ActiveConnection, sql, args);
        }

        public void Execute(string sql, params object[] args)
        {
            DbHelper.Execute(Manager().ActiveConnection, sql, args);
        }
    }

    public class RecordingNotification : IBradevexDBNotificationObject
    {
        public readonly List<string> Calls = new List<string>();

        public void NotifyClient(int NotifyCode, string StringValue)
        {
            Calls.Add(NotifyCode + ":" + StringValue);
        }
    }
}
