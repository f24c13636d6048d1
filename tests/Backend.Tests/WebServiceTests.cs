/*
 * Checks the library's web-service methods against the sample data by pulling element values out
 * of their XML answers. It also spot-checks the JSON form that a final true argument selects. Most
 * checks pin exact ID order. The sort-order test turns SetUseSortOrder on and back off within its
 * own fresh library.
 */
namespace Backend.Tests
{
    using RenbeZo.Helium.DB.COM;
    using System.Linq;
    using System.Xml.Linq;
    using Xunit;

    public class WebServiceTests
    {
        private readonly BradevexDBLibrary db = TestDb.Sqlite().Sample();

        /// <summary>
        /// The values of the elements of that name in a web-service answer, joined by commas.
        /// </summary>
        private static string Values(string xml, string element = "ID")
        {
            // Descendants finds elements at any depth. When none match, the result is an empty
            // string.
            return string.Join(",", XDocument.Parse(xml).Descendants(element).Select(e => e.Value));
        }

        [Fact]
        public void Playlists_AndTheirTracks()
        {
            Assert.Equal("2,3,1", Values(db.WS_GetPlaylists(1, false)));
            // The Tracks values line up with the IDs above: playlist 2 holds 1 track, 3 holds 11,
            // and 1 holds the 3 listed next.
            Assert.Equal("1,11,3", Values(db.WS_GetPlaylists(1, false), "Tracks"));
            Assert.Equal("5,3,1", Values(db.WS_GetPlaylistContents(1, 1, false)));
            Assert.StartsWith("1,2,3,4,5", Values(db.WS_GetPlaylistContents(1, 3, false)));
            // The JSON form wraps everything in an HMMWS object and keeps values as strings, as
            // the quoted ID 5 shows.
            Assert.StartsWith("{\"HMMWS\":{", db.WS_GetPlaylistContents(1, 1, true));
            Assert.Contains("\"TrackListItem\":[{\"ID\":\"5\",\"Title\":\"Echo Night\",\"Artist\":\"Aurora Lane\"", db.WS_GetPlaylistContents(1, 1, true));
        }

        [Fact]
        public void Artists()
        {
            Assert.Equal(26, Values(db.WS_GetArtistLetters(false), "string").Split(',').Length);
            Assert.Contains("\"Letters\":{\"string\":[\"A\",\"B\"", db.WS_GetArtistLetters(true));
            Assert.Equal("Blue Harbor,Bright Canal", Values(db.WS_GetArtistItems(1, "B", false), "Name"));
            Assert.Equal("1,2", Values(db.WS_GetArtistFavourites(1, false)));
            // Tracks 1, 2 and 5 are mixed with IDs 61 to 66, among them subtracks 65 and 66, in
            // this fixed order.
            Assert.Equal("63,64,1,65,2,66,5,61,62", Values(db.WS_GetArtistTracks(1, "Aurora Lane", false)));
            Assert.Equal("2", Values(db.WS_GetArtistInformation(1, 2, true, false)));
            // The boolean changes which record the number names: with false, 6 resolves to artist
            // 3.
            Assert.Equal("3", Values(db.WS_GetArtistInformation(1, 6, false, false)));
            Assert.Equal("Blue Harbor,Cinder Falls", Values(db.WS_GetArtistDiscover(1, "Aurora Lane", false), "Name"));
        }

        [Fact]
        public void Albums()
        {
            Assert.StartsWith("D,E,G", Values(db.WS_GetAlbumLetters(false), "string"));
            // Names may repeat, and each album gets its own entry.
            Assert.Equal("Glass Rivers,Glass Rivers,Golden Harvests,Golden Harvests", Values(db.WS_GetAlbumItems(1, "G", false), "Name"));
            Assert.Equal("1,3", Values(db.WS_GetAlbumFavourites(1, false)));
            // Two albums for 1991, which agrees with the count on the year root page.
            Assert.Equal("21,1", Values(db.WS_GetAlbumsFromYear(1, 1991, false)));
            Assert.Equal("32,1,31", Values(db.WS_GetAlbumsFromArtist(1, "Aurora Lane", false)));
            Assert.Equal("2", Values(db.WS_GetAlbumInformation(1, 2, true, false)));
            Assert.Equal("3", Values(db.WS_GetAlbumInformation(1, 5, false, false)));
            Assert.Equal("3,4", Values(db.WS_GetAlbumTracks(1, 2, true, false)));
            Assert.Equal("5,6", Values(db.WS_GetAlbumTracks(1, 6, false, false)));
            Assert.Contains("\"AlbumListItem\":[{\"ID\":\"1\"", db.WS_GetAlbumFavourites(1, true));
        }

