using lannera;


using System;
using System.Collections.Generic;
using System.Xml;

namespace JobFile
{
    /// <summary>
    /// Output section configuration
    /// This class contains the output section of the pgj job file.
    /// It is purely the integrated memory representation of the XML file
    /// as defined in the XSD, except that everything is supplemented with default
    /// values if they don't appear in the XML file.
    /// </summary>
    public class OutputSection
    {
        public List<Output> Outputs = new List<Output>();
        /// <summary>
        /// Constructor Output section: Initialize to "empty" configuration
        /// </summary>
        public OutputSection()
        {
            // Clear replaces the list and then runs ConsistencyCheck, so a new section starts with
            // no outputs and nothing left to rename.
            Clear();
        }

        public void ConsistencyCheck()
        {
            //Cleanup each output
            foreach (Output output in Outputs)
            {
                output.ConsistencyCheck();
            }

            // Walks backwards so that, of two outputs with the same name, the later one is renamed
            // and the earlier keeps its name. Renaming only changes names, never the list, so the
            // indices stay valid.
            for (int i = Outputs.Count - 1; i >= 0; i--)
            {
                Output output = Outputs[i];
                // Runs after every output's own check, so each output's audience and destination
                // names are already unique before output names are compared.
                MakeOutputNameUnique(output);
            }
        }

        /// <summary>
        /// Is the complete set of output configurations consistent?
        /// If not, return a list of error messages.
        /// </summary>
        /// <param name="errors">Returns list of inconsistencies</param>
        /// <returns>True if outputs are consistent, false if not</returns>
        public bool IsConsistent(ref List<string> errors)
        {
            bool isconsistent = true;
            // Errors are gathered in a local list and appended to the caller's list only at the
            // end, so the caller's existing entries are kept.
            List<string> outerrors = new List<string>();

            foreach (Output output in Outputs)
            {
                // Keeps looping after the first failure so that every output reports its errors,
                // not just the first inconsistent one.
                if (!output.IsConsistent(ref outerrors))
                    isconsistent = false;
            }

            errors.AddRange(outerrors);
            return isconsistent;
        }

        /// <summary>
        /// Clear the output configuration to have no output(s)
        /// </summary>
        public void Clear()
        {
            //Clear list of output configurations
            Outputs = new List<Output>();

            ConsistencyCheck();
        }

        /// <summary>
        /// Find an named output configuration
        /// </summary>
        /// <param name="name">the name to search for</param>
        /// <returns>the output config of that name, or null if not found</returns>
        public Output FindOutput(string name)
        {
            foreach (Output output in Outputs)
            {
                // Exact, case-sensitive match; when several outputs share a name the first one in
                // list order is returned.
                if (output.Name == name)
                    return output;
            }

            return null;
        }

        /// <summary>
        /// Make an output config name unique
        /// Add extensions if necessary to make the name unique.
        /// </summary>
        /// <param name="output">the output whose name will be changed</param>
        public void MakeOutputNameUnique(Output output)
        {
            string lasttry = output.Name;

            bool seenthis = false;
            foreach (Output inputname in Outputs)
            {
                // Compares by reference so the output never clashes with itself. That lets it be
                // renamed whether or not it is already in the list.
                if (inputname != output && inputname.Name == lasttry)
                {
                    seenthis = true;
                    break;
                }
            }
            if (!seenthis)
                return;

            // Suffixes are built from the base name with any instance number removed, so a
            // duplicated numbered name is not given a second number stacked on the first.
            string removeuniquier = Unique.RemoveInstanceNumberFromName(output.Name);

            // Stops at the first free attempt. It only ends because the list is finite and each i
            // gives a different attempt name.
            for (int i = 1; true; i++)
            {
                string tryname = Unique.MakeUniqueNameAttempt(removeuniquier, i);

                // FindOutput also sees this output, so its current name counts as taken and is
                // never chosen again.
                if (FindOutput(tryname) == null)
                {
                    output.Name = tryname;
                    return;
                }
            }

        }

