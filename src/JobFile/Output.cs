using System.Collections.Generic;

using System;
using System.Text;
using System.Xml;
using System.IO;

using lannera;

namespace JobFile
{
    /// <summary>
    /// Output section configuration
    /// This class contains the output section of the pgj job file.
    /// It is purely the integrated memory representation of the XML file
    /// as defined in the XSD, except that everything is supplemented with default
    /// values if they don't appear in the XML file.
    /// </summary>
    public class Output
    {
        public enum OutputTypeEnum
        {
            RA_RV,
            THREEGPP_R5,
            THREEGPP_R6,
            MP4,
            MP3,
            ISMA1,
            ISMA2,
            /// <summary>
            /// UNKNOWN is never produced when a type is read, because unknown type strings fall
            /// back to RA_RV.
            /// </summary>
            UNKNOWN,
            HTTP
        };

        public OutputTypeEnum OutputType;

        public string Name = "";
        public string OutputProfileId = "auto";
        public bool DisableAudio;
        public bool DisableVideo;
        public ClipInfo ClipInfo = new ClipInfo();
        public HelixFileDestination FileDestination = new HelixFileDestination();
        public List<Destination> Destinations = new List<Destination>();
        public List<Audience> Audiences = new List<Audience>();

        public Audience SelectedAudience;
        public Destination SelectedDestination;
        public string SelectedMetadata;


        /// <summary>
        /// Defaults to zero.
        /// </summary>
        public int selectedValue = 0;


        public void ConsistencyCheck()
        {
            // Each audience is checked before names are compared, so renaming sees the final
            // audience state.
            foreach (Audience audience in Audiences)
            {
                audience.ConsistencyCheck();
            }

            //Make sure no two audiences have the same name
            for (int i = 1; i < Audiences.Count; i++)
            {
                Audience audience = Audiences[i];
                MakeAudienceNameUnique(audience);
            }

            for (int i = 1; i < Destinations.Count; i++)
            {
                Destination destination = Destinations[i];
                MakeDestinationNameUnique(destination);
            }
        }

        /// <summary>
        /// Determines if the type of output distinguishes itself as being able to have more than one audience
        /// </summary>
        /// <returns>true to add an audience.</returns>
        public bool IsAllowedToAddAnAudience()
        {
            // An output may hold fewer audiences than the licence allows for its type; once the
            // count reaches that limit, no more can be added.
            if (Audiences.Count < SKU.GetNumberOfAllowedAudiences(OutputType))
                return true;
            return false;
        }

