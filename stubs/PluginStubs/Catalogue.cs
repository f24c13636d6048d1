// Replacement of the online catalogue clients (MusicBrainz, Last.fm, Discogs, AcoustID), whose
// servers cannot be reached here: each client answers from the local catalogue file named by the
// environment variable ARTIST_CATALOGUE (sample-catalogue.xml beside this file shows its form).
namespace Imploded.APIs.APIBase.Audio
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    /// <summary>
    /// What a catalogue knows of an artist. It is empty until something is found.
    /// </summary>
    [XmlRoot("Artist")]
    public class ArtistInformation
    {
        public string Name = string.Empty;
        public string Country = string.Empty;
        [XmlElement("ID")]
        public string MusicBrainzArtistID = string.Empty;
        [XmlArrayItem("Genre")]
        public List<string> Genres = new List<string>();
        [XmlIgnore]
        public bool IsEmpty = true;

        /// <summary>
        /// Copies the other's non-empty fields over these and adds the genres these lack.
        /// </summary>
        public void MergeWithArtistInformation(ArtistInformation other)
        {
            Name = string.IsNullOrEmpty(other.Name) ? Name : other.Name;
            Country = string.IsNullOrEmpty(other.Country) ? Country : other.Country;
            MusicBrainzArtistID = string.IsNullOrEmpty(other.MusicBrainzArtistID) ? MusicBrainzArtistID : other.MusicBrainzArtistID;
            foreach (string genre in other.Genres)
            {
                if (!Genres.Contains(genre))
                    Genres.Add(genre);
            }
            IsEmpty = IsEmpty && other.IsEmpty;
        }
    }
}

namespace Imploded.APIs.APIBase.Helpers
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public class MusicBrainzInputClass
    {
        public string Artist = string.Empty;
        public string MBArtistID = string.Empty;
        public string PUID = string.Empty;
        public List<string> FingerPrints = new List<string>();
    }

    public static class MusicBrainzInputHelper
    {
        /// <summary>
        /// Text that does not start with '&lt;' is the artist's name; otherwise it is
        /// &lt;Input&gt; with Artist, MBArtistID, PUID and any number of FingerPrint elements.
        /// </summary>
        public static MusicBrainzInputClass ParseMBInput(string input)
        {
            MusicBrainzInputClass parsed = new MusicBrainzInputClass();
            if (!input.TrimStart().StartsWith("<"))
            {
                parsed.Artist = input;
                return parsed;
            }
            XElement root = XElement.Parse(input);
            parsed.Artist = (string)root.Element("Artist") ?? string.Empty;
            parsed.MBArtistID = (string)root.Element("MBArtistID") ?? string.Empty;
            parsed.PUID = (string)root.Element("PUID") ?? string.Empty;
            parsed.FingerPrints = root.Elements("FingerPrint").Select(e => e.Value).ToList();
            return parsed;
        }
    }

    /// <summary>
    /// The entries of one catalogue in the file that ARTIST_CATALOGUE names.
    /// </summary>
    public static class Catalogue
    {
        public static IEnumerable<XElement> Entries(string catalogue)
        {
            string file = System.Environment.GetEnvironmentVariable("ARTIST_CATALOGUE");
            if (string.IsNullOrEmpty(file))
                return Enumerable.Empty<XElement>();
            return XDocument.Load(file).Root.Elements(catalogue).Elements();
        }

        public static Audio.ArtistInformation Artist(XElement entry)
        {
            Audio.ArtistInformation artist = new Audio.ArtistInformation();
            if (entry == null)
                return artist;
            artist.Name = (string)entry.Attribute("Name") ?? string.Empty;
            artist.Country = (string)entry.Attribute("Country") ?? string.Empty;
            artist.MusicBrainzArtistID = (string)entry.Attribute("MBID") ?? string.Empty;
            artist.Genres = ((string)entry.Attribute("Genres") ?? string.Empty).Split(new[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries).ToList();
            artist.IsEmpty = false;
            return artist;
        }

        public static XElement Find(string catalogue, string attribute, string value)
        {
            return Entries(catalogue).FirstOrDefault(e => string.Equals((string)e.Attribute(attribute), value, System.StringComparison.OrdinalIgnoreCase));
        }
    }
}

namespace Imploded.APIs.MusicBrainz
{
    using Imploded.APIs.APIBase.Audio;
    using Imploded.APIs.APIBase.Helpers;
    using System;
    using System.Xml.Linq;

    public class MusicBrainzClient
    {
        public ArtistInformation GetArtistInformationByMBID(string mbid)
        {
            return Catalogue.Artist(Catalogue.Find("MusicBrainz", "MBID", mbid));
        }

        /// <summary>
        /// Throws when no artist has the PUID.
        /// </summary>
        public ArtistInformation GetArtistInformationByPUID(string puid)
        {
            XElement entry = Catalogue.Find("MusicBrainz", "PUID", puid);
            if (entry == null)
                throw new InvalidOperationException("No artist has the PUID " + puid);
            return Catalogue.Artist(entry);
        }
    }
}

namespace Imploded.APIs.LastFM
{
    using Imploded.APIs.APIBase.Audio;
    using Imploded.APIs.APIBase.Helpers;
    using System.Linq;

    /// <summary>
    /// Last.fm answers in one language; its entries carry the language they are written in.
    /// </summary>
    public class LastFMClient
    {
        private static ArtistInformation Find(string attribute, string value, int language)
        {
            return Catalogue.Artist(Catalogue.Entries("LastFM").FirstOrDefault(e => string.Equals((string)e.Attribute(attribute), value, System.StringComparison.OrdinalIgnoreCase)
                && (string)e.Attribute("Language") == language.ToString()));
        }

        public ArtistInformation GetArtistInformationByMBID(string mbid, int language)
        {
            return Find("MBID", mbid, language);
        }

        public ArtistInformation GetArtistInformationByName(string name, int language)
        {
            return Find("Name", name, language);
        }
    }
}

namespace Imploded.APIs.Discogs
{
    using Imploded.APIs.APIBase.Audio;
    using Imploded.APIs.APIBase.Helpers;
    using System.Linq;

    public class DiscogsClient
    {
        /// <summary>
        /// The artist of that name on the page of results (each page holds one artist).
        /// </summary>
        public ArtistInformation GetArtistInformationByName(string name, int page)
        {
            return Catalogue.Artist(Catalogue.Entries("Discogs").Where(e => string.Equals((string)e.Attribute("Name"), name, System.StringComparison.OrdinalIgnoreCase)).Skip(page).FirstOrDefault());
        }
    }
}

namespace Imploded.APIs.AcoustID
{
    using Imploded.APIs.APIBase.Helpers;
    using System.Linq;

    public class AcoustIDClient
    {
        /// <summary>
        /// The MusicBrainz ID of the first fingerprint that matches, or null.
        /// </summary>
        public string GetArtistMBIDFromFingerprint(MusicBrainzInputClass input)
        {
            return input.FingerPrints.Select(print => (string)Catalogue.Find("AcoustID", "Value", print)?.Attribute("MBID")).FirstOrDefault(id => id != null);
        }
    }
}