        /// <summary>
        /// Add a new output configuration (with type).
        /// </summary>
        /// <param name="outputType">the type of the new stream</param>
        /// <returns>the newly created output configuration</returns>
        public Output AddNewOutput(Output.OutputTypeEnum outputType, string name)
        {
            // The name argument is always overwritten here, so every new output starts from this
            // fixed name and MakeOutputNameUnique numbers it when that name is already used.
            name = "输出 1";

            Output newoutput = new Output();
            newoutput.Name = name;
            newoutput.OutputType = outputType;

            // Renamed before it is added, so the output never clashes with itself and the list
            // never holds a duplicate name.
            MakeOutputNameUnique(newoutput);
            Outputs.Add(newoutput);

            return newoutput;
        }

        /// <summary>
        /// Convert a 3GPP R5 and 3GPP R6 rating to a RA-RV style rating
        /// </summary>
        /// <param name="rating">3gpp rating</param>
        /// <returns>vernacular rating</returns>
        private string ThreeGPPToRARVRating(string rating)
        {
            // Lower-cased first, so the match ignores case. Any unknown value falls back to "No
            // Rating", the same as the omitted case.
            switch (rating.ToLowerInvariant())
            {
                case "(rating omitted)":
                    return "No Rating";
                case "all":
                    return "All Ages";
                case "g":
                    return "Older Children";
                case "pg":
                    return "Younger Teens";
                case "pg13":
                    return "Older Teens (15 & up)";
                case "r":
                    return "Adult Supervision Recommended";
                case "nc17":
                    return "Adults Only";
                default:
                    return "No Rating";
            }
        }