        /// <summary>
        /// Deserialize the output secion
        /// </summary>
        /// <param name="node">Node to deserialize from</param>
        /// <returns>true if reading the outut section was successfull</returns>
        public bool DeserializeFromTree(XmlNode node)
        {
            // A missing name becomes "Output 1". Clashing names are resolved later by the
            // section's ConsistencyCheck.
            Name = node.GetAttributeString("", "Name", "Output 1");

            DisableAudio = node.GetAttributeBool("", "DisableAudio", false);

            DisableVideo = node.GetAttributeBool("", "DisableVideo", false);

            // determines the type of output and if license allows
            string deserializedValue = node.GetAttributeString("", "OutputType", "");
            // Matching ignores case, and several spellings map to RA_RV. Any unknown or missing
            // type also becomes RA_RV and so falls under the RealMedia licence check.
            switch (deserializedValue.ToLowerInvariant())
            {
                case "ra":
                case "rv":
                case "ra/rv":
                case "rm":
                    OutputType = OutputTypeEnum.RA_RV;
                    break;
                case "r5":
                    OutputType = OutputTypeEnum.THREEGPP_R5;
                    break;
                case "mp4":
                    OutputType = OutputTypeEnum.MP4;
                    break;
                case "r6":
                    OutputType = OutputTypeEnum.THREEGPP_R6;
                    break;
                case "mp3":
                    OutputType = OutputTypeEnum.MP3;
                    break;
                case "isma1":
                    OutputType = OutputTypeEnum.ISMA1;
                    break;
                case "isma2":
                    OutputType = OutputTypeEnum.ISMA2;
                    break;
                default:
                    OutputType = OutputTypeEnum.RA_RV;
                    break;
            }
            switch (OutputType)
            {
                case OutputTypeEnum.RA_RV:
                    // A type not enabled by the licence records an error and rejects the whole
                    // output before any of its details are read.
                    if (!SKU.EnableRA) 
                    {
                        Top.RecordLicenseError("RealMedia output type");
                        return false;
                    } 
                    break;
                case OutputTypeEnum.MP4:
                    if (!SKU.EnableMP4) 
                    {
                        Top.RecordLicenseError("MP4 output type");
                        return false;
                    } 
                    break;
                case OutputTypeEnum.THREEGPP_R5:
                case OutputTypeEnum.THREEGPP_R6:
                    if (!SKU.Enable3GPP) 
                    {
                        Top.RecordLicenseError("3GPP output type");
                        return false;
                    } 
                    break;
                case OutputTypeEnum.MP3:
                    if (!SKU.EnableMP3) 
                    {
                        Top.RecordLicenseError("MP3 output type");
                        return false;
                    } 
                    break;
                case OutputTypeEnum.ISMA1:
                    if (!SKU.EnableISMA1)
                    {
                        Top.RecordLicenseError("ISMA 1.0 output type");
                        return false;
                    } 
                    break;
                case OutputTypeEnum.ISMA2:
                    if (!SKU.EnableISMA2) 
                    {
                        Top.RecordLicenseError("ISMA 2.0 output type");
                        return false;
                    } 
                    break;
            }

            // determine the output profile Id (new version)
            List<string> validProfileIds = CodecTable.GetOutputProfileIds(OutputType);
            // The newer attribute takes priority. The older one is read only when the newer one is
            // missing or empty.
            OutputProfileId = node.GetAttributeString("", "OutputTypeProfile", "");
            if (OutputProfileId == "")
            {
                // default to the old version
                OutputProfileId = node.GetAttributeString("", "OutputProfile", "");
            }

            // check that the profile ID is there.
            if (!validProfileIds.Contains(OutputProfileId))
                OutputProfileId = "auto";

            XmlNode metadataNode = node.Find("Metadata");
            if (metadataNode != null)
                ClipInfo.DeserializeFromTree(OutputType, metadataNode);

            XmlNode destinationsNode = node.Find("Destinations");
            if (destinationsNode != null)
            {
                foreach (XmlNode destinationNode in destinationsNode.GetMatchingChildren("Destination"))
                {
                    string destinationType = destinationNode.GetAttributeString("", "xsi:type", "");

                    Destination destination = null;
                    destinationType = destinationType.ToLowerInvariant();

                    // The type is lower-cased before matching. Unknown types are skipped without
                    // an error. Both RTP multicast spellings create the same destination class.
                    switch (destinationType)
                    {
                        case "filedestination":
                            destination = new HelixFileDestination();
                            break;
                        case "helixpushserver":
                            destination = new HelixPushDestination();
                            break;
                        case "helixadvancedpushserver":
                            destination = new HelixAdvancedPushDestination();
                            break;
                        case "helixmulticastpushserver":
                            destination = new HelixMulticastDestination();
                            break;
                        case "helixpullserver":
                            destination = new HelixPullDestination();
                            break;
                        case "rtppushserver":
                            // The same xsi:type is an RTP push with RTSP announce when
                            // EnableRTSPAnnounce is true, as the template loader reads it.
                            if (destinationNode.GetAttributeBool("", "EnableRTSPAnnounce", false))
                                destination = new HelixRTPRTSPDestination();
                            else
                                destination = new HelixRTPPushDestination();
                            break;
                        case "rtpmulticastserver":
                            destination = new HelixRTPMulticastDestination();
                            break;
                        case "rtpmulticastpushserver":
                            destination = new HelixRTPMulticastDestination();
                            break;
                    }

                    if (destination != null)
                    {
                        HelixFileDestination fileDestination = destination as HelixFileDestination;
                        if (destination.DeserializeFromTree(destinationNode))
                        {
                            // A file destination replaces the single FileDestination slot, so if
                            // more than one is present the last valid one wins. Other kinds are
                            // appended to the list.
                            if (fileDestination != null)
                            {
                                FileDestination = fileDestination;
                            }
                            else
                            {
                                Destinations.Add(destination);
                            }
                        }
                    }
                }
            }


            {
                XmlNode audiencesNode = node.Find("Audiences");
                if (audiencesNode != null)
                {
                    foreach (XmlNode audienceNode in audiencesNode.GetMatchingChildren("Audience"))
                    {
                        // Audiences are built after the type and profile are settled, because each
                        // is created for that type and profile. An audience that fails to read is
                        // skipped.
                        Audience audience = new Audience(OutputType, OutputProfileId);

                        if (audience.DeserializeFromTree(audienceNode, OutputProfileId, true, false) == true)
                        {
                            Audiences.Add(audience);
                        }
                    }
                }
            }

            List<string> errors = new List<string>();
            // The result and the errors are thrown away, so an inconsistent output still loads
            // successfully.
            IsConsistent(ref errors);

            return true;
        }

