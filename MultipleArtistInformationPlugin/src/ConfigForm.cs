/*
 * Shows a fixed-size dialog of three checkboxes and two buttons. The constructor reads each
 * checkbox's state from the plug-in's settings file, using the checkbox's Name as the key. Nothing
 * is written back unless the caller invokes SaveSettings.
 */
namespace MultipleArtistInformationPlugin
{
    using System.Drawing;
    using System.Windows.Forms;

    using RenbeZo;

    /// <summary>
    /// The plug-in's settings dialog: which catalogues a search asks. OK and Cancel close it with
    /// their DialogResult; SaveSettings stores the choices.
    /// </summary>
    public class ConfigForm : Form
    {
        /// <summary>
        /// Each checkbox's Name doubles as its settings key. The top offsets 10, 35 and 60 stack
        /// the boxes 25 pixels apart, above the buttons at 95.
        /// </summary>
        private readonly CheckBox useMusicBrainz = NewCheckBox(Constants.USE_MUSICBRAINZ, "Use MusicBrainz", 10);
        private readonly CheckBox useLastFM = NewCheckBox(Constants.USE_LASTFM, "Use Last.fm", 35);
        private readonly CheckBox useDiscogs = NewCheckBox(Constants.USE_DISCOGS, "Use Discogs", 60);

        public ConfigForm()
        {
            Text = "Multiple artist information";
            ClientSize = new Size(240, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Button ok = new Button { Name = "OK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(70, 95) };
            Button cancel = new Button { Name = "Cancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(155, 95) };
            // AcceptButton and CancelButton make Enter and Escape close the dialog with the same
            // DialogResult as clicking OK or Cancel.
            AcceptButton = ok;
            CancelButton = cancel;
            Controls.AddRange(new Control[] { useMusicBrainz, useLastFM, useDiscogs, ok, cancel });
            PluginSettings settings = new PluginSettings(Constants.SettingsFilename);
            // A key that has never been saved reads as true, so every catalogue is switched on by
            // default.
            useMusicBrainz.Checked = settings.GetBool(Constants.USE_MUSICBRAINZ, true);
            useLastFM.Checked = settings.GetBool(Constants.USE_LASTFM, true);
            useDiscogs.Checked = settings.GetBool(Constants.USE_DISCOGS, true);
        }

        private static CheckBox NewCheckBox(string name, string text, int top)
        {
            return new CheckBox { Name = name, Text = text, Location = new Point(10, top), AutoSize = true };
        }

        public void SaveSettings()
        {
            // A new PluginSettings is opened here rather than keeping the one read in the
            // constructor. All three values are set first, and Save is called once at the end.
            PluginSettings settings = new PluginSettings(Constants.SettingsFilename);
            settings.SetBool(Constants.USE_MUSICBRAINZ, useMusicBrainz.Checked);
            settings.SetBool(Constants.USE_LASTFM, useLastFM.Checked);
            settings.SetBool(Constants.USE_DISCOGS, useDiscogs.Checked);
            settings.Save();
        }
    }
}