        /// <summary>
        /// Add a new output with default metadata.
        /// copies the first entry from each of the configured typed templates.
        /// </summary>
        /// <param name="job">the job the output is added to</param>
        /// <param name="outputType">the type of the new output</param>
        /// <param name="outputProfileId">the output profile id</param>
        /// <returns>the newly created output configuration</returns>
        public Output AddNewOutputWithDefaults(Top job, Output.OutputTypeEnum outputType, string outputProfileId)
        {
            // create a new output with the default name
            Output newOutput = AddNewOutput(outputType, "");

            // load preferences...
            List<Audience> audienceTemplates = TabOutputAudienceTemplates.LoadAllAudienceTemplates();
            // Starts as an empty preferences object, so an output type with no case below (for
            // example UNKNOWN) gets no audiences or destinations and an empty file extension.
            PreferencesFile.PerTypePreferences typePreferences = new PreferencesFile.PerTypePreferences();
            PreferencesFile.CommonTypePreferences commonPrefs = PreferencesFile.Preferences.CommonPreferences;
            string outputFileExtension = "";
            switch (outputType)
            {
                case Output.OutputTypeEnum.RA_RV:
                    typePreferences = PreferencesFile.Preferences.RARVPreferences;
                    outputFileExtension = "rm";
                    break;
                case Output.OutputTypeEnum.THREEGPP_R5:
                    typePreferences = PreferencesFile.Preferences.R5Preferences;
                    outputFileExtension = "3gp";
                    break;
                case Output.OutputTypeEnum.MP4:
                    typePreferences = PreferencesFile.Preferences.MP4Preferences;
                    outputFileExtension = "mp4";
                    break;
                case Output.OutputTypeEnum.THREEGPP_R6:
                    typePreferences = PreferencesFile.Preferences.R6Preferences;
                    outputFileExtension = "3gp";
                    break;
                case Output.OutputTypeEnum.MP3:
                    typePreferences = PreferencesFile.Preferences.MP3Preferences;
                    outputFileExtension = "mp3";
                    break;
                case Output.OutputTypeEnum.ISMA1:
                    typePreferences = PreferencesFile.Preferences.ISMA1Preferences;
                    outputFileExtension = "mp4";
                    break;
                case Output.OutputTypeEnum.ISMA2:
                    typePreferences = PreferencesFile.Preferences.ISMA2Preferences;
                    outputFileExtension = "mp4";
                    break;
            }

            // grab audiences from preferences
            foreach (string prefAudience in typePreferences.Audiences)
            {
                foreach (Audience template in audienceTemplates)
                {
                    // A template file that failed to load is listed as null.
                    if (template == null)
                        continue;
                    // A template matches either the preference name itself or that name with the
                    // user-defined suffix, ignoring case, so templates the user saved still match
                    // their preference entry.
                    if (template.Name.ToLowerInvariant() == prefAudience.ToLowerInvariant()
                        || template.Name.ToLowerInvariant() == (prefAudience + NewMainForm.User_Defined_Audience).ToLowerInvariant())
                    {
                        // The licence cap is checked again for every match, so once the allowed
                        // audience count is reached the remaining templates are skipped. The
                        // template is added only if it converts to this type and profile.
                        if (newOutput.IsAllowedToAddAnAudience())
                            if (template.ConvertToOutputType(outputType, outputProfileId))
                                newOutput.Audiences.Add(template);
                    }
                }
            }

            // add metadata from preferences
            if (commonPrefs.MetadataAuthor != "")
                newOutput.ClipInfo.SetEntry("Author", commonPrefs.MetadataAuthor, "eng");
            // Blank preference values are skipped, so the new output has no empty metadata
            // entries.
            if (commonPrefs.MetadataCopyright != "")
                newOutput.ClipInfo.SetEntry("Copyright", commonPrefs.MetadataCopyright, "eng");
            if (commonPrefs.MetadataKeywords != "")
                newOutput.ClipInfo.SetEntry("Keywords", commonPrefs.MetadataKeywords, "eng");
            switch (outputType)
            {
                // Rating and rating entity are copied only for 3GPP R6 outputs. Every other type
                // leaves them out.
                case Output.OutputTypeEnum.THREEGPP_R6:
                    if (commonPrefs.MetadataRating != "")
                        newOutput.ClipInfo.SetEntry("Rating", commonPrefs.MetadataRating, "eng");
                    if (commonPrefs.MetadataRatingEntity != "")
                        newOutput.ClipInfo.SetEntry("Rating Entity", commonPrefs.MetadataRatingEntity, "eng");
                    break;
                default:
                    break;
            }
            if (commonPrefs.MetadataTitle != "")
                newOutput.ClipInfo.SetEntry("Title", commonPrefs.MetadataTitle, "eng");

            // grab destinations from preferences
            List<Destination> destinationTemplates = TabOutputDestinationTemplates.LoadDestinationTemplates();
            foreach (Destination template in destinationTemplates)
            {
                foreach (string prefDest in typePreferences.Destinations)
                {
                    // MP3 outputs never get destinations from preferences, whatever the
                    // preferences list. Matching ignores case.
                    if (template.Name.ToLowerInvariant() == prefDest.ToLowerInvariant() && outputType != Output.OutputTypeEnum.MP3)
                        newOutput.Destinations.Add(template);
                }
            }
            // Set Filename and extention
            {
                string inputFilename = "";
                string inputFileNameOnly = "";
                FileInput firstfile = job.InputSection.GetFileInput();
                // With no file input, both names stay empty and the output file name is built
                // without an input name.
                if (firstfile != null)
                {
                    // cannot guarantee that this is a the first in the list, 
                    // When job is read in from .pgj, there is no guarantee that the first is stored first.
                    inputFilename = firstfile.Filename;
                    inputFileNameOnly = System.IO.Path.GetFileName(inputFilename);
                }

                // if a destination directory is active it replaces the input directory
                int jobOutputsCount = job.OutputSection.Outputs.Count;
                // The directory chosen in the main form takes priority over the preferences
                // directory. Either one replaces the input file's own directory but keeps its file
                // name.
                if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.destinationDir.Length > 0)
                    inputFilename = NewMainForm.newMainFormInstance.destinationDir 
                        + System.IO.Path.DirectorySeparatorChar + inputFileNameOnly;
                else if (commonPrefs.OutputFileDir != "") // only of destinationDir ist not used
                    inputFilename = commonPrefs.OutputFileDir + System.IO.Path.DirectorySeparatorChar + inputFileNameOnly;

                // Template with placeholders that ExpandOutputFilename fills in, using the input
                // path, input file name, output name and type extension.
                string tmpOutputExtName = "%InputFilePath%\\%InputFileName%_%OutputName%.%OutputTypeExt%";

                // The output count is read after AddNewOutput has already added this output. So
                // the first output in a job is passed "output_1", not "output_0".
                newOutput.FileDestination.FileName =
                    PreferencesFile.ExpandOutputFilename("output_" + jobOutputsCount,
                                inputFilename, outputFileExtension, tmpOutputExtName);
            }

            return newOutput;
        }

