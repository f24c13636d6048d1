/*
 * Keeps the rows of a browser list in memory between page requests and sorts them on the client. A
 * PagingList queries through DbHelper.Table only when it holds no rows or when the caller's key
 * differs from the key of the last load; otherwise it returns the cached table. Sort rebuilds the
 * table ordered by one column and remembers that column and direction, so the next fresh load is
 * sorted the same way. The subclasses only map their sort options to column names of the loaded
 * query, such as Tracks for counts or Plays for played.
 */
namespace RenbeZo.Helium.DB.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Common;

    public enum ArtistListSort { Name, Country, Count, Formed, Disbanded }

    public enum AlbumListSort { Name, Artist, Items, Length, Year, ReleaseType, Rating }

    public enum TrackListSort { Title, Artist, Album, Year, Length, Rating, Played }

    public enum PublisherListSort { Name, Count, Country }

    public enum FavArtListSort { Name, Count, Formed, Disbanded }

    public enum FavAlbListSort { Name, Artist, Items, Year, Rating, ReleaseType }

    /// <summary>
    /// The rows of one browser list, kept between page requests. They are loaded through the
    /// list's connection the first time a page is asked for after Clear(), or when the user,
    /// filter or filter character they were loaded with changes. The last sort is applied again
    /// after each load.
    /// </summary>
    public class PagingList
    {
        public const int PageSize = 25;
        private readonly DbConnection connection;
        /// <summary>
        /// The key the current Rows were loaded with. A Load with a different key forces a new
        /// query.
        /// </summary>
        private string loadedWith;
        /// <summary>
        /// The SQL and arguments of the most recent Load call, kept so that Reload can repeat it.
        /// </summary>
        private string loadedSql;
        private object[] loadedArgs;
        /// <summary>
        /// Null until Sort is first called. After that, this column is applied again to every fresh
        /// load, including loads made after Clear.
        /// </summary>
        private string sortColumn;
        private bool sortAscending;

        public PagingList(DbConnection connection)
        {
            this.connection = connection;
        }

        public DataTable Rows { get; private set; }

        /// <summary>
        /// Dropping Rows makes the next Load or Reload query again even with the same key. The
        /// remembered sort survives the Clear.
        /// </summary>
        public void Clear()
        {
            Rows = null;
        }

        public DataTable Load(string key, string sql, params object[] args)
        {
            // The SQL and arguments are recorded even when the cached rows are returned, so Reload
            // repeats this call rather than the one that actually filled Rows.
            loadedSql = sql;
            loadedArgs = args;
            // Example: calling Load("u1|A", ...) twice runs one query and returns the same table.
            // A later Load("u1|B", ...), or any Load after Clear(), queries again.
            if (Rows == null || key != loadedWith)
            {
                Rows = DbHelper.Table(connection, sql, args);
                loadedWith = key;
                // A fresh table arrives in query order, so the remembered sort is applied again to
                // keep the user's chosen order across pages.
                if (sortColumn != null)
                    Sort(sortColumn, sortAscending);
            }
            return Rows;
        }

        /// <summary>
        /// The rows of the last load, loaded again when the list was cleared; an empty table
        /// when the list was never loaded.
        /// </summary>
        public DataTable Reload()
        {
            // Reload passes the stored key, so unless Clear was called it returns the cached Rows
            // unchanged.
            return loadedSql == null ? new DataTable() : Load(loadedWith, loadedSql, loadedArgs);
        }

        /// <summary>
        /// The choice is recorded before the null check, so a sort picked before any load still
        /// takes effect on the first load.
        /// </summary>
        protected void Sort(string column, bool ascending)
        {
            sortColumn = column;
            sortAscending = ascending;
            if (Rows == null)
                return;
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in Rows.Rows)
            {
                rows.Add(row);
            }
            // Multiplying by -1 reverses every comparison, which gives descending order.
            rows.Sort((a, b) => (ascending ? 1 : -1) * Compare(a[column], b[column]));
            // Clone copies only the columns, and ImportRow copies each row into the new table.
            // Rows is therefore replaced by a new table, and a caller still holding the old table
            // keeps the old order.
            DataTable sorted = Rows.Clone();
            foreach (DataRow row in rows)
            {
                sorted.ImportRow(row);
            }
            Rows = sorted;
        }

        /// <summary>
        /// Numbers compare by value, text without regard to case; an empty value comes first.
        /// </summary>
        public static int Compare(object a, object b)
        {
            // Each side counts 0 if empty and 1 otherwise, so DBNull sorts before any value and
            // two DBNulls are equal. For example, a=DBNull and b=5 gives 0-1 = -1.
            if (a == DBNull.Value || b == DBNull.Value)
                return (a == DBNull.Value ? 0 : 1) - (b == DBNull.Value ? 0 : 1);
            // When neither side is text, both are converted to double. An int 9 and a long 10
            // therefore compare by value as 9 < 10.
            if (!(a is string) && !(b is string))
                return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            // If either side is text, both sides are compared by their ToString forms, ordinally
            // and ignoring case. So the number 10 against the string "9" puts "10" first, because
            // '1' comes before '9'.
            return StringComparer.OrdinalIgnoreCase.Compare(a.ToString(), b.ToString());
        }
    }

    public class AlbumsPagingList : PagingList
    {
        public AlbumsPagingList(DbConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// bySortName sorts by the albums' SortName instead of their Name.
        /// </summary>
        public void SortByName(bool ascending, bool bySortName)
        {
            Sort(bySortName ? "SortName" : "Name", ascending);
        }

        public void SortByArtist(bool ascending)
        {
            Sort("Artist", ascending);
        }

        public void SortByItems(bool ascending)
        {
            // Items maps to the Tracks column of the loaded album rows.
            Sort("Tracks", ascending);
        }

        public void SortByLength(bool ascending)
        {
            Sort("Length", ascending);
        }

        public void SortByYear(bool ascending)
        {
            Sort("Year", ascending);
        }

        public void SortByReleaseType(bool ascending)
        {
            Sort("ReleaseType", ascending);
        }

        public void SortByRating(bool ascending)
        {
            Sort("Rating", ascending);
        }
    }

    public class FavAlbumsPagingList : AlbumsPagingList
    {
        public FavAlbumsPagingList(DbConnection connection) : base(connection)
        {
        }

        /// <summary>
        /// An added one-argument overload that always sorts by Name, never SortName. The inherited
        /// two-argument form is still callable.
        /// </summary>
        public void SortByName(bool ascending)
        {
            Sort("Name", ascending);
        }

        /// <summary>
        /// A second name for SortByReleaseType; both sort on the ReleaseType column.
        /// </summary>
        public void SortByRelType(bool ascending)
        {
            SortByReleaseType(ascending);
        }
    }

    public class ArtistsPagingList : PagingList
    {
        public ArtistsPagingList(DbConnection connection) : base(connection)
        {
        }

        public void SortByName(bool ascending)
        {
            Sort("Name", ascending);
        }

        public void SortByCountry(bool ascending)
        {
            Sort("Country", ascending);
        }

        public void SortByCount(bool ascending)
        {
            // Count maps to the Tracks column of the loaded artist rows.
            Sort("Tracks", ascending);
        }

        public void SortByFormed(bool ascending)
        {
            Sort("Formed", ascending);
        }

        public void SortByDisbanded(bool ascending)
        {
            Sort("Disbanded", ascending);
        }
    }

    public class FavArtistsPagingList : ArtistsPagingList
    {
        public FavArtistsPagingList(DbConnection connection) : base(connection)
        {
        }
    }

    public class PublishersPagingList : PagingList
    {
        public PublishersPagingList(DbConnection connection) : base(connection)
        {
        }

        public void SortByName(bool ascending)
        {
            Sort("Name", ascending);
        }

        public void SortByCount(bool ascending)
        {
            // The publisher count is the Albums column.
            Sort("Albums", ascending);
        }

        public void SortByCountry(bool ascending)
        {
            Sort("Country", ascending);
        }
    }

    /// <summary>
    /// Adds no sort methods, so a genre list gets only the caching and reload behaviour of
    /// PagingList.
    /// </summary>
    public class GenresPagingList : PagingList
    {
        public GenresPagingList(DbConnection connection) : base(connection)
        {
        }
    }

    public class TracksPagingList : PagingList
    {
        public TracksPagingList(DbConnection connection) : base(connection)
        {
        }

        public void SortByTitle(bool ascending)
        {
            Sort("Title", ascending);
        }

        public void SortByArtist(bool ascending)
        {
            Sort("Artist", ascending);
        }

        public void SortByAlbum(bool ascending)
        {
            Sort("Album", ascending);
        }

        public void SortByYear(bool ascending)
        {
            Sort("Year", ascending);
        }

        public void SortByLength(bool ascending)
        {
            Sort("Length", ascending);
        }

        public void SortByRating(bool ascending)
        {
            Sort("Rating", ascending);
        }

        public void SortByPlayed(bool ascending)
        {
            // Played maps to the Plays column.
            Sort("Plays", ascending);
        }
    }
}
