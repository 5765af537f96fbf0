using System;
using System.IO;
using System.Diagnostics;
using System.Management;
using System.Xml.XPath;
using System.Xml.Schema;
using System.Drawing;
using System.Media;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using JobFile;
using HelixProducerLib;    // COM DLL containing producer's IState and IError interfaces
using AxHelixProducerLib;  // ActiveX version of the COM DLL

namespace lannera
{
    /// <summary>
    /// Holds the current license state in static fields. Callers must run UpdateSKUBasedOnLicense
    /// before the flags mean anything; until then, nearly every feature is off and the numeric
    /// limits are -1.
    /// </summary>
    public static class SKU
    {
        /// <summary>
        /// Signature for handlers that re-read the SKU fields after ResetSKUOptions or
        /// UpdateSKUBasedOnLicense raise the event.
        /// </summary>
        public delegate void LicenseChangedEventHandler();
        private static event LicenseChangedEventHandler _LicenseChanged;
        /// <summary>
        /// Subscribing and unsubscribing lock on typeof(SKU). Raising the event runs the handlers
        /// synchronously on the thread that called the reset or update.
        /// </summary>
        public static event LicenseChangedEventHandler LicenseChangedEvent
        {
            add
            {
                lock (typeof(SKU)) _LicenseChanged += value;
            }
            remove
            {
                lock (typeof(SKU)) _LicenseChanged -= value;
            }
        }

        // List of all known extensions by the file chooser dialog
        public static string[] AllowedInputExtensions = new string[] { ".aif", ".aifc", ".aiff", ".avi", ".dv", ".mpg", ".mpeg", ".m1v", ".mp2", ".mp3", ".mpa", ".mpv2", ".m3u", ".and", ".mov", ".qt", ".au", ".wav", ".wma",
            ".wmv", ".3gp", ".asf", ".mp4", ".m4a", ".snd", ".vob", ".divx", ".ivf", ".rle", ".vwp", ".mpe", ".rm", ".rmvb", ".rv", ".ra", ".avs"};

        // Decoded SKU settings from the license file
        public static string MachineID = "Unknown";

        /// <summary>
        /// ResetSKUOptions and UpdateSKUBasedOnLicense both set this to true, and no license key is
        /// read for it.
        /// </summary>
        public static bool EnableGUI = true; // no license option to turn off GUI=true

        // Media type
        public static bool EnableRM = false;
        public static bool EnableMP3 = false;
        public static bool Enable3GPP = false;
        public static bool EnableMP4 = false;
        public static bool EnableISMA1 = false;
        public static bool EnableISMA2 = false;

        // Video
        public static bool EnableRV = false;
        public static bool EnableRA = false;
        public static bool EnableMPEG4 = false;
        public static bool EnableH263 = false;
        public static bool EnableH264 = false;

        // Audio
        public static bool EnableAMRNB = false;
        public static bool EnableAMRWB = false;
        public static bool EnableAAC = false;
        public static bool EnableAACPLUS = false;
        public static bool EnableEAACPLUS = false;
        public static bool EnableCodecMP3 = false;

        // Inputs
        public static bool EnableInputFile = false;
        public static bool EnableInputCapture = false;
        public static bool EnableIPIngest = false;
        public static bool EnableIPIngestGUI = false;
        public static bool EnableRTSPInput = false;
        public static bool EnableTSInput = false;
        public static bool EnableWMVIPIngest = false;
        /// <summary>
        /// -1 is the value before any license has loaded. After a load, a missing key becomes
        /// 1000000 instead (see _GetInt), so -1 only appears before the first update.
        /// </summary>
        public static int NumberOfSourcesPerMachine = -1;
        public static int NumberOfOutputsPerInput = -1;
        public static int NumberOfOutputsPerMachine = -1;
        public static int NumberOfServerDestinationsPerOutput = -1;
        public static int NumberOfServerDestinationsPerMachine = -1;

        // Outputs
        public static bool EnableHelixBroadcast = false;
        public static bool EnableRTPBroadcast = false;
        public static bool EnableLiveArchive = false;
        public static bool EnableMulticast = false;
        public static bool EnableOutputFile = false;
        public static bool EnableAVSignalDetection = false;
        public static bool EnableSNMP = false;

        // number of audience
        public static int NumberOfAudiencesPerOutput = -1;
        public static int NumberOfAudiencesPerMachine = -1;

        public static string EndDate = "Expiration not set";
        public static bool EvaluationLicense = false;

        /// <summary>
        /// Icons for the three product families; BrandedIcon chooses among them by _ProductFamily.
        /// </summary>
        public static System.Drawing.Icon RealProducerIcon = global::lannera.Properties.Resources.RPHD_16x16;
        public static System.Drawing.Icon HelixProducerIcon = global::lannera.Properties.Resources.h_prod_all;
        public static System.Drawing.Icon HelixMobileProducerIcon = global::lannera.Properties.Resources.h_mob_prod_all;

        /// <summary>
        /// Picks the icon for the family set by the last license update. Any family value outside
        /// the three enum members falls back to the Helix Producer icon.
        /// </summary>
        public static System.Drawing.Icon BrandedIcon
        {
            get
            {
                switch (_ProductFamily)
                {
                    case _ProductFamilyEnum.HELIX_PRODUCER:
                        return HelixProducerIcon;

                    case _ProductFamilyEnum.REAL_PRODUCER:
                        return RealProducerIcon;

                    case _ProductFamilyEnum.HELIX_MOBILE_PRODUCER:
                        return HelixMobileProducerIcon;

                    default:
                        return HelixProducerIcon;
                }
            }
        }

