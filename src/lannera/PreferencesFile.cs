/*
 * Holds the application's preferences as public fields, loads them from an XML tree of
 * JobFile.XmlNode elements and saves them back to it, and keeps one process-wide instance in the
 * static Preferences field. Every new instance runs Clear, which builds an empty tree and fills in
 * defaults. DeserializeFromFile parses a file into a fresh instance, calls Deserialize to copy
 * attributes over those defaults, and replaces Preferences only on success. SerializeToFile goes
 * the other way: it writes the current fields into that instance's tree with Serialize and writes
 * the generated XML to disk. Lists travel as comma-separated attribute strings, and logging
 * functional areas travel as indices into AllFunctionalAreas, so reordering that list changes what
 * saved files mean.
 */
using System;
using System.Collections.Generic;

namespace lannera
{
    public class PreferencesFile
    {
        ////////////////////////////////////////////////////////////////////
        // Constants
        /////////


        public const string CAT_ERROR = "error";
        /// <summary>
        /// Category values are lowercase to match Deserialize, which lowercases every category it
        /// reads from the file; Clear seeds screen logging with CAT_ERROR and this value.
        /// </summary>
        public const string CAT_WARNING = "warning";
        public const string CAT_INFO1 = "info";
        public const string CAT_INFO2 = "informational";
        public const string CAT_DIAG = "diagnostic";

        /////////////////////////////////////////////////////////////////////
        // The Preferences File
        /////////

        public class CommonTypePreferences
        {
            /// <summary>
            /// Settings shared by all output types, saved as attributes of the defaults element
            /// under names such as allTitle and allOutputFileDir. A load sets UseFullCPU to true
            /// when useFullCPU is absent, even though this initializer is false.
            /// </summary>
            public bool UseFullCPU = false;
            public string MetadataTitle = "";
            public string MetadataKeywords = "";
            public string MetadataAuthor = "";
            public string MetadataCopyright = "";
            public string MetadataRating = "";
            public string MetadataRatingEntity = "";
            public string MetadataRatingDescription = "";
            public string OutputFileDir = "";
            public string RealtimePreview = "";
        }

        /// <summary>
        /// Per output type: audience and destination lists saved as comma-separated attributes,
        /// plus an output filename template whose %...% macros ExpandOutputFilename replaces.
        /// </summary>
        public class PerTypePreferences
        {
            public List<string> Audiences = new List<string>();
            public List<string> Destinations = new List<string>();
            /// <summary>
            /// This template only lasts until a load reaches the defaults element, which replaces
            /// it with the file's value, or with "" when the matching OutputFile attribute is
            /// absent.
            /// </summary>
            public string OutputFilename = "%InputFilePath%\\%InputFileName%_%OutputName%.%OutputTypeExt%";
        }

        /// <summary>
        /// Saved as the strings "size" and "time"; on load, anything other than "time" in any case
        /// becomes SIZE.
        /// </summary>
        public enum LogRollTypeEnum { SIZE, TIME };
        public class FileLoggingType
        {
            public bool Disabled = false;
            public string Filename = "";
            public bool LogDetailedMessageFormat = false;
            public List<string> Category = new List<string>();
            public List<string> FunctionalArea = new List<string>();
            public bool EnableRolling = true;
            public LogRollTypeEnum RollType = lannera.PreferencesFile.LogRollTypeEnum.SIZE;
            public string TimeLimit = "";
            /// <summary>
            /// Has no initializer, so it is 0 on a new instance; a load sets it from rollSize and
            /// uses 99999 when that attribute is absent.
            /// </summary>
            public int SizeLimit;
            /// <summary>
            /// Set to a tab by Clear; neither Deserialize nor Serialize reads or writes it.
            /// </summary>
            public string FormatSeparator;
        }
        /// <summary>
        /// Same category and functional-area filters as file logging, with functional areas held as
        /// names taken from AllFunctionalAreas.
        /// </summary>
        public class ScreenLoggingType
        {
            public bool Disabled = false;
            public List<string> Category = new List<string>();
            public List<string> FunctionalArea = new List<string>();
        }

        /// <summary>
        /// The XML tree behind this instance. Clear replaces it with an empty root,
        /// DeserializeFromFile parses the file into it, and SerializeToFile writes the fields back
        /// into this same tree before generating text.
        /// </summary>
        private JobFile.XmlNode rootNode;
    
        /////////////////////////////////////////////////////////////////
        // Preferences Values
        //////////


        public string Version = "1.0";

        /// <summary>
        /// Position in this list is the saved form of a functional area. Index 0 is an empty
        /// placeholder that is never saved, and entries 1 through 19 are written as their index
        /// numbers, so inserting or reordering entries changes the meaning of existing saved files.
        /// </summary>
        public static List<string> AllFunctionalAreas = new List<string>(new string[] {
            "",
            "ActiveX",
            "音频编解码器",
            "音频预处理",
            "视频编解码器",
            "视频预处理",
            "文件输出",
            "文件读取",
            "命令行",
            "图形界面",
            "任务文件",
            "统计",
            "后处理",
            "发布",
            "采集",
            "SDK配置器",
            "SDK编码器",
            "SDK内核",
            "SDK通用过滤器",
            "视频渲染",
        });

        // Declared after AllFunctionalAreas, which the constructor reads (static fields are set
        // in the order they are written).
        public static PreferencesFile Preferences = new PreferencesFile();

