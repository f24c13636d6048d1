namespace RenbeZo.Helium.DB
{
    using RenbeZo.Helium.DB.Data;
    using System;

    public partial class Manager
    {
        public string GetMIBYearDocument(int year, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBGenreDocument(string genre, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBPublisherDocument(string publisher, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBAlbumDocument(int albumID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBStartDocument(int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBGenreOverviewDocument(int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBStatisticsDocument(int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBGenreCategoryDocument(int categoryID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBGenreStyleDocument(int styleID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBAjaxDiscography(string artist, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBAjaxAppearances(string artist, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBAjaxRemixes(string artist, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBAjaxRelations(string artist, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBCountryDocument(string country, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBArtistDocument(string artist, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetNowPlayingDocument(int userID, int detailID, bool useLastFM)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBTrackDocument(int userID, int detailID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetNowPlayingNoFileDocument()
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetNowPlayingNotInDBDocument()
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetSummaryForAlbum(int albumID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetSummaryForArtist(int artistID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetSummaryForAlbumEmpty()
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetSummaryForArtistEmpty()
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetSummaryForTrack(int detailID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetSummaryForTrackEmpty()
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetSummaryForTrackNotInDB()
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetSummaryForPodcast(int podcastID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetSummaryMulti(string data)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetGadgetFavourites(int detailID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetGadgetLyrics(int detailID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetGadgetSuggested(int detailID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetGadgetAlbum(int albumID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetGadgetArtist(int detailID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBCountriesListDocument(int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBDiscoverArtists(string artist, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBDiscoverArtistsPageSimilar(string artist, int userID, string xmlData)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBDiscoverArtistsPageMain(string artist, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBDiscoverArtistsTracklist(string artist, int userID, string divId)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBAjaxVideos(int artistID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBDiscoverTracks(int detailID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBDiscoverTracksPageAjax(int detailID, string xmlData, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBDiscoverTracksPageMain(int detailID, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetDiscoverArtistsAsXML(string artist, int userId)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBNewDiscoverAlbumPage(string albumId)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBNewDiscoverArtistPage(string artistId)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBFavouriteRootPage(int userId)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBYearRootPage(int userId)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBStartDocumentCached(int userId, string tabName)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBArtistDocumentCached(string artist, int userId, string tabName)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBYearRootPageCached(int userId)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBGenreOverviewDocumentCached(int userId)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBPlaylists(int folderId, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBPlaylistContents(int playlistId, int userID)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string GetMIBFavArtistsDocument(int pageID, int userID, FavArtistsPagingList list)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBFavAlbumsDocument(int pageID, int userID, FavAlbumsPagingList list)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBFavTracksDocument(int pageID, int userID, TracksPagingList list)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBRecentAlbumsDocument(int pageID, int userID, AlbumsPagingList list)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBAlbumDetailsListDocument(int pageID, int userID, AlbumsPagingList list, int releaseTypeFilter)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBAlbumDetailsListDocumentDetails(int pageID, int userID, AlbumsPagingList list, int releaseTypeFilter)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBArtistDetailsListDocument(int pageID, int userID, ArtistsPagingList list, int artistFilter)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBAlbumArtistDetailsListDocument(int pageID, int userID, ArtistsPagingList list, int artistFilter)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBPublisherDetailsListDocument(int pageID, int userID, PublishersPagingList list, int publisherFilter)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBPublisherThumbsListDocument(int pageID, int userID, PublishersPagingList list, int publisherFilter)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBSearchDocument(int userID, string searchArg, int searchType, ArtistsPagingList artists, AlbumsPagingList albums, PublishersPagingList publishers, GenresPagingList genres, TracksPagingList tracks)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBSearchArtistPagingDocument(int userID, int pageID, ArtistsPagingList list)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBSearchAlbumPagingDocument(int userID, int pageID, AlbumsPagingList list)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBSearchPublisherPagingDocument(int userID, int pageID, PublishersPagingList list)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBSearchGenrePagingDocument(int userID, int pageID, GenresPagingList list)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBSearchTrackPagingDocument(int userID, int pageID, TracksPagingList list)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBAlbumRootDocument(int userID, AlbumsPagingList list)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBArtistRootDocument(int userID, ArtistsPagingList list, bool albumArtists)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBCachedAlbumRootDocument(int userID, AlbumsPagingList list, string tabName)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBCachedArtistRootDocument(int userID, ArtistsPagingList list, bool albumArtists, string tabName)
        {
            throw new NotImplementedException("Browser lists: paging, sorting, filtering and search (001)");
        }

        public string GetMIBRolling3MonthChartByArtist(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBRolling3MonthChartByAlbum(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBRolling3MonthChartByTrack(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBRolling6MonthChartByArtist(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBRolling6MonthChartByAlbum(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBRolling6MonthChartByTrack(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBRollingYearlyChartByArtist(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBRollingYearlyChartByAlbum(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBRollingYearlyChartByTrack(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBRollingOverallChartByArtist(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBRollingOverallChartByAlbum(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBRollingOverallChartByTrack(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBAlbumChartsByDateDocument(int userID, int date)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBAlbumChartsForWeekDocument(int userID, int date)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBAlbumChartsForMonthDocument(int userID, int date)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBAlbumChartsForYearDocument(int userID, int date)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBArtistChartsByDateDocument(int userID, int date)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBArtistChartsForWeekDocument(int userID, int date)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBArtistChartsForMonthDocument(int userID, int date)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBArtistChartsForYearDocument(int userID, int date)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBTrackChartsByDateDocument(int userID, int date)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBTrackChartsForWeekDocument(int userID, int date)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBTrackChartsForMonthDocument(int userID, int date)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBTrackChartsForYearDocument(int userID, int date)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBChartsDocument(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBTopArtistsDocument(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBMostPlayedArtistsDocument(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBTopGenresDocument(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBMostPlayedGenresDocument(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBTopYearsDocument(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBTopPublishersDocument(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBTopCountriesDocument(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBMostPlayedTracksDocument(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public string GetMIBLastPlayedTracksDocument(int userID)
        {
            throw new NotImplementedException("Charts and top lists (001)");
        }

        public void SetActiveTrackId(int trackId)
        {
            throw new NotImplementedException("Browser pages: library, playlists, now playing, summaries, gadgets, discover (001)");
        }

        public string ActiveTab { get; set; }
        public string ActiveAlbumIDs { get; private set; }
        public string ActiveArtistIDs { get; private set; }
        public string ArtistFilterChar { get; set; }
        public string AlbumFilterChar { get; set; }
        public string FavArtistFilterChar { get; set; }
        public string FavAlbumFilterChar { get; set; }
        public string FavTrackFilterChar { get; set; }
        public string PublisherFilterChar { get; set; }
        public ArtistListSort ArtistListSort { get; set; }
        public bool ArtistListSortAsc { get; set; }
        public AlbumListSort AlbumListSort { get; set; }
        public bool AlbumListSortAsc { get; set; }
        public TrackListSort TrackListSort { get; set; }
        public bool TrackListSortAsc { get; set; }
        public PublisherListSort PublisherListSort { get; set; }
        public bool PublisherListSortAsc { get; set; }
        public FavArtListSort FavArtListSort { get; set; }
        public bool FavArtListSortAsc { get; set; }
        public FavAlbListSort FavAlbListSort { get; set; }
        public bool FavAlbListSortAsc { get; set; }
        public bool UseSortOrder { get; set; }
    }
}