        public bool IsConsistent(ref List<string> errors)
        {
            bool result = true;

            foreach (Audience audience in Audiences)
            {
                if (!audience.IsConsistent(OutputType, OutputProfileId, ref errors))
                    result = false;               
            }
            return result;
        }

        public bool IsRMHDCodec()
        {
            // is this a RMHD or RM codec?
            bool bIsRMHDCodec = false;
            foreach (Audience audience in Audiences)
            {
                // Compares with the current culture's lower case, unlike the invariant casing used
                // elsewhere in this file.
                if (audience.VideoStream.DisplayedName.ToLower().Equals("rmhd"))
                {
                    bIsRMHDCodec = true;
                    break;
                }
            }
            return bIsRMHDCodec;
        }

        public void SerializeToTree(XmlNode parOutputs, Top.SerializeFormat format)
        {
            string typeName = null;
            XmlNode outputNode = parOutputs.CreateNode("Output");

            // set according to the codec type
            switch (OutputType)
            {
                // An RA_RV output is saved as "rmhd" when any audience uses the RMHD video codec.
                // When read back, "rmhd" is not among the recognised type strings, so it falls
                // back to RA_RV.
                case OutputTypeEnum.RA_RV:  // might be RM or RV
                    if (IsRMHDCodec()) // is this a RMHD or RM codec?
                        typeName = "rmhd";
                    else
                        typeName = "rm";
                    break;
                case OutputTypeEnum.THREEGPP_R5:
                    typeName = "r5";
                    break;
                case OutputTypeEnum.MP4:
                    typeName = "mp4";
                    break;
                case OutputTypeEnum.THREEGPP_R6:
                    typeName = "r6";
                    break;
                case OutputTypeEnum.MP3:
                    typeName = "mp3";
                    break;
                case OutputTypeEnum.ISMA1:
                    typeName = "isma1";
                    break;
                case OutputTypeEnum.ISMA2:
                    typeName = "isma2";
                    break;
            }

            outputNode.SetAttributeString("", "OutputType", typeName);
            // The profile is written only for ISMA types. Other types read back with the profile
            // "auto" unless an older profile attribute is present.
            if (OutputType == OutputTypeEnum.ISMA1 || OutputType == OutputTypeEnum.ISMA2)
            {
                outputNode.SetAttributeString("", "OutputTypeProfile", OutputProfileId);
            }

            outputNode.SetAttributeString("", "Name", Name);
            outputNode.SetAttributeBool("", "DisableAudio", DisableAudio);
            outputNode.SetAttributeBool("", "DisableVideo", DisableVideo);

            XmlNode metadataNode = outputNode.FindOrCreate("Metadata");
            // With no metadata entries the element is removed, so no empty element is written.
            if (ClipInfo._Contents.Count == 0)
            {
                metadataNode.Remove();
            }
            else
            {
                ClipInfo.SerializeToTree(OutputType, metadataNode);
            }

            XmlNode destinationsNode = outputNode.FindOrCreate("Destinations");
            
            // delete all children before restoring them
            destinationsNode.RemoveChildren();
            
            // The file destination is written first, before the other destinations.
            FileDestination.SerializeToTree(OutputType, destinationsNode, false, format);

            foreach (Destination destination in Destinations)
            {
                destination.SerializeToTree(OutputType, destinationsNode, false, format);
            }

            // Removed when no destination wrote any child.
            if (destinationsNode.GetChildren().Count == 0)
            {
                destinationsNode.Remove();
            }


            {
                XmlNode audiencesNode = outputNode.FindOrCreate("Audiences");
                
                audiencesNode.RemoveChildren();
                
                if (Audiences.Count == 0)
                {
                    audiencesNode.Remove();

                    // Returning here is safe only because audiences are the last part written.
                    return;
                }

                foreach (Audience audience in Audiences)
                {
                    audience.SerializeToTree(audiencesNode, false);
                }
            }
        }