        /// <summary>
        /// The template directories start as the built-in ones. A load replaces them only with
        /// non-empty audiences or servers attributes.
        /// </summary>
        public string DefaultAudienceTemplateDirectory = "";
        public string DefaultDestinationTemplateDirectory = "";
        public string DefaultTemporaryDirectory = "";
        /// <summary>
        /// Static, yet set again by Clear in every constructor, from Program.BaseDirectory plus a
        /// fixed subfolder.
        /// </summary>
        public static string BuiltinAudienceTemplateDirectory = "";
        public static string BuiltinDestinationTemplateDirectory = "";

        /// <summary>
        /// Clear replaces each of these with a new object, so a reference taken before a Clear or a
        /// load still points at the old object.
        /// </summary>
        public CommonTypePreferences CommonPreferences;
        public PerTypePreferences RARVPreferences;
        public PerTypePreferences R5Preferences;
        public PerTypePreferences MP4Preferences;
        public PerTypePreferences R6Preferences;
        public PerTypePreferences MP3Preferences;
        public PerTypePreferences ISMA1Preferences;
        public PerTypePreferences ISMA2Preferences;

        /// <summary>
        /// Clear overrides these initializers. Values read from the snmp element fall back to the
        /// current field values, so a missing attribute keeps the value Clear set.
        /// </summary>
        public bool SnmpDisabled = false;
        public string MasterAddress;
        public int MasterPort;
        public bool SendTraps = false;
        public int TrapRepeatInterval = 0;
        public int TrapCpuUsage = 0;
        public int TrapMemUsage1 = 0;
        public int TrapMemUsage2 = 0;
        public int TrapMemUsage3 = 0;

        /// <summary>
        /// Follows the SNMP pattern: Clear sets the defaults, and any attribute missing from
        /// audioSignalDetection leaves its field unchanged.
        /// </summary>
        public bool AudioSignalDetectionDisabled = false;
        public double SilenceThreshold;
        public int SilenceThresholdDuration = 0;
        public int SilenceReportingInterval = 0;
        public int OutOfPhaseThresholdDuration = 0;
        public int OutOfPhaseReportingInterval = 0;
        public int ClippingThresholdDuration = 0;
        public int ClippingReportingInterval = 0;
        public int ChannelImbalanceThresholdDuration = 0;
        public int ChannelImbalanceReportingInterval = 0;

        /// <summary>
        /// Created once per instance and never replaced by Clear, which resets only some of their
        /// members.
        /// </summary>
        public FileLoggingType FileLogging = new FileLoggingType();
        public ScreenLoggingType ScreenLogging = new ScreenLoggingType();

        /// <summary>
        /// Follows the same pattern with the videoSignalDetection element: Clear supplies the
        /// defaults and missing attributes keep them.
        /// </summary>
        public bool VideoSignalDetectionDisabled = false;
        public int FramePollInterval;
        public double NoSignalComplexityThreshold;
        public int NoSignalThresholdDuration = 0;
        public int NoSignalReportingInterval = 0;
        public double NoisySignalComplexityThreshold;
        public int NoisySignalThresholdDuration = 0;
        public int NoisySignalReportingInterval = 0;
        public double FrozenSignalComplexityChangeThreshold;
        public int FrozenSignalThresholdDuration = 0;
        public int FrozenSignalReportingInterval = 0;

        /// <summary>
        /// Every instance, including the static Preferences and each one DeserializeFromFile
        /// builds, starts from Clear's defaults.
        /// </summary>
        public PreferencesFile()
        {
            Clear();
        }