        /// <summary>
        /// Flattened license, keyed by "::"-joined Name paths such as
        /// license::definition::codecs::enableaac. It is null until the first reset or update, and
        /// _GetStr enumerates it.
        /// </summary>
        public static Dictionary<string, string> ParsedLicense = null;

        // variables controlling the required/allowed license file fields
        public static string ProductShortName = "UnknownProductShortName";
        public static string ProductFullName = "UnknownProductFullName";
        /// <summary>
        /// Version strings keep these values when the license has no MajorVersion or MinorVersion
        /// entry, because the update passes the current value as the not-found fallback.
        /// </summary>
        public static string MajorVersion = "14";
        public static string MinorVersion = "0";
        public enum _ProductFamilyEnum : int
        {
            HELIX_PRODUCER = 0,
            REAL_PRODUCER = 1,
            HELIX_MOBILE_PRODUCER = 2
        }
        /// <summary>
        /// Chosen from the license ProductFamily string in UpdateSKUBasedOnLicense. It selects the
        /// branded icon and splash image.
        /// </summary>
        public static _ProductFamilyEnum _ProductFamily = _ProductFamilyEnum.HELIX_PRODUCER;

        /// <summary>
        /// Returns the splash/about image for the current family. For Helix and Helix Mobile, an
        /// evaluation license gets the separate eval image.
        /// </summary>
        public static Image BrandedSplashScreen
        {
            get
            {
                switch (_ProductFamily)
                {
                    case _ProductFamilyEnum.REAL_PRODUCER:
                        return global::lannera.Properties.Resources.real_prod_splash_about;

                    case _ProductFamilyEnum.HELIX_PRODUCER:
                    // The default label shares the Helix branch, so any unlisted family value gets
                    // the Helix splash, picked by EvaluationLicense.
                    default:
                        if (EvaluationLicense)
                            return global::lannera.Properties.Resources.h_prod_splash_about_eval;
                        else
                            return global::lannera.Properties.Resources.h_prod_splash_about;

                    case _ProductFamilyEnum.HELIX_MOBILE_PRODUCER:
                        if (EvaluationLicense)
                            return global::lannera.Properties.Resources.h_mob_prod_splash_about_eval;
                        else
                            return global::lannera.Properties.Resources.h_mob_prod_splash_about;
                }
            }
        }

        // initialize all the variables
        public static void ResetSKUOptions()
        {
            // Gives ParsedLicense a fresh empty dictionary, so _GetStr never enumerates a stale or
            // null table after a reset.
            ParsedLicense = new Dictionary<string, string>();

            // reset each variable to the default - all things off
            MachineID = "Unknown";
            EnableGUI = true;
            EnableAVSignalDetection = false;
            EnableSNMP = false;
            EnableRM = false;
            Enable3GPP = false;
            EnableMP3 = false;
            EnableMP4 = false;
            EnableISMA1 = false;
            EnableISMA2 = false;
            EnableRV = false;
            EnableRA = false;
            EnableMPEG4 = false;
            EnableH263 = false;
            EnableH264 = false;
            EnableAMRNB = false;
            EnableAMRWB = false;
            EnableAAC = false;
            EnableAACPLUS = false;
            EnableEAACPLUS = false;
            EnableWMVIPIngest = false;
            EnableInputFile = false;
            EnableInputCapture = false;
            EnableIPIngest = false;
            EnableIPIngestGUI = false;
            EnableRTSPInput = false;
            EnableTSInput = false;
            NumberOfSourcesPerMachine = -1;
            NumberOfOutputsPerInput = -1;
            NumberOfOutputsPerMachine = -1;
            NumberOfAudiencesPerOutput = -1;
            NumberOfAudiencesPerMachine = -1;
            NumberOfServerDestinationsPerOutput = -1;
            NumberOfServerDestinationsPerMachine = -1;
            EnableHelixBroadcast = false;
            EnableRTPBroadcast = false;
            EnableLiveArchive = false;
            EnableMulticast = false;
            EnableOutputFile = false;
            // These names survive a license that lacks ProductShortName or ProductFullName.
            // UpdateSKUBasedOnLicense reads them back as the fallback value.
            ProductShortName = "Helix Mobile Producer";
            ProductFullName = "Helix Mobile Producer";
            MajorVersion = "14";
            MinorVersion = "0";
            _ProductFamily = _ProductFamilyEnum.HELIX_PRODUCER;
            EndDate = "Expiration not set";

            // Listeners are told about the reset itself. Through UpdateSKUBasedOnLicense they are
            // called once here and again after the new values are set.
            if (_LicenseChanged != null)
            {
                _LicenseChanged();
            }
        }