        /// <summary>
        /// Find an audience name
        /// </summary>
        /// <param name="name">the name</param>
        /// <returns>an audience configuration corresponding to the name, or null if one doesn't exist</returns>
        public Audience FindAudience(string name)
        {
            foreach (Audience audience in Audiences)
            {
                if (audience.Name == name)
                    return audience;
            }

            return null;
        }

        /// <summary>
        /// method create an audience
        /// </summary>
        /// <param name="name">name to give the audience, or "" to have the method create a name</param>
        /// <returns>a new audience configuration, not added to the output configuration yet</returns>
        public Audience CreateNewAudience(string name)
        {
            if (name == "")
            {
                // Tries Encoding1, Encoding2 and so on until a name is free. The audience is not
                // added, so two calls in a row with no add in between return the same name.
                for (int attempt = 1; true; attempt++)
                {
                    name = String.Format("Encoding{0}", attempt);

                    if (FindAudience(name) == null)
                        break;
                }
            }
            Audience audience = Audience.Create(this.OutputType, OutputProfileId);

            audience.Name = name;
            return audience;
        }




        /// <summary>
        /// Make a destination name unique
        /// Add extensions if necessary to make the name unique.
        /// </summary>
        /// <param name="destination">the destination whose name will be changed</param>
        public void MakeDestinationNameUnique(Destination destination)
        {
            {
                bool seenthis = false;

                // An empty name is changed to "Noname" before the duplicate check, so unnamed
                // destinations are renamed like any other clash.
                if (destination.Name == "")
                    destination.Name = "Noname";

                // Only the list is compared here, but FindDestination below also counts
                // FileDestination, so a new name never clashes with it.
                foreach (Destination destname in Destinations)
                {
                    if (destname != destination && destname.Name == destination.Name)
                    {
                        seenthis = true;
                        break;
                    }
                }

                if (!seenthis)
                {     
                    return;
                }
            }

            string removeuniquier = Unique.RemoveInstanceNumberFromName(destination.Name);

            for (int i = 1; true; i++)
            {
                string tryname = Unique.MakeUniqueNameAttempt(removeuniquier, i);

                if (FindDestination(tryname) == null)
                {
                    destination.Name = tryname;
                    return;
                }
            }

        }
        /// <summary>
        /// Make an audience name unique
        /// Add extensions if necessary to make the name unique.
        /// </summary>
        /// <param name="audience">the audience whose name will be changed</param>
        public void MakeAudienceNameUnique(Audience audience)
        {
            bool seenthis = false;
            foreach (Audience audienceName in Audiences)
            {
                if (audienceName != audience && audienceName.Name == audience.Name)
                {
                    seenthis = true;
                    break;
                }
            }
            if (!seenthis)
                return;

            string removeuniquier = Unique.RemoveInstanceNumberFromName(audience.Name);
            for (int i = 1; true; i++)
            {
                string tryname = Unique.MakeUniqueNameAttempt(removeuniquier, i);

                if (FindAudience(tryname) == null)
                {
                    audience.Name = tryname;
                    return;
                }
            }
        }

