/*
 * Builds chart and top-list pages from the play history and the catalogue tables. Every chart goes
 * through ChartRows, which runs one grouped query for a user over an inclusive range of yyyyMMdd
 * integers and numbers the resulting rows from 1. Chart, Rolling and Dated only turn a period into
 * that range plus a title. The many public GetMIB methods just pick a kind and a period.
 */
namespace RenbeZo.Helium.DB
{
    using System;
    using System.Data;
    using System.Globalization;

    /// <summary>
    /// Charts of the user's plays over a period, and the top lists.
    /// </summary>
    public partial class Manager
    {
        /// <summary>
        /// The format is fixed-width with the year first, so numeric order of the resulting
        /// integers matches date order.
        /// </summary>
        private const string DateFormat = "yyyyMMdd";

        private static int DateValue(DateTime date)
        {
            // Converts a day into the integer form that ChartRows compares PlayHistory.PlayDate
            // against.
            return int.Parse(date.ToString(DateFormat, CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// The one chart rule: the plays of the user from one date to another (both yyyymmdd and
        /// included), grouped by artist, album or track, most plays first.
        /// </summary>
        private DataTable ChartRows(int userID, string kind, int from, int to)
        {
            // group lists every non-aggregate column of select, so the GROUP BY is valid. Any kind
            // other than Artist or Album is treated as Track, and the Album and Track kinds add
            // the artist's name aliased as Artist.
            string group = kind == "Artist" ? "ar.ArtistID, ar.Name" : kind == "Album" ? "al.AlbumID, al.Name, ar.Name" : "t.TrackID, t.Title, ar.Name";
            string select = kind == "Artist" ? "ar.ArtistID, ar.Name" : kind == "Album" ? "al.AlbumID, al.Name, ar.Name AS Artist" : "t.TrackID, t.Title AS Name, ar.Name AS Artist";
            // Album charts join the artist through the album, and the other kinds join it through
            // the track. LEFT JOINs keep plays of tracks that have no album or artist, giving null
            // names. Both ends of the range are included, and ties in play count are ordered by
            // the grouped columns.
            DataTable rows = Rows("SELECT " + select + ", COUNT(*) AS Plays FROM PlayHistory h JOIN Tracks t ON t.TrackID=h.TrackID "
                + "LEFT JOIN Albums al ON al.AlbumID=t.AlbumID LEFT JOIN Artists ar ON ar.ArtistID=" + (kind == "Album" ? "al.ArtistID" : "t.ArtistID")
                + " WHERE h.UserID=@p0 AND h.PlayDate>=@p1 AND h.PlayDate<=@p2 GROUP BY " + group + " ORDER BY COUNT(*) DESC, " + group, userID, from, to);
            // Position is added after the query and moved to column 0. Because rows arrive ordered
            // by play count, the most played row gets 1.
            rows.Columns.Add("Position").SetOrdinal(0);
            for (int i = 0; i < rows.Rows.Count; i++)
            {
                rows.Rows[i]["Position"] = i + 1;
            }
            return rows;
        }

        private string ChartTable(DataTable rows, string kind)
        {
            // Artist charts have no Artist column, so their table shows one column fewer.
            return kind == "Artist" ? Table(rows, "Position", "Name", "Plays") : Table(rows, "Position", "Name", "Artist", "Plays");
        }

        private string Chart(int userID, string kind, DateTime from, DateTime to)
        {
            // The title shows the period in yyyy-MM-dd form, while the query uses yyyyMMdd
            // integers.
            string period = from.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + " - " + to.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            return MibPage(T(kind + " chart") + " " + period, ChartTable(ChartRows(userID, kind, DateValue(from), DateValue(to)), kind));
        }

        /// <summary>
        /// The chart from today back the given number of months; 0 months charts all plays.
        /// </summary>
        private string Rolling(int userID, string kind, int months)
        {
            // The range 0 to int.MaxValue covers every stored play date, so the overall chart puts
            // no period in its title.
            if (months == 0)
                return MibPage(T(kind + " chart") + " " + T("overall"), ChartTable(ChartRows(userID, kind, 0, int.MaxValue), kind));
            // Runs from the same day some months earlier through today, both included. AddMonths
            // moves to the last day of a shorter month when that day does not exist.
            return Chart(userID, kind, DateTime.Today.AddMonths(-months), DateTime.Today);
        }

        /// <summary>
        /// The chart of the day, the week from Monday to Sunday, the month or the year of date.
        /// </summary>
        private string Dated(int userID, string kind, int date, string period)
        {
            // date must be a valid yyyyMMdd integer. Otherwise ParseExact throws a
            // FormatException, which nothing here catches.
            DateTime day = DateTime.ParseExact(date.ToString(), DateFormat, CultureInfo.InvariantCulture);
            switch (period)
            {
                case "Week":
                    // Shifts Sunday=0..Saturday=6 so that Monday becomes 0 and Sunday 6. A
                    // Wednesday (3) goes back (3+6)%7 = 2 days, and a Sunday (0) goes back 6.
                    DateTime monday = day.AddDays(-(((int)day.DayOfWeek + 6) % 7));
                    return Chart(userID, kind, monday, monday.AddDays(6));
                case "Month":
                    // Adding 1 - day.Day moves to the 1st, so day 17 goes back 16 days. Adding a
                    // month and stepping back one day then gives that month's last day.
                    return Chart(userID, kind, day.AddDays(1 - day.Day), day.AddDays(1 - day.Day).AddMonths(1).AddDays(-1));
                case "Year":
                    return Chart(userID, kind, new DateTime(day.Year, 1, 1), new DateTime(day.Year, 12, 31));
                default:
                    // Any period other than Week, Month or Year, including Day, charts that single
                    // day.
                    return Chart(userID, kind, day, day);
            }
        }

        public string GetMIBRolling3MonthChartByArtist(int userID)
        {
            return Rolling(userID, "Artist", 3);
        }

        public string GetMIBRolling3MonthChartByAlbum(int userID)
        {
            return Rolling(userID, "Album", 3);
        }

        public string GetMIBRolling3MonthChartByTrack(int userID)
        {
            return Rolling(userID, "Track", 3);
        }

        public string GetMIBRolling6MonthChartByArtist(int userID)
        {
            return Rolling(userID, "Artist", 6);
        }

        public string GetMIBRolling6MonthChartByAlbum(int userID)
        {
            return Rolling(userID, "Album", 6);
        }

        public string GetMIBRolling6MonthChartByTrack(int userID)
        {
            return Rolling(userID, "Track", 6);
        }

        public string GetMIBRollingYearlyChartByArtist(int userID)
        {
            return Rolling(userID, "Artist", 12);
        }

        public string GetMIBRollingYearlyChartByAlbum(int userID)
        {
            return Rolling(userID, "Album", 12);
        }

        public string GetMIBRollingYearlyChartByTrack(int userID)
        {
            return Rolling(userID, "Track", 12);
        }

        public string GetMIBRollingOverallChartByArtist(int userID)
        {
            return Rolling(userID, "Artist", 0);
        }

        public string GetMIBRollingOverallChartByAlbum(int userID)
        {
            return Rolling(userID, "Album", 0);
        }

        public string GetMIBRollingOverallChartByTrack(int userID)
        {
            return Rolling(userID, "Track", 0);
        }

        public string GetMIBAlbumChartsByDateDocument(int userID, int date)
        {
            return Dated(userID, "Album", date, "Day");
        }

        public string GetMIBAlbumChartsForWeekDocument(int userID, int date)
        {
            return Dated(userID, "Album", date, "Week");
        }

        public string GetMIBAlbumChartsForMonthDocument(int userID, int date)
        {
            return Dated(userID, "Album", date, "Month");
        }

        public string GetMIBAlbumChartsForYearDocument(int userID, int date)
        {
            return Dated(userID, "Album", date, "Year");
        }

        public string GetMIBArtistChartsByDateDocument(int userID, int date)
        {
            return Dated(userID, "Artist", date, "Day");
        }

        public string GetMIBArtistChartsForWeekDocument(int userID, int date)
        {
            return Dated(userID, "Artist", date, "Week");
        }

        public string GetMIBArtistChartsForMonthDocument(int userID, int date)
        {
            return Dated(userID, "Artist", date, "Month");
        }

        public string GetMIBArtistChartsForYearDocument(int userID, int date)
        {
            return Dated(userID, "Artist", date, "Year");
        }

        public string GetMIBTrackChartsByDateDocument(int userID, int date)
        {
            return Dated(userID, "Track", date, "Day");
        }

        public string GetMIBTrackChartsForWeekDocument(int userID, int date)
        {
            return Dated(userID, "Track", date, "Week");
        }

        public string GetMIBTrackChartsForMonthDocument(int userID, int date)
        {
            return Dated(userID, "Track", date, "Month");
        }

        public string GetMIBTrackChartsForYearDocument(int userID, int date)
        {
            return Dated(userID, "Track", date, "Year");
        }
        public string GetMIBChartsDocument(int userID)
        {
            // All three sections chart the whole play history, and each passes its rows to Top
            // with 10.
            return MibPage(T("Charts"), Section("Artist chart", Top(ChartRows(userID, "Artist", 0, int.MaxValue), 10), "Position", "Name", "Plays")
                + Section("Album chart", Top(ChartRows(userID, "Album", 0, int.MaxValue), 10), "Position", "Name", "Artist", "Plays")
                + Section("Track chart", Top(ChartRows(userID, "Track", 0, int.MaxValue), 10), "Position", "Name", "Artist", "Plays"));
        }

        private string TopList(string title, DataTable rows, params string[] columns)
        {
            return MibPage(T(title), Table(Top(rows, 10), columns));
        }

        public string GetMIBTopArtistsDocument(int userID)
        {
            // This list and the next four ignore userID and rank the whole catalogue, not the
            // user's plays.
            return TopList("Top artists", Rows(ArtistSelect + "ORDER BY Tracks DESC, a.Name"), "Name", "Tracks");
        }

        public string GetMIBTopGenresDocument(int userID)
        {
            return TopList("Top genres", Rows(GenreSelect + "ORDER BY Tracks DESC, g.Name"), "Name", "Tracks");
        }

        public string GetMIBTopPublishersDocument(int userID)
        {
            return TopList("Top publishers", Rows(PublisherSelect + "ORDER BY Albums DESC, p.Name"), "Name", "Albums");
        }

        public string GetMIBTopYearsDocument(int userID)
        {
            // Albums are grouped by their Year column, with the most albums first and ties in
            // ascending year order.
            return TopList("Top years", Rows("SELECT Year, COUNT(*) AS Albums FROM Albums GROUP BY Year ORDER BY COUNT(*) DESC, Year"), "Year", "Albums");
        }

        public string GetMIBTopCountriesDocument(int userID)
        {
            return TopList("Top countries", Countries("COUNT(*) DESC, Country"), "Country", "Artists");
        }

        public string GetMIBMostPlayedArtistsDocument(int userID)
        {
            return TopList("Most played artists", MostPlayedArtists(userID), "Name", "Plays");
        }

        public string GetMIBMostPlayedGenresDocument(int userID)
        {
            // Inner joins drop plays of tracks without a matching genre, unlike the LEFT JOINs the
            // charts use.
            return TopList("Most played genres", Rows("SELECT g.GenreID, g.Name, COUNT(*) AS Plays FROM PlayHistory h JOIN Tracks t ON t.TrackID=h.TrackID "
                + "JOIN Genres g ON g.GenreID=t.GenreID WHERE h.UserID=@p0 GROUP BY g.GenreID, g.Name ORDER BY COUNT(*) DESC, g.Name", userID), "Name", "Plays");
        }

        public string GetMIBMostPlayedTracksDocument(int userID)
        {
            // Takes its SQL from PlaylistTracksQuery with the rule name mostplayed, one of the
            // DefaultSMPs rules, and passes userID as the only argument.
            return TopList("Most played tracks", Rows(PlaylistTracksQuery("mostplayed"), userID), "Title", "Artist", "Plays");
        }

        public string GetMIBLastPlayedTracksDocument(int userID)
        {
            return TopList("Last played tracks", LastPlayedTracks(userID), "Title", "Artist", "PlayDate");
        }
    }
}
