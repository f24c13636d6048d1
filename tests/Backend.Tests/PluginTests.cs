/*
 * Drives the artist-information plugin through free-text or XML queries to GetArtistSearch.
 * Settings files in the working folder switch catalogues off, and a timer operates the dialog that
 * ConfigurePlugin opens. Each test starts with a new empty temp folder as the current directory,
 * so files written by one test never reach another. ARTIST_CATALOGUE names the stub catalogue the
 * answers are checked against.
 */
namespace Backend.Tests
{
    using MultipleArtistInformationPlugin;
    using RenbeZo;
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using Xunit;

    public class PluginTests
    {
        private readonly HeliumMusicManagerPlugin plugin = new HeliumMusicManagerPlugin();

        public PluginTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), "plugin-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            Environment.SetEnvironmentVariable("ARTIST_CATALOGUE", TestDb.Templates + "../../../../../stubs/PluginStubs/sample-catalogue.xml");
        }

        /// <summary>
        /// The merged artist that the one search item's Details carries, as "name|country|id|genres".
        /// </summary>
        private string Search(string input)
        {
            XElement result = XElement.Parse(plugin.GetArtistSearch(input, 0));
            Assert.Single(result.Descendants("SearchResultItem"));
            // Details carries a second XML document as text, so it is parsed again. An absent
            // element casts to null and string.Join writes it as empty, which is how an empty
            // answer becomes |||.
            XElement artist = XElement.Parse(result.Descendants("Details").Single().Value).Element("Artist");
            return string.Join("|", (string)artist.Element("Name"), (string)artist.Element("Country"), (string)artist.Element("ID"),
                string.Join(";", artist.Descendants("Genre").Select(g => g.Value)));
        }

        [Fact]
        public void Identity()
        {
            Assert.Equal("Multiple artist information plug-in", plugin.PluginName());
            Assert.Equal("1.1.0.0", plugin.PluginVersion());
            Assert.Equal(BradevexPluginType.Audio, plugin.InternalPluginType());
        }

        [Fact]
        public void GetArtistSearch_MergesTheCataloguesItIsAllowedToAsk()
        {
            Assert.Equal("Aurora Lane|US|mbid-artist-1|Pop;Indie;Rock", Search("Aurora Lane"));
            Assert.Equal("Blue Harbor|Germany|mbid-artist-2|Synth Pop", Search("<Input><MBArtistID>mbid-artist-2</MBArtistID></Input>"));
            Assert.Equal("Blue Harbor|Germany|mbid-artist-2|Synth Pop", Search("<Input><PUID>puid-2</PUID></Input>"));
            // A PUID or FingerPrint that matches nothing falls back to the next clue in the input.
            // Of two FingerPrint elements, the second can still match.
            Assert.Equal("Aurora Lane|US|mbid-artist-1|Pop;Indie;Rock", Search("<Input><PUID>none</PUID><Artist>Aurora Lane</Artist></Input>"));
            Assert.Equal("Blue Harbor|Germany|mbid-artist-2|Synth Pop", Search("<Input><FingerPrint>x</FingerPrint><FingerPrint>AQADtEmUaEkS</FingerPrint></Input>"));
            Assert.Equal("Aurora Lane|US|mbid-artist-1|Pop;Indie;Rock", Search("<Input><FingerPrint>none</FingerPrint><Artist>Aurora Lane</Artist></Input>"));
            Assert.Equal("Blue Harbor|Germany|mbid-artist-2|Synth Pop", Search("<Input><FingerPrint>none</FingerPrint><PUID>puid-2</PUID></Input>"));

            // The language file stays in place for every later check. With it, genres narrow to
            // Pop;Rock. Turning Discogs off then gives a German country name and only Pop. With
            // two sources off, a name search finds nothing while a PUID still resolves.
            File.WriteAllText("lastfm-plugin.dat", "ActiveLanguage=1\n");
            Assert.Equal("Aurora Lane|US|mbid-artist-1|Pop;Rock", Search("Aurora Lane"));
            File.WriteAllText(Constants.SettingsFilename, "UseDiscogs=False\n");
            Assert.Equal("Aurora Lane|Vereinigte Staaten|mbid-artist-1|Pop", Search("Aurora Lane"));
            File.WriteAllText(Constants.SettingsFilename, "UseLastFM=False\nUseDiscogs=False\n");
            Assert.Equal("|||", Search("Aurora Lane"));
            Assert.Equal("Blue Harbor|DE|mbid-artist-2|", Search("<Input><PUID>puid-2</PUID></Input>"));
            File.WriteAllText(Constants.SettingsFilename, "UseMusicBrainz=False\nUseLastFM=False\n");
            // With MusicBrainz and LastFM off, only the ID given in the input comes back.
            Assert.Equal("||mbid-artist-2|", Search("<Input><PUID>puid-2</PUID><MBArtistID>mbid-artist-2</MBArtistID></Input>"));
            Assert.Equal("cached", plugin.GetArtistResult("Aurora Lane", "cached"));
        }

        /// <summary>
        /// Opens the dialog and hands it to act once it shows.
        /// </summary>
        private int Configure(Action<Form> act)
        {
            // The timer is armed before the call, and its ticks poll every 50 ms for a visible
            // ConfigForm while the dialog is up. Stopping the timer before act runs keeps act to a
            // single call.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form form = Application.OpenForms.OfType<ConfigForm>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Stop();
                act(form);
            };
            timer.Start();
            // Returns after act closes the dialog: 1 after Cancel and 0 after OK in the test
            // below.
            return plugin.ConfigurePlugin();
        }

        private static CheckBox Box(Form form, string name)
        {
            return (CheckBox)form.Controls[name];
        }

        [Fact]
        public void ConfigurePlugin_ShowsTheStoredChoices_OkSavesThem_CancelSavesNothing()
        {
            File.WriteAllText(Constants.SettingsFilename, "UseDiscogs=False\n");
            string shown = null;
            Assert.Equal(1, Configure(form =>
            {
                shown = string.Join(",", Box(form, "UseMusicBrainz").Checked, Box(form, "UseLastFM").Checked, Box(form, "UseDiscogs").Checked);
                Box(form, "UseMusicBrainz").Checked = false;
                ((Button)form.Controls["Cancel"]).PerformClick();
            }));
            // Keys missing from the file show as ticked, and only UseDiscogs was stored as False.
            Assert.Equal("True,True,False", shown);
            // Cancel leaves the file exactly as written, even though a box was unticked first.
            Assert.Equal("UseDiscogs=False\n", File.ReadAllText(Constants.SettingsFilename));
            Assert.Equal(0, Configure(form =>
            {
                Box(form, "UseLastFM").Checked = false;
                ((Button)form.Controls["OK"]).PerformClick();
            }));
            // Each default is the opposite of the expected value, so these checks pass only if OK
            // wrote all three keys.
            PluginSettings saved = new PluginSettings(Constants.SettingsFilename);
            Assert.True(saved.GetBool("UseMusicBrainz", false));
            Assert.False(saved.GetBool("UseLastFM", true));
            Assert.False(saved.GetBool("UseDiscogs", true));
        }
    }
}
