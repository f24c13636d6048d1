/*
 * Names the plugin's settings file and the keys of the boolean flags that switch each
 * artist-information source on; absent flags read as true.
 */
namespace MultipleArtistInformationPlugin
{
    public class Constants
    {
        public const string SettingsFilename = "multart-plugin.dat";
        //For use in the PluginSettings:
        public const string USE_MUSICBRAINZ = @"UseMusicBrainz";
        public const string USE_LASTFM = @"UseLastFM";
        public const string USE_DISCOGS = @"UseDiscogs";
     }
}
