/*
 * Builds an in-memory catalogue of allowed audio and video encoding settings from two parsed
 * codec-table files, then answers lookup queries over it. LoadCodecTable fills the frame-size
 * list, creates the single static Table and calls Load. Load files each row into a tree: output
 * type, then output profile, then either audio codec, channels, bitrate and sample rate, or video
 * codec, level and level options. The lookup queries read Table, so LoadCodecTable must run before
 * them. Many queries take an expertMode flag that skips the type and profile path and returns
 * values pooled from the whole tree.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Globalization;

namespace lannera
{
    /// <summary>
    /// One instance, held in the static Table field, owns the whole tree. The constructor is
    /// private, so instances are created only inside this class, by LoadCodecTable.
    /// </summary>
    public class CodecTable
    {
        public static void Dump(string s)
        {
        }

        private CodecTable() { }

        // where the table lives!
        public Dictionary<string, OutputType> OutputTypes = new Dictionary<string, OutputType>();

        // Getting the data into the table

        // account for ra/rv new output profiles
        private void OutputTypeToOutputTypeOutputProfile(ref string outputType, ref string outputProfile, ref string outputProfileName)
        {
            // Five combined type-and-profile ids are split into a base type id and a profile, with
            // both the profile id and its display name set to the digit. Any other outputType
            // passes through unchanged and keeps whatever profile the caller supplied. Example:
            // "isma2p3" becomes type "isma2" with profile "3" named "3".
            switch (outputType)
            {
                case "isma1p0":
                    outputType = ISMA1_ID;
                    outputProfile = "0";
                    outputProfileName = "0";
                    break;
                case "isma1p1":
                    outputType = ISMA1_ID;
                    outputProfile = "1";
                    outputProfileName = "1";
                    break;
                case "isma2p2":
                    outputType = ISMA2_ID;
                    outputProfile = "2";
                    outputProfileName = "2";
                    break;
                case "isma2p3":
                    outputType = ISMA2_ID;
                    outputProfile = "3";
                    outputProfileName = "3";
                    break;
                case "isma2p4":
                    outputType = ISMA2_ID;
                    outputProfile = "4";
                    outputProfileName = "4";
                    break;
                default:
                    break;
            }

            // The switch only writes digits, and both callers start the profile at "auto", so an
            // empty profile can only come from a row whose own outputProfile column is empty. Such
            // a row is folded into "auto", with its name reset to "Auto".
            if (outputProfile == "") // if it has a profile, do not add this, otherwise you could have 2 auto categories 
            {
                outputProfile = "auto";
                outputProfileName = "Auto";
            }
        }

        /// <summary>
        /// Reads the audio table and then the video table, each as a list of string-keyed rows, and
        /// appends fixed rows to each before filing. It calls the static FindOutput, which works on
        /// the static Table and not on this instance, so Table must already point at this object;
        /// LoadCodecTable assigns it before calling Load. Every row must carry the keys indexed
        /// here and in the Add...Entry methods, or the dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public void Load()
        {
            // Load our xml file
            string AudioCodecTablepath = Program.AudioCodecTablePathXml;
            // The rows added below are appended after the file's rows, so they are filed last.
            // They reuse any type, profile and codec nodes the file rows already created.
            List<Dictionary<string, string>> dataset = JobFileTableReader.ParseFileInteractive(AudioCodecTablepath);

            // The ra/rv v5 codec table did not have ra or rm entries
            // Add entires for ra and rm with something special
            string outputId;
            // These ids take the same path as file rows, so the five combined ids are split by
            // OutputTypeToOutputTypeOutputProfile. For example, "isma1p1" yields an entry under
            // type "isma1", profile "1", and again under "auto". Unless SKU.IsAllowedAudioCodec
            // rejects it, each row lands under a codec displayed as "None" with one channel, one
            // bitrate and its sample rate.
            foreach (string type in new[] { "mp3", "r5", "r6", "rm", "mp4", "isma1p0", "isma1p1", "isma2p2", "isma2p3", "isma2p4" })
            {
                outputId = type;
                Dictionary<string, string> row = new Dictionary<string, string>();
                row["supported"] = "Yes";
                row["oldCodecName"] = "NA";
                row["codecFlavor"] = "-1";
                row["codecVersion"] = "0";
                row["audioMode"] = "music";
                row["brandedCodecName"] = "None";
                row["outputType"] = outputId;
                row["codecName"] = "None";
                row["channels"] = "1";
                row["codecBitRate"] = "48000";
                row["sampleRate"] = "32000";
                dataset.Add(row);
            }



            // Each row is filtered, mapped to a type and profile, and then filed. A row whose
            // profile is not "auto" is filed twice: once under its own profile and once under
            // "auto". The auto profile therefore holds the union of every profile's entries for
            // that type.
            foreach (Dictionary<string, string> row in dataset)
            {
                string outputType = row["outputType"];
                string supported = row["supported"].ToLowerInvariant();
                string codecName = row["codecName"];
                string outputProfile = "auto";
                string outputProfileName = "Auto";
                // Both this check and the supported check run before FindOutput, so a skipped row
                // creates no type or profile node. Only rows whose supported column equals "yes",
                // ignoring case, go further.
                if (outputType == "") continue;
                if (supported != "yes") continue;
                // A row without an outputProfile column stays in "auto". A row with one takes its
                // display name from brandedOutputProfile when that column is present, and from
                // capitalising the id otherwise.
                if (row.ContainsKey("outputProfile"))
                {
                    outputProfile = row["outputProfile"];
                    if (row.ContainsKey("brandedOutputProfile")) outputProfileName = row["brandedOutputProfile"];
                    else outputProfileName = Utils.Capitalize(outputProfile);
                }
                // This runs after the column is read, so a combined id such as "isma1p0" overrides
                // any profile the row named in its outputProfile column.
                OutputTypeToOutputTypeOutputProfile(ref outputType, ref outputProfile, ref outputProfileName);
                // The SKU check runs on the mapped type, so it sees "isma1" rather than "isma1p0".
                // A rejected row leaves nothing in the table.
                if (!SKU.IsAllowedAudioCodec(outputType, codecName)) continue;

                OutputType output = FindOutput(outputType, true);

                OutputProfile profile = output.FindOutputProfile(outputProfile, true);
                // Every row filed into a profile overwrites this name, so when rows disagree, the
                // last row processed decides the displayed name.
                profile._OutputProfileName = outputProfileName;
                profile.AddAudioEntry(row);

                // This is the second filing, into "auto". AddAudioEntry keys codecs by displayed
                // name and keys channels, bitrates and sample rates by value, so a row that auto
                // already holds adds no new node there.
                if (outputProfile != "auto")
                {
                    outputProfile = "auto";
                    profile = output.FindOutputProfile(outputProfile, true);
                    profile._OutputProfileName = "Auto";
                    profile.AddAudioEntry(row);
                }
            }

            string VideoCodecTablePath = Program.VideoCodecTablePathXml;

            // The same dataset variable is reused for the video rows; the audio rows are not read
            // again after this point.
            dataset = JobFileTableReader.ParseFileInteractive(VideoCodecTablePath);

            // The ra/rv v5 codec table did not have ra or rm entries
            // Add entires for ra and rm with something special
            foreach (string type in new[] { "mp3", "r5", "r6", "rm", ISMA1_ID, ISMA2_ID })
            {
                // The video pass adds rows only for the base types, using ISMA1_ID and ISMA2_ID
                // directly, so these rows land in the "auto" profile. Their width and height of
                // "0" with the "WxH-Max" limiter give an option that IsValidFrameSize accepts only
                // for the unset size 0,0. Their level is "Auto" and their bitrate 0.
                outputId = type;
                Dictionary<string, string> row = new Dictionary<string, string>();
                row["supported"] = "Yes";
                row["outputType"] = outputId;
                row["codecName"] = "None";
                row["brandedCodecName"] = "None";
                row["videoProfile"] = "None";
                row["videoProfileID"] = "None";
                row["brandedVideoProfile"] = "None";
                row["brandedCodecAndProfile"] = "None";
                row["videoLevel"] = "Auto";
                row["bitRate"] = "0";
                row["frameRate"] = "0";
                row["frameSizeLimiter"] = "WxH-Max";
                row["frameSizeConstraintType"] = "Max";
                row["width"] = "0";
                row["height"] = "0";
                row["macroBlocksPerFrame"] = "NA";
                row["macroBlockRate"] = "NA";
                dataset.Add(row);
            }

            foreach (Dictionary<string, string> row in dataset)
            {
                string outputType = row["outputType"];
                string supported = row["supported"].ToLowerInvariant();
                string codecName = row["codecName"];
                string outputProfile = "auto";
                string outputProfileName = "Auto";

                // Rows that carry a brandedCodecProfileName column are skipped outright. Rows of
                // type "rmn" are skipped next, and both checks run before the supported check.
                if (row.ContainsKey("brandedCodecProfileName")) continue;

                if (outputType == "") continue;
                if (outputType == "rmn") continue;
                if (supported != "yes") continue;
                if (row.ContainsKey("outputProfile"))
                {
                    // The column value becomes the profile id. Only the combined ids in
                    // OutputTypeToOutputTypeOutputProfile also produce a name, and that name is
                    // not applied in this pass.
                    outputProfile = row["outputProfile"];
                    // no support for rv branded profiles in video yet
                }
                OutputTypeToOutputTypeOutputProfile(ref outputType, ref outputProfile, ref outputProfileName);
                // As in the audio pass, the SKU check uses the mapped type id, and a rejected row
                // creates no node.
                if (!SKU.IsAllowedVideoCodec(outputType, codecName)) continue;

                OutputType output = FindOutput(outputType, true);
                // OutputTypeName is set only in this video pass, so an output type that received
                // only audio rows keeps a null name.
                output.OutputTypeName = outputType; // no support for rv branded profiles in video yet

                // Unlike the audio pass, this pass does not assign the profile name. A profile
                // first created here keeps the name the OutputProfile constructor derived from its
                // id.
                OutputProfile profile = output.FindOutputProfile(outputProfile, true);
                profile.AddVideoEntry(row);

                // Rows from several numbered profiles meet again in "auto". AddOptionsEntry drops
                // an option equal to one the level already holds, so identical rows do not pile up
                // there.
                if (outputProfile != "auto")
                {
                    outputProfile = "auto";
                    profile = output.FindOutputProfile(outputProfile, true);
                    profile.AddVideoEntry(row);
                }
            }
        }

        /// <summary>
        /// Looks up the type node for the exact id string and, when create is true, adds one if
        /// none exists. The lookup is case-sensitive, unlike OutputTypeIdToType. With create false,
        /// an unknown id returns null, which the query methods treat as an empty result.
        /// </summary>
        public static OutputType FindOutput(string outputType, bool create)
        {
            if (Table.OutputTypes.ContainsKey(outputType)) return Table.OutputTypes[outputType];
            if (!create) return null;

            OutputType newOutputType = new OutputType(outputType);
            Table.OutputTypes[outputType] = newOutputType;
            return newOutputType;
        }

        public static OutputType FindOutput(JobFile.Output.OutputTypeEnum outputType)
        {
            // The conversion goes through OutputTypeToId, so an enum value outside its switch
            // resolves to "rm". This overload never creates a node.
            string outputTypeId = OutputTypeToId(outputType);
            return FindOutput(outputTypeId, false);
        }

        public static void LoadCodecTable()
        {
            // Replaces FrameSizes with nine fixed entries. Their order is the order in which
            // FindFrameSizeById and FindFrameSizeBySize search.
            FrameSizes = new List<FrameSize>();
            FrameSizes.Add(new FrameSize("SQCIF", "128x96 (SQCIF)", 128, 96));
            FrameSizes.Add(new FrameSize("160x120", "160x120", 160, 120));
            FrameSizes.Add(new FrameSize("QCIF", "176x144 (QCIF)", 176, 144));
            FrameSizes.Add(new FrameSize("QVGA", "320x240 (QVGA)", 320, 240));
            FrameSizes.Add(new FrameSize("352x240", "352x240", 352, 240));
            FrameSizes.Add(new FrameSize("CIF", "352x288 (CIF)", 352, 288));
            FrameSizes.Add(new FrameSize("HVGA", "640x240 (HVGA)", 640, 240));
            FrameSizes.Add(new FrameSize("VGA", "640x480 (VGA)", 640, 480));
            FrameSizes.Add(new FrameSize("SD", "768x576 (SD)", 768, 576));
            Table = null;
            // Table is assigned before Load runs because Load reaches the tree through the static
            // field. Calling LoadCodecTable again discards the earlier tree. If Load throws, Table
            // still points at the partly filled instance.
            Table = new CodecTable();
            Table.Load();
        }

        public static void Dump()
        {
            // Walks the output types and writes each type id. Then each profile writes its video
            // codecs followed by its audio codecs, and the nested Dump methods indent their text
            // by depth.
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                Dump(string.Format("Output: {0}", output.OutputTypeId));
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    profile.Dump();
                }
            }
        }

        // output types
        public class OutputType
        {
            /// <summary>
            /// Derived once, in the constructor, from the id through OutputTypeIdToType, so an id
            /// that method does not know ends up as RA_RV.
            /// </summary>
            public JobFile.Output.OutputTypeEnum Type;
            public string OutputTypeId;
            public string OutputTypeName;
            /// <summary>
            /// Keyed by profile id, such as "auto" or "3"; keys are case-sensitive.
            /// </summary>
            public Dictionary<string, OutputProfile> OutputProfiles = new Dictionary<string, OutputProfile>();
            public List<VideoCodec> VideoCodecs = new List<VideoCodec>();

            public OutputType(string outputTypeId)
            {
                OutputTypeId = outputTypeId;
                Type = OutputTypeIdToType(OutputTypeId);
            }

            /// <summary>
            /// Same find-or-create pattern as FindOutput. A new profile's display name comes from
            /// its id until a caller overwrites _OutputProfileName.
            /// </summary>
            public OutputProfile FindOutputProfile(string outputProfileId, bool create)
            {
                if (OutputProfiles.ContainsKey(outputProfileId)) return OutputProfiles[outputProfileId];
                if (!create) return null;

                OutputProfile newOutputProfile = new OutputProfile(outputProfileId);
                OutputProfiles[outputProfileId] = newOutputProfile;
                return newOutputProfile;
            }
            /// <summary>
            /// Scans this type's own VideoCodecs list, not the per-profile lists that Load fills.
            /// Matching is exact and case-sensitive, and every match is returned in list order.
            /// </summary>
            public List<VideoCodec> FindAllVideoCodecsWithId(string codecId)
            {
                List<VideoCodec> list = new List<VideoCodec>();
                foreach (VideoCodec c in VideoCodecs)
                {
                    if (c.CodecId.Equals(codecId))
                    {
                        list.Add(c);
                    }
                }
                return list;
            }
        }

        // frame sizes
        public class FrameSize
        {
            /// <summary>
            /// FindFrameSizeById matches this short key first and falls back to a substring search
            /// of DisplayedName.
            /// </summary>
            public string FrameSizeId;
            public string DisplayedName;
            public int Width;
            public int Height;
            public FrameSize(string id, string displayedName, int width, int height)
            {
                FrameSizeId = id;
                DisplayedName = displayedName;
                Width = width;
                Height = height;
            }
        };

        // Audio structure
        public class AudioSamplerate
        {
            public int Samplerate;
            public AudioSamplerate(int samplerate)
            {
                Samplerate = samplerate;
            }
            public void Dump()
            {
                CodecTable.Dump(string.Format("        AudioSampleRate: {0}", Samplerate));
            }
        };

        /// <summary>
        /// Node under a channel that holds the sample rates allowed at one bitrate. Both levels are
        /// keyed by int, so a value that repeats in the tables maps to one entry.
        /// </summary>
        public class AudioBitrate
        {
            public int Bitrate;
            public Dictionary<int, AudioSamplerate> AudioSamplerates = new Dictionary<int, AudioSamplerate>();
            public AudioBitrate(int bitrate)
            {
                Bitrate = bitrate;
            }
            public void Dump()
            {
                CodecTable.Dump(string.Format("      Bitrate: {0}", Bitrate));
                foreach (AudioSamplerate a in AudioSamplerates.Values)
                {
                    a.Dump();
                }
            }
            /// <summary>
            /// An existing key is returned untouched. With create false, a missing key returns
            /// null; otherwise a new node is stored and returned.
            /// </summary>
            public AudioSamplerate FindAudioSamplerate(int samplerate, bool create)
            {
                if (AudioSamplerates.ContainsKey(samplerate))
                {
                    return AudioSamplerates[samplerate];
                }
                if (!create)
                {
                    return null; // Not found
                }
                AudioSamplerate entry = new AudioSamplerate(samplerate);
                AudioSamplerates[samplerate] = entry;
                return entry;
            }
            public void AddSampleRateEntry(Dictionary<string, string> row)
            {
                // Sample rate 0 is registered under every bitrate, in addition to the parsed rate.
                // Example: a row with sampleRate "32000" leaves entries 0 and 32000. An "NA" rate
                // also maps to 0, so it adds nothing beyond that entry.
                FindAudioSamplerate(0, true);
                string sampleRate = row["sampleRate"];
                int sampleRateNumber;
                string codecFlavor = row["codecFlavor"];
                if (codecFlavor != "NA")
                {
                    int.Parse(row["codecFlavor"], CultureInfo.InvariantCulture);
                }

                if (sampleRate == "NA")
                {
                    sampleRateNumber = 0;
                }
                else
                {
                    // The rate is parsed with the current culture. Any text other than "NA" that
                    // is not an integer makes int.Parse throw FormatException, after the 0 entry
                    // already exists.
                    sampleRateNumber = int.Parse(sampleRate);
                }
                FindAudioSamplerate(sampleRateNumber, true);
            }
        };

        /// <summary>
        /// Keyed by the raw channels string, so channel values are compared as text, not as
        /// numbers.
        /// </summary>
        public class AudioChannel
        {
            public string ChannelId = "";
            public Dictionary<int, AudioBitrate> AudioBitrates = new Dictionary<int, AudioBitrate>();
            public AudioChannel(string channelId)
            {
                ChannelId = channelId;
            }
            public void Dump()
            {
                CodecTable.Dump(string.Format("    AudioChannel: {0}", ChannelId));
                foreach (AudioBitrate a in AudioBitrates.Values)
                {
                    a.Dump();
                }
            }
            public AudioBitrate FindAudioBitrate(int bitrate, bool create)
            {
                if (AudioBitrates.ContainsKey(bitrate))
                {
                    return AudioBitrates[bitrate];
                }
                if (!create)
                {
                    return null; // Not found
                }
                AudioBitrate entry = new AudioBitrate(bitrate);
                AudioBitrates[bitrate] = entry;
                return entry;
            }
            /// <summary>
            /// Parses codecBitRate with int.Parse, mapping "NA" to 0, and passes the same row down
            /// so the sample rate is filed under this bitrate. Example: "48000" files under bitrate
            /// 48000, while "NA" files under 0. Unlike video bitrates, audio bitrates are stored
            /// unscaled.
            /// </summary>
            public void AddBitrateEntry(Dictionary<string, string> row)
            {
                AudioBitrate newBitrate;
                string bitrate = row["codecBitRate"];
                int bitrateNumber;
                if (bitrate == "NA")
                {
                    bitrateNumber = 0;
                }
                else
                {
                    bitrateNumber = int.Parse(bitrate);
                }
                newBitrate = FindAudioBitrate(bitrateNumber, true);
                newBitrate.AddSampleRateEntry(row);
            }
        };

        /// <summary>
        /// During loading, a codec is found within its profile by DisplayedName. Every row filed
        /// into it overwrites CodecId, so codecs sharing a displayed name end up with the last
        /// row's codecName.
        /// </summary>
        public class AudioCodec
        {
            public string CodecId = "";
            public string CodecFourCC = "";
            public string DisplayedName = "";
            public Dictionary<string, AudioChannel> AudioChannels = new Dictionary<string, AudioChannel>();
            public AudioCodec()
            {
                CodecId = "";
                CodecFourCC = "";
            }
            public void Dump()
            {
                CodecTable.Dump(string.Format("  AudioCodec: {0}", CodecId));
                foreach (AudioChannel a in AudioChannels.Values)
                {
                    a.Dump();
                }
            }
            /// <summary>
            /// The key passed in is the channels value from AddChannelEntry; a missing key with
            /// create false returns null.
            /// </summary>
            public AudioChannel FindAudioChannel(string codecId, bool create)
            {
                if (AudioChannels.ContainsKey(codecId))
                {
                    return AudioChannels[codecId];
                }
                if (!create)
                {
                    return null; // Not found
                }
                AudioChannel entry = new AudioChannel(codecId);
                AudioChannels[codecId] = entry;
                return entry;
            }
            /// <summary>
            /// Routes a row down one level: the channels column picks or creates the channel node,
            /// which then files the row's bitrate and sample rate.
            /// </summary>
            public void AddChannelEntry(Dictionary<string, string> row)
            {
                AudioChannel newChan;
                string channel = row["channels"];

                newChan = FindAudioChannel(channel, true);
                newChan.AddBitrateEntry(row);
            }
        };

        // Video structure
        // video options
        public class VideoLevelOption
        {
            /// <summary>
            /// Only the limiter text "WxH-Fixed" produces FIXED_RESOLUTION. AddOptionsEntry maps
            /// every other limiter value to MAX_RESOLUTION.
            /// </summary>
            public enum FrameSizeConstraintEnum
            {
                MAX_RESOLUTION,
                FIXED_RESOLUTION
            };

            /// <summary>
            /// Zero when the row has no maxTotalBitrate column. Otherwise it is that column times
            /// 1000, the same scaling applied to Bitrate.
            /// </summary>
            public int MaxCombinedAudioVideoBitrate;
            public int Bitrate;
            public double Framerate;
            public FrameSizeConstraintEnum FrameSizeConstraint;
            public int Width;
            public int Height;
            /// <summary>
            /// MacroBlocksPerSecond comes from the macroBlockRate column and MacroBlocksPerFrame
            /// from macroBlocksPerFrame. Each is 0 when its column is "NA" or "-1".
            /// </summary>
            public int MacroBlocksPerSecond;
            public int MacroBlocksPerFrame;
            /// <summary>
            /// Copied from the row's brandedCodecAndProfile column. It does not take part in
            /// Equals.
            /// </summary>
            public string matchingCodecAndProfile = "";

            public VideoLevelOption(int bitrate)
            {
                Bitrate = bitrate;
            }

            /// <summary>
            /// Field-by-field comparison that AddOptionsEntry uses to drop duplicates.
            /// MacroBlocksPerFrame and matchingCodecAndProfile are not compared, so two rows that
            /// differ only there count as equal, and the later one is not added. Framerate uses
            /// exact double equality. A null argument throws NullReferenceException. This overload
            /// does not override object.Equals, so collection methods that use the default comparer
            /// still compare options by reference.
            /// </summary>
            public bool Equals(VideoLevelOption other)
            {
                return MaxCombinedAudioVideoBitrate == other.MaxCombinedAudioVideoBitrate
                    && Bitrate == other.Bitrate
                    && Framerate == other.Framerate
                    && FrameSizeConstraint == other.FrameSizeConstraint
                    && Width == other.Width
                    && Height == other.Height
                    && MacroBlocksPerSecond == other.MacroBlocksPerSecond;
            }

            /// <summary>
            /// Example with Width 320 and Height 240 under MAX_RESOLUTION: 176x144 passes, 352x288
            /// fails on width, and 16x16 fails the 32-pixel minimum. Under FIXED_RESOLUTION, only
            /// exactly 320x240 passes. An option whose Width or Height is 0 rejects every size
            /// except the unset 0,0.
            /// </summary>
            public bool IsValidFrameSize(int w, int h)
            {
                if (w == 0 && h == 0) return true; // if the frame size is 0,0 then it is unset so it matches everything.

                switch (FrameSizeConstraint)
                {
                    case FrameSizeConstraintEnum.FIXED_RESOLUTION:
                        return (Width == w && Height == h);
                    case FrameSizeConstraintEnum.MAX_RESOLUTION:
                        return (w >= 32 && w <= Width) && (h >= 32 && h <= Height);
                }
                // Reached only for a FrameSizeConstraint value cast from an integer outside the
                // two declared members.
                return false;
            }
        };
        // video level - rv5 calls these profiles
        public class VideoLevel
        {
            public int MacroblocksPerSecond;
            public int MacroblocksPerFrame;
            public string LevelId = "";
            /// <summary>
            /// AddOptionsEntry appends to this list in row order and leaves out options that
            /// VideoLevelOption.Equals reports as already present.
            /// </summary>
            public List<VideoLevelOption> VideoLevelOptions = new List<VideoLevelOption>();

            public VideoLevel(string _levelId)
            {
                LevelId = _levelId;
            }

            /// <summary>
            /// An empty string or "NA" gives 0. Any other text must be a whole number, so a
            /// fractional rate such as "29.97" makes int.Parse throw FormatException.
            /// AddOptionsEntry, by contrast, parses frame rates as double.
            /// </summary>
            private int ParseFrameRate(string frameRate)
            {
                if (frameRate == "" || frameRate == "NA") return 0;
                return int.Parse(frameRate, CultureInfo.InvariantCulture);
            }

            /// <summary>
            /// Matches on Bitrate only, after parsing bitrateId as an invariant integer with no
            /// scaling, and returns the first option with that bitrate. AddOptionsEntry stores
            /// bitrates multiplied by 1000, so bitrateId must already be in that scaled form to
            /// match those options. A new option carries only its bitrate, with every other field
            /// at its default.
            /// </summary>
            public VideoLevelOption FindOptionEntry(string bitrateId, bool create)
            {
                int bitrateNum = int.Parse(bitrateId, CultureInfo.InvariantCulture);
                foreach (VideoLevelOption opt in VideoLevelOptions)
                {
                    if (opt.Bitrate == bitrateNum) return opt;
                }
                if (!create) return null;

                VideoLevelOption newOption = new VideoLevelOption(bitrateNum);
                VideoLevelOptions.Add(newOption);
                return newOption;
            }

            /// <summary>
            /// Returns the option with the highest Bitrate. Because the test is &gt;=, a later
            /// option that ties replaces the earlier one, so among equals the last wins. Example:
            /// bitrates 100000, 300000 and 300000 return the third. An empty list makes list[0]
            /// throw ArgumentOutOfRangeException.
            /// </summary>
            public static VideoLevelOption FindBestOption(List<VideoLevelOption> list)
            {
                VideoLevelOption best = list[0];
                foreach (VideoLevelOption option in list)
                {
                    if (option.Bitrate >= best.Bitrate) best = option;
                }
                return best;
            }

            /// <summary>
            /// Builds one option from a video row and appends it unless an equal option is already
            /// present. Frame rate is parsed as a double with the invariant culture, and "NA" gives
            /// 0.0. width, height and the macroblock columns use int.Parse under the current
            /// culture. A missing required column makes the indexer throw before anything is added.
            /// </summary>
            public void AddOptionsEntry(Dictionary<string, string> row)
            {
                // The table value is multiplied by 1000, so "300" becomes 300000. A value above
                // 2147483 overflows int in the multiplication and, in the default unchecked
                // context, wraps without an error. The same holds for maxTotalBitrate.
                int bitrate = int.Parse(row["bitRate"], CultureInfo.InvariantCulture) * 1000;
                VideoLevelOption opt = new VideoLevelOption(bitrate);
                string framerate = row["frameRate"];
                double framerateNumber = 0.0;
                string frameSizeRestriction = row["frameSizeLimiter"];
                string wid = row["width"];
                string hit = row["height"];
                string mbr = row["macroBlockRate"];
                string mbs = row["macroBlocksPerFrame"];
                int maxTotalBitrate = 0;
                opt.matchingCodecAndProfile = row["brandedCodecAndProfile"];

                if (row.ContainsKey("maxTotalBitrate"))
                {
                    maxTotalBitrate = int.Parse(row["maxTotalBitrate"], CultureInfo.InvariantCulture) * 1000;
                }
                opt.MaxCombinedAudioVideoBitrate = maxTotalBitrate;

                if (framerate != "NA")
                {
                    framerateNumber = double.Parse(framerate, CultureInfo.InvariantCulture);
                }

                opt.Bitrate = bitrate;
                opt.Framerate = framerateNumber;

                // The two WxH values are matched exactly, while MB_SIZE1, MB_SIZE2 and MB_RATE are
                // matched ignoring case. Every branch except "WxH-Fixed" sets MAX_RESOLUTION, and
                // so does any unrecognised text.
                if (frameSizeRestriction == "WxH-Max")
                {
                    opt.FrameSizeConstraint = VideoLevelOption.FrameSizeConstraintEnum.MAX_RESOLUTION;
                }
                else if (frameSizeRestriction == "WxH-Fixed")
                {
                    opt.FrameSizeConstraint = VideoLevelOption.FrameSizeConstraintEnum.FIXED_RESOLUTION;
                }
                else if (frameSizeRestriction.ToLowerInvariant() == MB_SIZE1.ToLowerInvariant() ||
                    frameSizeRestriction.ToLowerInvariant() == MB_SIZE2.ToLowerInvariant() ||
                    frameSizeRestriction.ToLowerInvariant() == MB_RATE.ToLowerInvariant())
                {
                    opt.FrameSizeConstraint = VideoLevelOption.FrameSizeConstraintEnum.MAX_RESOLUTION;
                }
                else
                {
                    opt.FrameSizeConstraint = VideoLevelOption.FrameSizeConstraintEnum.MAX_RESOLUTION;
                }

                // An "NA" dimension becomes 0. Under MAX_RESOLUTION, IsValidFrameSize then rejects
                // every explicit size and accepts only 0,0.
                if (wid == "NA") opt.Width = 0;
                else opt.Width = int.Parse(wid);
                if (hit == "NA") opt.Height = 0;
                else opt.Height = int.Parse(hit);

                // Both "NA" and "-1" are stored as 0 for the two macroblock fields.
                if (mbr == "NA" || mbr == "-1") opt.MacroBlocksPerSecond = 0;
                else opt.MacroBlocksPerSecond = int.Parse(mbr);
                if (mbs == "NA" || mbs == "-1") opt.MacroBlocksPerFrame = 0;
                else opt.MacroBlocksPerFrame = int.Parse(mbs);

                foreach (VideoLevelOption check in VideoLevelOptions) // Sometimes our codec tables contain duplicates, so weed them out here
                {
                    if (check.Equals(opt)) return; // Already got an identical entry
                }

                // Appending keeps the file's row order. FindBestOption relies on that order when
                // bitrates tie, and GetDefaultVideoCodec relies on it when it takes the first
                // option.
                VideoLevelOptions.Add(opt);
            }

            public void Dump()
            {
                CodecTable.Dump(string.Format("    Level     {0}", LevelId));
            }
        };

        // video codecs
        public class VideoCodec
        {
            public string CodecId;
            /// <summary>
            /// AddVideoEntry builds CodecName from VideoCodecIdToName plus the profile text. Every
            /// row filed into this codec overwrites ProfileId.
            /// </summary>
            public string CodecName;
            public string DisplayedName;
            public string ProfileId;
            /// <summary>
            /// Keyed by level id. A row's "auto" is normalised to "Auto"; every other spelling is
            /// kept exactly as written.
            /// </summary>
            public Dictionary<string, VideoLevel> VideoLevels = new Dictionary<string, VideoLevel>();

            public VideoCodec(string codecId)
            {
                CodecId = codecId;
            }
            public void Dump()
            {
                CodecTable.Dump(string.Format("  VideoCodec: {0}/{1}", CodecId, CodecId));
                foreach (VideoLevel a in VideoLevels.Values)
                {
                    a.Dump();
                }
            }
            /// <summary>
            /// The key match is case-sensitive, so queries must pass "Auto", not "auto", to reach
            /// the normalised level.
            /// </summary>
            public VideoLevel FindVideoLevel(string levelId, bool create)
            {
                if (VideoLevels.ContainsKey(levelId))
                {
                    return VideoLevels[levelId];
                }
                if (!create)
                {
                    return null; // Not found
                }
                VideoLevel entry = new VideoLevel(levelId);
                VideoLevels[levelId] = entry;
                return entry;
            }
            /// <summary>
            /// Picks or creates the level named by videoLevel and hands it the row, which becomes
            /// one option in that level.
            /// </summary>
            public void AddLevelEntry(Dictionary<string, string> row)
            {
                VideoLevel newLevel;
                string level = row["videoLevel"];
                if (level == "auto")
                {
                    level = "Auto";
                }

                newLevel = FindVideoLevel(level, true);
                newLevel.AddOptionsEntry(row);
            }
        };

        // output profiles
        public class OutputProfile
        {
            public string _OutputProfileId; // inMemory with no tags, RV5 with tags
            public string _OutputProfileName;  //always no tags
            /// <summary>
            /// Both codec lists are searched linearly, and the lookups return the first codec that
            /// matches.
            /// </summary>
            public List<AudioCodec> AudioCodecs = new List<AudioCodec>();
            public List<VideoCodec> VideoCodecs = new List<VideoCodec>();
            public OutputProfile(string outputProfileId)
            {
                _OutputProfileId = outputProfileId;
                // The display name starts from the id. The audio pass of Load overwrites it with
                // the branded or "Auto" name.
                _OutputProfileName = Utils.Capitalize(outputProfileId);
            }
            public void Dump()
            {
                foreach (VideoCodec c in VideoCodecs)
                {
                    c.Dump();
                }
                foreach (AudioCodec c in AudioCodecs)
                {
                    c.Dump();
                }
            }
            /// <summary>
            /// Matches on CodecId rather than DisplayedName. A codec created here has an empty
            /// DisplayedName until a caller sets it.
            /// </summary>
            public AudioCodec FindAudioCodec(string codecId, bool create)
            {
                foreach (AudioCodec c in AudioCodecs)
                {
                    if (c.CodecId == codecId)
                    {
                        return c;
                    }
                }
                if (create)
                {
                    AudioCodec newAudioCodec = new AudioCodec();
                    newAudioCodec.CodecId = codecId;
                    AudioCodecs.Add(newAudioCodec);
                    return newAudioCodec;
                }
                return null; // Not found
            }
            /// <summary>
            /// Load files audio codecs through this method, so a profile holds one entry per
            /// displayed name. A codec created here has an empty CodecId until AddAudioEntry sets
            /// it.
            /// </summary>
            public AudioCodec FindAudioCodecByDisplayedName(string displayedName, bool create)
            {
                foreach (AudioCodec c in AudioCodecs)
                {
                    if (c.DisplayedName == displayedName)
                    {
                        return c;
                    }
                }
                if (create)
                {
                    AudioCodec newAudioCodec = new AudioCodec();
                    newAudioCodec.DisplayedName = displayedName;
                    AudioCodecs.Add(newAudioCodec);
                    return newAudioCodec;
                }
                return null; // Not found
            }

            /// <summary>
            /// Matches CodecId exactly, case-sensitively, and returns the first hit.
            /// </summary>
            public VideoCodec FindVideoCodec(string codecId, bool create)
            {
                foreach (VideoCodec c in VideoCodecs)
                {
                    if (c.CodecId == codecId)
                    {
                        return c;
                    }
                }
                if (create)
                {
                    VideoCodec newVideoCodec = new VideoCodec(codecId);
                    newVideoCodec = new VideoCodec(codecId);
                    VideoCodecs.Add(newVideoCodec);
                    return newVideoCodec;
                }
                return null; // Not found
            }

            /// <summary>
            /// Returns the profile's own list, not a copy, so changes made by the caller alter the
            /// table.
            /// </summary>
            public List<VideoCodec> getAllVideoCodecs()
            {
                return VideoCodecs;
            }

            /// <summary>
            /// Load files video codecs by brandedCodecAndProfile through this method. A codec
            /// created here starts with CodecId "unknown", which AddVideoEntry replaces right away.
            /// </summary>
            public VideoCodec FindVideoCodecByDisplayedName(string displayedName, bool create)
            {
                foreach (VideoCodec c in VideoCodecs)
                {
                    if (c.DisplayedName == displayedName)
                    {
                        return c;
                    }
                }
                if (create)
                {
                    VideoCodec newVideoCodec = new VideoCodec("unknown");
                    newVideoCodec.DisplayedName = displayedName;
                    VideoCodecs.Add(newVideoCodec);
                    return newVideoCodec;
                }
                return null; // Not found
            }

            /// <summary>
            /// Collects every codec in this profile whose CodecId matches exactly. Several entries
            /// can share one id when their displayed names differ. The result is a new list, empty
            /// when nothing matches, and no codec is created.
            /// </summary>
            public List<VideoCodec> FindVideoCodecsByCodecId(string id, bool create)
            {
                List<VideoCodec> _vc = new List<VideoCodec>();
                foreach (VideoCodec c in this.VideoCodecs)
                {
                    if (c.CodecId.Equals(id)) _vc.Add(c);
                }
                return _vc;           
            }


            /// <summary>
            /// Files an audio row under the codec named by brandedCodecName, sets that codec's
            /// CodecId from codecName, then passes the row to the channel level. The row must
            /// contain codecName, codecFlavor, channels, codecBitRate and brandedCodecName, because
            /// each is read with the indexer.
            /// </summary>
            public void AddAudioEntry(Dictionary<string, string> row)
            {
                AudioCodec newRow;
                string codec = row["codecName"];
                string codecFlavor = row["codecFlavor"];
                string codecAndFlavor = codec + codecFlavor;
                string channel = row["channels"];
                string bitrate = row["codecBitRate"];
                string displayedName = row["brandedCodecName"];

                newRow = FindAudioCodecByDisplayedName(displayedName, true);
                newRow.CodecId = codec;
                newRow.AddChannelEntry(row);
            }

            /// <summary>
            /// When the row has a brandedVideoProfile column, that column is the profile text and
            /// videoProfile is the id. Otherwise videoProfile is the text and videoProfileID is the
            /// id. Both branches need their two columns present, or the indexer throws.
            /// </summary>
            public void AddVideoEntry(Dictionary<string, string> row)
            {
                VideoCodec newRow;

                string codec = row["codecName"];
                string codecName;
                string profile;
                string profileId;
                if (row.ContainsKey("brandedVideoProfile"))
                {
                    profile = row["brandedVideoProfile"];
                    profileId = row["videoProfile"];
                }
                else
                {
                    profile = row["videoProfile"];
                    profileId = row["videoProfileID"];
                }

                // CodecName is computed before this row's codec is found or created. It therefore
                // uses the displayed name of a codec already in the table with the same id,
                // ignoring case, or the raw id when none exists yet. Example: the first row for id
                // "x" with profile "Main" gives "x Main".
                codecName = CodecTable.VideoCodecIdToName(codec);
                // An empty, "N/A" or "NA" profile leaves the bare codec name with no suffix.
                if (profile != "" && profile != "N/A" && profile != "NA") codecName = codecName + " " + profile;
                string displayedName = row["brandedCodecAndProfile"];

                newRow = FindVideoCodecByDisplayedName(displayedName, true);
                newRow.CodecId = codec;
                newRow.CodecName = codecName;
                newRow.AddLevelEntry(row);
                // ProfileId is set after the level is filed, and each row overwrites it, so the
                // last row filed into this codec decides its value.
                newRow.ProfileId = profileId;
            }
        };

        // Table
        public static CodecTable Table = null;

        /// <summary>
        /// Null until LoadCodecTable runs. Its order decides which entry the frame-size searches
        /// return first.
        /// </summary>
        public static List<FrameSize> FrameSizes;

        // Access to the table is done through static functions only
        public static List<string> GetOutputTypes()
        {
            // Returns the id of every type node, including ones that only the fixed rows created,
            // in the dictionary's enumeration order.
            List<string> result = new List<string>();
            foreach (OutputType outputType in Table.OutputTypes.Values)
            {
                result.Add(outputType.OutputTypeId);
            }
            return result;
        }

        // Old routine that uses an outputTypeEnum
        public static string OutputTypeToId(JobFile.Output.OutputTypeEnum outputType)
        {
            // Maps each enum member to the id string used as the OutputTypes key, and anything
            // outside the seven cases falls back to "rm". For the canonical ids this inverts
            // OutputTypeIdToType, but "ra", "rv", "ra/rv" and "rmng" all come back as "rm".
            switch (outputType) // do not change unless you know what you're doing.
            {
                case JobFile.Output.OutputTypeEnum.RA_RV:
                    return "rm";

                case JobFile.Output.OutputTypeEnum.THREEGPP_R5:
                    return "r5";

                case JobFile.Output.OutputTypeEnum.THREEGPP_R6:
                    return "r6";

                case JobFile.Output.OutputTypeEnum.MP4:
                    return "mp4";

                case JobFile.Output.OutputTypeEnum.MP3:
                    return "mp3";

                case JobFile.Output.OutputTypeEnum.ISMA1:
                    return ISMA1_ID;

                case JobFile.Output.OutputTypeEnum.ISMA2:
                    return ISMA2_ID;
            }
            return "rm";
        }
        public static string OutputTypeToName(JobFile.Output.OutputTypeEnum outputType)
        {
            // Display names for the seven enum members. Unlike the "rm" fallback of
            // OutputTypeToId, an unlisted value yields an empty string.
            switch (outputType) // do not change unless you know what you're doing.
            {
                case JobFile.Output.OutputTypeEnum.RA_RV:
                    return "RealMedia";

                case JobFile.Output.OutputTypeEnum.THREEGPP_R5:
                    return "3GPP R5";

                case JobFile.Output.OutputTypeEnum.THREEGPP_R6:
                    return "3GPP R6";

                case JobFile.Output.OutputTypeEnum.MP4:
                    return "MP4";

                case JobFile.Output.OutputTypeEnum.MP3:
                    return "MP3";

                case JobFile.Output.OutputTypeEnum.ISMA1:
                    return ISMA1_BRANDED;

                case JobFile.Output.OutputTypeEnum.ISMA2:
                    return ISMA2_BRANDED;
            }
            return "";
        }
        public static JobFile.Output.OutputTypeEnum OutputTypeIdToType(string outputTypeId)
        {
            // The id is lower-cased first, so "MP4" and "mp4" agree, and ISMA1_ID and ISMA2_ID
            // match because they are lower-case constants. Unknown ids fall back to RA_RV. A null
            // id throws NullReferenceException here.
            outputTypeId = outputTypeId.ToLowerInvariant();
            switch (outputTypeId) // This is all the outputTypes. This isn't to map ra/rv old output profiles.
            {
                case "ra":
                case "rv":
                case "ra/rv":
                case "rmng":
                case "rm":
                    return JobFile.Output.OutputTypeEnum.RA_RV;

                case "r5":
                    return JobFile.Output.OutputTypeEnum.THREEGPP_R5;

                case "r6":
                    return JobFile.Output.OutputTypeEnum.THREEGPP_R6;

                case "mp4":
                    return JobFile.Output.OutputTypeEnum.MP4;

                case "mp3":
                    return JobFile.Output.OutputTypeEnum.MP3;

                case ISMA1_ID:
                    return JobFile.Output.OutputTypeEnum.ISMA1;

                case ISMA2_ID:
                    return JobFile.Output.OutputTypeEnum.ISMA2;
            }
            return JobFile.Output.OutputTypeEnum.RA_RV;
        }

        /// <summary>
        /// Lists the display names of the type's profiles without removing repeats. An unknown type
        /// gives an empty list.
        /// </summary>
        public static List<string> GetOutputProfileNames(JobFile.Output.OutputTypeEnum outputType)
        {
            List<string> result = new List<string>();
            OutputType output = FindOutput(outputType);

            if (output == null) return result; // Not found

            foreach (OutputProfile profile in output.OutputProfiles.Values)
            {
                result.Add(profile._OutputProfileName);
            }
            return result;
        }
        /// <summary>
        /// Collects the distinct ProfileId values of every video codec across all of the type's
        /// profiles, in first-seen order. A type with no video codecs gives an empty list.
        /// </summary>
        public static List<string> GetOutputVideoProfiles(JobFile.Output.OutputTypeEnum outputType)
        {
            List<string> result = new List<string>();
            OutputType output = FindOutput(outputType);

            if (output == null) return result; // Not found

            foreach (OutputProfile profile in output.OutputProfiles.Values)
            {
                // make sure we only add one of these now
                foreach (VideoCodec vc in profile.VideoCodecs)
                {
                    if (!result.Contains(vc.ProfileId)) result.Add(vc.ProfileId);
                }
            }
            return result;
        }

        /// <summary>
        /// Walks the same dictionary as GetOutputProfileNames, so with the table unchanged the two
        /// lists line up index by index.
        /// </summary>
        public static List<string> GetOutputProfileIds(JobFile.Output.OutputTypeEnum outputType)
        {
            List<string> result = new List<string>();
            OutputType output = FindOutput(outputType);

            if (output == null) return result; // Not found

            foreach (OutputProfile profile in output.OutputProfiles.Values)
            {
                result.Add(profile._OutputProfileId);
            }
            return result;
        }

        /// <summary>
        /// Returns the id of the first profile, across every output type, whose display name
        /// matches exactly. An unmatched name comes back unchanged, so an id passed in passes
        /// straight through. Example: "Auto" returns "auto", the profile Load names "Auto".
        /// </summary>
        public static string OutputProfileNameToId(string outputProfileName)
        {
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    if (profile._OutputProfileName == outputProfileName) return profile._OutputProfileId;
                }
            }
            return outputProfileName;
        }
        /// <summary>
        /// Searches the same way by id. If two types give the same id different names, the type
        /// enumerated first supplies the result.
        /// </summary>
        public static string OutputProfileIdToName(string outputProfileId)
        {
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    if (profile._OutputProfileId == outputProfileId) return profile._OutputProfileName;
                }
            }
            return outputProfileId;
        }

        // Audio codecs

        // All audio codecs list
        public static List<string> GetAllAudioCodecs()
        {
            // Pools displayed names from every profile of every type without removing repeats. A
            // codec filed under a numbered profile and again under "auto" appears at least twice.
            List<string> result = new List<string>();
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (AudioCodec codec in profile.AudioCodecs)
                    {
                        result.Add(codec.DisplayedName);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// In expert mode, the type and profile are ignored and the pooled list from
        /// GetAllAudioCodecs is returned. Otherwise a missing type or profile yields an empty list.
        /// Profile ids match case-sensitively, so callers pass "auto", not "Auto".
        /// </summary>
        public static List<string> GetAudioCodecs(JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, bool expertMode)
        {
            List<string> result = new List<string>();
            if (expertMode) return GetAllAudioCodecs();

            string outputType = OutputTypeToId(outputTypeEnum);
            OutputType output = FindOutput(outputType, false);

            if (output == null) return result;

            OutputProfile profile = output.FindOutputProfile(outputProfileId, false);

            if (profile == null) return result;

            foreach (AudioCodec codec in profile.AudioCodecs)
            {
                result.Add(codec.DisplayedName);
            }
            return result;
        }
        
        // Video codecs

        // All video codecs list
        public static List<string> GetAllVideoCodecs()
        {
            // Same pooled walk as the audio version, so displayed names repeat across profiles and
            // types.
            List<string> result = new List<string>();
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (VideoCodec codec in profile.VideoCodecs)
                    {
                        result.Add(codec.DisplayedName);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Same walk as GetAllVideoCodecs but collects CodecId. An id repeats once for each profile
        /// and each display variant that holds it.
        /// </summary>
        public static List<string> GetAllVideoCodecIds()
        {
            List<string> result = new List<string>();
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (VideoCodec codec in profile.VideoCodecs)
                    {
                        result.Add(codec.CodecId);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Follows the path of GetAudioCodecs over the profile's video codecs and returns displayed
        /// names in insertion order.
        /// </summary>
        public static List<string> GetVideoCodecs(JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, bool expertMode)
        {
            List<string> result = new List<string>();
            if (expertMode) return GetAllVideoCodecs();

            string outputType = OutputTypeToId(outputTypeEnum);
            OutputType output = FindOutput(outputType, false);
            if (output == null) return result;

            OutputProfile profile = output.FindOutputProfile(outputProfileId, false);
            if (profile == null) return result;

            foreach (VideoCodec codec in profile.VideoCodecs)
            {
                result.Add(codec.DisplayedName);
            }
            return result;
        }
        /// <summary>
        /// Outside expert mode this returns CodecId values, one per codec entry, so an id shared by
        /// several displayed names repeats. In expert mode it returns the displayed names from
        /// GetAllVideoCodecs.
        /// </summary>
        public static List<string> GetVideoCodecNames(JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, bool expertMode)
        {
            List<string> result = new List<string>();
            if (expertMode) return GetAllVideoCodecs();

            string outputType = OutputTypeToId(outputTypeEnum);
            OutputType output = FindOutput(outputType, false);
            if (output != null)
            {
                OutputProfile profile = output.FindOutputProfile(outputProfileId, false);
                if (profile != null)
                {
                    foreach (VideoCodec codec in profile.VideoCodecs)
                    {
                        result.Add(codec.CodecId);
                    }
                }
            }
            return result;
        }

        // Video levels
        
        // All video level lists
        public static List<string> GetAllVideoLevelIds()
        {
            // Pools level ids from every codec in the tree without removing repeats, so "Auto"
            // appears once per codec that has it.
            List<string> result = new List<string>();
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (VideoCodec codec in profile.VideoCodecs)
                    {
                        foreach (VideoLevel level in codec.VideoLevels.Values)
                        {
                            result.Add(level.LevelId);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Finds the codec by displayed name, then lists its level ids. Any step that finds nothing
        /// ends in an empty list.
        /// </summary>
        public static List<string> GetVideoLevelIds(JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, string displayedCodecName, bool expertMode)
        {
            List<string> result = new List<string>();
            if (expertMode) return GetAllVideoLevelIds();

            string outputType = OutputTypeToId(outputTypeEnum);
            OutputType output = FindOutput(outputType, false);
            if (output == null) return result;

            OutputProfile profile = output.FindOutputProfile(outputProfileId, false);
            if (profile == null) return result;

            VideoCodec codec = profile.FindVideoCodecByDisplayedName(displayedCodecName, false);
            if (codec == null) return result;

            foreach (VideoLevel level in codec.VideoLevels.Values)
            {
                result.Add(level.LevelId);
            }
            return result;
        }

        /// <summary>
        /// Looks codecs up by id rather than by displayed name, so every display variant of one id
        /// contributes, and repeated level ids are removed in first-seen order. Example: two
        /// entries for id "x" with levels "Auto","1" and "Auto","2" give "Auto","1","2".
        /// </summary>
        public static List<string> GetVideoLevels(JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, string codecId, bool expertMode)
        {
            List<string> result = new List<string>();
            if (expertMode) return GetAllVideoLevelIds();

            string outputType = OutputTypeToId(outputTypeEnum);
            OutputType output = FindOutput(outputType, false);
            if (output != null)
            {
                OutputProfile profile = output.FindOutputProfile(outputProfileId, false);
                if (profile != null)
                {
                    List<VideoCodec> codecs = profile.FindVideoCodecsByCodecId(codecId, false);
                    if (codecs != null)
                    {
                        foreach (VideoCodec codec in codecs)
                        {
                            foreach (VideoLevel level in codec.VideoLevels.Values)
                            {
                                if (!result.Contains(level.LevelId)) result.Add(level.LevelId);
                            }
                        }
                    }
                }
            }
            return result;
        }
        
        // Video level options are the bitrates/frame restrictions
        
        // All video level option lists
        public static List<VideoLevelOption> GetAllVideoLevelOptions()
        {
            // Pools every option from every level. The list is new, but its elements are the
            // table's own option objects.
            List<VideoLevelOption> result = new List<VideoLevelOption>();
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (VideoCodec codec in profile.VideoCodecs)
                    {
                        foreach (VideoLevel level in codec.VideoLevels.Values)
                        {
                            result.AddRange(level.VideoLevelOptions);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Unlike the other lookups, a successful path returns the level's own VideoLevelOptions
        /// list rather than a copy. Adding to or removing from the result changes the table. A
        /// failure at any step gives a new empty list.
        /// </summary>
        public static List<VideoLevelOption> GetVideoLevelOptions(
            JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, string displayedCodecName, string videoLevelId, bool expertMode)
        {
            if (expertMode) return GetAllVideoLevelOptions();

            string outputType = OutputTypeToId(outputTypeEnum);
            List<VideoLevelOption> result = new List<VideoLevelOption>();
            OutputType output = FindOutput(outputType, false);
            if (output == null) return result;

            OutputProfile profile = output.FindOutputProfile(outputProfileId, false);
            if (profile == null) return result;

            VideoCodec codec = profile.FindVideoCodecByDisplayedName(displayedCodecName, false);
            if (codec == null) return result;

            VideoLevel level = codec.FindVideoLevel(videoLevelId, false);
            if (level == null) return result;

            return level.VideoLevelOptions;
        }
        
        // valid video level option lists
        // legit video level options are possible video output specifications (quality level, settings profile etc).
        // not all video level options are legit combinations.
        public static List<VideoLevelOption> GetValidVideoLevelOptions(
            JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, string codecId, string videoLevelId, string videoProfile, bool expertMode)
        {
            // Collects the options for videoLevelId from every codec in the profile with the given
            // codec id. When videoProfile is not "auto" in any case, the search keeps only codecs
            // whose ProfileId equals videoProfile. Example: id "x" with entries for profiles
            // "base" and "main", videoProfile "main" and level "2" returns only the level-2
            // options of the "main" entry. Level and profile ids compare case-sensitively.
            if (expertMode) return GetAllVideoLevelOptions();

            string outputType = OutputTypeToId(outputTypeEnum);
            List<VideoLevelOption> result = new List<VideoLevelOption>();

            OutputType output = FindOutput(outputType, false);
            if (output != null)
            {
                OutputProfile profile = output.FindOutputProfile(outputProfileId, false);
                if (profile != null)
                {
                    List<VideoCodec> _vclist = profile.FindVideoCodecsByCodecId(codecId, false);
                    // When no codec has the id, no step below runs and the new empty result is
                    // returned.
                    if (_vclist.Count > 0)
                    {

                        // This is the new way of doing validation for video level options, we need to work with a list of matching codecName & profile pairs
                        // we can then find the video codec with the matching video profile, then use it's level list to get the matching level. 
                        // then the options are taken from the level
                        List<VideoCodec> matchingVideoCodecs = new List<VideoCodec>();

                        // Step 1 -- narrow down our matching codecIdProfile pairs
                        if (!videoProfile.ToLowerInvariant().Equals("auto"))
                        {
                            foreach (VideoCodec c in _vclist)
                            {
                                // The test is exact and case-sensitive, unlike the "auto" test
                                // above.
                                if (c.ProfileId.Equals(videoProfile)) matchingVideoCodecs.Add(c);
                            }
                        }
                        else
                        {
                            // FindVideoCodecsByCodecId returned a fresh list, so this list is used
                            // unchanged without touching the profile's own list.
                            matchingVideoCodecs = _vclist;
                        }

                        // Step 2 Get the matching levels for each matching video codec
                        if (matchingVideoCodecs.Count > 0)
                        {
                            List<VideoLevel> matchingVideoLevels = new List<VideoLevel>();
                            foreach (VideoCodec _v in matchingVideoCodecs)
                            {
                                // A codec without the requested level is skipped, and the search
                                // moves on to the next codec.
                                VideoLevel _found = _v.FindVideoLevel(videoLevelId, false);
                                if (_found != null) matchingVideoLevels.Add(_found);
                            }

                            // Step 3 -- check that some matching options were found, if so we can add the option associated with this level (could be multiple)
                            if (matchingVideoLevels.Count > 0)
                            {
                                List<VideoLevelOption> _newOptions = new List<VideoLevelOption>();

                                foreach (VideoLevel _vl in matchingVideoLevels)
                                {
                                    // The returned list is new, but its elements are the table's
                                    // own option objects, in codec order and then option order.
                                    for (int i = 0; i < _vl.VideoLevelOptions.Count; i++) _newOptions.Add(_vl.VideoLevelOptions[i]);
                                }
                                return _newOptions;
                            }

                        }
                    }
                }
            }
            return result;
        }

        // Audio channels
        
        // All audio channels list
        public static List<string> GetAllAudioChannels()
        {
            // Pools channel ids from every audio codec without removing repeats.
            List<string> result = new List<string>();
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (AudioCodec codec in profile.AudioCodecs)
                    {
                        foreach (AudioChannel channel in codec.AudioChannels.Values)
                        {
                            result.Add(channel.ChannelId);
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// The codec is located by displayed name, as in AddAudioEntry. Channel ids come back as
        /// the raw strings from the table.
        /// </summary>
        public static List<string> GetAudioChannels(JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, string displayedCodecName, bool expertMode)
        {
            if (expertMode) return GetAllAudioChannels();

            List<string> result = new List<string>();
            string outputType = OutputTypeToId(outputTypeEnum);
            OutputType output = FindOutput(outputType, false);
            if (output == null) return result;

            OutputProfile profile = output.FindOutputProfile(outputProfileId, false);
            if (profile == null) return result;
            AudioCodec codec = profile.FindAudioCodecByDisplayedName(displayedCodecName, false);
            if (codec == null) return result;

            foreach (AudioChannel channel in codec.AudioChannels.Values)
            {
                result.Add(channel.ChannelId);
            }

            return result;
        }

        // Audio bitrates
        
        // All audio bitrates list
        public static List<int> GetAllAudioBitrates()
        {
            // Pools unscaled bitrates from every channel. A 0 comes from an "NA" codecBitRate.
            List<int> result = new List<int>();
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (AudioCodec codec in profile.AudioCodecs)
                    {
                        foreach (AudioChannel channel in codec.AudioChannels.Values)
                        {
                            foreach (AudioBitrate bitrate in channel.AudioBitrates.Values)
                            {
                                result.Add(bitrate.Bitrate);
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// channelId is matched as a string key. Any step that finds nothing ends in an empty list.
        /// </summary>
        public static List<int> GetAudioBitrates(JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, string displayedCodecName, string channelId, bool expertMode)
        {
            if (expertMode) return GetAllAudioBitrates();
            List<int> result = new List<int>();
            string outputType = OutputTypeToId(outputTypeEnum);
            OutputType output = FindOutput(outputType, false);
            if (output == null) return result;

            OutputProfile profile = output.FindOutputProfile(outputProfileId, false);
            if (profile == null) return result;
            AudioCodec codec = profile.FindAudioCodecByDisplayedName(displayedCodecName, false);
            if (codec == null) return result;

            AudioChannel channel = codec.FindAudioChannel(channelId, false);
            if (channel == null) return result;

            foreach (AudioBitrate bitrate in channel.AudioBitrates.Values)
            {
                result.Add(bitrate.Bitrate);
            }

            return result;
        }   

        // Audio sample rates
        
        // All audio sample rates
        public static List<int> GetAllAudioSampleRates()
        {
            // Pools every sample rate, including the 0 that AddSampleRateEntry registers under
            // each bitrate.
            List<int> result = new List<int>();
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (AudioCodec codec in profile.AudioCodecs)
                    {
                        foreach (AudioChannel channel in codec.AudioChannels.Values)
                        {
                            foreach (AudioBitrate bitrate in channel.AudioBitrates.Values)
                            {
                                foreach (AudioSamplerate samplerate in bitrate.AudioSamplerates.Values)
                                {
                                    result.Add(samplerate.Samplerate);
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// channelId is matched as a string key and bitrate as the unscaled int key. The result
        /// includes the 0 sample rate that AddSampleRateEntry registers under every bitrate.
        /// </summary>
        public static List<int> GetAudioSamplerates(JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, string displayedCodecName, string channelId, int bitrate, bool expertMode)
        {
            if (expertMode) return GetAllAudioSampleRates();
            List<int> result = new List<int>();
            string outputType = OutputTypeToId(outputTypeEnum);
            OutputType output = FindOutput(outputType, false);
            if (output == null) return result;

            OutputProfile profile = output.FindOutputProfile(outputProfileId, false);
            if (profile == null) return result;
            AudioCodec codec = profile.FindAudioCodecByDisplayedName(displayedCodecName, false);
            if (codec == null) return result;

            AudioChannel channel = codec.FindAudioChannel(channelId, false);
            if (channel == null) return result;

            AudioBitrate bitrateInfo = channel.FindAudioBitrate(bitrate, false);
            if (bitrateInfo == null) return result;

            foreach (AudioSamplerate samplerateInfo in bitrateInfo.AudioSamplerates.Values)
            {
                result.Add(samplerateInfo.Samplerate);
            }

            return result;
        }
        /// <summary>
        /// String form of GetAudioSamplerates, formatted with the current culture, expert mode
        /// included.
        /// </summary>
        public static List<string> GetAudioSamplerateIds(JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, string displayedCodecName, string channelId, int bitrate, bool expertMode)
        {
            List<string> result = new List<string>();
            foreach (int samplerate in GetAudioSamplerates(outputTypeEnum, outputProfileId, displayedCodecName, channelId, bitrate, expertMode))
            {
                result.Add(samplerate.ToString());
            }
            return result;
        }
        
        // defaults
        public static void GetDefaultAudioCodec(
            JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, out string DisplayedCodecName, out string Channels, out int Bitrate, out int SampleRate)
        {
            // When the table yields a codec but no channel with a bitrate and sample rate,
            // execution falls through to the nominal defaults below.
            DisplayedCodecName = "unknown-codec";
            Channels = "unknown-channels";
            Bitrate = 0;
            SampleRate = 0;
            // Takes the profile's codecs, channels, bitrates and sample rates in enumeration order
            // and returns as soon as one full path exists. Every bitrate holds a 0 sample rate, so
            // any bitrate completes a path, and the chosen SampleRate may be 0. A codec or channel
            // without bitrates is passed over, but the name and channel it wrote stay set while
            // the search moves on.
            string outputType = OutputTypeToId(outputTypeEnum);
            OutputType output = FindOutput(outputType, false);
            if (output != null)
            {
                OutputProfile profile = output.FindOutputProfile(outputProfileId, false);
                if (profile != null)
                {
                    foreach (AudioCodec codec in profile.AudioCodecs)
                    {
                        DisplayedCodecName = codec.DisplayedName;
                        foreach (AudioChannel channel in codec.AudioChannels.Values)
                        {
                            Channels = channel.ChannelId;
                            foreach (AudioBitrate bitrate in channel.AudioBitrates.Values)
                            {
                                foreach (AudioSamplerate samplerate in bitrate.AudioSamplerates.Values)
                                {
                                    Bitrate = bitrate.Bitrate;
                                    SampleRate = samplerate.Samplerate;
                                    return; // We found a useable profile
                                }
                            }
                        }
                    }
                }
            }
            // We didn't find a useable profile, so just pick something very nominal
            DisplayedCodecName = "RealAudio";
            Channels = "1";
            Bitrate = 6000;
            SampleRate = 0;
        }
        public static void GetDefaultVideoCodec(
            JobFile.Output.OutputTypeEnum outputTypeEnum, string outputProfileId, out string DisplayedCodecName, out string levelId, out double maxFrameRate)
        {
            string outputType = OutputTypeToId(outputTypeEnum);
            // Takes the profile's codecs, levels and options in enumeration order and reports the
            // first option's frame rate. A codec or level with no options is passed over.
            OutputType output = FindOutput(outputType, false);
            DisplayedCodecName = "";
            levelId = "";
            maxFrameRate = 0.0;
            if (output != null)
            {
                OutputProfile profile = output.FindOutputProfile(outputProfileId, false);
                if (profile != null)
                {
                    foreach (VideoCodec codec in profile.VideoCodecs)
                    {
                        DisplayedCodecName = codec.DisplayedName;
                        foreach (VideoLevel level in codec.VideoLevels.Values)
                        {
                            levelId = level.LevelId;
                            foreach (VideoLevelOption option in level.VideoLevelOptions)
                            {
                                maxFrameRate = option.Framerate;
                                return; // We found a codec, so quit
                            }
                        }
                    }
                }
            }
            // We didn't find a codec, so just use some nominal defaults
            DisplayedCodecName = "RealVideo";
            levelId = "NA";
            maxFrameRate = 15.0;
        }

        // codec 'conversions' methods
        public static string AudioCodecIdToName(string codecId)
        {
            // Returns the displayed name of the first codec, across every type and profile, whose
            // CodecId matches exactly. An unknown id is returned unchanged.
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (AudioCodec codec in profile.AudioCodecs)
                    {
                        if (codec.CodecId == codecId) return codec.DisplayedName;
                    }
                }
            }
            return codecId;
        }
        /// <summary>
        /// Inverse lookup by exact displayed name. An unknown name is returned unchanged, and the
        /// first match across types wins.
        /// </summary>
        public static string AudioCodecNameToId(string codecName)
        {
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (AudioCodec codec in profile.AudioCodecs)
                    {
                        if (codec.DisplayedName == codecName) return codec.CodecId;
                    }
                }
            }
            return codecName;
        }

        /// <summary>
        /// Unlike AudioCodecIdToName, this matches ignoring case. AddVideoEntry calls it while
        /// loading, so during Load its result depends on which codecs are already filed.
        /// </summary>
        public static string VideoCodecIdToName(string codecId)
        {
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (VideoCodec codec in profile.VideoCodecs)
                    {
                        if (codec.CodecId.ToLowerInvariant() == codecId.ToLowerInvariant()) return codec.DisplayedName;
                    }
                }
            }
            return codecId;
        }
        /// <summary>
        /// Exact, case-sensitive match on displayed name. An unknown name is returned unchanged.
        /// </summary>
        public static string VideoCodecNameToId(string codecName)
        {
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (VideoCodec codec in profile.VideoCodecs)
                    {
                        if (codec.DisplayedName == codecName) return codec.CodecId;
                    }
                }
            }
            return codecName;
        }

        /// <summary>
        /// A table match comes first. Otherwise the name is split at the first hyphen:
        /// "abc-main-hq" gives codecId "abc" and profileId "main-hq". A name with no hyphen becomes
        /// the codec id with an empty profile.
        /// </summary>
        public static void DisplayedNameToCodecIdAndProfile(string displayedName, out string codecId, out string profileId)
        {
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (VideoCodec codec in profile.VideoCodecs)
                    {
                        if (codec.DisplayedName == displayedName)
                        {
                            codecId = codec.CodecId;
                            profileId = codec.ProfileId;
                            return;
                        }
                    }
                }
            }
            int i = displayedName.IndexOf("-");
            if (i != -1)
            {
                codecId = displayedName.Substring(0, i);
                profileId = displayedName.Substring(i + 1);
            }
            else
            {
                codecId = displayedName;
                profileId = "";
            }
        }
        /// <summary>
        /// Tries three tiers in turn: exact id and profile, then any codec with the id, then the
        /// string codecId-profileId. DisplayedNameToCodecIdAndProfile splits that last form back
        /// into the same pair when codecId has no hyphen.
        /// </summary>
        public static string CodecIdAndProfileToDisplayedName(string codecId, string profileId)
        {
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (VideoCodec codec in profile.VideoCodecs)
                    {
                        if (codecId == codec.CodecId)
                        {
                            if (profileId == codec.ProfileId) return codec.DisplayedName;
                        }
                    }
                }
            }
            // We didn't find it exactly, what we want is a codec with the matching codecId, so ignore the ProfileId requirement
            foreach (OutputType output in Table.OutputTypes.Values)
            {
                foreach (OutputProfile profile in output.OutputProfiles.Values)
                {
                    foreach (VideoCodec codec in profile.VideoCodecs)
                    {
                        if (codecId == codec.CodecId)
                        {
                            return codec.DisplayedName;
                        }
                    }
                }
            }
            return string.Format("{0}-{1}", codecId, profileId); // If we didn't find it, just return the original string
        }

        public static FrameSize FindFrameSizeById(string frameSizeId)
        {
            // Exact id first, then the first DisplayedName containing the text, case-sensitively.
            // Example: "240" matches no id, and the substring pass returns QVGA, the first display
            // name containing it, ahead of 352x240 and HVGA. Before LoadCodecTable runs,
            // FrameSizes is null and this loop throws.
            foreach (FrameSize frame in FrameSizes)
            {
                if (frame.FrameSizeId == frameSizeId) return frame;
            }
            foreach (FrameSize frame in FrameSizes)
            {
                if (frame.DisplayedName.IndexOf(frameSizeId) != -1) return frame; // substring match
            }
            return null; // not found
        }
        public static FrameSize FindFrameSizeBySize(int width, int height)
        {
            // Exact width and height match only; there is no nearest-size fallback.
            foreach (FrameSize frame in FrameSizes)
            {
                if (frame.Width == width && frame.Height == height) return frame;
            }
            return null; // not found
        }

        public static bool IsAllowedToCreateOutputType(JobFile.Output.OutputTypeEnum outputTypeEnum)
        {
            // Uses the non-expert path, so only this type's "auto" profile counts. It requires
            // more than one video codec or more than one audio codec there. Load can add a codec
            // displayed as "None" to auto for these types, so a single entry does not pass.
            return (GetVideoCodecs(outputTypeEnum, "auto", false).Count > 1) || (GetAudioCodecs(outputTypeEnum, "auto", false).Count > 1);
        }

        public const string HELIX_PUSH = "Helix Push";
        public const string HELIX_ADVANCED_PUSH = "Helix Advanced Push";
        public const string HELIX_MULTICAST_PUSH = "Helix Multicast Push";
        public const string HELIX_PULL = "Helix Pull";
        public const string RTP_PUSH = "RTP Push";
        public const string RTP_MULTICAST = "RTP Multicast";
        public const string RTP_RTSP = "RTP via RTSP Announce";


        /// <summary>
        /// The members take the values 0 through 4 in declaration order.
        /// </summary>
        public enum DestinationServerTypeEnum
        {
            HELIX_PUSH,
            HELIX_ADVANCED_PUSH,
            HELIX_MULTICAST_PUSH,
            HELIX_PULL,
            RTP_PUSH
        };
        // Variable/filters
        public const string MB_SIZE1 = "MB-Size";
        /// <summary>
        /// MB_SIZE1, MB_SIZE2 and MB_RATE are compared, ignoring case, against the frameSizeLimiter
        /// column in AddOptionsEntry, and each yields MAX_RESOLUTION.
        /// </summary>
        public const string MB_SIZE2 = "MB-Size-Rate";
        public const string MB_RATE = "MB-Rate";
        /// <summary>
        /// ISMA1_ID and ISMA2_ID are the keys these types use in OutputTypes. They must stay
        /// lower-case because OutputTypeIdToType lower-cases its input before the switch.
        /// </summary>
        public const string ISMA1_ID = "isma1";
        public const string ISMA2_ID = "isma2";
        /// <summary>
        /// OutputTypeToName returns ISMA1_BRANDED and ISMA2_BRANDED as the display names for the
        /// two types.
        /// </summary>
        public const string ISMA1_BRANDED = "ISMA 1.0";
        public const string ISMA2_BRANDED = "ISMA 2.0";

    }
}
