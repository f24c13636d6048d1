namespace RenreNix
{
    using System;
    using System.IO;

    /// <summary>
    /// Holds the skin templates that pages are rendered into. A template marks the page's title
    /// with %TITLE% and its content with %BODY%.
    /// </summary>
    public static class GeneralHelper
    {
        public static string MIBTemplate = string.Empty;
        public static string NowPlayingTemplate = string.Empty;
        public static string SummaryTemplate = string.Empty;

        /// <summary>
        /// Reads the three default templates under templatePath. Returns an empty string, or the
        /// message of the error that stopped a template from being read.
        /// </summary>
        public static string InitGeneralHelper(string templatePath)
        {
            try
            {
                MIBTemplate = File.ReadAllText(templatePath + @"MiB Skins\Default\template.html");
                NowPlayingTemplate = File.ReadAllText(templatePath + @"Now Playing\Default\template.html");
                SummaryTemplate = File.ReadAllText(templatePath + @"Summary\Default\template.html");
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        public static string FillTemplate(string template, string title, string body)
        {
            return template.Replace("%TITLE%", title).Replace("%BODY%", body);
        }
    }
}