        /// <summary>
        /// Walks the license tree depth-first and builds keys from the Name attributes, not the
        /// element tags. A node is stored only when its Name is non-empty and it has a Value. For
        /// example, a node named EnableAAC with Value true, under nodes named License, Definition
        /// and Codecs, yields "License::Definition::Codecs::EnableAAC" = "true".
        /// </summary>
        private static void _ParseLicenseFileFields(ref Dictionary<string, string> parsed, string prefix, XmlNode node)
        {
            Debug.Assert(prefix != null);
            Debug.Assert(node != null);

            string name = node.GetAttributeString("", "Name", "");
            string value = node.GetAttributeString("", "Value", null);
            List<XmlNode> children = node.GetChildren();

            // The separator is added only below the top level, so root entries get no leading
            // "::".
            if (prefix != "") prefix += "::";

            if (name != "" && value != null)
            {
                // Several sibling machine-ID entries would otherwise overwrite one key. Each is
                // renamed to the first free IDn instead. Three entries under "license::machineids"
                // become "license::machineids::ID1", "::ID2" and "::ID3".
                if (prefix.ToLowerInvariant().Contains("machineid") && name.ToLowerInvariant().Contains("machineid"))
                {
                    int i = 1;
                    while (true)
                    {
                        name = "ID" + i;
                        if (!parsed.ContainsKey(prefix + name))
                            break;
                        i += 1;
                    }
                }
                // A duplicate path that is not a machine ID replaces the earlier value: the later
                // node in document order wins.
                parsed[prefix + name] = value;
            }
            foreach (XmlNode child in children)
            {
                // Children extend the path with this node's name even when this node carried no
                // Value, so grouping nodes contribute to their children's keys. After an ID
                // rename, the children use the new IDn name.
                _ParseLicenseFileFields(ref parsed, prefix+name, child);
            }
        }

        /// <summary>
        /// Parses the license XML text and flattens every top-level node into one dictionary. An
        /// empty string yields an empty dictionary without parsing.
        /// </summary>
        static Dictionary<string, string> ParseLicenceFile(string xml)
        {
            Dictionary<string, string> parsed = new Dictionary<string, string>();
            if (xml == "")
            {
                return parsed;
            }
            XmlNode xmlRoot = new XmlNode();
            string errorMessage;
            if (!xmlRoot.ParseFromString(xml, out errorMessage))
            {
                // A parse failure is shown to the user and produces an empty table. Every _GetBool
                // lookup then returns false, and every _GetInt returns 1000000.
                MessageBox.Show(errorMessage, "Can't parse license file", MessageBoxButtons.OK);
                return new Dictionary<string, string>(); // not filled in, so nothing at all is enabled
            }
            foreach (XmlNode node in xmlRoot.GetChildren())
            {
                _ParseLicenseFileFields(ref parsed, "", node);
            }
            return parsed;
        }

