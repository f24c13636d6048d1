namespace RenbeZo.Helium.DB
{
    using System;

    public partial class Manager
    {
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

        public bool UseSortOrder { get; set; }
    }
}