        /// <summary>
        /// Find an destination name
        /// </summary>
        /// <param name="name">the name</param>
        /// <returns>an destination configuration corresponding to the name, or null if one doesn't exist</returns>
        public Destination FindDestination(string name)
        {
            // The file destination is checked before the list, so when names collide it is the one
            // returned.
            if (FileDestination.Name == name)
                return FileDestination;

            foreach (Destination destination in Destinations)
            {
                if (destination.Name == name)
                    return destination;
            }

            return null;
        }

        /// <summary>
        /// Find a destination configuration based on it's stream name
        /// </summary>
        /// <param name="streamName">Stream name to find the destination configuration for</param>
        /// <returns>The destination configuration, or null if one doesn't exist</returns>
        public Destination FindDestinationByStreamName(string streamName)
        {
            if (FileDestination.Streamname == streamName)
                return FileDestination;

            foreach (Destination destination in Destinations)
            {
                if (destination.Streamname == streamName)
                    return destination;
            }

            return null;
        }

        /// <summary>
        /// Automatically create an unique destination name
        /// </summary>
        /// <returns>new destination name</returns>
        public string CreateUniqueDestinationName()
        {
            // Tries Destination1, Destination2 and so on, and counts the file destination as
            // taken.
            for (int attempt = 1; true; attempt++)
            {
                String name = String.Format("Destination{0}", attempt);

                if (FindDestination(name) == null)
                    return name;
            }
        }

        /// <summary>
        /// import input metadata into an output configuration
        /// </summary>
        /// <param name="globalClipInfo">the input metadata</param>
        /// <param name="keysImported">receives the imported keys</param>
        public void ImportGlobalMetadata(ClipInfo globalClipInfo, ref List<string> keysImported)
        {
            foreach (ClipInfoEntry localMetadata in globalClipInfo._Contents)
            {
                string mdTag = localMetadata.Name;
                string mdValue = localMetadata.Value;
                string mdType = localMetadata.ValueType;

                switch (mdTag.ToLowerInvariant())
                {
                    // Entries named "generated by" are never imported.
                    case "generated by": continue;   // clear pass for what added by encoder/prober. 
                    default: break;
                }
                // do any deviation needed on the input metadata.
                switch (OutputType)
                {
                    // rating is different from RA-RV
                    case Output.OutputTypeEnum.RA_RV:
                        // RealMedia outputs need the rating turned into text first. A null result
                        // skips the entry.
                        if (mdTag.ToLowerInvariant() == "rating")
                            mdValue = ClipInfo.RARatingToText(mdValue);
                        break;

                    default: break;
                }

                if (mdValue != null)
                    if (ClipInfo.IsCompatibleMetadataForImport(OutputType, mdTag, mdValue))
                    {

                        // Existing output values are never overwritten. The key is still reported
                        // as imported, because it passed the compatibility check.
                        if (false == this.ClipInfo.Contains(mdTag))
                            this.ClipInfo.SetEntry(mdTag, mdType, mdValue, globalClipInfo.Language);
                        keysImported.Add(mdTag);
                    }
            }
        }
    }

    /// <summary>
    /// Container for holding: Name, Value pairs that represent metadata
    /// </summary>
    public class ClipInfoEntry
    {
        public string Name;
        public string ValueType;
        public string Value;

        /// <summary>
        /// Constructor to initialize the values
        /// </summary>
        /// <param name="name">Name of the field</param>
        /// <param name="type">Type of the field value</param>
        /// <param name="value">Value of the field</param>
        public ClipInfoEntry(string name, string type, string value)
        {
            Name = name;
            ValueType = type;
            Value = value;
        }
    }
}