        /// <summary>
        /// Case-insensitive lookup by linear scan. "License::Definition::EndDate" matches a stored
        /// key "license::definition::enddate". It returns notFoundValue when nothing matches.
        /// </summary>
        private static string _GetStr(Dictionary<string, string> parsedLicense, string key, string notFoundValue)
        {
            key = key.ToLowerInvariant();
            foreach (KeyValuePair<string, string> kvp in ParsedLicense)
            {
                if (kvp.Key.ToLowerInvariant() == key)
                {
                    return kvp.Value;
                }
            }
            return notFoundValue;
        }
        /// <summary>
        /// Missing or empty values give defaultValue. Any other text is true only if it equals
        /// "true" in any case, so "yes" or "1" read as false.
        /// </summary>
        private static bool _GetBool(Dictionary<string, string> parsedLicense, string key, bool defaultValue)
        {
            string str = _GetStr(parsedLicense, key, "");
            if (str == "") return defaultValue;
            return ("true" == str.ToLowerInvariant());
        }
        /// <summary>
        /// Shorthand for _GetBool(parsedLicense, key, false): a missing key means the feature is
        /// off.
        /// </summary>
        private static bool _GetBool(Dictionary<string, string> parsedLicense, string key)
        {
            return _GetBool(parsedLicense, key, false);
        }
        /// <summary>
        /// Reads a numeric limit. int.Parse with the invariant culture accepts an optional sign and
        /// surrounding spaces. Text that is not a number is not caught here and propagates as a
        /// FormatException.
        /// </summary>
        private static int _GetInt(Dictionary<string, string> parsedLicense, string key)
        {
            string str = _GetStr(parsedLicense, key, "");
            if (str == "")
            {
                // A missing limit is treated as 1000000, large enough that the caps elsewhere,
                // such as the 1000 audiences in GetNumberOfAllowedAudiences, stay in force.
                return 1000000;
            }
            try
            {
                return int.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (OverflowException)
            {
                // A number too large for int, such as "9999999999", is clamped to int.MaxValue
                // rather than rejected.
                return int.MaxValue;
            }
        }

        // call this when the license changes and you need to updatefeatures
        public static void UpdateSKUBasedOnLicense(string machineID, string licenseXML)
        {
            // A null license leaves every current flag and the ParsedLicense table untouched, and
            // raises no event.
            if (licenseXML == null)
            {
                // nothing to update from
                return;
            }
            // The reset must come first: every flag the license omits stays at its reset default
            // instead of keeping its value from the previous license.
            ResetSKUOptions();
            // Read license file (from xml) and set flags appropriately
            SKU.MachineID = machineID;
            // Every _GetBool, _GetInt and _GetStr call below looks up keys in this freshly parsed
            // table.
            SKU.ParsedLicense = ParseLicenceFile(licenseXML);

            SKU.EnableGUI = true;

             // Media
            SKU.EnableRM = _GetBool(ParsedLicense, "license::definition::filetypes::enablerm");
            // Keys are lowercase paths built from the license Name attributes. The lookup ignores
            // case, so mixed-case keys below match the same entries.
            SKU.Enable3GPP = _GetBool(ParsedLicense, "license::definition::filetypes::enable3gpp");
            SKU.EnableMP3 = _GetBool(ParsedLicense, "license::definition::filetypes::enablemp3");
            SKU.EnableMP4 = _GetBool(ParsedLicense, "license::definition::filetypes::enablemp4");
            SKU.EnableISMA1 = _GetBool(ParsedLicense, "license::definition::filetypes::enableisma1");
            SKU.EnableISMA2 = _GetBool(ParsedLicense, "license::definition::filetypes::enableisma2");

            // Video
            SKU.EnableRA = _GetBool(ParsedLicense, "license::definition::codecs::enablera");
            SKU.EnableRV = _GetBool(ParsedLicense, "license::definition::codecs::enablerv");
            SKU.EnableMPEG4 = _GetBool(ParsedLicense, "license::definition::codecs::enablempeg-4");
            SKU.EnableH263 = _GetBool(ParsedLicense, "license::definition::codecs::enableh.263");
            SKU.EnableH264 = _GetBool(ParsedLicense, "license::definition::codecs::enableh.264");

            // Audio
            SKU.EnableAMRNB = _GetBool(ParsedLicense, "license::definition::codecs::enableamr-nb");
            SKU.EnableAMRWB = _GetBool(ParsedLicense, "license::definition::codecs::enableamr-wb");
            SKU.EnableAAC = _GetBool(ParsedLicense, "license::definition::codecs::enableaac");
            SKU.EnableAACPLUS = _GetBool(ParsedLicense, "license::definition::codecs::enableaac+");
            SKU.EnableEAACPLUS = _GetBool(ParsedLicense, "license::definition::codecs::enableeaac+");
            SKU.EnableCodecMP3 = _GetBool(ParsedLicense, "license::definition::codecs::enablemp3");

            SKU.EnableAVSignalDetection = _GetBool(ParsedLicense, "license::definition::general::EnableAVSignalDetection");
            SKU.EnableSNMP = _GetBool(ParsedLicense, "license::definition::general::EnableSNMP");
                    
            // Inputs
            SKU.NumberOfSourcesPerMachine = _GetInt(ParsedLicense, "license::definition::inputs::NumberOfSourcesPerMachine");
            // Each input flag comes straight from its license entry. The block after this
            // reconciles the IP ingest flags with one another.
            SKU.EnableInputFile = _GetBool(ParsedLicense, "license::definition::inputs::enableinputfile");
            SKU.EnableInputCapture = _GetBool(ParsedLicense, "license::definition::inputs::enableinputcapture");
            SKU.EnableIPIngest = _GetBool(ParsedLicense, "license::definition::inputs::enableipingest");
            SKU.EnableIPIngest = _GetBool(ParsedLicense, "license::definition::inputs::EnableIPIngest");
            SKU.EnableIPIngestGUI = _GetBool(ParsedLicense, "license::definition::inputs::EnableIPIngestGUI");
            SKU.EnableRTSPInput = _GetBool(ParsedLicense, "license::definition::inputs::EnableIPIngestRTSP");
            SKU.EnableTSInput = _GetBool(ParsedLicense, "license::definition::inputs::EnableIPIngestMPEGTS");

            // IP ingest forms a group. With ingest off, its GUI and both protocols are forced off.
            // With ingest on but neither RTSP nor MPEG-TS licensed, ingest and its GUI are turned
            // off as well. So ingest=true, RTSP=false, TS=false ends with all four flags false.
            if (SKU.EnableIPIngest == false)
            {
                SKU.EnableIPIngestGUI = false;
                SKU.EnableRTSPInput = false;
                SKU.EnableTSInput = false;
            }
            else
            {
                if ((SKU.EnableRTSPInput == false) && (SKU.EnableTSInput == false))
                {
                    SKU.EnableIPIngestGUI = false;
                    SKU.EnableIPIngest = false;
                }
            }

            // Missing entries become 1000000 through _GetInt. A license can therefore omit a limit
            // without it reading as zero or -1.
            SKU.NumberOfOutputsPerInput = _GetInt(ParsedLicense, "license::definition::outputs::numberofoutputsperinput");
            SKU.NumberOfOutputsPerMachine = _GetInt(ParsedLicense, "license::definition::outputs::numberofoutputspermachine");
    	    SKU.NumberOfAudiencesPerMachine = _GetInt(ParsedLicense, "license::definition::audiences::numberofaudiencespermachine");
	        SKU.NumberOfAudiencesPerOutput = _GetInt(ParsedLicense, "license::definition::audiences::numberofaudiencesperoutput");
            SKU.NumberOfServerDestinationsPerOutput = _GetInt(ParsedLicense, "license::definition::destinations::NumberOfServerDestinationsPerOutput");
            SKU.NumberOfServerDestinationsPerMachine = _GetInt(ParsedLicense, "license::definition::destinations::numberofserverdestinationspermachine");

            SKU.EnableOutputFile = _GetBool(ParsedLicense, "License::definition::destinations::enableoutputfile");
            SKU.EnableLiveArchive = _GetBool(ParsedLicense, "license::definition::destinations::enablelivearchive");
            SKU.EnableHelixBroadcast = _GetBool(ParsedLicense, "license::definition::destinations::enablehelixbroadcast");
            SKU.EnableMulticast = _GetBool(ParsedLicense, "license::definition::destinations::enablemulticast");

            // These lookups pass the reset values as fallbacks, so each field keeps its default
            // when the license lacks the entry.
            ProductShortName = _GetStr(ParsedLicense, "license::definition::ProductShortName", ProductShortName);
            ProductFullName = _GetStr(ParsedLicense, "license::definition::ProductFullName", ProductFullName);
            MajorVersion = _GetStr(ParsedLicense, "license::definition::MajorVersion", MajorVersion);
            MinorVersion = _GetStr(ParsedLicense, "license::definition::MinorVersion", MinorVersion);
            EndDate = _GetStr(ParsedLicense, "license::definition::enddate", EndDate);

            // The comparison is case-insensitive. "RealProducer" and "HelixProducer" select those
            // families. Any other value, including the "helix" fallback used when the key is
            // missing, selects HELIX_MOBILE_PRODUCER.
            string productFamily = _GetStr(ParsedLicense, "license::definition::ProductFamily", "helix").ToLowerInvariant();
            if (productFamily == "RealProducer".ToLowerInvariant())
            {
                _ProductFamily = _ProductFamilyEnum.REAL_PRODUCER;
            }
            else if (productFamily == "HelixProducer".ToLowerInvariant())
            {
                _ProductFamily = _ProductFamilyEnum.HELIX_PRODUCER;
            }
            else
            {
                _ProductFamily = _ProductFamilyEnum.HELIX_MOBILE_PRODUCER;
            }
            // This feeds the eval variants of BrandedSplashScreen.
            EvaluationLicense = _GetBool(ParsedLicense, "license::definition::evaluation");

            // let instances of the running app know to re-check themselves
            if (_LicenseChanged != null)
            {
                // Raised after all fields are final, so handlers see the new license, not the
                // intermediate reset state.
                _LicenseChanged();
            }
        }

        /// <summary>
        /// Gates only the listed output types. Any other string, including an unknown one, is
        /// allowed. Matching is exact and case-sensitive.
        /// </summary>
        public static bool IsAllowedOutputType(string outputType)
        {
            switch (outputType)
            {
                case "rm":
                    if (!SKU.EnableRM) return false;
                    break;
                case "mp3":
                    if (!SKU.EnableMP3) return false;
                    break;
                case "mp4":
                    if (!SKU.EnableMP4) return false;
                    break;
                // Both r5 and r6 depend on the single 3GPP flag.
                case "r5":
                case "r6":
                    if (!SKU.Enable3GPP) return false;
                    break;
            }
            return true;
        }

        /// <summary>
        /// A codec of "None" skips the output-type check, so an output with no video track is never
        /// refused because of its container. Otherwise a refused output type refuses every codec.
        /// For example, outputType "rm" with EnableRM off returns false even for "h264".
        /// </summary>
        public static bool IsAllowedVideoCodec(string outputType, string codecId)
        {
            if (codecId != "None")
            {
                // check output type first
                if (!IsAllowedOutputType(outputType)) return false;
            }

            switch (codecId)
            {
                // video codecs
                case "mpeg4":
                    if (!SKU.EnableMPEG4) return false;
                    break;
                case "h263":
                    if (!SKU.EnableH263) return false;
                    break;
                case "h264":
                    if (!SKU.EnableH264) return false;
                    break;
                case "rv8":
                case "rv9":
                case "rv10":
                    if (!SKU.EnableRV) return false;
                    break;
            }
            // Codec ids not listed above pass once the output type is allowed.
            return true;
        }

        /// <summary>
        /// Same pattern as IsAllowedVideoCodec: the output type is checked unless the codec is
        /// "None", and then listed codecs are gated by their flag.
        /// </summary>
        public static bool IsAllowedAudioCodec(string outputType, string codecId)
        {
            if (codecId != "None")
            {
                // check output type first
                if (!IsAllowedOutputType(outputType)) return false;
            }

            switch (codecId)
            {
                // audio codecs
                case "ra-voice":
                // All RealAudio variants share the single EnableRA flag.
                case "ra-ll":
                case "ra-hr":
                case "ra":
                    if (!SKU.EnableRA) return false;
                    break;
                case "amr-nb":
                    if (!SKU.EnableAMRNB) return false;
                    break;
                case "amr-wb":
                    if (!SKU.EnableAMRWB) return false;
                    break;
                case "aac":
                    if (!SKU.EnableAAC) return false;
                    break;
                case "aac+":
                    if (!SKU.EnableAACPLUS) return false;
                    break;
                case "eaac+":
                    if (!SKU.EnableEAACPLUS) return false;
                    break;
            }
            // Ids not listed, such as "mp3", are not gated here and return true once the output
            // type passes.
            return true;
        }

        /// <summary>
        /// Starts from a per-container ceiling (1 for 3GPP R5, MP3 and ISMA1; 1000 for the others
        /// listed), then lowers it to the licensed per-output limit. MP4 with a limit of 4 gives 4.
        /// With the key missing, the limit is 1000000, so 1000 stays. Before any license load, the
        /// limit is -1, and so is the result.
        /// </summary>
        public static int GetNumberOfAllowedAudiences(Output.OutputTypeEnum outputType)
        {
            int nAllowed = 0;

            switch (outputType)
            {
                case Output.OutputTypeEnum.THREEGPP_R5:
                case Output.OutputTypeEnum.MP3:
                    nAllowed = 1;
                    break;
                case Output.OutputTypeEnum.ISMA1:
                    nAllowed = 1;
                    break;
                case Output.OutputTypeEnum.ISMA2:
                    nAllowed = 1000;
                    break;
                case Output.OutputTypeEnum.RA_RV:
                case Output.OutputTypeEnum.THREEGPP_R6:
                case Output.OutputTypeEnum.MP4:
                    nAllowed = 1000;
                    break;
                // Unlisted output types return 0 at once and skip the license cap.
                default:
                    nAllowed = 0;
                    return 0;
            }

            if (nAllowed > SKU.NumberOfAudiencesPerOutput)
            {
                nAllowed = SKU.NumberOfAudiencesPerOutput;
            }

            return nAllowed;
        }

        /// <summary>
        /// Returns server destination names in a fixed order. Five are always present, and the two
        /// multicast types are added only when EnableMulticast is set.
        /// </summary>
        public static string[] GetLicensedServerTypes()
        {
            List<string> found = new List<string>();

            found.Add("Helix Push");
            found.Add("Helix Advanced Push");
            if (EnableMulticast == true)
            {
                found.Add("Helix Multicast Push");
            }
            found.Add("Helix Pull");
            found.Add("RTP Push");
            found.Add("RTP via RTSP Announce");
            if (EnableMulticast == true)
            {
                found.Add("RTP Multicast");
            }

            return found.ToArray();
        }

    }