        /// <summary>
        /// Resets the tree and the settings to defaults, and tries to create the two template
        /// directories. Failures to create them are caught, so the reset still completes.
        /// </summary>
        public void Clear()
        {
            // A fresh empty root discards any tree parsed earlier, so a later Serialize on this
            // instance starts from nothing.
            rootNode = JobFile.XmlNode.CreateRootElement();

            // paths not serialized, but used at runtime;
            BuiltinAudienceTemplateDirectory = Program.BaseDirectory + "audiences\\";
            BuiltinDestinationTemplateDirectory = Program.BaseDirectory + "servers\\";
            // Kept as the literal %TEMP% macro rather than a resolved path.
            DefaultTemporaryDirectory = "%TEMP%";

            // The defaults point at the built-in folders, so the existence checks below create
            // those folders under the program directory when they are missing.
            DefaultAudienceTemplateDirectory = BuiltinAudienceTemplateDirectory;
            DefaultDestinationTemplateDirectory = BuiltinDestinationTemplateDirectory;

            // New objects drop any audiences, destinations or filenames set earlier; each
            // PerTypePreferences starts with the macro filename template.
            CommonPreferences = new CommonTypePreferences();
            RARVPreferences = new PerTypePreferences();
            R5Preferences = new PerTypePreferences();
            R6Preferences = new PerTypePreferences();
            MP3Preferences = new PerTypePreferences();
            MP4Preferences = new PerTypePreferences();
            ISMA1Preferences = new PerTypePreferences();
            ISMA2Preferences = new PerTypePreferences();

            // Each folder has its own try block, so an exception for the first folder does not
            // skip the second.
            try
            {
                // make sure number one audience and servers locations are always exist
                if (!System.IO.Directory.Exists(DefaultAudienceTemplateDirectory))
                    System.IO.Directory.CreateDirectory(DefaultAudienceTemplateDirectory);
            }
            catch (System.Exception)
            {
                // missing is ok - no biggie
            }

            try
            {
                // make sure number one audience and servers locations are always exist
                if (!System.IO.Directory.Exists(DefaultDestinationTemplateDirectory))
                    System.IO.Directory.CreateDirectory(DefaultDestinationTemplateDirectory);
            }
            catch (System.Exception)
            {
                // missing is ok - no biggie
            }
            // SNMP, audio detection and video detection all start disabled. These numbers are the
            // values used when a loaded file lacks the matching attribute.
            SnmpDisabled = true;
            MasterAddress = "";
            MasterPort = 1;
            SendTraps = true;
            TrapRepeatInterval = 30;
            TrapCpuUsage = 100;
            TrapMemUsage1 = 128000;
            TrapMemUsage2 = 250000;
            TrapMemUsage3 = 500000;

            AudioSignalDetectionDisabled = true;
            SilenceThreshold = -60;
            SilenceThresholdDuration = 10;
            SilenceReportingInterval = 60;
            OutOfPhaseThresholdDuration = 10;
            OutOfPhaseReportingInterval = 60;
            ClippingThresholdDuration = 10;
            ClippingReportingInterval = 60;
            ChannelImbalanceThresholdDuration = 10;
            ChannelImbalanceReportingInterval = 60;

            // Screen logging has only Disabled, Category and FunctionalArea, so these lines fully
            // reset it. The default filter shows error and warning messages from every area.
            ScreenLogging.Disabled = false;
            ScreenLogging.Category = new List<string>();
            ScreenLogging.Category.Add(CAT_ERROR);
            ScreenLogging.Category.Add(CAT_WARNING);
            ScreenLogging.FunctionalArea = new List<string>();
            // This is stored as the expanded names, as a load gives, so TextToFunctionalArea
            // finds every one in AllFunctionalAreas. Saving before a load therefore writes "all".
            ScreenLogging.FunctionalArea.AddRange(FunctionalAreaToText("all"));
            // For file logging, only Disabled and FormatSeparator are reset. The other members
            // keep what the FileLoggingType object already holds, which on a new instance are the
            // field initializers.
            FileLogging.Disabled = false;
            FileLogging.FormatSeparator = "\t";

            VideoSignalDetectionDisabled = true;
            FramePollInterval = 30;
            NoSignalComplexityThreshold = 5;
            NoSignalThresholdDuration = 10;
            NoSignalReportingInterval = 60;
            NoisySignalComplexityThreshold = 95;
            NoisySignalThresholdDuration = 10;
            NoisySignalReportingInterval = 60;
            FrozenSignalComplexityChangeThreshold = 0.5;
            FrozenSignalThresholdDuration = 10;
            FrozenSignalReportingInterval = 60;
        
            try
            {
                // make sure number one audience and servers locations are always exist
                if (!System.IO.Directory.Exists(DefaultAudienceTemplateDirectory))
                    System.IO.Directory.CreateDirectory(DefaultAudienceTemplateDirectory);
            }
            catch (System.Exception)
            {
                // missing is ok - no biggie
            }

            try
            {
                // make sure number one audience and servers locations are always exist
                if (!System.IO.Directory.Exists(DefaultDestinationTemplateDirectory))
                    System.IO.Directory.CreateDirectory(DefaultDestinationTemplateDirectory);
            } catch(System.Exception)
            {
                // missing is ok - no biggie
            }
        }

        /// <summary>
        /// Splits on commas with no trimming and lowercases with the invariant culture. An empty
        /// string gives a one-element list holding "", and "Error, Warning" gives "error" and "
        /// warning", with the leading space kept.
        /// </summary>
        public static List<string> CommaSeparatedToListAsToLower(string field)
        {
            List<string> commaSeparatedList = new List<string>();

            char[] sep = new char[1];
            sep[0] = ',';
            foreach (string str in field.Split(sep))
                commaSeparatedList.Add(str.ToLowerInvariant());
            return commaSeparatedList;
        }

        /// <summary>
        /// Does the same split without changing case. It is used for audience and server names and
        /// for functional-area index lists.
        /// </summary>
        public static List<string> CommaSeparatedToListAsIs(string field)
        {
            List<string> commaSeparatedList = new List<string>();

            char[] sep = new char[1];
            sep[0] = ',';
            foreach (string str in field.Split(sep))
                commaSeparatedList.Add(str);
            return commaSeparatedList;
        }


        /// <summary>
        /// Turns the saved functionalArea attribute into names. "all" in any case returns all 19
        /// non-empty names; any other text is read as comma-separated indices, so "1,3" gives the
        /// entries at positions 1 and 3.
        /// </summary>
        private static List<string> FunctionalAreaToText(string functionalArea)
        {
            List<string> listText = new List<string>();
            if (functionalArea.ToLowerInvariant() == "all")
            {
                foreach (string t in AllFunctionalAreas)
                {
                    if (t != "")
                        listText.Add(t);
                }

                return listText;
            }

            // Indices are matched as exact strings against index.ToString(), so " 3" or "03"
            // matches nothing and unknown numbers are ignored. Output follows list order, not
            // input order, and duplicate indices add a name only once.
            List<string> listIndex = CommaSeparatedToListAsIs(functionalArea);
            int index = 0;
            foreach (string t in AllFunctionalAreas)
            {
                // Index 0 is skipped, so "0" in the input never adds anything, and an empty
                // attribute gives an empty list rather than all areas.
                if (t != "")
                {
                    if (listIndex.Contains(index.ToString()))
                        listText.Add(t);
                }
                // Also incremented for the empty entry, which keeps index equal to the list
                // position.
                index++;
            }

            return listText;
        }

