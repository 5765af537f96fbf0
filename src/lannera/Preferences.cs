/*
 * Shows the application's preferences in a dialog and moves them between the shared
 * PreferencesFile.Preferences object and the form's controls. The constructor loads the
 * preferences file and fills the controls through PreferencesToControls. The OK button copies the
 * controls back through ControlsToPreferences, which also writes the file, and then closes the
 * dialog. CheckFormValues alone decides which controls are enabled. Every checkbox and radio
 * handler calls it, and SKU flags can force the watchdog and SNMP options off. Cancel closes
 * through the designer-set DialogResult.Cancel without calling ControlsToPreferences.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace lannera
{
    public partial class Preferences : LocationPersistentForm
    {
        /// <summary>
        /// Order matters here: the functional-area list must be filled before PreferencesToControls
        /// checks items in it by index, and the file must be deserialized before its values are
        /// copied into the controls.
        /// </summary>
        public Preferences()
        {
            InitializeComponent();

            // Replaces the icon that InitializeComponent loaded from the form's resources.
            Icon = SKU.BrandedIcon;

            // Add all the functional areas (skipping the empty one) to the list box.
            foreach (string s in PreferencesFile.AllFunctionalAreas)
            {
                // The checked list gets one item per non-empty area, so its indices are one less
                // than the positions in AllFunctionalAreas whenever the empty entry is the first
                // element. Both PreferencesToControls and ControlsToPreferences rely on that
                // offset of one.
                if (s != "") listBoxFunctionalArea.Items.Add(s);
            }

            PreferencesFile.DeserializeFromFileInteractive();
            PreferencesToControls();
        }

        /// <summary>
        /// Recomputes the Enabled state of dependent controls from the current checks and radio
        /// selections. It reads only control state and SKU flags, so it can be called any number of
        /// times and in any order. A change that adds a new dependent control needs a line here
        /// and, if the control drives others, a CheckedChanged handler that calls this method.
        /// </summary>
        private void CheckFormValues()
        {
            // A typed temporary path only matters when "other location" is chosen. With the "same
            // as target" radio checked, both the combo and its browse button are greyed out.
            comboTmp.Enabled = radioTmpOther.Checked;
            buttonTmpBrowse.Enabled = radioTmpOther.Checked;

            // When rolling is on, exactly one of the size box and the time combo is enabled,
            // picked by the size radio. When rolling is off, all four rolling controls are
            // disabled, but their values are kept and saved anyway.
            if (checkEnableLogFileRolling.Checked)
            {
                radioSizeBasedRoll.Enabled = true;
                radioTimeBasedRoll.Enabled = true;
                if (radioSizeBasedRoll.Checked)
                {
                    numericRollSizeLimit.Enabled = true;
                    comboRollTimeLimit.Enabled = false;
                }
                else
                {
                    numericRollSizeLimit.Enabled = false;
                    comboRollTimeLimit.Enabled = true;
                }
            }
            else
            {
                radioSizeBasedRoll.Enabled = false;
                numericRollSizeLimit.Enabled = false;
                radioTimeBasedRoll.Enabled = false;
                comboRollTimeLimit.Enabled = false;
            }

            // Clearing Checked on a checked box raises CheckedChanged, which calls this method
            // again. In that nested call the box is already unchecked, so setting it false raises
            // no further event and the recursion stops after one level.
            if (!SKU.EnableAVSignalDetection)
            {
                checkBoxAudioWatchdogs.Checked = false;
                checkBoxAudioWatchdogs.Enabled = false;
                checkBoxVideoWatchdogs.Checked = false;
                checkBoxVideoWatchdogs.Enabled = false;
            }

            bool audio_watchdogs_enabled = checkBoxAudioWatchdogs.Checked;
            label1.Enabled = audio_watchdogs_enabled;
            numericSilenceLevel.Enabled = audio_watchdogs_enabled;
            label2.Enabled = audio_watchdogs_enabled;
            numericSilenceSeconds.Enabled = audio_watchdogs_enabled;
            label3.Enabled = audio_watchdogs_enabled;
            label4.Enabled = audio_watchdogs_enabled;
            numericImbalanceSeconds.Enabled = audio_watchdogs_enabled;
            label5.Enabled = audio_watchdogs_enabled;
            label6.Enabled = audio_watchdogs_enabled;
            numericClippingSeconds.Enabled = audio_watchdogs_enabled;
            label7.Enabled = audio_watchdogs_enabled;
            label8.Enabled = audio_watchdogs_enabled;
            numericOutOfPhaseSeconds.Enabled = audio_watchdogs_enabled;
            label9.Enabled = audio_watchdogs_enabled;

            bool video_watchdogs_enabled = checkBoxVideoWatchdogs.Checked;
            label10.Enabled = video_watchdogs_enabled;
            numericNoSignalComplexity.Enabled = video_watchdogs_enabled;
            label11.Enabled = video_watchdogs_enabled;
            numericNoSignalTime.Enabled = video_watchdogs_enabled;
            label12.Enabled = video_watchdogs_enabled;
            label13.Enabled = video_watchdogs_enabled;
            numericNoisyComplexity.Enabled = video_watchdogs_enabled;
            label14.Enabled = video_watchdogs_enabled;
            numericNoisyTime.Enabled = video_watchdogs_enabled;
            label15.Enabled = video_watchdogs_enabled;
            label16.Enabled = video_watchdogs_enabled;
            numericFrozenComplexity.Enabled = video_watchdogs_enabled;
            label17.Enabled = video_watchdogs_enabled;
            numericFrozenTime.Enabled = video_watchdogs_enabled;
            label18.Enabled = video_watchdogs_enabled;

            // The same SKU gate as for the watchdogs: the SNMP box is forced unchecked and locked,
            // so every SNMP control below ends up disabled.
            if (!SKU.EnableSNMP)
            {
                checkBoxEnableSNMP.Checked = false;
                checkBoxEnableSNMP.Enabled = false;
            }
            bool snmp_enabled = checkBoxEnableSNMP.Checked;
            label23.Enabled = snmp_enabled;
            comboAgentAddress.Enabled = snmp_enabled;
            label24.Enabled = snmp_enabled;
            numericAgentPort.Enabled = snmp_enabled;
            checkBoxEnableTraps.Enabled = snmp_enabled;
            // The trap settings need both boxes checked. For example, with traps checked but SNMP
            // unchecked, checkBoxEnableTraps is disabled and all trap fields are greyed out,
            // though its Checked value is still saved.
            bool snmp_traps_enabled = checkBoxEnableTraps.Checked && snmp_enabled;
            label25.Enabled = snmp_traps_enabled;
            numericTrapsInterval.Enabled = snmp_traps_enabled;
            label27.Enabled = snmp_traps_enabled;
            numericMemoryTrigger1.Enabled = snmp_traps_enabled;
            label28.Enabled = snmp_traps_enabled;
            label29.Enabled = snmp_traps_enabled;
            numericCPUTrigger.Enabled = snmp_traps_enabled;
            label30.Enabled = snmp_traps_enabled;
            label31.Enabled = snmp_traps_enabled;
            numericMemoryTrigger2.Enabled = snmp_traps_enabled;
            label32.Enabled = snmp_traps_enabled;
            label33.Enabled = snmp_traps_enabled;
            numericMemoryTrigger3.Enabled = snmp_traps_enabled;
            label34.Enabled = snmp_traps_enabled;

            // While the encoder runs, OK is disabled, so preferences cannot be saved from this
            // dialog. Otherwise OK is set enabled only when SKU.EnableSNMP is true; in every other
            // case it keeps whatever Enabled state it already had.
            if (EncoderControl.IsEncoderRunning())
            {
                buttonOK.Enabled = false;
            }
            else if (SKU.EnableSNMP)
            {
                buttonOK.Enabled = true;
            }
        } // end CheckFormValues()

        /// <summary>
        /// Returns the position of the first item whose ToString, lowercased, equals item, or -1
        /// when none matches. Only the items are lowercased, so item must already be lowercase:
        /// "error" can match an item "Error", but "Error" matches nothing.
        /// </summary>
        public int CaseInsensitiveListBoxIndexOf(ListBox listbox, string item)
        {
            int i = 0;
            foreach (object o in listbox.Items)
            {
                if (o.ToString().ToLower() == item) return i;
                i++;
            }
            return -1;
        } // end CaseInsensitiveListBoxIndexOf()

        /// <summary>
        /// Copies every field of PreferencesFile.Preferences into its control. Assigning Checked
        /// and selections here raises the CheckedChanged handlers, so CheckFormValues runs several
        /// times on a partly filled form. The final call at the end leaves the enable state
        /// consistent.
        /// </summary>
        public void PreferencesToControls()
        {
            comboAudienceDirectory.Text = lannera.PreferencesFile.Preferences.DefaultAudienceTemplateDirectory;
            comboServerDirectory.Text = lannera.PreferencesFile.Preferences.DefaultDestinationTemplateDirectory;
            comboTmp.Text = lannera.PreferencesFile.Preferences.DefaultTemporaryDirectory;
            // An empty stored temporary directory means "same location as the target file".
            // ControlsToPreferences writes "" back for that choice, so the two methods round-trip.
            if (comboTmp.Text == "")
            {
                radioTmpOther.Checked = false;
                radioTmpSame.Checked = true;
            }
            else
            {
                radioTmpOther.Checked = true;
                radioTmpSame.Checked = false;
            }
            comboLogFile.Text = PreferencesFile.Preferences.FileLogging.Filename;
            // Index 0 of listBoxMessageFormat is the detailed format and index 1 the concise one,
            // matching the order of its designer items.
            if (PreferencesFile.Preferences.FileLogging.LogDetailedMessageFormat)
            {
                listBoxMessageFormat.SelectedIndex = 0;
            }
            else
            {
                listBoxMessageFormat.SelectedIndex = 1;
            }
            // Severity items are checked by fixed position 0 to 3, in the order of the designer
            // items. This method only sets checks to true and never clears one, so it relies on
            // the list starting unchecked, as it does when called from the constructor.
            if (PreferencesFile.Preferences.FileLogging.Category.IndexOf("error") != -1)
            {
                listBoxMessageSeverity.SetItemChecked(0, true);
            }
            if (PreferencesFile.Preferences.FileLogging.Category.IndexOf("warning") != -1)
            {
                listBoxMessageSeverity.SetItemChecked(1, true);
            }
            // Either "info" or "informational" in the stored categories checks the third item.
            // ControlsToPreferences always writes the item back as "info".
            if (PreferencesFile.Preferences.FileLogging.Category.IndexOf("info") != -1 ||
                PreferencesFile.Preferences.FileLogging.Category.IndexOf("informational") != -1)
            {
                listBoxMessageSeverity.SetItemChecked(2, true);
            }
            if (PreferencesFile.Preferences.FileLogging.Category.IndexOf("diagnostic") != -1)
            {
                listBoxMessageSeverity.SetItemChecked(3, true);
            }
            // j counts positions in AllFunctionalAreas, including the empty entry. The list index
            // is therefore j-1, so the area at position 1 is checked at list index 0.
            int j = 0;
            foreach (string s in PreferencesFile.AllFunctionalAreas)
            {
                if ((s != "") &&
                    (PreferencesFile.Preferences.FileLogging.FunctionalArea.Contains(s)))
                {
                    listBoxFunctionalArea.SetItemChecked(j-1,true);
                }
                j++;
            }
            checkEnableLogFileRolling.Checked = PreferencesFile.Preferences.FileLogging.EnableRolling;
            // Any RollType other than SIZE selects the time-based radio.
            if (PreferencesFile.Preferences.FileLogging.RollType == PreferencesFile.LogRollTypeEnum.SIZE)
            {
                radioSizeBasedRoll.Checked = true;
            }
            else
            {
                radioTimeBasedRoll.Checked = true;
            }
            numericRollSizeLimit.Value = PreferencesFile.Preferences.FileLogging.SizeLimit;
            // TimeLimit holds the display text of a combo item, because ControlsToPreferences
            // saves SelectedItem as a string. A stored value that matches no item falls back to
            // the first entry, so the combo always has a selection to save.
            int time_index = comboRollTimeLimit.Items.IndexOf(PreferencesFile.Preferences.FileLogging.TimeLimit);
            if (time_index != -1)
            {
                comboRollTimeLimit.SelectedIndex = time_index;
            }
            else
            {
                comboRollTimeLimit.SelectedIndex = 0;
            }

            checkBoxAudioWatchdogs.Checked = !PreferencesFile.Preferences.AudioSignalDetectionDisabled;
            // Assigning Value outside the control's Minimum or Maximum throws on a plain
            // NumericUpDown; whether the saturating controls clamp instead depends on
            // SaturatingNumericUpDown.
            numericSilenceLevel.Value = (decimal) PreferencesFile.Preferences.SilenceThreshold;
            numericSilenceSeconds.Value = PreferencesFile.Preferences.SilenceThresholdDuration;
            numericImbalanceSeconds.Value = PreferencesFile.Preferences.ChannelImbalanceThresholdDuration;
            numericClippingSeconds.Value = PreferencesFile.Preferences.ClippingThresholdDuration;
            numericOutOfPhaseSeconds.Value = PreferencesFile.Preferences.OutOfPhaseThresholdDuration;

            checkBoxVideoWatchdogs.Checked = !PreferencesFile.Preferences.VideoSignalDetectionDisabled;
            numericNoSignalComplexity.Value = (decimal) PreferencesFile.Preferences.NoSignalComplexityThreshold;
            numericNoSignalTime.Value = PreferencesFile.Preferences.NoSignalThresholdDuration;
            numericNoisyComplexity.Value = (decimal) PreferencesFile.Preferences.NoisySignalComplexityThreshold;
            numericNoisyTime.Value = PreferencesFile.Preferences.NoisySignalThresholdDuration;
            numericFrozenComplexity.Value = (decimal) PreferencesFile.Preferences.FrozenSignalComplexityChangeThreshold;
            numericFrozenTime.Value = PreferencesFile.Preferences.FrozenSignalThresholdDuration;

            // The hidden suppress-messages control holds one value in minutes, derived from the
            // average of two intervals kept in seconds. For example, intervals of 120 and 240
            // average to 180, which is shown as 3.0. Saving writes 3.0 × 60 = 180 to both
            // intervals, so intervals that differ become equal after OK.
            float averageMsgThreshold = (PreferencesFile.Preferences.NoSignalReportingInterval
                + PreferencesFile.Preferences.SilenceReportingInterval) / 2;
            numericSuppressMessagesTime.Value = (decimal)(averageMsgThreshold / 60.0);

            numericAnalyzeVideoTime.Value = PreferencesFile.Preferences.FramePollInterval;
            checkBoxEnableSNMP.Checked = !PreferencesFile.Preferences.SnmpDisabled;
            comboAgentAddress.Text = PreferencesFile.Preferences.MasterAddress;
            numericAgentPort.Value = PreferencesFile.Preferences.MasterPort;
            checkBoxEnableTraps.Checked = PreferencesFile.Preferences.SendTraps;
            numericTrapsInterval.Value = PreferencesFile.Preferences.TrapRepeatInterval;
            numericCPUTrigger.Value = PreferencesFile.Preferences.TrapCpuUsage;
            numericMemoryTrigger1.Value = PreferencesFile.Preferences.TrapMemUsage1;
            numericMemoryTrigger2.Value = PreferencesFile.Preferences.TrapMemUsage2;
            numericMemoryTrigger3.Value = PreferencesFile.Preferences.TrapMemUsage3;
            // This is the call that fixes the final enabled state after all the values above are
            // in place.
            CheckFormValues();
        } // end PreferencesToControls()

        /// <summary>
        /// Writes every control back into the shared PreferencesFile.Preferences object, then
        /// serializes it to disk. The decimal-to-int casts below drop any fraction.
        /// </summary>
        public void ControlsToPreferences()
        {
            lannera.PreferencesFile.Preferences.DefaultAudienceTemplateDirectory = comboAudienceDirectory.Text;
            lannera.PreferencesFile.Preferences.DefaultDestinationTemplateDirectory = comboServerDirectory.Text;

            // An emptied template directory box is not stored as empty; it falls back to the
            // built-in directory for that template kind.
            if (lannera.PreferencesFile.Preferences.DefaultAudienceTemplateDirectory == "")
            {
                lannera.PreferencesFile.Preferences.DefaultAudienceTemplateDirectory = lannera.PreferencesFile.BuiltinAudienceTemplateDirectory;
            }
            if (lannera.PreferencesFile.Preferences.DefaultDestinationTemplateDirectory == "")
            {
                lannera.PreferencesFile.Preferences.DefaultDestinationTemplateDirectory = lannera.PreferencesFile.BuiltinDestinationTemplateDirectory;
            }

            // Any text left in comboTmp is discarded when the "same location" radio is selected,
            // which keeps the empty-string convention that PreferencesToControls reads.
            if (radioTmpOther.Checked)
            {
                lannera.PreferencesFile.Preferences.DefaultTemporaryDirectory = comboTmp.Text;
            }
            else
            {
                lannera.PreferencesFile.Preferences.DefaultTemporaryDirectory = "";
            }

            PreferencesFile.Preferences.FileLogging.Filename = comboLogFile.Text;
            if (listBoxMessageFormat.SelectedIndex == 0)
            {
                PreferencesFile.Preferences.FileLogging.LogDetailedMessageFormat = true;
            }
            else
            {
                PreferencesFile.Preferences.FileLogging.LogDetailedMessageFormat = false;
            }
            // Rebuilds the category list from scratch, so unchecking a severity removes it. The
            // names written here are the lowercase ones that PreferencesToControls searches for.
            List<string> type = new List<String>();

            if (listBoxMessageSeverity.CheckedIndices.IndexOf(0) != -1) type.Add("error");
            if (listBoxMessageSeverity.CheckedIndices.IndexOf(1) != -1) type.Add("warning");
            if (listBoxMessageSeverity.CheckedIndices.IndexOf(2) != -1) type.Add("info");
            if (listBoxMessageSeverity.CheckedIndices.IndexOf(3) != -1) type.Add("diagnostic");
            PreferencesFile.Preferences.FileLogging.Category = type;

            List<string> ss = new List<string>();
            int i = 0;
            foreach (string s in PreferencesFile.AllFunctionalAreas)
            {
                // The same offset of one as when loading: position i in AllFunctionalAreas is list
                // index i-1, and the empty entry is skipped and never saved.
                if ((s != "") && (listBoxFunctionalArea.CheckedIndices.IndexOf(i - 1) != -1))
                {
                    ss.Add(s);
                }
                i++;
            }
            PreferencesFile.Preferences.FileLogging.FunctionalArea = ss;

            PreferencesFile.Preferences.FileLogging.EnableRolling = checkEnableLogFileRolling.Checked;

            if (radioSizeBasedRoll.Checked)
            {
                PreferencesFile.Preferences.FileLogging.RollType = PreferencesFile.LogRollTypeEnum.SIZE;
            }
            else
            {
                PreferencesFile.Preferences.FileLogging.RollType = PreferencesFile.LogRollTypeEnum.TIME;
            }

            // Only the value as cast is saved. The time limit is saved as the selected item's
            // text, which is always one of the designer's four items, since PreferencesToControls
            // always selects one.
            PreferencesFile.Preferences.FileLogging.SizeLimit = (int)numericRollSizeLimit.Value;
            PreferencesFile.Preferences.FileLogging.TimeLimit = (string)comboRollTimeLimit.SelectedItem;

            PreferencesFile.Preferences.AudioSignalDetectionDisabled = !checkBoxAudioWatchdogs.Checked;
            PreferencesFile.Preferences.SilenceThreshold = (double) numericSilenceLevel.Value;
            PreferencesFile.Preferences.SilenceThresholdDuration = (int)numericSilenceSeconds.Value;
            PreferencesFile.Preferences.ChannelImbalanceThresholdDuration = (int)numericImbalanceSeconds.Value;
            PreferencesFile.Preferences.ClippingThresholdDuration = (int)numericClippingSeconds.Value;
            PreferencesFile.Preferences.OutOfPhaseThresholdDuration = (int)numericOutOfPhaseSeconds.Value;

            PreferencesFile.Preferences.VideoSignalDetectionDisabled = !checkBoxVideoWatchdogs.Checked;
            PreferencesFile.Preferences.NoSignalComplexityThreshold = (double) numericNoSignalComplexity.Value;
            PreferencesFile.Preferences.NoSignalThresholdDuration = (int)numericNoSignalTime.Value;
            PreferencesFile.Preferences.NoisySignalComplexityThreshold = (double) numericNoisyComplexity.Value;
            PreferencesFile.Preferences.NoisySignalThresholdDuration = (int)numericNoisyTime.Value;
            PreferencesFile.Preferences.FrozenSignalComplexityChangeThreshold = (double) numericFrozenComplexity.Value;
            PreferencesFile.Preferences.FrozenSignalThresholdDuration = (int)numericFrozenTime.Value;
            // Converts the minutes shown back to whole seconds, truncating: 2.5 minutes gives 150,
            // and 0.01 minutes would give 0. Both intervals get the same value.
            PreferencesFile.Preferences.NoSignalReportingInterval = (int)((float)numericSuppressMessagesTime.Value * 60.0);
            PreferencesFile.Preferences.SilenceReportingInterval = (int)((float)numericSuppressMessagesTime.Value * 60.0);
            PreferencesFile.Preferences.FramePollInterval = (int)numericAnalyzeVideoTime.Value;

            PreferencesFile.Preferences.SnmpDisabled = !checkBoxEnableSNMP.Checked;
            PreferencesFile.Preferences.MasterAddress = comboAgentAddress.Text;
            PreferencesFile.Preferences.MasterPort = (int)numericAgentPort.Value;
            PreferencesFile.Preferences.SendTraps = checkBoxEnableTraps.Checked;
            // numericTrapsInterval shows one decimal place, but the (int) cast stores 2.5 as 2.
            PreferencesFile.Preferences.TrapRepeatInterval = (int)numericTrapsInterval.Value;
            PreferencesFile.Preferences.TrapCpuUsage = (int)numericCPUTrigger.Value;
            PreferencesFile.Preferences.TrapMemUsage1 = (int)numericMemoryTrigger1.Value;
            PreferencesFile.Preferences.TrapMemUsage2 = (int)numericMemoryTrigger2.Value;
            PreferencesFile.Preferences.TrapMemUsage3 = (int)numericMemoryTrigger3.Value;

            // Writing happens inside this method, so a caller that only wants to update the
            // in-memory preferences cannot use it without also writing the file.
            lannera.PreferencesFile.SerializeToFileInteractive();
        } // end ControlsToPreferences()

        /// <summary>
        /// Opens a folder picker seeded with the current combo text. The combo is changed only when
        /// the user confirms with OK.
        /// </summary>
        private void buttonAudienceBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog d = new FolderBrowserDialog();

            d.Description = "Select the directory for audience templates";
            d.SelectedPath = comboAudienceDirectory.Text;
            if (d.ShowDialog() == DialogResult.OK)
                comboAudienceDirectory.Text = d.SelectedPath;
        } // end buttonAudienceBrowse_Click()

        /// <summary>
        /// Same pattern as the audience browse, for the server template combo; the designer hides
        /// this button and its combo.
        /// </summary>
        private void buttonServerBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog d = new FolderBrowserDialog();

            d.Description = "Select the directory for server templates";
            d.SelectedPath = comboServerDirectory.Text;
            if (d.ShowDialog() == DialogResult.OK)
                comboServerDirectory.Text = d.SelectedPath;
        } // end buttonServerBrowse_Click()

        /// <summary>
        /// Same pattern, for the temporary-files combo. The button is enabled only while "other
        /// location" is selected.
        /// </summary>
        private void buttonTmpBrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog d = new FolderBrowserDialog();

            d.Description = "Select the directory for temporary files";
            d.SelectedPath = comboTmp.Text;
            if (d.ShowDialog() == DialogResult.OK)
                comboTmp.Text = d.SelectedPath;
        } // end buttonTmpBrowse_Click()

        /// <summary>
        /// The designer gives buttonOK no DialogResult, so the result is set here, after the
        /// preferences have been copied and written.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            ControlsToPreferences();
            // The form is also the AcceptButton target, so pressing Enter takes this same
            // save-then-close path.
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void comboPattern_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Selecting one radio of the pair unchecks the other, so both handlers fire for a single
        /// user change; each just re-runs the whole enable logic.
        /// </summary>
        private void radioTmpSame_CheckedChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        private void radioTmpOther_CheckedChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        /// <summary>
        /// Uses a save dialog so the user can name a log file that does not exist yet. The chosen
        /// path goes into the combo and is saved only when OK is pressed on the preferences dialog.
        /// </summary>
        private void buttonLogFileBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog d = new SaveFileDialog();

            d.FileName = comboLogFile.Text;
            d.Filter = "Log Files (*.log)|*.log|Text files (*.txt)|*.txt|All Files (*.*)|*.*";
            d.FilterIndex = 0;
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so browsing here does not change relative paths used elsewhere.
            d.RestoreDirectory = true;

            if (d.ShowDialog() == DialogResult.OK)
                comboLogFile.Text = d.FileName;
        } // end buttonLogFileBrowse_Click()


        /// <summary>
        /// Toggling rolling changes which of the four rolling controls are enabled; see
        /// CheckFormValues.
        /// </summary>
        private void checkEnableLogFileRolling_CheckedChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        private void radioSizeBasedRoll_CheckedChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        private void radioTimeBasedRoll_CheckedChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        private void checkBoxAudioWatchdogs_CheckedChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        private void checkBoxVideoWatchdogs_CheckedChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        private void checkBoxEnableSNMP_CheckedChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        private void checkBoxEnableTraps_CheckedChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        /// <summary>
        /// Wired to Load in the designer. All loading happens in the constructor before the form is
        /// shown.
        /// </summary>
        private void Preferences_Load(object sender, EventArgs e)
        {

        }
    }
}
