/*
 * Shows the server destination templates stored as .rpsd files in the preferences' template
 * directory and lets the user pick one, filtered by destination type and by name. The constructor
 * loads every valid template into TemplateDestinations, fills the type combo according to the
 * output type, then builds the list. UpdateList rebuilds the list from TemplateDestinations using
 * two filters: FilterDestinationType, copied from the combo text, and Filter, the lower-cased name
 * text. After the dialog closes with OK, the caller reads the choice through
 * GetDestinationTemplate. The static members load, validate and save template files without
 * needing a dialog instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace lannera
{
    public partial class TabOutputDestinationTemplates : LocationPersistentForm
    {
        /// <summary>
        /// Placeholder entry shown when no template passes the type filter and the name filter is
        /// empty; GetDestinationTemplate turns it into a new destination of the filtered type.
        /// </summary>
        const string EMPTY = "默认";

        /// <summary>
        /// The only effect of the dialog type in this class is that EDIT_PREFERENCES relabels the
        /// OK button.
        /// </summary>
        public enum DialogTypeEnum { ADD_JOB, EDIT_PREFERENCES }

        /// <summary>
        /// These strings are the combo items and also the case labels in
        /// DestinationMatchesDestinationType and GetDestinationTemplate. FilterDestinationType is
        /// matched against them by exact text.
        /// </summary>
        const string ALL_HELIX = "All Helix Broadcast Types";       
        const string HELIX_PUSH = "Helix Push";
        const string HELIX_PULL = "Helix Pull";
        const string HELIX_ADVANCED_PUSH = "Helix Advanced Push";
        const string HELIX_MULTICAST_PUSH = "Helix Multicast Push";
        const string ALL_RTP = "All RTP Broadcast Types";
        const string RTP_MULTICAST_PUSH = "RTP Multicast Push";
        const string RTP_PUSH = "RTP Push";
        const string RTP_RTSP = "RTP via RTSP Announce";

        // Used for the Default ComboBox
        const string ALL_TYPES = "所有服务器类型";

        private JobFile.Output.OutputTypeEnum OutputType;
        /// <summary>
        /// Full, unfiltered set of loaded templates; it is reloaded from disk after a delete.
        /// </summary>
        private List<JobFile.Destination> TemplateDestinations;
        /// <summary>
        /// Text of the selected type; the empty initial value lets every non-rejected destination
        /// through.
        /// </summary>
        string FilterDestinationType = "";
        /// <summary>
        /// Already lower-cased in the TextChanged handler, so UpdateList can compare it directly
        /// against lower-cased names.
        /// </summary>
        string Filter = "";

        
        /// <summary>
        /// InitializeComponent must run before the combo and list are touched, and templates must
        /// be loaded before UpdateList filters them.
        /// </summary>
        public TabOutputDestinationTemplates(JobFile.Output.OutputTypeEnum outputType, DialogTypeEnum dialogType, List<string> selectedNames)
        {
            OutputType = outputType;

            InitializeComponent();
            Icon = SKU.BrandedIcon;

            TemplateDestinations = LoadDestinationTemplates();

            // Populate the combo box, and select the default matching the output
            comboDestinationType.SelectedIndex = -1;
            comboDestinationType.Items.Clear();

            // HTTP output offers only Helix types and defaults to ALL_HELIX. Other outputs offer
            // RTP and Helix types and default to ALL_TYPES. Multicast entries are added only when
            // SKU.EnableMulticast is set.
            if (outputType == JobFile.Output.OutputTypeEnum.HTTP)
            {
                comboDestinationType.Items.Add(ALL_HELIX);
                comboDestinationType.Items.Add(HELIX_PUSH);
                comboDestinationType.Items.Add(HELIX_PULL);
                comboDestinationType.Items.Add(HELIX_ADVANCED_PUSH);

                if (SKU.EnableMulticast)
                {
                    comboDestinationType.Items.Add(HELIX_MULTICAST_PUSH);
                }

                // IndexOf is used rather than a fixed index because the optional multicast entries
                // change the item positions.
                comboDestinationType.SelectedIndex = comboDestinationType.Items.IndexOf(ALL_HELIX);
            }
            else
            {
                comboDestinationType.Items.Add(ALL_TYPES);
                comboDestinationType.Items.Add(ALL_RTP);
                comboDestinationType.Items.Add(RTP_PUSH);
                comboDestinationType.Items.Add(RTP_RTSP);

                if (SKU.EnableMulticast)
                {
                    comboDestinationType.Items.Add(RTP_MULTICAST_PUSH);
                }

                comboDestinationType.Items.Add(ALL_HELIX);
                comboDestinationType.Items.Add(HELIX_PUSH);
                comboDestinationType.Items.Add(HELIX_PULL);
                comboDestinationType.Items.Add(HELIX_ADVANCED_PUSH);

                if (SKU.EnableMulticast)
                {
                    comboDestinationType.Items.Add(HELIX_MULTICAST_PUSH);
                }

                comboDestinationType.SelectedIndex = comboDestinationType.Items.IndexOf(ALL_TYPES);
            }

            // refresh after setting filter
            UpdateList();

            // UpdateList cleared the selection, so OK and Delete start disabled until an item is
            // chosen.
            CheckFormValues();

            // Preselects only names that survived both filters; names not in the list return -1
            // and are skipped.
            if (selectedNames != null)
            {
                foreach (string name in selectedNames)
                {
                    int index = listDestinations.Items.IndexOf(name);
                    if (index != -1)
                    {
                        listDestinations.SelectedIndices.Add(index);
                    }
                }
            }

            if (dialogType == DialogTypeEnum.EDIT_PREFERENCES)
            {
                buttonOK.Text = "&OK";
            }
        }

        /// <summary>
        /// Resolves the directory against Program.BaseDirectory. On any exception it posts a sticky
        /// alert (code 103) and returns an empty list instead of throwing, so callers just see no
        /// templates.
        /// </summary>
        private static List<string> GetDestinationTemplateFilenames()
        {
            string directory = PreferencesFile.Preferences.DefaultDestinationTemplateDirectory;
            List<string> list = new List<string>();

            directory = Utils.RelativeToAbsolute(Program.BaseDirectory, directory);

            try
            {
                list.AddRange(System.IO.Directory.GetFiles(directory, "*.rpsd"));
            }
            catch (Exception)
            {
                string message = "Error opening Output Server Templates Directory. Please check your preferences to ensure the directory exists and you have read/write permissions.";
                string description = "Can not open Output Server Templates directory \"" + directory + "\".  Please check your preferences and ensure that the directory exists and you have permissions to that location.";
                SettingsAdvisor.AddStickyNotice(
                    SettingsAdvisorItem.SeverityEnum.ALERT,
                    103,
                    message,
                    description);
            }

            return list;
        }

        /// <summary>
        /// Runs validation on each template file; the results are discarded and nothing is added to
        /// a list.
        /// </summary>
        public static void PreloadDestinationTemplates()
        {
            foreach (string filename in GetDestinationTemplateFilenames())
            {
                EncoderControl.ValidateServerTemplateFile(filename);
            }
        }

        /// <summary>
        /// Files that fail ValidateServerTemplateFile are skipped silently. Files that validate but
        /// do not deserialize get one message box each and are left out. The directory in the catch
        /// message is the unresolved preference value, not the absolute path.
        /// </summary>
        public static List<JobFile.Destination> LoadDestinationTemplates()
        {
            List<JobFile.Destination> list = new List<JobFile.Destination>();

            string directory = PreferencesFile.Preferences.DefaultDestinationTemplateDirectory;
            try
            {
                bool validate_succeeded;
                foreach (string filename in GetDestinationTemplateFilenames())
                {
                    validate_succeeded = EncoderControl.ValidateServerTemplateFile(filename);
                    
                    if (validate_succeeded)
                    {
                        string errors;
                        JobFile.Destination dest = JobFile.Destination.DeserializeDestinationTemplate(filename, out errors);
                        if (dest == null)
                        {
                            MessageBox.Show("File: " + filename + "\r\n" + errors, "Can't load server template", MessageBoxButtons.OK);
                        }
                        else
                        {
                            list.Add(dest);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Directory: " + directory + "\r\n" + ex.Message, "Can't list server templates", MessageBoxButtons.OK);
            }

            return list;
        }

        private void CheckFormValues()
        {
            // OK and Delete both depend on a selection, so they are enabled together.
            bool enableButtons = (listDestinations.SelectedIndex != -1);
            buttonOK.Enabled = enableButtons;
            buttonDelete.Enabled = enableButtons;
        }

        /// <summary>
        /// Builds the path as directory + "\" + name + ".rpsd" and resolves it against
        /// Program.BaseDirectory; for example, "templates" and "Main" give "templates\Main.rpsd"
        /// under the base directory. If the file exists and the answer is No or Cancel, it returns
        /// true with empty errors and writes nothing. Otherwise it returns the serializer's result.
        /// </summary>
        public static bool SaveAsTemplate(JobFile.Output.OutputTypeEnum OutputType, JobFile.Destination destination, out string errors)
        {
            string filename = PreferencesFile.Preferences.DefaultDestinationTemplateDirectory + "\\" + destination.Name + ".rpsd";
            filename = Utils.RelativeToAbsolute(Program.BaseDirectory, filename);

            errors = "";

            if (System.IO.File.Exists(filename))
            {
                if (MessageBox.Show("Template '" + destination.Name + "' already exists. Do you want to replace it?", "Save Template", MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                {
                    return true;
                }
            }

            return destination.SerializeDestinationTemplate(OutputType, filename, JobFile.Top.SerializeFormat.FILE, out errors);
        }

        /// <summary>
        /// For the EMPTY entry it returns a new destination chosen by the type filter: ALL_TYPES
        /// and ALL_HELIX give advanced push, and ALL_RTP gives RTP push. For a named entry it
        /// returns the first loaded template with that exact Name, which is the instance held in
        /// TemplateDestinations, not a copy.
        /// </summary>
        public JobFile.Destination GetDestinationTemplate()
        {
            string selectedName = (string)listDestinations.SelectedItem;
            if (selectedName == EMPTY)
            {
                switch (FilterDestinationType)
                {
                    case ALL_TYPES:
                    case ALL_HELIX:
                        return new JobFile.HelixAdvancedPushDestination();

                    case HELIX_PUSH:
                        return new JobFile.HelixPushDestination();

                    case HELIX_PULL:
                        return new JobFile.HelixPullDestination();

                    case HELIX_ADVANCED_PUSH:
                        return new JobFile.HelixAdvancedPushDestination();

                    case HELIX_MULTICAST_PUSH:
                        return new JobFile.HelixMulticastDestination();

                    case ALL_RTP:
                        return new JobFile.HelixRTPPushDestination();

                    case RTP_MULTICAST_PUSH:
                        return new JobFile.HelixRTPMulticastDestination();

                    case RTP_PUSH:
                        return new JobFile.HelixRTPPushDestination();

                    case RTP_RTSP:
                        return new JobFile.HelixRTPRTSPDestination();

                    default:
                        return new JobFile.HelixAdvancedPushDestination();
                }
            }
            else
            {
                foreach (var destination in TemplateDestinations)
                {
                    if (destination.Name == selectedName)
                    {
                        return destination;
                    }
                }
            }
            // Reached when nothing is selected (SelectedItem is null) or no loaded template has
            // the selected name.
            return new JobFile.HelixFileDestination();
        }

        /// <summary>
        /// The checks use `as` casts, so a destination also counts as any listed type it derives
        /// from. Multicast destinations are rejected when multicast is disabled. File destinations
        /// are rejected before the filter is consulted, so even the empty filter hides them.
        /// </summary>
        private bool DestinationMatchesDestinationType(JobFile.Destination destination)
        {
            JobFile.HelixFileDestination helix_file = destination as JobFile.HelixFileDestination;
            JobFile.HelixPushDestination helix_push = destination as JobFile.HelixPushDestination;
            JobFile.HelixAdvancedPushDestination helix_ad_push = destination as JobFile.HelixAdvancedPushDestination;
            JobFile.HelixPullDestination helix_pull = destination as JobFile.HelixPullDestination;
            JobFile.HelixMulticastDestination helix_multicast = destination as JobFile.HelixMulticastDestination;
            JobFile.HelixRTPPushDestination rtp_push = destination as JobFile.HelixRTPPushDestination;
            JobFile.HelixRTPMulticastDestination rtp_multicast = destination as JobFile.HelixRTPMulticastDestination;
            JobFile.HelixRTPRTSPDestination rtp_rtsp = destination as JobFile.HelixRTPRTSPDestination;

            if ((helix_multicast != null) || (rtp_multicast != null))
            {
                if (!SKU.EnableMulticast)
                {
                    return false;
                }
            }

            // Did anybody really ever archive to a file as a default template?
            if (helix_file != null)
            {
                return false;
            }

            switch (FilterDestinationType)
            {
                case "":
                    return true;

                case ALL_TYPES:
                    return ((helix_push != null) || (helix_ad_push != null) || (helix_pull != null) ||
                            (helix_multicast != null) || (rtp_push != null) || (rtp_multicast != null) || (rtp_rtsp != null));

                case ALL_HELIX:
                    return ((helix_push != null) || (helix_ad_push != null) || (helix_pull != null) || (helix_multicast != null));

                case HELIX_PUSH:
                    return (helix_push != null);
                case HELIX_PULL:
                    return (helix_pull != null);
                case HELIX_ADVANCED_PUSH:
                    return (helix_ad_push != null);
                case HELIX_MULTICAST_PUSH:
                    return (helix_multicast != null);

                // ALL_RTP includes RTSP Announce templates, as ALL_TYPES does.
                case ALL_RTP:
                    return ((rtp_push != null) || (rtp_multicast != null) || (rtp_rtsp != null));

                case RTP_MULTICAST_PUSH:
                    return (rtp_multicast != null);
                case RTP_PUSH:
                    return (rtp_push != null);
                case RTP_RTSP:
                    return (rtp_rtsp != null);

                // Unrecognised filter text matches nothing; UpdateList then falls back to the
                // EMPTY entry if the name filter is blank.
                default:
                    return false;
            }
        }

        // Update the list box from the list of destinations and the current type filters
        private void UpdateList()
        {
            // The selection is reset before the items are cleared, so no stale index survives the
            // rebuild.
            listDestinations.SelectedIndex = -1;
            listDestinations.Items.Clear();

            // Apply the types filter first
            List<string> list = new List<string>();
            foreach (JobFile.Destination destination in TemplateDestinations)
            {
                if (DestinationMatchesDestinationType(destination))
                {
                    list.Add(destination.Name);
                }
            }

            // Now apply the name filter
            var sorted_list = list.FindAll(delegate(string s) { return s.ToLowerInvariant().IndexOf(Filter) != -1; });

            // Populate the list box
            foreach (string name in sorted_list)
            {
                // FindAll keeps the order of TemplateDestinations. A name matches when its
                // lower-cased form contains Filter, so "push" matches "Helix Push Server", and an
                // empty Filter matches every name.
                listDestinations.Items.Add(name);
            }

            // No matching templates add the empty string
            if ((Filter == "") && (listDestinations.Items.Count == 0))
            {
                // With a non-empty name filter and no match the list stays empty, so OK and Delete
                // stay disabled instead of offering the placeholder.
                listDestinations.Items.Add(EMPTY);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Sets the result explicitly before closing, matching the OK path.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void persistentNameFilter_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke lower-cases the text and rebuilds the list.
            Filter = persistentNameFilter.Text.ToLowerInvariant();
            UpdateList();
        }

        /// <summary>
        /// Double-clicking only closes the dialog as OK when an item is selected, so an empty click
        /// does not return a null choice.
        /// </summary>
        private void listDestinations_DoubleClick(object sender, EventArgs e)
        {
            if (listDestinations.SelectedIndex == -1)
            {
                return;
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void listDestinations_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        private void comboDestinationType_SelectedValueChanged(object sender, EventArgs e)
        {
            // With a DropDownList combo, Text equals the selected item's string, which is the
            // value the filter switches compare against.
            FilterDestinationType = comboDestinationType.Text;
            UpdateList();
        }

        /// <summary>
        /// Deletes only when the resolved destination has a LoadedTemplateFilename and the user
        /// answers Yes. After the attempt, whether the deletion succeeded or failed, it reloads
        /// every template from disk and rebuilds the list, which clears the selection.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            JobFile.Destination destination = GetDestinationTemplate();
            if ((destination.LoadedTemplateFilename != null) && (MessageBox.Show("您确认要删除已选的模板吗?", "删除模板", MessageBoxButtons.YesNoCancel) == DialogResult.Yes))
            {
                try
                {
                    System.IO.File.Delete(destination.LoadedTemplateFilename);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to delete file '" + destination.LoadedTemplateFilename + "': " + ex.Message, "Can't delete template", MessageBoxButtons.OK);
                }
                TemplateDestinations = LoadDestinationTemplates();
                UpdateList();
            }
        }
    }
}