        /// <summary>
        /// Reverses FunctionalAreaToText by writing the position of each name found, in
        /// AllFunctionalAreas order. count starts at 1 for the empty entry, so it reaches
        /// AllFunctionalAreas.Count (20) only when all 19 names are present, and then "all" is
        /// returned instead of "1,2,...,19".
        /// </summary>
        public static string TextToFunctionalArea(List<string> textFunctionalArea)
        {
            string retval = "";

            int count = 0;
            int index = 0;
            foreach (string allval in AllFunctionalAreas)
            {
                if (allval == "")
                {
                    count++;
                }
                else if (textFunctionalArea.Contains(allval))
                {
                    if (retval != "")
                        retval += ",";
                    retval += index.ToString();
                    count++;
                }
                index++;
            }

            // Example: names at positions 1 and 3 give count 3 and return "1,3"; an empty list
            // gives count 1 and returns "".
            if (count == AllFunctionalAreas.Count)
            {
                return "all";
            }

            return retval;
        }

        /// <summary>
        /// Joins the items with no spaces. A comma is added only once retval is non-empty, so
        /// leading empty items vanish: ["", "a"] gives "a", while ["a", ""] gives "a,". A list
        /// holding only "" gives "", and CommaSeparatedToListAsIs turns that back into the same
        /// one-item list.
        /// </summary>
        public static string ListToCommaSeparated(List<string> commaSeparatedList)
        {
            string retval = "";
            foreach (string str in commaSeparatedList)
            {
                if (retval != "")
                    retval += ",";
                retval += str;
            }
            return retval;
        }

        /////////////////////////////////////////////////////////////////////
        // Deserialization
        //////////


