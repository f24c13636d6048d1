/*
 * Checks the HTML chart pages that the library builds from PlayHistory rows for user 1. Each test
 * starts from the sample database that the constructor loads. The chart tests empty PlayHistory
 * and write their own plays through Plays, so every count in an expected row can be traced to
 * those inserts. Rolling charts count back from today, and dated charts take the day, week, month
 * or year that holds the date passed. The top lists use the sample's own plays.
 */
namespace Backend.Tests
{
    using RenbeZo.Helium.DB.COM;
    using System;
    using Xunit;

    public class ChartsTests
    {
        /// <summary>
        /// xUnit builds the class anew for each test, so every test gets its own TestDb and the
        /// library that the constructor connects to it.
        /// </summary>
        private readonly TestDb file = TestDb.Sqlite();
        private readonly BradevexDBLibrary db;

        public ChartsTests()
        {
            db = file.Sample();
        }

        /// <summary>
        /// Writes count identical plays of one track for user 1, and a count of zero inserts
        /// nothing. PlayDate is stored as a yyyyMMdd integer, so 7 December 2026 becomes 20261207.
        /// </summary>
        private void Plays(int trackID, int count, DateTime date)
        {
            for (int i = 0; i < count; i++)
            {
                file.Execute("INSERT INTO PlayHistory (UserID, TrackID, PlayDate) VALUES (1, @p0, @p1)", trackID, int.Parse(date.ToString("yyyyMMdd")));
            }
        }

        [Fact]
        public void RollingCharts_LeaveOutPlaysBeforeThePeriod_MostPlaysFirst()
        {
            // Removes the sample's plays so that only the groups below are counted.
            file.Execute("DELETE FROM PlayHistory");
            DateTime today = DateTime.Today;
            // Track 3 is played once today, track 1 twice two months back, track 4 three times
            // five months back, track 7 five times eleven months back and track 2 six times two
            // years back. Each window therefore takes in a different subset of these plays.
            Plays(3, 1, today);
            Plays(1, 2, today.AddMonths(-2));
            Plays(4, 3, today.AddMonths(-5));
            Plays(7, 5, today.AddMonths(-11));
            Plays(2, 6, today.AddYears(-2));
            // Only today's plays and the two-month-old plays fall within three months: 2 plays of
            // track 1 and 1 play of track 3, ranked by plays behind a position cell.
            Assert.Contains("<tr><td>1</td><td>Aurora Lane</td><td>2</td></tr><tr><td>2</td><td>Blue Harbor</td><td>1</td></tr></table>", db.GetMIBRolling3MonthChartsByArtist(1));
            Assert.Contains("<tr><td>1</td><td>Paper Harvest</td><td>Aurora Lane</td><td>2</td></tr><tr><td>2</td><td>Summer Neon</td><td>Blue Harbor</td><td>1</td></tr></table>", db.GetMIBRolling3MonthChartsByTrack(1));
            // Six months adds track 4's 3 plays to the album of track 3, giving 4 against 2.
            Assert.Contains("<tr><td>1</td><td>Glass Rivers</td><td>Blue Harbor</td><td>4</td></tr><tr><td>2</td><td>River Neons</td><td>Aurora Lane</td><td>2</td></tr></table>", db.GetMIBRolling6MonthChartsByAlbum(1));
            // Twelve months adds the 5 plays of track 7, which then ranks first.
            Assert.Contains("<tr><td>1</td><td>Delta Static</td><td>5</td></tr><tr><td>2</td><td>Blue Harbor</td><td>4</td></tr><tr><td>3</td><td>Aurora Lane</td><td>2</td></tr></table>", db.GetMIBRollingYearlyChartsByArtist(1));
            // Only the overall charts count the two-year-old plays: tracks 1 and 2 share an album,
            // so it gets 2 + 6 = 8 plays.
            Assert.Contains("<tr><td>1</td><td>River Neons</td><td>Aurora Lane</td><td>8</td></tr><tr><td>2</td><td>Harvest Summers</td>", db.GetMIBRollingOverallChartsByAlbum(1));
            Assert.Contains("<tr><td>1</td><td>Neon Golden</td><td>Aurora Lane</td><td>6</td></tr>", db.GetMIBRollingOverallChartsByTrack(1));
            Assert.Contains("<tr><td>1</td><td>Aurora Lane</td><td>8</td></tr>", db.GetCharts(1));
            // GetCharts puts several charts on one page, and the track chart's heading and column
            // headers come before its rows.
            Assert.Contains("<h2>Track chart</h2><table><tr><th>Position</th><th>Name</th><th>Artist</th><th>Plays</th></tr><tr><td>1</td><td>Neon Golden</td>", db.GetCharts(1));
        }