    // A ToolStripItem that wraps a ProgressBar control so that it can 
    // be used in a status strip.
    internal class ProgressBarToolStripItem : ToolStripControlHost
    {
        /// <summary>
        /// The panel is the hosted control, and the progress bar sits inside it.
        /// </summary>
        FlowLayoutPanel controlPanel;

        ProgressBarControl progressBar = new ProgressBarControl();

        /// <summary>
        /// The base class is constructed with a new FlowLayoutPanel, and the Control property hands
        /// that same panel back for setup.
        /// </summary>
        public ProgressBarToolStripItem()
            : base(new FlowLayoutPanel())
        {

            controlPanel = (FlowLayoutPanel)Control;
            controlPanel.BackColor = Color.Transparent;

            // Fixed size of 600 by 18 pixels; the host does not resize the bar.
            progressBar.Size = new Size(600, 18);
            controlPanel.Controls.Add(progressBar);
        }

        /// <summary>
        /// Passes the mode, value and maximum through to the wrapped ProgressBarControl.
        /// </summary>
        public void SetProgressBar(bool finite, int value, int maxValue)
        {
            this.progressBar.SetProgressBar(finite, value, maxValue);
        }
    }

    // A MaskedTextBox that notifies listeners that the text has changed when a key is pressed or the box loses focus.
    internal class ManualApplyMaskedTextBox : MaskedTextBox
    {
        /// <summary>
        /// Hides base.Text, so that setting text from code updates LastKnownText and does not raise
        /// ManualApply. The hiding applies only through this type: setting Text through a
        /// MaskedTextBox or Control reference goes to base.Text and leaves LastKnownText unchanged.
        /// </summary>
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                LastKnownText = value;
                base.Text = value;
            }
        }

