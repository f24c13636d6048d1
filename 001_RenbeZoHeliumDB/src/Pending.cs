namespace RenbeZo.Helium.DB
{
    using RenbeZo.Helium.DB.Data;
    using System;

    public partial class Manager
    {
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