        [Fact]
        public void DatedCharts_TakeTheDay_TheWeekFromMondayToSunday_TheMonthAndTheYear()
        {
            file.Execute("DELETE FROM PlayHistory");
            // 7 December 2026 is a Monday, so the week of 20261209 runs from the 7th to the 13th.
            // The plays on Sunday the 6th and Monday the 14th fall just outside it.
            Plays(1, 1, new DateTime(2026, 12, 7));
            Plays(1, 1, new DateTime(2026, 12, 13));
            Plays(2, 1, new DateTime(2026, 12, 6));
            Plays(3, 3, new DateTime(2026, 12, 14));
            Plays(4, 1, new DateTime(2026, 1, 1));
            Plays(5, 9, new DateTime(2025, 12, 31));
            // A day chart counts only plays on that exact date: one play of track 1 on the 7th.
            Assert.Contains("<tr><td>1</td><td>Paper Harvest</td><td>Aurora Lane</td><td>1</td></tr></table>", db.GetMIBTrackChartsByDate(1, 20261207));
            // Any day of the week selects the same Monday-to-Sunday range, and the page title
            // shows that range.
            Assert.Contains("<title>Artist chart 2026-12-07 - 2026-12-13</title>", db.GetMIBArtistChartsByWeek(1, 20261209));
            Assert.Contains("<tr><td>1</td><td>Aurora Lane</td><td>2</td></tr></table>", db.GetMIBArtistChartsByWeek(1, 20261209));
            // December 2026 holds tracks 1 and 2 (2 + 1 plays on one album) and track 3's 3 plays.
            // With equal counts, the expected order puts River Neons first.
            Assert.Contains("<tr><td>1</td><td>River Neons</td><td>Aurora Lane</td><td>3</td></tr><tr><td>2</td><td>Glass Rivers</td><td>Blue Harbor</td><td>3</td></tr></table>", db.GetMIBAlbumChartsByMonth(1, 20261231));
            // Any date in 2026 selects the whole year: track 3's 3 plays plus track 4's play on 1
            // January give 4.
            Assert.Contains("<tr><td>1</td><td>Blue Harbor</td><td>4</td></tr><tr><td>2</td><td>Aurora Lane</td><td>3</td></tr></table>", db.GetMIBArtistChartsByYear(1, 20260615));
            // The 9 plays on 31 December 2025 count only for 2025, and any date in that year
            // selects them.
            Assert.Contains("<tr><td>1</td><td>Echo Night</td><td>Aurora Lane</td><td>9</td></tr></table>", db.GetMIBTrackChartsByYear(1, 20250101));
            Assert.Contains("<td>Signal Winters</td><td>Cinder Falls</td><td>9</td>", db.GetMIBAlbumChartsByDate(1, 20251231));
            Assert.Contains("<td>Paper Harvest</td><td>Aurora Lane</td><td>2</td>", db.GetMIBTrackChartsByWeek(1, 20261213));
            Assert.Contains("<td>Harvest Distant</td><td>Blue Harbor</td><td>1</td>", db.GetMIBTrackChartsByMonth(1, 20260101));
            Assert.Contains("<td>Glass Rivers</td><td>Blue Harbor</td><td>3</td>", db.GetMIBAlbumChartsByWeek(1, 20261214));
            Assert.Contains("<td>River Neons</td><td>Aurora Lane</td><td>3</td>", db.GetMIBAlbumChartsByYear(1, 20261214));
            Assert.Contains("<td>Blue Harbor</td><td>1</td>", db.GetMIBArtistChartsByDate(1, 20260101));
            Assert.Contains("<td>Aurora Lane</td><td>3</td>", db.GetMIBArtistChartsByMonth(1, 20261201));
        }

        [Fact]
        public void TopLists()
        {
            // This test does not clear PlayHistory, so the play counts come from the sample
            // database.
            Assert.Contains("<tr><td>Aurora Lane</td><td>9</td></tr>", db.GetMIBTopArtists(1));
            Assert.Contains("<th>Tracks</th></tr><tr><td>Hard Rock</td><td>18</td></tr>", db.GetMIBTopGenres(1));
            Assert.Contains("<th>Albums</th></tr><tr><td>1991</td><td>2</td></tr>", db.GetMIBTopYears(1));
            Assert.Contains("<th>Albums</th></tr><tr><td>Harbor Music</td><td>11</td></tr>", db.GetMIBTopPublishers(1));
            Assert.Contains("<th>Artists</th></tr><tr><td>DE</td><td>8</td></tr><tr><td>US</td><td>8</td></tr><tr><td>SE</td><td>7</td></tr>", db.GetMIBTopCountries(1));
            Assert.Contains("<th>Plays</th></tr><tr><td>Aurora Lane</td><td>28</td></tr>", db.GetMIBMostPlayedArtists(1));
            Assert.Contains("<th>Plays</th></tr><tr><td>Hard Rock</td><td>26</td></tr>", db.GetMIBMostPlayedGenres(1));
            Assert.Contains("<th>Plays</th></tr><tr><td>Paper Harvest</td><td>Aurora Lane</td><td>11</td></tr>", db.GetMIBMostPlayedTracksPage(1));
            string last = db.GetMIBLastPlayedTracksPage(1);
            // The number of split pieces minus one is the number of occurrences, so exactly ten
            // rows carry the date 20261214.
            Assert.Equal(10, last.Split(new[] { "<td>20261214</td>" }, StringSplitOptions.None).Length - 1);
            Assert.Contains("<tr><td>Neon Golden</td><td>Aurora Lane</td><td>20261214</td></tr>", db.GetMIBLastPlayedTracksPage(1));
            // Only data rows begin with <tr><td>, so this counts rows and not the header: the top
            // artists list holds ten.
            Assert.Equal(10, db.GetMIBTopArtists(1).Split(new[] { "<tr><td>" }, StringSplitOptions.None).Length - 1);
        }
    }
}