        [Fact]
        public void Genres_RatingsAndYears()
        {
            Assert.Equal("D,H,I,S", Values(db.WS_GetGenreLetters(false), "string"));
            Assert.Equal("Synth Pop", Values(db.WS_GetGenreItems(1, "S", false), "Name"));
            // 16 is also the count that a containing genre search for Synth returns.
            Assert.Equal("16", Values(db.WS_GetGenreItems(1, "S", false), "Tracks"));
            // Argument 0 gives the same ratings as 1, but 2 gives different ones, so the first
            // argument selects which ratings are read.
            Assert.Equal(Values(db.WS_GetGenreTracks(1, "Deep House", false), "Rating"), Values(db.WS_GetGenreTracks(0, "Deep House", false), "Rating"));
            Assert.NotEqual(Values(db.WS_GetGenreTracks(2, "Deep House", false), "Rating"), Values(db.WS_GetGenreTracks(0, "Deep House", false), "Rating"));
            Assert.Equal("1,2,3,4,5", Values(db.WS_GetRatingValues(1, false), "string"));
            Assert.Equal("9,4", Values(db.WS_GetRatingTracks(1, 5, false)));
            Assert.StartsWith("1990,1991,1992", Values(db.WS_GetYears(1, false), "string"));
            Assert.Contains("\"string\":[\"1\",\"2\"", db.WS_GetRatingValues(1, true));
        }

        [Fact]
        public void Search_ByType_ExactOrContaining()
        {
            Assert.Equal("63,64,1,65,2,66,5,61,62", Values(db.WS_GetSearch(1, "Aurora Lane", "artist", true, false)));
            // Exact matching needs the whole artist name. A containing search for Aurora finds the
            // same nine tracks as the exact full name.
            Assert.Equal(string.Empty, Values(db.WS_GetSearch(1, "Aurora", "artist", true, false)));
            Assert.Equal(9, Values(db.WS_GetSearch(1, "Aurora", "artist", false, false)).Split(',').Length);
            Assert.Equal("3,4,35,36", Values(db.WS_GetSearch(1, "Glass Rivers", "album", true, false)));
            Assert.Equal("65", Values(db.WS_GetSearch(1, "Part One", "title", true, false)));
            Assert.Equal(16, Values(db.WS_GetSearch(1, "Synth", "genre", false, false)).Split(',').Length);
            Assert.Equal(9, Values(db.WS_GetSearch(1, "Aurora", "any", false, false)).Split(',').Length);
            // For two words with exact matching on any field, track 4 comes first.
            Assert.Equal("4", Values(db.WS_GetSearch(1, "Harvest Distant", "any", true, false)).Split(',')[0]);
            Assert.Contains("\"ID\":\"65\"", db.WS_GetSearch(1, "Part One", "title", true, true));
        }

        [Fact]
        public void Tracks_AndLastPlayed()
        {
            Assert.Equal("First line of the song", Values(db.WS_GetLyrics(1, false), "Value3"));
            Assert.Contains("\"Value3\":\"First line of the song\"", db.WS_GetLyrics(1, true));
            Assert.Equal("Paper Harvest,Aurora Lane,River Neons,1,1991,187,2,D:/Music/1.mp3",
                string.Join(",", XDocument.Parse(db.WS_GetTrackInformation(1, 1, false)).Descendants("TrackListItem").Elements().Skip(1).Select(e => e.Value)));
            Assert.Equal("66", Values(db.WS_GetSubtrack(1, 2, 1, false)));
            Assert.Equal("65,66", Values(db.WS_GetSubtracksForParent(1, 1, false)));
            Assert.Equal("2,1,3", Values(db.WS_GetFavouriteTracks(1, false)));
            Assert.Equal(10, Values(db.WS_GetSuggestedTracks(1, 1, false)).Split(',').Length);
            // Ten suggestions for track 1, and none of them is track 1 itself.
            Assert.DoesNotContain("<ID>1</ID>", db.WS_GetSuggestedTracks(1, 1, false));
            Assert.Equal(10, Values(db.WSGetLastPlayedTracks(1)).Split(',').Length);
            // Argument 2 returns only track 20, where argument 1 returns ten.
            Assert.Equal("20", Values(db.WSGetLastPlayedTracks(2)));
        }

        [Fact]
        public void SetUseSortOrder_OrdersArtistsAndAlbumsBySortName()
        {
            Assert.Equal("The Amber Hours,The Tidewater", Values(db.WS_GetArtistItems(1, "T", false), "Name"));
            db.SetUseSortOrder(true);
            // With sort order on, The Tidewater stays under T, but The Amber Hours leaves T and
            // leads the full list ahead of Aurora Lane. The sort name therefore decides both the
            // letter and the position.
            Assert.Equal("The Tidewater", Values(db.WS_GetArtistItems(1, "T", false), "Name"));
            Assert.StartsWith("The Amber Hours,Aurora Lane", Values(db.WS_GetArtistItems(1, "", false), "Name"));
            // Switched back off, display names order the list again.
            db.SetUseSortOrder(false);
            Assert.StartsWith("Aurora Lane,Blue Harbor", Values(db.WS_GetArtistItems(1, "", false), "Name"));
        }
    }
}
