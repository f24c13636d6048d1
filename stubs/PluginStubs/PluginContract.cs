// Stand-in for the music manager client's plug-in contract (namespace RenbeZo), which ships with
// the client and cannot be had here: only the members that the plug-in calls, plainly done.
namespace RenbeZo
{
    using Imploded.APIs.APIBase.Audio;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;

    public enum BradevexPluginType
    {
        Audio,
        Video
    }

    public interface IBradevexPluginInterface
    {
        string PluginName();
        string PluginVersion();
        BradevexPluginType InternalPluginType();
    }

    public interface IBradevexArtistInformationEx
    {
        string GetArtistSearch(string artist, int page);
        string GetArtistResult(string itemID, string data);
    }

    public interface IBradevexConfigurePlugin
    {
        int ConfigurePlugin();
    }

    public class SearchResultItem
    {
        public string ID;
        public string Title;
        public string Details;
    }

    public class SearchResults
    {
        public List<SearchResultItem> ResultList = new List<SearchResultItem>();
    }

    /// <summary>
    /// What a plug-in hands the client: an artist and a list of search results, as XML.
    /// </summary>
    public class BradevexPluginResult
    {
        public ArtistInformation Artist = new ArtistInformation();
        public SearchResults SearchResults = new SearchResults();

        public string toXML()
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(BradevexPluginResult)).Serialize(writer, this);
                return writer.ToString();
            }
        }
    }

    /// <summary>
    /// A plug-in's settings: lines "key=value" in a file of the current folder.
    /// </summary>
    public class PluginSettings
    {
        private readonly string filename;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public PluginSettings(string filename)
        {
            this.filename = filename;
            if (!File.Exists(filename))
                return;
            foreach (string line in File.ReadAllLines(filename))
            {
                int split = line.IndexOf('=');
                if (split > 0)
                    values[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        public bool GetBool(string key, bool defaultValue)
        {
            bool value;
            return values.ContainsKey(key) && bool.TryParse(values[key], out value) ? value : defaultValue;
        }

        public int GetInt(string key, int defaultValue)
        {
            int value;
            return values.ContainsKey(key) && int.TryParse(values[key], out value) ? value : defaultValue;
        }

        public void SetBool(string key, bool value)
        {
            values[key] = value.ToString();
        }

        public void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "=" + pair.Value);
            }
            File.WriteAllLines(filename, lines);
        }
    }
}