        /// <summary>
        /// Last text reported through ManualApply or set from code. TriggerManualApply compares
        /// against it to skip unchanged text.
        /// </summary>
        string LastKnownText = "";

        public ManualApplyMaskedTextBox()
        {
            this.KeyDown += new KeyEventHandler(ManualApplyMaskedTextBox_KeyDown);
            this.Leave += new EventHandler(ManualApplyMaskedTextBox_Leave);
        }

        /// <summary>
        /// Leaving the box reports any edit that has not been reported yet.
        /// </summary>
        void ManualApplyMaskedTextBox_Leave(object sender, EventArgs e)
        {
            TriggerManualApply();
        }

        /// <summary>
        /// KeyDown fires before the pressed key changes the text. Each press therefore reports the
        /// edit made by the keys before it, and the last keystroke is reported on the next key or
        /// on Leave.
        /// </summary>
        private void ManualApplyMaskedTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // manual update on any key press
            {
                TriggerManualApply();
            }
        }

        private void TriggerManualApply()
        {
            // Without a subscriber, LastKnownText is not updated, so a change made then is
            // reported once a handler is attached and the text is checked again.
            if (ManualApply != null && Text != LastKnownText)
            {
                LastKnownText = Text;
                ManualApply();
            }
        }

        public delegate void ManualApplyEvent();
        public event ManualApplyEvent ManualApply;
    }

    // nasty, nasty hack to read the codec settings table file as a list of dictionaries, where each dictionary is sort of a codec profile
    class JobFileTableReader
    {
        // this will handle expansion where multiple values are defined, example
        // oldrow['a'] = '1';
        // oldrow['b'] = '6,7,8';
        // newrows[0]['a'] = '1'; newrows[0]['b'] = '6'
        // etc....
        public static List<Dictionary<string, string>> ExpandRow(Dictionary<string, string> row)
        {
            // Each call builds new dictionaries, so rows added to the result do not share storage
            // with the input row.
            List<Dictionary<string, string>> retval = new List<Dictionary<string, string>>();
            Dictionary<string, string> newrow = new Dictionary<string, string>();

            // we only have to move the data around if any of the values have a comma
            string foundCommaKey = null;
            string foundCommaStr = null;
            // Only the first comma-valued key found is expanded in this call. Other comma values
            // are copied unchanged and expanded by the recursion. For example, {b:"6,7", c:"x,y"}
            // gives 2 × 2 = 4 rows.
            foreach (KeyValuePair<string, string> kvp in row)
            {
                string key = kvp.Key.Trim();
                // Keys and values are trimmed here. The pieces from Split are not, but the
                // recursive call trims them, so "6, 7" yields "6" and "7".
                string value = kvp.Value.Trim();

                if (value.IndexOf(',') != -1 && foundCommaKey == null)
                {
                    foundCommaKey = key;
                    foundCommaStr = value;
                }
                else
                {
                    newrow[key] = value;
                }
            }
            if (foundCommaKey == null)
            {
                // no comma-delimited values were found, this is a simple case
                retval.Add(newrow);
            }
            else
            {
                // this contains values that have a comma, we recursively split out all of the combinations
                string[] split = foundCommaStr.Split(',');
                if (split.Length > 1)
                {
                    foreach (string val in split)
                    {
                        // Writes each alternative into the same newrow before recursing. This is
                        // safe because the recursion copies newrow's entries into fresh
                        // dictionaries before the next overwrite.
                        newrow[foundCommaKey] = val;
                        retval.AddRange(ExpandRow(newrow));
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// Loads a codec settings XML file into one dictionary per settingsentry. The attribute
        /// names are the keys. Each row is passed through ExpandRow, so one entry with "a=1
        /// b=6,7,8" becomes three rows. A parse failure shows a message box and returns an empty
        /// list.
        /// </summary>
        public static List<Dictionary<string, string>> ParseFileInteractive(string filename)
        {
            List<Dictionary<string, string>> retval = new List<Dictionary<string, string>>();

            XmlNode root = new XmlNode();
            string errorMessage = "";
            if (root.ParseFromFile(filename, out errorMessage) == false)
            {
                MessageBox.Show(errorMessage, "Failed to load codec table", MessageBoxButtons.OK);
                return retval;
            }
            foreach (XmlNode codecSettingsNode in root.GetChildren())
            {
                // Tags are compared case-insensitively. The namespaced ns1: form is accepted only
                // for the audio settings element.
                if (codecSettingsNode.Tag.ToLowerInvariant() == "audiocodecsettings" ||
                    codecSettingsNode.Tag.ToLowerInvariant() == "videocodecsettings" ||
                    codecSettingsNode.Tag.ToLowerInvariant() == "ns1:audiocodecsettings")
                {
                    foreach (XmlNode row in codecSettingsNode.GetChildren())
                    {
                        if (row.Tag.ToLowerInvariant() == "settingsentry")
                        {
                            // each of these is a row
                            Dictionary<string, string> rowData = new Dictionary<string, string>();
                            // Every attribute of the entry becomes a column, read with "" as the
                            // fallback.
                            List<string> attributes = row.GetAttributes();
                            foreach (string attr in attributes)
                            {
                                string val = row.GetAttributeString("", attr, "");
                                rowData[attr] = val;
                            }
                            retval.AddRange(ExpandRow(rowData));
                        }
                    }
                }
            }
            return retval;
        }
    }

    // Displays a button with an image containing an ellipses
    // When this button is clicked an open file (or save) dialog then appears allowing
    // the user to select a new file for loading
    public class FileChooserButton : Button
    {
        /// <summary>
        /// Receives every chosen path: several for Open, which allows multiselect, and one for
        /// Save. The button itself is passed too, so one handler can serve many buttons.
        /// </summary>
        public delegate void FilenameChosenEvent(List<string> filename, FileChooserButton button);
        public event FilenameChosenEvent FilenameChosen;

        // Describes the control.
        public enum TypeEnum : int
        {
            OPEN = 0,        // Button will respond to open click with Open File dialog
            SAVE = 1         // Button will respond to open click with Save File dialog
        }

        /// <summary>
        /// Selects which dialog the click opens. A value other than OPEN or SAVE makes the click do
        /// nothing.
        /// </summary>
        public TypeEnum Type
        {
            get { return _Type; }
            set { _Type = value; }
        }

        public string InitialDirectory
        {
            get { return _InitialDirectory; }
            set { _InitialDirectory = value; }
        }

        public string Filter
        {
            get { return _Filter; }
            set { _Filter = value; }
        }

        public string Filename
        {
            get { return _Filename; }
            set { _Filename = value; }
        }

        TypeEnum _Type;
        string _InitialDirectory;
        string _Filter = "";
        string _Filename = "";
        /// <summary>
        /// Copied into the dialog only when the dialog is first created; no member of this class
        /// assigns it.
        /// </summary>
        int FilterIndex;
        OpenFileDialog openFileDialog;
        SaveFileDialog saveFileDialog;
        System.ComponentModel.IContainer components;

        /// <summary>
        /// InitialDirectory is still null at this point, so every new button starts in
        /// Program.BaseDirectory unless a caller sets InitialDirectory afterward.
        /// </summary>
        public FileChooserButton()
        {
            InitializeComponent();
            this.Image = lannera.Properties.Resources.rp_open_norm_161;
            this.Text = "";
            if (InitialDirectory == null)
            {
                InitialDirectory = Program.BaseDirectory;
            }
            this.Click += new EventHandler(FileChooserButton_Click);
        }

        /// <summary>
        /// Shows the dialog that matches Type and forwards the chosen paths. A cancel produces an
        /// empty list, and no event is raised.
        /// </summary>
        void FileChooserButton_Click(object sender, EventArgs e)
        {
            List<string> filenames = new List<string>();
            // Setup the open and save dialogs with all
            // current properties
            if (Type == TypeEnum.OPEN)
            {
                // The dialog is created on the first click and then reused. InitialDirectory,
                // Filter and FilterIndex are copied only then, so changing them after the first
                // click does not reach the dialog.
                if (openFileDialog == null)
                {
                    //    init file choosers
                    openFileDialog = new OpenFileDialog();
                    openFileDialog.InitialDirectory = InitialDirectory;
                    openFileDialog.Filter = Filter;
                    openFileDialog.FilterIndex = FilterIndex;
                    openFileDialog.RestoreDirectory = true;
                    openFileDialog.Multiselect = true;
                }

                // Filename is pushed into the dialog on every click, so it opens on the last
                // chosen or assigned file.
                this.openFileDialog.FileName = Filename;
                if (this.openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    foreach (string fn in openFileDialog.FileNames)
                    {
                        filenames.Add(fn);
                    }
                }
            }
            else if (Type == TypeEnum.SAVE)
            {
                if (saveFileDialog == null)
                {
                    saveFileDialog = new SaveFileDialog();
                    saveFileDialog.InitialDirectory = InitialDirectory;
                    saveFileDialog.Filter = Filter;
                    saveFileDialog.FilterIndex = FilterIndex;
                    saveFileDialog.RestoreDirectory = true;
                }
                this.saveFileDialog.FileName = Filename;
                if (this.saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    filenames.Add(this.saveFileDialog.FileName);
                }
            }
            // Filename records the first chosen path only when a FilenameChosen handler is
            // attached.
            if (filenames.Count > 0 && FilenameChosen != null)
            {
                Filename = filenames[0];
                FilenameChosen(filenames, this);
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

    }

    class CompletingEdit : ComboBox
    {
        public CompletingEdit()
        {

        }
    }

    // This is a very, very simple vector panel. It only handles polyline, does not support colors,
    // is not intended for any real drawing, it's very simple, the purpose of this control os for
    // cosmetics, and for lightweight drawing, when you really don't need anything so advanced
    // like a 3-D interactive scene.
    public class VerySimpleVectorPanel : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private Pen _penPolygon;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // VerySimpleVectorPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "VerySimpleVectorPanel";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.VerySimpleVectorPanel_Paint);
            this.ResumeLayout(false);

        }

        // array is made up of point locations.
        // positive values specify absolute
        // negative specifies relative
        public int[] CoordsX
        {
            get
            {
                return _CoordsX;
            }
            set
            {
                _CoordsX = value;
            }
        }

        // array is made up of point locations.
        // positive values specify absolute
        // negative specifies relative
        public int[] CoordsY
        {
            get
            {
                return _CoordsY;
            }
            set
            {
                _CoordsY = value;
            }
        }

        /// <summary>
        /// Setting the width drops the cached pen so the next Paint rebuilds it. ForeColor changes
        /// do not rebuild it, so the color is fixed when the pen is first created.
        /// </summary>
        public float nPenWidth
        {
            get
            {
                return this._nPenWidth;
            }
            set
            {
                _nPenWidth = value;
                _penPolygon = null;

            }
        }

        /// <summary>
        /// Empty arrays by default, so an unconfigured panel draws nothing.
        /// </summary>
        int[] _CoordsX = new int[0];
        int[] _CoordsY = new int[0];
        float _nPenWidth = 1;        

        public VerySimpleVectorPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Joins consecutive points with straight lines. Points pair X[i] with Y[i] up to the
        /// length of the shorter array, so n points give n-1 segments.
        /// </summary>
        private void VerySimpleVectorPanel_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // The pen is created lazily from the current ForeColor and width, and reused on later
            // paints.
            if (_penPolygon == null)
            {
                _penPolygon = new Pen(new SolidBrush(this.ForeColor), this.nPenWidth);                
            }

            // Despite its name, this flag turns true once a previous point exists. The first point
            // only sets the start and draws nothing.
            bool first = false;
            int lastX = 0;
            int lastY = 0;
            for (int i=0; i<this.CoordsX.Length && i<this.CoordsY.Length; i++)
            {
                int x = this.CoordsX[i];
                int y = this.CoordsY[i];
                if (first)
                {
                    int startX = lastX;
                    int startY = lastY;
                    int endX = x;
                    int endY = y;
                    // A negative coordinate is converted with Width - value - 2 (Height for Y).
                    // For example, with Width 100, x = -5 gives 100 + 5 - 2 = 103.
                    if (startX < 0)
                    {
                        startX = this.Width - startX - 2;
                    }
                    if (startY < 0)
                    {
                        startY = this.Height - startY - 2;
                    }
                    if (endX < 0)
                    {
                        endX = this.Width - endX - 2;
                    }
                    if (endY < 0)
                    {
                        endY = this.Height - endY - 2;
                    }

                    // Each segment is drawn from the converted previous point to the converted
                    // current point. The stored previous point stays unconverted and is converted
                    // again on the next pass.
                    g.DrawLine(_penPolygon, startX, startY, endX, endY);
                }
                lastX = x;
                lastY = y;
                first = true;
            }
        }

    }
}
