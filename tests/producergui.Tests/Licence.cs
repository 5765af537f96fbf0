/*
 * Builds the tests' licence XML, which turns on every file type, codec, input and destination flag
 * it names. It then passes that XML to the licence update and reloads the codec tables, so that
 * CodecTable answers from the new licence.
 */
using System.Text;
using lannera;

namespace producergui.Tests
{
    /// <summary>
    /// The tests' own licence: it is applied behind the program's licence check, the way a
    /// licensed engine would hand it over, and then the codec tables are read again.
    /// </summary>
    public static class Licence
    {
        static readonly string[] FileTypes = { "EnableRM", "Enable3GPP", "EnableMP3", "EnableMP4", "EnableISMA1", "EnableISMA2" };
        static readonly string[] Codecs = { "EnableRA", "EnableRV", "EnableMPEG-4", "EnableH.263", "EnableH.264", "EnableAMR-NB", "EnableAMR-WB", "EnableAAC", "EnableAAC+", "EnableEAAC+", "EnableMP3" };
        static readonly string[] Inputs = { "EnableInputFile", "EnableInputCapture", "EnableIPIngest", "EnableIPIngestGUI", "EnableIPIngestRTSP", "EnableIPIngestMPEGTS" };
        static readonly string[] Destinations = { "EnableOutputFile", "EnableLiveArchive", "EnableHelixBroadcast", "EnableMulticast" };

        public static string Xml()
        {
            // The XML nests N elements: one per group inside Definition, then the product names,
            // all under a single L root.
            StringBuilder xml = new StringBuilder("<?xml version=\"1.0\"?><L Name=\"License\"><N Name=\"Definition\">");
            Group(xml, "FileTypes", FileTypes);
            Group(xml, "Codecs", Codecs);
            Group(xml, "Inputs", Inputs);
            Group(xml, "Destinations", Destinations);
            xml.Append("<N Name=\"ProductShortName\" Value=\"Producer\"/><N Name=\"ProductFullName\" Value=\"Producer Test Licence\"/>");
            xml.Append("</N></L>");
            return xml.ToString();
        }

        /// <summary>
        /// Each group is an N element holding one child per flag, and every child has Value "true".
        /// </summary>
        static void Group(StringBuilder xml, string name, string[] flags)
        {
            xml.Append("<N Name=\"" + name + "\">");
            foreach (string flag in flags)
                xml.Append("<N Name=\"" + flag + "\" Value=\"true\"/>");
            xml.Append("</N>");
        }

        public static void Apply()
        {
            // The licence is applied before the codec tables are reloaded. Reversed, the tables
            // would be read under the old licence.
            SKU.UpdateSKUBasedOnLicense("test-machine", Xml());
            CodecTable.LoadCodecTable();
        }
    }
}
