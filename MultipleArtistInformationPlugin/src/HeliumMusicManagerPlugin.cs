namespace MultipleArtistInformationPlugin
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Windows.Forms;

	using RenbeZo;
	using Imploded.APIs.APIBase.Audio;
	using Imploded.APIs.APIBase.Helpers;
	using Imploded.APIs.MusicBrainz;
	using Imploded.APIs.LastFM;
	using Imploded.APIs.Discogs;
	using Imploded.APIs.AcoustID;
	#region Interface for HeliumMusicManager

	/// <summary>
	/// This class is for plugins that provide more advanced artist information.
	/// For both Album and Artist information results, a unique ID can be supplied
	/// that the client will be able to recognise for creating sub-searches on a subject,
	/// the Details attribute is where you specify the information that you want presented
	/// to the user, which can be xml or HTML, and this is depending on how the OutputFormat
	/// attribute is set.
	/// </summary>
	/// <example>
	/// <code>
	/// Case 1: OutputFormat is HTML
	/// Search result is exactly as if ArtistResultEntry.Details was displayed in an HTML page.
	/// 
	/// Case 2: OutputFormat is xml
	/// Have a ArtistResultEntry.Details attribute that has this:
	/// 
	/// "<?xml version="1.0" encoding="utf-8" ?><Artist><Name>Cher</Name><Country>France</Country><ID>MBID804372084732</ID><Genres><Genre>Pop</Genre></Genres></Artist>"
	/// 
	/// The client will then convert that into exactly what was in case 1.
	/// </code>
	/// </example>
	public class HeliumMusicManagerPlugin : IBradevexPluginInterface, IBradevexArtistInformationEx, IBradevexConfigurePlugin
	{
        #region IBradevexPluginInterface implementation
        private StringBuilder log = new StringBuilder();

		#region IBradevexPluginInterface Members
		/// <summary>
		/// Get the name of Plugin
		/// </summary>
		/// <returns>Name of Plugin</returns>
		public string PluginName()
		{
			return "Multiple artist information plug-in";
		}

		/// <summary>
		/// Get the version of this plugin.
		/// </summary>
		/// <returns>Plugin Version</returns>
		public string PluginVersion()
		{
			return "1.1.0.0";
		}

		/// <summary>
		/// Inform the client what type of multimedia manager this plugin supports.
		/// </summary>
		/// <returns>Plugin Type</returns>
		public BradevexPluginType InternalPluginType()
		{
			return BradevexPluginType.Audio;
		}
		#endregion
        #endregion

        
        string MBArtistID = string.Empty;

        /// <summary>
        /// Fetches artist details from MusicBrainz by PUID. Exceptions from the client are not
        /// caught here, so the caller has to handle them.
        /// </summary>
        private ArtistInformation GetResultFromMusicBrainz(string puid)
        {
            MusicBrainzClient client = new MusicBrainzClient();
            return client.GetArtistInformationByPUID(puid);
        }

		#region IBradevexArtistInformationEx Members
		/// <summary>
		/// Get artist's information based on supplied string
		/// </summary>
		/// <param name="artist">Artist to search for</param>
		/// <param name="page">Page number</param>
		/// <returns>List of artists ID's and details</returns>
		public string GetArtistSearch(string artist, int page)
		{
			// Parse input
			MusicBrainzInputClass input = MusicBrainzInputHelper.ParseMBInput(artist);
			BradevexPluginResult result = new BradevexPluginResult();

            #region Preset info
            result.Artist.Country = String.Empty;
            #endregion

            #region Read plugin settings
            PluginSettings settings = new PluginSettings(Constants.SettingsFilename);

            bool useMusicBrainz = settings.GetBool(Constants.USE_MUSICBRAINZ, true);
            bool useDiscogs     = settings.GetBool(Constants.USE_DISCOGS, true);
            bool useLastFM      = settings.GetBool(Constants.USE_LASTFM, true);
            #endregion

            #region Get MB ID

            // This local shadows the field of the same name, so every assignment below changes
            // only the local.
            string MBArtistID = input.MBArtistID;

            // Fingerprints are used only when the input has no MusicBrainz ID. Whatever AcoustID
            // returns is then used for every later lookup.
            if (String.IsNullOrEmpty(MBArtistID) && input.FingerPrints.Count > 0)
            {
                AcoustIDClient acoustIDClient = new AcoustIDClient();
                MBArtistID = acoustIDClient.GetArtistMBIDFromFingerprint(input);
                result.Artist.MusicBrainzArtistID = MBArtistID;
            }
            #endregion

            #region Get Info from MB

            if (useMusicBrainz)
            {
                // A null ID (for example one returned from AcoustID when nothing matched) counts
                // as no ID, so the PUID is tried instead.
                if (!String.IsNullOrEmpty(MBArtistID))
                {
                    MusicBrainzClient mb = new MusicBrainzClient();
                    ArtistInformation mbinfo = mb.GetArtistInformationByMBID(MBArtistID);
                    result.Artist.MergeWithArtistInformation(mbinfo);
                }
                else if (input.PUID != String.Empty)
                {
                    // A failed PUID lookup resets the ID to empty, so Last.fm falls back to
                    // searching by name.
                    try
                    {
                        ArtistInformation data = GetResultFromMusicBrainz(input.PUID);
                        MBArtistID = data.MusicBrainzArtistID;
                        result.Artist.MergeWithArtistInformation(data);
                    }
                    catch (Exception)
                    {
                        MBArtistID = string.Empty;
                    }
                }
            }
            #endregion

            #region Get Info from LastFM

            if (useLastFM)
            {
                // Reads the language from the Last.fm plug-in's settings file, so both plug-ins
                // use the same language. It is 0 when the setting is not stored.
                PluginSettings lastFMSettings = new PluginSettings(@"lastfm-plugin.dat");

                int activeLanguage = lastFMSettings.GetInt(@"ActiveLanguage", 0);

                LastFMClient lastFM = new LastFMClient();
                ArtistInformation lastfmInformation = new ArtistInformation();
                // Once the ID is known, Last.fm is queried by it. Otherwise (no ID, or null from
                // AcoustID) it is queried by the parsed artist name.
                if (!String.IsNullOrEmpty(MBArtistID))
                {
                    lastfmInformation = lastFM.GetArtistInformationByMBID(MBArtistID, activeLanguage);
                }
                else
                {
                    lastfmInformation = lastFM.GetArtistInformationByName(input.Artist, activeLanguage);
                }
                result.Artist.MergeWithArtistInformation(lastfmInformation);
            }

            #endregion

            #region Get Info from Discogs

            if (useDiscogs)
            {
                DiscogsClient discogs = new DiscogsClient();

                // Discogs is queried only by name. Any failure is ignored, so the results from the
                // other sources are still returned.
                if (!String.IsNullOrEmpty(input.Artist))
                {
                    try
                    {
                        ArtistInformation artistInformation = discogs.GetArtistInformationByName(input.Artist, 0);
                        result.Artist.MergeWithArtistInformation(artistInformation);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            #endregion

            // Writing the ID at the end keeps the resolved value even if a merge above overwrote
            // it. It also marks the artist as found.
            if (!String.IsNullOrEmpty(MBArtistID))
            {
                result.Artist.MusicBrainzArtistID = MBArtistID;
                result.Artist.IsEmpty = false;
            }

            // Parse output
            string output = result.toXML();
            // The detailed artist XML goes inside the Details of a single search item.
            // GetArtistResult later returns that cached data unchanged.
            BradevexPluginResult searchResult = new BradevexPluginResult();
            SearchResultItem item = new SearchResultItem();
            item.Title = input.Artist;
            // The artist name doubles as the item ID, which the client hands back to
            // GetArtistResult.
            item.ID = input.Artist;
            item.Details = output;

            if (!String.IsNullOrEmpty(MBArtistID))
            {
                searchResult.Artist.MusicBrainzArtistID = MBArtistID;

            }

            searchResult.SearchResults.ResultList.Add(item);
			return searchResult.toXML();
		}

		/// <summary>
		/// Get the artists full details based on supplied ID
		/// </summary>
		/// <param name="itemID">ID of artist</param>
		/// <param name="data">Cached data from search result</param>
		/// <returns>All artist information, including Details field</returns>
		public string GetArtistResult(string itemID, string data)
		{
			// For the API, we provide all the data for the item within the Details
			// attribute parameter, so we don't need to do anything here.
			return data;
		}

		#endregion

        #region IBradevexConfigurePlugin implementation
        #region IBradevexConfigurePlugin Members

        /// <summary>
        /// Returns 0 only when the dialog is confirmed with OK, after its settings are saved. Any
        /// other result returns 1 and saves nothing.
        /// </summary>
        public int ConfigurePlugin()
        {
            using (ConfigForm settings = new ConfigForm())
            {
                DialogResult r = settings.ShowDialog();
                switch (r)
                {
                    case DialogResult.OK:
                        settings.SaveSettings();
                        return 0;
                    case DialogResult.Cancel:
                    default:
                        return 1;
                }
            }
        }
        #endregion
        #endregion
    }
	#endregion
}