        public void Deserialize()
        {
            // Copies attributes from rootNode onto the fields, so DeserializeFromFile must have
            // parsed the file into rootNode first. Any section element that is absent leaves its
            // fields as they were.
            JobFile.XmlNode prefs = rootNode.FindOrCreate("preferences");

            JobFile.XmlNode paths = prefs.Find("paths");
            JobFile.XmlNode node = null;
            string val;

            if (paths != null)
            {
                // Reads "tempDir", the same name Serialize writes; "%TEMP%" is used when it is
                // missing.
                DefaultTemporaryDirectory = paths.GetAttributeString("", "tempDir", "%TEMP%");
                // Empty audiences or servers attributes keep the built-in folders that Clear set.
                val = paths.GetAttributeString("", "audiences", "");
                if (val != "")
                    DefaultAudienceTemplateDirectory = val;
                val = paths.GetAttributeString("", "servers", "");
                if (val != "")
                    DefaultDestinationTemplateDirectory = val;
            }

            node = prefs.Find("fileLogging");
            if (node != null)
            {
                // Unlike the SNMP and detection sections, several file-logging attributes fall
                // back to fixed values rather than the current ones: a missing filename gives "",
                // enableRolling gives true, and rollSize gives 99999.
                FileLogging.Disabled = node.GetAttributeBool("", "disable", FileLogging.Disabled);
                FileLogging.Filename = node.GetAttributeString("", "filename", "");
                // Only "detailed", in any case, selects the detailed format; Serialize writes
                // either "detailed" or "short".
                if (node.GetAttributeString("", "format", "").ToLowerInvariant() == "detailed")
                    FileLogging.LogDetailedMessageFormat = true;
                else
                    FileLogging.LogDetailedMessageFormat = false;
                // Lowercasing here lets comparisons against the CAT_ constants work whatever case
                // the file used.
                FileLogging.Category = CommaSeparatedToListAsToLower(node.GetAttributeString("", "category", ""));
                FileLogging.FunctionalArea = FunctionalAreaToText(node.GetAttributeString("", "functionalArea", ""));
                FileLogging.EnableRolling = node.GetAttributeBool("", "enableRolling", true);
                if (node.GetAttributeString("", "rollType", "").ToLowerInvariant() == "time")
                    FileLogging.RollType = LogRollTypeEnum.TIME;
                else
                    FileLogging.RollType = LogRollTypeEnum.SIZE;
                FileLogging.TimeLimit = node.GetAttributeString("", "rollTimeIntervalType", "");
                FileLogging.SizeLimit = node.GetAttributeInt("", "rollSize", 99999);
            }

            node = prefs.Find("screenLogging");
            if (node != null)
            {
                ScreenLogging.Disabled = node.GetAttributeBool("", "disable", ScreenLogging.Disabled);
                ScreenLogging.Category = CommaSeparatedToListAsToLower(node.GetAttributeString("", "category", ""));
                ScreenLogging.FunctionalArea = FunctionalAreaToText(node.GetAttributeString("", "functionalArea", ""));
            }

            // Every field in this block is overwritten. A missing attribute gives "" or, for
            // lists, a list holding one empty string, and a missing useFullCPU gives true, so
            // values from Clear or the initializers do not survive here.
            JobFile.XmlNode defaults = prefs.FindOrCreate("defaults");
            if (defaults != null)
            {
                CommonPreferences.MetadataTitle = defaults.GetAttributeString("", "allTitle", "");
                CommonPreferences.UseFullCPU = defaults.GetAttributeBool("", "useFullCPU", true);
                CommonPreferences.MetadataKeywords = defaults.GetAttributeString("", "allKeywords", "");
                CommonPreferences.MetadataAuthor = defaults.GetAttributeString("", "allAuthor", "");
                CommonPreferences.MetadataCopyright = defaults.GetAttributeString("", "allCopyright", "");
                CommonPreferences.MetadataRating = defaults.GetAttributeString("", "allRating", "");
                CommonPreferences.MetadataRatingEntity = defaults.GetAttributeString("", "allRatingEntity", "");
                CommonPreferences.MetadataRatingDescription = defaults.GetAttributeString("", "allRatingDescription", "");
                CommonPreferences.OutputFileDir = defaults.GetAttributeString("", "allOutputFileDir", "");
                CommonPreferences.RealtimePreview = defaults.GetAttributeString("", "RealtimePreview", "");

                RARVPreferences.Audiences = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "rmAudiences", ""));
                RARVPreferences.Destinations = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "rmServers", ""));
                RARVPreferences.OutputFilename = defaults.GetAttributeString("", "rmOutputFile", "");

                R5Preferences.Audiences = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "r5Audiences", ""));
                R5Preferences.Destinations = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "r5Servers", ""));
                R5Preferences.OutputFilename = defaults.GetAttributeString("", "r5OutputFile", "");

                MP4Preferences.Audiences = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "mp4Audiences", ""));
                MP4Preferences.Destinations = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "mp4Servers", ""));
                MP4Preferences.OutputFilename = defaults.GetAttributeString("", "mp4OutputFile", "");

                R6Preferences.Audiences = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "r6Audiences", ""));
                R6Preferences.Destinations = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "r6Servers", ""));
                R6Preferences.OutputFilename = defaults.GetAttributeString("", "r6OutputFile", "");

                // MP3 reads no servers attribute, so its Destinations keeps whatever list the
                // instance already had.
                MP3Preferences.Audiences = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "mp3Audiences", ""));
                MP3Preferences.OutputFilename = defaults.GetAttributeString("", "mp3OutputFile", "");

                ISMA1Preferences.Audiences = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "isma1Audiences", ""));
                ISMA1Preferences.Destinations = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "isma1Servers", ""));
                ISMA1Preferences.OutputFilename = defaults.GetAttributeString("", "isma1OutputFile", "");

                ISMA2Preferences.Audiences = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "isma2Audiences", ""));
                ISMA2Preferences.Destinations = CommaSeparatedToListAsIs(defaults.GetAttributeString("", "isma2Servers", ""));
                ISMA2Preferences.OutputFilename = defaults.GetAttributeString("", "isma2OutputFile", "");
            }

            // From here on, each attribute falls back to the field's current value, which after
            // Clear is the default set there.
            JobFile.XmlNode snmp = prefs.Find("snmp");
            if (snmp != null)
            {
                SnmpDisabled = snmp.GetAttributeBool("", "disable", SnmpDisabled);
                MasterAddress = snmp.GetAttributeString("", "masterAddress", MasterAddress);
                MasterPort = snmp.GetAttributeInt("", "masterPort", MasterPort);
                SendTraps = snmp.GetAttributeBool("", "sendTraps", SendTraps);
                TrapRepeatInterval = snmp.GetAttributeInt("", "trapRepeatInterval", TrapRepeatInterval);
                TrapCpuUsage = snmp.GetAttributeInt("", "trap_cpuusage", TrapCpuUsage);
                TrapMemUsage1 = snmp.GetAttributeInt("", "trap_memUsage1", TrapMemUsage1);
                TrapMemUsage2 = snmp.GetAttributeInt("", "trap_memUsage2", TrapMemUsage2);
                TrapMemUsage3 = snmp.GetAttributeInt("", "trap_memUsage3", TrapMemUsage3);
            }

            JobFile.XmlNode audioSignalDetection = prefs.Find("audioSignalDetection");
            if (audioSignalDetection != null)
            {
                AudioSignalDetectionDisabled = audioSignalDetection.GetAttributeBool("", "disable", AudioSignalDetectionDisabled);
                SilenceThreshold = audioSignalDetection.GetAttributeFloat("", "SilenceThreshold", SilenceThreshold);
                SilenceThresholdDuration = audioSignalDetection.GetAttributeInt("", "SilenceThresholdDuration", SilenceThresholdDuration);
                SilenceReportingInterval = audioSignalDetection.GetAttributeInt("", "SilenceReportingInterval", SilenceReportingInterval);
                OutOfPhaseThresholdDuration = audioSignalDetection.GetAttributeInt("", "OutOfPhaseThresholdDuration", OutOfPhaseThresholdDuration);
                OutOfPhaseReportingInterval = audioSignalDetection.GetAttributeInt("", "OutOfPhaseReportingInterval", OutOfPhaseReportingInterval);
                ClippingThresholdDuration = audioSignalDetection.GetAttributeInt("", "ClippingThresholdDuration", ClippingThresholdDuration);
                ClippingReportingInterval = audioSignalDetection.GetAttributeInt("", "ClippingReportingInterval", ClippingReportingInterval);
                ChannelImbalanceThresholdDuration = audioSignalDetection.GetAttributeInt("", "ChannelImbalanceThresholdDuration", ChannelImbalanceThresholdDuration);
                ChannelImbalanceReportingInterval = audioSignalDetection.GetAttributeInt("", "ChannelImbalanceReportingInterval", ChannelImbalanceReportingInterval);
            }

            JobFile.XmlNode videoSignalDetection = prefs.Find("videoSignalDetection");
            if (videoSignalDetection != null)
            {
                VideoSignalDetectionDisabled = videoSignalDetection.GetAttributeBool("", "disable", VideoSignalDetectionDisabled);
                FramePollInterval = videoSignalDetection.GetAttributeInt("", "FramePollInterval", FramePollInterval);
                NoSignalComplexityThreshold = videoSignalDetection.GetAttributeFloat("", "NoSignalComplexityThreshold", NoSignalComplexityThreshold);
                NoSignalThresholdDuration = videoSignalDetection.GetAttributeInt("", "NoSignalThresholdDuration", NoSignalThresholdDuration);
                NoSignalReportingInterval = videoSignalDetection.GetAttributeInt("", "NoSignalReportingInterval", NoSignalReportingInterval);
                NoisySignalComplexityThreshold = videoSignalDetection.GetAttributeFloat("", "NoisySignalComplexityThreshold", NoisySignalComplexityThreshold);
                NoisySignalThresholdDuration = videoSignalDetection.GetAttributeInt("", "NoisySignalThresholdDuration", NoisySignalThresholdDuration);
                NoisySignalReportingInterval = videoSignalDetection.GetAttributeInt("", "NoisySignalReportingInterval", NoisySignalReportingInterval);
                FrozenSignalComplexityChangeThreshold = videoSignalDetection.GetAttributeFloat("", "FrozenSignalComplexityChangeThreshold", FrozenSignalComplexityChangeThreshold);
                FrozenSignalThresholdDuration = videoSignalDetection.GetAttributeInt("", "FrozenSignalThresholdDuration", FrozenSignalThresholdDuration);
                FrozenSignalReportingInterval = videoSignalDetection.GetAttributeInt("", "FrozenSignalReportingInterval", FrozenSignalReportingInterval);
            }
        }

        /// <summary>
        /// Writes every field into the given tree, creating elements as needed and setting
        /// attributes on those that exist. This method removes nothing, so other content already in
        /// the tree stays. The version attribute is written as the literal "1.0".
        /// </summary>
        public void Serialize(JobFile.XmlNode rootNode)
        {
            JobFile.XmlNode prefs = rootNode.FindOrCreate("preferences");
            JobFile.XmlNode node = null;

            prefs.SetAttributeString("", "version", "1.0");

            JobFile.XmlNode paths = prefs.FindOrCreate("paths");
            paths.SetAttributeString("", "tempDir", DefaultTemporaryDirectory);
            paths.SetAttributeString("", "audiences", DefaultAudienceTemplateDirectory);
            paths.SetAttributeString("", "servers", DefaultDestinationTemplateDirectory);

            node = prefs.FindOrCreate("fileLogging");
            node.SetAttributeBool("", "disable", FileLogging.Disabled);
            node.SetAttributeString("", "filename", FileLogging.Filename);
            if (FileLogging.LogDetailedMessageFormat)
                node.SetAttributeString("", "format", "detailed");
            else
                node.SetAttributeString("", "format", "short");
            // Categories are written as held, without lowercasing; functional areas are converted
            // to index lists or to "all".
            node.SetAttributeString("", "category", PreferencesFile.ListToCommaSeparated(FileLogging.Category));
            node.SetAttributeString("", "functionalArea", PreferencesFile.TextToFunctionalArea(FileLogging.FunctionalArea));
            node.SetAttributeBool("", "enableRolling", FileLogging.EnableRolling);
            if (FileLogging.RollType == LogRollTypeEnum.SIZE)
                node.SetAttributeString("", "rollType", "size");
            else
                node.SetAttributeString("", "rollType", "time");
            node.SetAttributeString("", "rollTimeIntervalType", FileLogging.TimeLimit);
            node.SetAttributeInt("", "rollSize", FileLogging.SizeLimit);

            node = prefs.FindOrCreate("screenLogging");
            node.SetAttributeBool("", "disable", ScreenLogging.Disabled);
            node.SetAttributeString("", "category", PreferencesFile.ListToCommaSeparated(ScreenLogging.Category));
            node.SetAttributeString("", "functionalArea", PreferencesFile.TextToFunctionalArea(ScreenLogging.FunctionalArea));

            JobFile.XmlNode defaults = prefs.FindOrCreate("defaults");
            defaults.SetAttributeString("", "allTitle", CommonPreferences.MetadataTitle);
            defaults.SetAttributeBool("", "useFullCPU", CommonPreferences.UseFullCPU);
            defaults.SetAttributeString("", "allKeywords", CommonPreferences.MetadataKeywords);
            defaults.SetAttributeString("", "allAuthor", CommonPreferences.MetadataAuthor);
            defaults.SetAttributeString("", "allCopyright", CommonPreferences.MetadataCopyright);
            defaults.SetAttributeString("", "allRating", CommonPreferences.MetadataRating);
            defaults.SetAttributeString("", "allRatingEntity", CommonPreferences.MetadataRatingEntity);
            defaults.SetAttributeString("", "allRatingDescription", CommonPreferences.MetadataRatingDescription);
            defaults.SetAttributeString("", "allOutputFileDir", CommonPreferences.OutputFileDir);
            defaults.SetAttributeString("", "RealtimePreview", CommonPreferences.RealtimePreview);

            defaults.SetAttributeString("", "rmAudiences", PreferencesFile.ListToCommaSeparated(RARVPreferences.Audiences));
            defaults.SetAttributeString("", "rmServers", PreferencesFile.ListToCommaSeparated(RARVPreferences.Destinations));
            defaults.SetAttributeString("", "rmOutputFile", RARVPreferences.OutputFilename);

            defaults.SetAttributeString("", "r5Audiences", PreferencesFile.ListToCommaSeparated(R5Preferences.Audiences));
            defaults.SetAttributeString("", "r5Servers", PreferencesFile.ListToCommaSeparated(R5Preferences.Destinations));
            defaults.SetAttributeString("", "r5OutputFile", R5Preferences.OutputFilename);

            defaults.SetAttributeString("", "mp4Audiences", PreferencesFile.ListToCommaSeparated(MP4Preferences.Audiences));
            defaults.SetAttributeString("", "mp4Servers", PreferencesFile.ListToCommaSeparated(MP4Preferences.Destinations));
            defaults.SetAttributeString("", "mp4OutputFile", MP4Preferences.OutputFilename);

            defaults.SetAttributeString("", "r6Audiences", PreferencesFile.ListToCommaSeparated(R6Preferences.Audiences));
            defaults.SetAttributeString("", "r6Servers", PreferencesFile.ListToCommaSeparated(R6Preferences.Destinations));
            defaults.SetAttributeString("", "r6OutputFile", R6Preferences.OutputFilename);

            // No servers attribute is written for MP3, matching Deserialize.
            defaults.SetAttributeString("", "mp3Audiences", PreferencesFile.ListToCommaSeparated(MP3Preferences.Audiences));
            defaults.SetAttributeString("", "mp3OutputFile", MP3Preferences.OutputFilename);

            defaults.SetAttributeString("", "isma1Audiences", PreferencesFile.ListToCommaSeparated(ISMA1Preferences.Audiences));
            defaults.SetAttributeString("", "isma1Servers", PreferencesFile.ListToCommaSeparated(ISMA1Preferences.Destinations));
            defaults.SetAttributeString("", "isma1OutputFile", ISMA1Preferences.OutputFilename);

            defaults.SetAttributeString("", "isma2Audiences", PreferencesFile.ListToCommaSeparated(ISMA2Preferences.Audiences));
            defaults.SetAttributeString("", "isma2Servers", PreferencesFile.ListToCommaSeparated(ISMA2Preferences.Destinations));
            defaults.SetAttributeString("", "isma2OutputFile", ISMA2Preferences.OutputFilename);

            JobFile.XmlNode snmp = prefs.FindOrCreate("snmp");
            snmp.SetAttributeBool("", "disable", SnmpDisabled);
            snmp.SetAttributeString("", "masterAddress", MasterAddress);
            snmp.SetAttributeInt("", "masterPort", MasterPort);
            snmp.SetAttributeBool("", "sendTraps", SendTraps);
            snmp.SetAttributeInt("", "trapRepeatInterval", TrapRepeatInterval);
            snmp.SetAttributeInt("", "trap_cpuusage", TrapCpuUsage);
            snmp.SetAttributeInt("", "trap_memUsage1", TrapMemUsage1);
            snmp.SetAttributeInt("", "trap_memUsage2", TrapMemUsage2);
            snmp.SetAttributeInt("", "trap_memUsage3", TrapMemUsage3);

            JobFile.XmlNode audioSignalDetection = prefs.FindOrCreate("audioSignalDetection");
            audioSignalDetection.SetAttributeBool("", "disable", AudioSignalDetectionDisabled);
            audioSignalDetection.SetAttributeFloat("", "SilenceThreshold", SilenceThreshold);
            audioSignalDetection.SetAttributeInt("", "SilenceThresholdDuration", SilenceThresholdDuration);
            audioSignalDetection.SetAttributeInt("", "SilenceReportingInterval", SilenceReportingInterval);
            audioSignalDetection.SetAttributeInt("", "OutOfPhaseThresholdDuration", OutOfPhaseThresholdDuration);
            audioSignalDetection.SetAttributeInt("", "OutOfPhaseReportingInterval", OutOfPhaseReportingInterval);
            audioSignalDetection.SetAttributeInt("", "ClippingThresholdDuration", ClippingThresholdDuration);
            audioSignalDetection.SetAttributeInt("", "ClippingReportingInterval", ClippingReportingInterval);
            audioSignalDetection.SetAttributeInt("", "ChannelImbalanceThresholdDuration", ChannelImbalanceThresholdDuration);
            audioSignalDetection.SetAttributeInt("", "ChannelImbalanceReportingInterval", ChannelImbalanceReportingInterval);

            JobFile.XmlNode videoSignalDetection = prefs.FindOrCreate("videoSignalDetection");
            videoSignalDetection.SetAttributeBool("", "disable", VideoSignalDetectionDisabled);
            videoSignalDetection.SetAttributeInt("", "FramePollInterval", FramePollInterval);
            videoSignalDetection.SetAttributeFloat("", "NoSignalComplexityThreshold", NoSignalComplexityThreshold);
            videoSignalDetection.SetAttributeInt("", "NoSignalThresholdDuration", NoSignalThresholdDuration);
            videoSignalDetection.SetAttributeInt("", "NoSignalReportingInterval", NoSignalReportingInterval);
            videoSignalDetection.SetAttributeFloat("", "NoisySignalComplexityThreshold", NoisySignalComplexityThreshold);
            videoSignalDetection.SetAttributeInt("", "NoisySignalThresholdDuration", NoisySignalThresholdDuration);
            videoSignalDetection.SetAttributeInt("", "NoisySignalReportingInterval", NoisySignalReportingInterval);
            videoSignalDetection.SetAttributeFloat("", "FrozenSignalComplexityChangeThreshold", FrozenSignalComplexityChangeThreshold);
            videoSignalDetection.SetAttributeInt("", "FrozenSignalThresholdDuration", FrozenSignalThresholdDuration);
            videoSignalDetection.SetAttributeInt("", "FrozenSignalReportingInterval", FrozenSignalReportingInterval);
        }

        /// <summary>
        /// Loads into a separate instance so that a parse failure leaves Preferences untouched. The
        /// new instance replaces Preferences only after Deserialize finishes, and on failure errors
        /// holds the text ParseFromFile returned.
        /// </summary>
        public static bool DeserializeFromFile(string filename, out string errors)
        {
            // The constructor runs Clear, which also resets the static built-in directory paths.
            PreferencesFile newPreferences = new PreferencesFile();

            errors = "";

            if (!newPreferences.rootNode.ParseFromFile(filename, out errors))
                return false;

            newPreferences.Deserialize();

            Preferences = newPreferences;

            return true;
        }

        /// <summary>
        /// Pushes the settings to EncoderControl; the interactive load and every SerializeToFile
        /// call this.
        /// </summary>
        public static void ApplySettingsToProducer()
        {
            EncoderControl.ApplyPreferencesSettings();
        }

        /// <summary>
        /// Loads the file named by Program.PreferencesFilename and reports a failed parse in a
        /// message box. It always ends with a non-null Preferences that has been applied.
        /// </summary>
        public static void DeserializeFromFileInteractive()
        {
            string errors = "";
            // Setting null first lets the check below tell whether a load succeeded. A missing
            // file or a failed parse both leave null, and a fresh default instance is used
            // instead.
            Preferences = null;

            if (System.IO.File.Exists(Program.PreferencesFilename))
            {
                if (!DeserializeFromFile(Program.PreferencesFilename, out errors))
                {
                    string friendlyTitle = "Problem loading Preferences";
                    string friendlyMsg = "Can't read preferences file '<FILE>'";
                    // The message names only the file; the errors text from the parser is not
                    // shown.
                    friendlyMsg = friendlyMsg.Replace("<FILE>", Program.PreferencesFilename);
                    System.Windows.Forms.MessageBox.Show(friendlyMsg, friendlyTitle, System.Windows.Forms.MessageBoxButtons.OK);
                }
            }
            if (Preferences == null)
                Preferences = new PreferencesFile();

            ApplySettingsToProducer();
        }

        /////////////////////////////////////////////////////////////////////
        // Serialization
        //////////

        public static bool SerializeToFile(string filename, out string errors)
        {
            // Settings are applied to EncoderControl before writing, whether or not the write then
            // succeeds.
            ApplySettingsToProducer();

            errors = "";

            // Writes into the tree parsed at load time, or into Clear's empty root if nothing was
            // loaded. Serialize only adds or updates, so the rest of the loaded tree is still
            // present when GenerateXML runs.
            Preferences.Serialize(Preferences.rootNode);

            string newPreferencesText = Preferences.rootNode.GenerateXML(false);
            try
            {
                // This StreamWriter constructor replaces an existing file. Any exception while
                // opening or writing becomes the errors text through ToString and gives a false
                // result.
                System.IO.StreamWriter file = new System.IO.StreamWriter(filename);
                file.Write(newPreferencesText);
                file.Close();
            }
            catch (System.Exception e)
            {
                errors = e.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves to Program.PreferencesFilename and shows the full exception text if saving fails.
        /// </summary>
        public static void SerializeToFileInteractive()
        {
            string errors = "";
            if (!SerializeToFile(Program.PreferencesFilename, out errors))
            {
                System.Windows.Forms.MessageBox.Show(errors, "Can't Save Peferences", System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Fills the four macros of an output filename template from the input path, output name
        /// and extension. Example: with inputPath "C:\video", inputFilename "clip", outputName "Hi"
        /// and extension "rm", the PerTypePreferences template gives "C:\video\clip_Hi.rm".
        /// </summary>
        public static string ExpandOutputFilename(string outputName, string inputFile, string outputExtension, string macroString)
        {
            string inputPath = "";
            string inputFilename = "";

            inputPath = Utils.SafeGetDirectoryName(inputFile);
            inputFilename = Utils.SafeGetFileNameWithoutExtension(System.IO.Path.GetFileName(inputFile));

            string newval = macroString;
            // Only macros present in the template are checked. If one of them would be replaced by
            // an empty value, the whole result is "", which callers can test for.
            if ((newval.Contains("%InputFilePath%")) && (inputPath == ""))
                return "";
            if ((newval.Contains("%InputFileName%")) && (inputFilename == ""))
                return "";
            if ((newval.Contains("%OutputName%")) && (outputName == ""))
                return "";
            if ((newval.Contains("%OutputTypeExt%")) && (outputExtension == ""))
                return "";

            // Replace is case-sensitive, so a macro written in different case, such as
            // "%inputfilepath%", stays in the result.
            newval = newval.Replace("%InputFilePath%", inputPath);
            newval = newval.Replace("%InputFileName%", inputFilename);
            newval = newval.Replace("%OutputName%", outputName);
            newval = newval.Replace("%OutputTypeExt%", outputExtension);

            // The length check guards the indexing below. If inputPath is "C:\", the template
            // gives "C:\\clip_Hi.rm", and this step removes one backslash to give "C:\clip_Hi.rm".
            // Paths that start with two backslashes and no drive letter are left alone.
            if(newval.Length >= 4)
            if(((newval.ToLowerInvariant()[0] >= 'a') && (newval.ToLowerInvariant()[0] <= 'z')) && (newval[1] == ':') && (newval[2] == '\\') && (newval[3] == '\\'))
            {
                // get rid of "\\" for outputfiledir = "d:\\dir"   (CML and producer scripting added extra '\' for outputfiledir)
                newval = newval.Substring(0, 2) + newval.Substring(3);
            }
            return newval;
        }
    }
}
