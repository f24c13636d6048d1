namespace RenbeZo.Helium.DB.Services
{
    using RenbeZo.Helium.DB.Data.WS;
    using RenbeZo.Helium.DB.Data.WS.Playlists;
    using System;
    using System.Collections.Generic;
    using System.Data.Common;

    public class DataServiceWS
    {
        public static readonly DataServiceWS Instance = new DataServiceWS();
        public readonly PlaylistsService Playlists = new PlaylistsService();
        public readonly ArtistsService Artists = new ArtistsService();
        public readonly AlbumsService Albums = new AlbumsService();
        public readonly GenresService Genres = new GenresService();
        public readonly RatingsService Ratings = new RatingsService();
        public readonly YearsService Years = new YearsService();
        public readonly SearchService Search = new SearchService();
        public readonly TracksService Tracks = new TracksService();
    }

    public class PlaylistsService
    {
        public List<PlaylistItem> GetPlaylists(int userId, int folderId, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<TrackListItem> GetTracksFromPlaylist(int userId, int playlistId, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }
    }

    public class ArtistsService
    {
        public List<string> ArtistLetters(DbConnection connection, bool useSortOrder)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<ArtistListItem> ArtistListItems(int userId, string searchArg, DbConnection connection, bool useSortOrder)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<ArtistListItem> FavouriteArtistListItems(int userId, DbConnection connection, bool useSortOrder)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<TrackListItem> GetTracksFromArtist(int userId, string searchArg, DbConnection connection, bool useSortOrder)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<ArtistListItem> GetArtistInformation(int userId, int id, bool isArtist, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<ArtistListItem> DiscoverArtists(int userId, string artist, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }
    }

    public class AlbumsService
    {
        public List<string> AlbumLetters(DbConnection connection, bool useSortOrder)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<AlbumListItem> AlbumListItems(int userId, string searchArg, DbConnection connection, bool useSortOrder)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<AlbumListItem> FavouriteAlbumListItems(int userId, DbConnection connection, bool useSortOrder)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<AlbumListItem> AlbumsFromYear(int userId, int year, DbConnection connection, bool useSortOrder)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<AlbumListItem> AlbumsFromArtist(int userId, string searchArg, DbConnection connection, bool useSortOrder)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<AlbumListItem> AlbumInfo(int id, int userId, bool isAlbum, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<TrackListItem> GetTracksFromAlbum(int id, int userId, bool isAlbum, DbConnection connection, bool useSortOrder)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }
    }

    public class GenresService
    {
        public List<string> GenreLetters(DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<GenreListItem> GenreListItems(int userId, string searchArg, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<TrackListItem> GetTracksFromGenre(int userId, string searchArg, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }
    }

    public class RatingsService
    {
        public List<string> RatingValues(int userId, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<TrackListItem> GetTracksFromRating(int userId, int rating, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }
    }

    public class YearsService
    {
        public List<string> GetYears(int userId, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }
    }

    public class SearchService
    {
        public List<TrackListItem> GetSearchResult(string searchArg, string searchType, bool exact, int userId, DbConnection connection, bool useSortOrder)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }
    }

    public class TracksService
    {
        public string GetLyrics(int id, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<TrackListItem> GetTrackInformation(int id, int userId, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<TrackListItem> GetSubtrackInformation(int id, int index, int userId, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<TrackListItem> GetSubtracks(int id, int userId, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<TrackListItem> GetFavouriteTracksForUser(int userId, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }

        public List<TrackListItem> GetSuggestedTracks(int id, int userId, DbConnection connection)
        {
            throw new NotImplementedException("Web-service API in XML and JSON (001)");
        }
    }
}