        /// <summary>
        /// remove an output configuration from the list
        /// </summary>
        /// <param name="output">the output configuration to remove</param>
        public void RemoveOutput(Output output)
        {
            Outputs.Remove(output);

            // After a removal, surviving duplicate names are renamed again.
            ConsistencyCheck();
        }

        // One output
        public bool DeserializeOneOutput(XmlNode outputNode)
        {
            Output output = new Output();

            // An output that fails to read, for example because its format is not licensed, is
            // dropped and not added to the list.
            if (!output.DeserializeFromTree(outputNode))
                return false;

            Outputs.Add(output);

            return true;
        }

        /// <summary>
        /// Deserialize the output section from the XML file
        /// </summary>
        /// <param name="root">the root of the XML document tree</param>
        /// <returns>true if the version is correct, false if reading failed</returns>
        public bool DeserializeFromTree(XmlNode root)
        {
            bool ok = true;

            // The multi-output element takes priority. The single-output element is read only when
            // the multi-output element is missing.
            XmlNode parOutputs = root.Find("Job.ParOutputs");

            Outputs.Clear();

            if (parOutputs != null)
            {
                foreach (XmlNode outputNode in parOutputs.GetMatchingChildren("Output"))
                {
                    if (!DeserializeOneOutput(outputNode))
                    {
                        ok = false;
                        // Stops at the first output that fails to read. Outputs read before it
                        // stay in the list and the method returns false.
                        break;
                    }
                }
            }
            else
            {
                XmlNode outputNode = root.Find("Job.Output");

                // A missing output section is not an error
                if (outputNode != null && !DeserializeOneOutput(outputNode))
                    ok = false;
            }

            // Runs even after a failure, so the outputs that were read get unique names.
            ConsistencyCheck();

            return ok;
        }

        /// <summary>
        /// Build the output section DOM tree.
        /// The existing children of the outputs node are removed before the configured
        /// outputs are written.
        /// </summary>
        /// <param name="jobNode">the node just beneath the root of the XML tree</param>
        /// <param name="format">the serialization format</param>
        public void SerializeToTree(XmlNode jobNode, Top.SerializeFormat format)
        {
            XmlNode parent = jobNode.FindOrCreate("ParOutputs");

            // Delete the children before adding new ones (needed for output fields)
            if (Outputs.Count == 0)
            {
                // The node is emptied in both branches, so stale outputs from an earlier save
                // never survive. With no outputs, only the empty element is left.
                while (parent.GetChildren().Count > 0)
                    parent.GetChildren()[0].Remove();

                return;
            }
            while (parent.GetChildren().Count > 0)
                parent.GetChildren()[0].Remove();

            foreach (Output output in Outputs)
            {
                output.SerializeToTree(parent, format);
            }
        }
        /// <summary>
        /// Returns true if there is one or more files to encode to
        /// </summary>
        public bool DestinationReadyToEncode()
        {
            if (Outputs.Count == 0)
                return false;

            foreach (Output output in Outputs)
            {
                // An output is not ready only when it has neither a file name nor any extra
                // destination. Either one is enough.
                if (output.FileDestination.FileName == "" && output.Destinations.Count == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Checks if each output configuration has at least one audience
        /// </summary>
        /// <returns>true if audiences are available</returns>
        public bool AudienceReadyToEncode()
        {
            // An empty output list passes this check. ReadyToEncode still fails in that case
            // because the destination check rejects it.
            foreach (Output output in Outputs)
            {
                if (output.Audiences.Count == 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Check the readyness of the entities necessary for running encoding
        /// </summary>
        /// <returns>true if ready for encoding</returns>
        public bool ReadyToEncode()
        {
            // Short-circuits: the audience check runs only when every output has a destination.
            return DestinationReadyToEncode() && AudienceReadyToEncode();
        }

        /// <summary>
        /// import input metadata into all output configurations
        /// </summary>
        /// <param name="clipInfo">the input metadata</param>
        /// <param name="keysImported">receives the imported keys</param>
        public void ImportGlobalMetadata(ClipInfo clipInfo, ref List<string> keysImported)
        {
            // The same key may be added to keysImported once for each output that accepts it.
            foreach (Output output in Outputs)
            {
                output.ImportGlobalMetadata(clipInfo, ref keysImported);
            }
        }
    }
}
