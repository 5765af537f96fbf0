/*
 * Edits the output side of the currently selected job: its list of outputs and, for the selected
 * output, the encoding audiences, server destinations, metadata, output file and profile.
 * JobFileToWidgets and OutputToWidgets copy the job model into the widgets, clearing and
 * rebuilding the output, encoding, destination and metadata lists and reselecting rows by object
 * identity. User actions change the model directly and then call JobFileToWidgets to redraw.
 * CheckFormValues then decides which widgets are enabled from SKU limits, the encoder's running
 * state and the current selections. Selection lives in the static SelectedOutput and in each
 * output's Selected* fields, and the DisableCheckFormValues counter stops nested refreshes while
 * lists are being rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;

namespace lannera
{
    /// <summary>
    /// A tab page made of three parts: an input list, an output list, and a scrolling detail panel
    /// for the selected output. A forms timer started in the constructor keeps the size and
    /// disk-space labels current.
    /// </summary>
    public class TabOutput : UserControl
    {
        /// <summary>
        /// Text of the first entry in the copy-metadata submenu. CopyMetadataHandler compares the
        /// clicked item's text with this value to choose the copy-to-every-other-output branch, so
        /// an output with exactly this name would also take that branch.
        /// </summary>
        private const string AllOutputs = "所有输出";
        /// <summary>
        /// Shown in the video or audio codec column of the encoding list when that stream of the
        /// audience is disabled.
        /// </summary>
        private const string None = "无输出";

        /// <summary>
        /// Windows message id for erasing the background, intercepted in WndProc.
        /// </summary>
        public const int WM_ERASEBKGND = 0x0014;

        string LastKnownOutputDirectory = "";

        /// <summary>
        /// Reentrancy counter. While it is above zero, CheckFormValues, JobFileToWidgets and
        /// listviewOutput_SelectedIndexChanged return at once. Each increment is paired with a
        /// decrement in the same method, so selection events fired while lists are cleared and
        /// refilled cannot trigger a refresh halfway through a rebuild.
        /// </summary>
        int DisableCheckFormValues = 0;

        /// <summary>
        /// Static, so every TabOutput instance shares it. It is the output whose details are shown,
        /// or null when the job has none. JobFileToWidgets replaces it when it is no longer in the
        /// selected job's output list.
        /// </summary>
        public static JobFile.Output SelectedOutput;
        /// <summary>
        /// Set while listviewOutput_SelectedIndexChanged is applying a new selection, so the list
        /// events that OnSelectOutput raises do not run the handler again.
        /// </summary>
        int DisableOutputListviewEvents = 0;

        /// <summary>
        /// With System.Windows.Forms in scope this is the forms Timer, whose Tick runs on the UI
        /// thread, so its handler can set label text directly.
        /// </summary>
        private Timer DiskSpaceTimer;

        private IContainer components;
        private Panel panel5;
        private ListView listviewDestinations;
        private ColumnHeader listviewDestinations_name;
        private ColumnHeader listviewDestinations_type;
        private ColumnHeader listviewDestinations_address;
        private ColumnHeader listviewDestinations_port;
        private ColumnHeader listviewDestinations_username;
        private ColumnHeader listviewDestinations_password;
        private ColumnHeader listviewDestinations_filename;
        private Label labelDestinations;
        private Label estimatedSizeNumberLabel;
        private Label estimatedSizeLabel;
        private CheckBox checkboxStreamingServer;
        private CheckBox checkboxProgressiveDownload;
        private Button outputBrowseButton;
        private CheckBox checkboxTwoPass;
        private Button buttonRemoveAudience;
        private Button buttonAudienceToTemplate;
        private Button buttonEditAudience;
        private Button buttonAddAudience;
        private Button buttonRemoveMetadata;
        private Button buttonEditMetadata;
        private Button buttonAddMetadata;
        private ListView listviewEncoding;
        private ColumnHeader listviewEncoding_name;
        private ColumnHeader listviewEncoding_videoCodec;
        private ColumnHeader listviewEncoding_level;
        private ColumnHeader listviewEncoding_videoBitrate;
        private ColumnHeader listviewEncoding_frameRate;
        private ColumnHeader listviewEncoding_frameSize;
        private ColumnHeader listviewEncoding_audioCodec;
        private ColumnHeader listviewEncoding_channels;
        private ColumnHeader listviewEncoding_audioBitrate;
        private ColumnHeader listviewEncoding_totalRate;
        private Label encodedSettingsLabel;
        private ListView listviewMetadata;
        private ColumnHeader columnHeader14;
        private ColumnHeader columnHeader15;
        private Label labelMetadata;
        private Button buttonRemoveOutput;
        private Button buttonAddOutput;
        private ListView listviewOutput;
        private ColumnHeader columnHeader12;
        private ColumnHeader columnHeader13;
        private Label outputLabel;
        private ContextMenuStrip contextMenuNewOutput;
        private ToolStripMenuItem menuItemOutputTypeRARV;
        private ToolStripMenuItem menuItemOutputType3GP_R5;
        private ToolStripMenuItem menuItemOutputType3GP_R6;
        private Button buttonRemoveDestination;
        private Button buttonEditDestination;
        private Button buttonAddDestination;
        private PersistentComboBox comboOutputFile;
        private ColumnHeader listviewDestinations_streamName;
        private Button buttonDestinationToTemplate;
        private ToolTip toolTip;
        private Button buttonCopyMetadata;
        private ContextMenuStrip contextMenuCopyMetadata;
        private ToolStripMenuItem copyToToolStripMenuItem;
        private ToolStripMenuItem copyToOutputToolStripMenuItem;
        private Label labelDiskSpace;
        private Label labelDiskSpaceNumber;
        private Label labelOutputFile;
        private ToolStripMenuItem menuItemOutputTypeMP3;
        private ComboBox comboOutputProfile;
        private Label labelOutputProfile;
        private Button buttonOutputFilenameSubstitution;
        private ContextMenuStrip contextMenuStrip;
        private Label label1;
        private ListView listviewInput;
        private ColumnHeader columnHeader1;

        public TabOutput()
        {
            // CheckFormValues returns at once when no job is selected yet, so building the control
            // before a job exists leaves the designer's enable states in place.
            InitializeComponent();
            CheckFormValues();
            DiskSpaceTimer = new Timer();
            // The interval is in milliseconds: 10 * 1000 = 10000, so the labels refresh every ten
            // seconds as well as on each output selection change.
            DiskSpaceTimer.Interval = 10 * 1000; // 10 seconds
            DiskSpaceTimer.Tick += new EventHandler(UpdateDiskSpaceAndEstimatedSize);
            DiskSpaceTimer.Start();
        }

        /**
         * Updates label that shows how much space remains on output hard disk.
         * Should be called every 10 seconds or when we need to show
         * disk space changes right away.
         */
        private void UpdateDiskSpaceAndEstimatedSize(object sender, EventArgs args)
        {
            // Both labels fall back to this text when no output is selected or when the encoder
            // statistics have no entry for its name.
            string estimatedOutputSizeText = "N/A";
            string diskSpaceText = "N/A";

            if (SelectedOutput != null)
            {
                EncoderControl.OutputStats outputStats = EncoderControl.SafeGetOutputStats();
                // The statistics are keyed by output name, so after a rename the old entry no
                // longer matches and the labels show N/A until the statistics carry the new name.
                // Only the size dictionary is checked; the disk-space dictionary is read with the
                // same key on the assumption that it has that entry too.
                if (outputStats.EstimatedOutputFileSize.ContainsKey(SelectedOutput.Name))
                {
                    // The byte count is passed to Utils.FileSizeToPretty for display; the label
                    // shows only the formatted string.
                    int estimatedSizeInBytes = outputStats.EstimatedOutputFileSize[SelectedOutput.Name];
                    estimatedOutputSizeText = Utils.FileSizeToPretty(estimatedSizeInBytes);
                    diskSpaceText = Utils.FileSizeToPretty(outputStats.EstimatedOutputDiskSpace[SelectedOutput.Name]);
                }
            }

            estimatedSizeNumberLabel.Text = estimatedOutputSizeText;
            labelDiskSpaceNumber.Text = diskSpaceText;
        }

        protected override void WndProc(ref Message m)
        {
            // thanks for this hack
            // on windows 7, toolstrip.renderer.drawbackground doesn't work unless
            // the panel returns false for WM_ERASEBKGND
            switch (m.Msg)
            {
                case WM_ERASEBKGND:
                    // A nonzero result tells Windows the background has been erased. Because
                    // base.WndProc is not called for this message, the default fill never happens.
                    // Every other message goes to the normal handler.
                    m.Result = (IntPtr)1;
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /**
         * argh, c# events suck.  Enforce and recommended widget enable-disable-ness
         */
        public void CheckFormValues()
        {
            // Returns before the guard is raised, so with no job selected nothing is changed at
            // all.
            if (JobFile.JobMan.jobMan.selectedJob == null)
            {
                return;
            }

            if (DisableCheckFormValues > 0)
            {
                return;
            }
            // From here every path runs to the matching decrement at the end. A return added
            // between the two would leave the counter above zero and stop all later refreshes.
            DisableCheckFormValues++;

            bool isOutputSelected = (SelectedOutput != null);

            labelDiskSpace.Enabled = isOutputSelected;
            labelDiskSpaceNumber.Enabled = isOutputSelected;
            
            // if producer running, disable tearup widgets
            if (EncoderControl.IsEncoderRunning())
            {
                // Outputs cannot be added or removed while encoding. The three lists stay enabled
                // so they can still be scrolled and selected.
                buttonAddOutput.Enabled = false;
                buttonRemoveOutput.Enabled = false;

                listviewEncoding.Enabled = true; // can add

                listviewDestinations.Enabled = true;

                listviewMetadata.Enabled = true;

                // Example: encoder running with an output selected. isOutputSelected becomes
                // false, so the metadata, audience and file buttons below are all disabled even
                // though a selection exists.
                isOutputSelected = false;
            }
            else
            {
                // in stopped, ready, and paused states
                buttonRemoveOutput.Enabled = isOutputSelected;
                listviewEncoding.Enabled = isOutputSelected;
                listviewDestinations.Enabled = isOutputSelected;
                listviewMetadata.Enabled = isOutputSelected;

                // for non-LAE versions of GUI, only allow one output per input,
                // so disallow adding another output if we've already got one.
                if ((SelectedOutput != null) &&
                    (JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs.Count >= SKU.NumberOfOutputsPerInput))
                {
                    buttonAddOutput.Enabled = false;
                }
                else
                {
                    buttonAddOutput.Enabled = true;
                }

                listviewOutput.Enabled = true;
            }

            // all these widgets shouldn't be editable while the encoder is running
            labelOutputProfile.Enabled = isOutputSelected;
            // Left enabled in every state, unlike its label on the line above.
            comboOutputProfile.Enabled = true;
            labelMetadata.Enabled = isOutputSelected;

            buttonAddMetadata.Enabled = isOutputSelected;
            // Copying also needs the output to have at least one metadata entry. The handler
            // itself further requires a selected metadata name.
            buttonCopyMetadata.Enabled = (isOutputSelected && SelectedOutput != null && SelectedOutput.ClipInfo._Contents.Count > 0);

            if (SelectedOutput != null && SelectedOutput.SelectedMetadata != null)
            {
                buttonEditMetadata.Enabled = isOutputSelected;
                buttonRemoveMetadata.Enabled = isOutputSelected;
            }
            else
            {
                buttonEditMetadata.Enabled = false;
                buttonRemoveMetadata.Enabled = false;
            }

            checkboxTwoPass.Enabled = isOutputSelected;

            // Two-pass is only offered for file input. For any other input type this also writes
            // false into the job, so it changes the model and not just the checkbox.
            if (!JobFile.JobMan.jobMan.selectedJob.InputSection.CurrentInputType.Equals(JobFile.InputSection.InputTypeEnum.FileInput))
            {
                checkboxTwoPass.Checked = false;
                checkboxTwoPass.Enabled = false;
                // Setting Checked above has already raised checkboxTwoPass_CheckedChanged, which
                // stored false. This line sets the same value directly.
                JobFile.JobMan.jobMan.selectedJob.EnableTwoPass = false;
            }

            // Progressive download and streaming server hints apply only to the 3GPP, MP4 and ISMA
            // output types. They are disabled for RA/RV and MP3, and whenever no editable output
            // is selected.
            if (isOutputSelected)
            {
                // some controls
                if (SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.THREEGPP_R5 ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.THREEGPP_R6 ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.MP4 ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.ISMA1 ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.ISMA2)
                {
                    checkboxProgressiveDownload.Enabled = true;
                    checkboxStreamingServer.Enabled = true;
                }
                else
                {
                    checkboxProgressiveDownload.Enabled = false;
                    checkboxStreamingServer.Enabled = false;
                }
            }
            else
            {
                checkboxProgressiveDownload.Enabled = false;
                checkboxStreamingServer.Enabled = false;
            }

            if (!isOutputSelected)
            {
                labelOutputFile.Enabled = false;
                comboOutputFile.Enabled = false;
                outputBrowseButton.Enabled = false;
                buttonOutputFilenameSubstitution.Enabled = false;

                checkboxProgressiveDownload.Enabled = false;
                checkboxStreamingServer.Enabled = false;
            }
            else
            {
                // some controls
                if (SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.THREEGPP_R5 ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.THREEGPP_R6 ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.MP4 ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.ISMA1 ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.ISMA2)
                {
                    checkboxProgressiveDownload.Enabled = true;
                    checkboxStreamingServer.Enabled = true;
                }
                else
                {
                    checkboxProgressiveDownload.Enabled = false;
                    checkboxStreamingServer.Enabled = false;
                }

                // The SKU switch for file output overrides every other rule for the file name
                // widgets.
                if (!SKU.EnableOutputFile)
                {
                    labelOutputFile.Enabled = false;
                    comboOutputFile.Enabled = false;
                    outputBrowseButton.Enabled = false;
                    buttonOutputFilenameSubstitution.Enabled = false;
                }
                else
                {
                    labelOutputFile.Enabled = true;

                    // Example: a build without live archive and an output with one server
                    // destination. The file box, browse and substitution buttons are disabled, and
                    // only the label stays enabled.
                    if (!SKU.EnableLiveArchive && SelectedOutput.Destinations.Count > 0)
                    {
                        // if there's at least one server destination, then there can be
                        // no file output
                        comboOutputFile.Enabled = false;
                        outputBrowseButton.Enabled = false;
                        buttonOutputFilenameSubstitution.Enabled = false;
                    }
                    else
                    {
                        comboOutputFile.Enabled = true;
                        outputBrowseButton.Enabled = true;
                        buttonOutputFilenameSubstitution.Enabled = true;
                    }
                }
            }

            labelDestinations.Enabled = isOutputSelected;
            encodedSettingsLabel.Enabled = isOutputSelected;

            // enforce the audience editing rules
            if (SelectedOutput == null || !SelectedOutput.IsAllowedToAddAnAudience())
            {
                buttonAddAudience.Enabled = false;
            }
            else
            {
                buttonAddAudience.Enabled = isOutputSelected;
            }

            buttonEditAudience.Enabled = (isOutputSelected && SelectedOutput != null && SelectedOutput.SelectedAudience != null);
            buttonAudienceToTemplate.Enabled = (isOutputSelected && SelectedOutput != null && SelectedOutput.SelectedAudience != null);
            buttonRemoveAudience.Enabled = (isOutputSelected && SelectedOutput != null && SelectedOutput.SelectedAudience != null);

            // enforce the destination editing rules
            bool allowAddDestinations = true;
            // Destination adding is blocked when the output already holds
            // NumberOfServerDestinationsPerOutput destinations, and always for MP3 outputs.
            if (SelectedOutput != null)
            {
                if (SelectedOutput.Destinations.Count >= SKU.NumberOfServerDestinationsPerOutput ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.MP3)
                {
                    allowAddDestinations = false;
                }
            }

            // For non-LAE, If there is a file/url filename specified, then don't allow allow
            // adding new destinations, because the file destination is actually the default
            // destination
            if (!SKU.EnableLiveArchive)
            {
                // Example: a build without live archive with the file name set to any non-empty
                // text. Adding destinations is disabled even if the count is below the cap.
                if (SelectedOutput != null && SelectedOutput.FileDestination.FileName != "")
                {
                    allowAddDestinations = false;
                }
            }

            // Equivalent to isOutputSelected && allowAddDestinations.
            buttonAddDestination.Enabled = !isOutputSelected ? false : allowAddDestinations;
            // Edit, save-as-template and remove all need a selected destination on an editable
            // output. Their handlers check the selection again themselves.
            buttonEditDestination.Enabled = (isOutputSelected && SelectedOutput != null && SelectedOutput.SelectedDestination != null);
            buttonDestinationToTemplate.Enabled = (isOutputSelected && SelectedOutput != null && SelectedOutput.SelectedDestination != null);
            buttonRemoveDestination.Enabled = (isOutputSelected && SelectedOutput != null && SelectedOutput.SelectedDestination != null);

            DisableCheckFormValues--;
        }

        /// <summary>
        /// Builds a two-column row: the first string becomes the item text and the second its first
        /// sub-item. It is used for both the output list (name, type) and the metadata list (name,
        /// value).
        /// </summary>
        private ListViewItem MakeListItemPair(string text1, string text2)
        {
            string[] items = { text1, text2 };
            ListViewItem newItem = new ListViewItem(items);
            return newItem;
        }

        /// <summary>
        /// Full redraw from the selected job, and the method every edit calls afterwards.
        /// selectedJob must be non-null, because it is dereferenced without a check. The method
        /// repairs SelectedOutput, rebuilds the output list, lets OutputToWidgets rebuild the
        /// detail lists, syncs the two-pass box, and only after the guard is released runs
        /// CheckFormValues once with the final state.
        /// </summary>
        public void JobFileToWidgets()
        {
            if (DisableCheckFormValues > 0)
            {
                return;
            }
            DisableCheckFormValues++;

            // I am not actually sure why we need to do it like this.  Some memory hocus pocus.
            JobFile.OutputSection os = JobFile.JobMan.jobMan.selectedJob.OutputSection;

            // if there's no SelectedOutput, then make the SelectedOutput the first one (unless there are none)
            if (SelectedOutput == null && os.Outputs.Count > 0)
            {
                SelectedOutput = os.Outputs[0];
            }
            else if (SelectedOutput != null && os.Outputs.IndexOf(SelectedOutput) == -1)
            {
                if (os.Outputs.Count > 0)
                {
                    SelectedOutput = os.Outputs[0];
                }
                else
                {
                    SelectedOutput = null;
                }
            }

            // Rows are added in Outputs order, so row i is always Outputs[i].
            // listviewOutput_SelectedIndexChanged depends on this mapping.
            listviewOutput.Items.Clear();
            foreach (JobFile.Output o in os.Outputs)
            {
                listviewOutput.Items.Add(MakeListItemPair(o.Name, CodecTable.OutputTypeToName(o.OutputType)));
                // Matched by reference, not by Equals, so two outputs with equal contents are
                // still kept apart and only the selected one is highlighted.
                if (System.Object.ReferenceEquals(o, SelectedOutput))
                {
                    // Items.Count - 1 is the index of the row that was just added.
                    listviewOutput.SelectedIndices.Add(listviewOutput.Items.Count - 1);
                }
            }

            // OutputToWidgets raises the guard again without checking it, so it does its work
            // here, and its own closing CheckFormValues returns at once because this method still
            // holds the guard.
            OutputToWidgets();

            // Setting Checked raises checkboxTwoPass_CheckedChanged when the value changes; that
            // handler writes the same value back to the job.
            checkboxTwoPass.Checked = JobFile.JobMan.jobMan.selectedJob.EnableTwoPass;

            DisableCheckFormValues--;

            CheckFormValues();
        }

        /// <summary>
        /// The array order must match the column order set in InitializeComponent: name, video
        /// codec, level, video bitrate, frame rate, frame size, audio codec, channels, audio
        /// bitrate, total bitrate.
        /// </summary>
        private void AddEncodingListItem(string name,
            string videoCodec, string videoLevel, string videoBitrate,
            string videoFrameRate, string videoFrameSize,
            string audioCodec, string audioChannels, string audioBitrate,
            string totalBitrate)
        {
            string[] items = { name, videoCodec, videoLevel, videoBitrate,
                                     videoFrameRate, videoFrameSize,
                                     audioCodec, audioChannels, audioBitrate,
                                     totalBitrate};
            ListViewItem newItem = new ListViewItem(items);
            listviewEncoding.Items.Add(newItem);
        }

        /// <summary>
        /// The array order must match the destination columns: name, stream name, type, address,
        /// port, user name, password, SDP file name.
        /// </summary>
        private void AddDestinationsListItem(string name, string streamName, string type, string address,
            string port, string username, string password, string sdp)
        {
            string[] items = { name, streamName, type, address,
                                     port, username, password, sdp};
            ListViewItem newItem = new ListViewItem(items);
            listviewDestinations.Items.Add(newItem);
        }

        /// <summary>
        /// Formats one audience as a row of the encoding list and appends it, highlighting the row
        /// if this audience is the output's selected one. Callers pass audiences in list order so
        /// that a row index equals the audience index.
        /// </summary>
        private void AudienceToWidgets(JobFile.Audience audience)
        {
            String aName = audience.Name;
            String totalBitrate;
            String vCodec = "";
            String vLevel = "";
            String vBitrate = "";
            String vFrameRate = "";
            String vFrameSize = "";
            String aChannels = "";
            String aBitrateStr = "";
            String aCodec = "";

            JobFile.VideoStream vstream = audience.VideoStream;
            JobFile.AudioStream astream = audience.AudioStream;

            // The total comes from the audience as a whole and is filled in even when one or both
            // streams are disabled.
            totalBitrate = Utils.BitrateToPretty(audience.GetTotalBitrate());

            if (astream.Enabled)
            {
                aChannels = astream.Channels;
                aBitrateStr = Utils.BitrateToPretty(astream.Bitrate);
                aCodec = astream.CodecName;
            }
            else
            {
                aChannels = "";
                aBitrateStr = "";
                // With audio disabled, the codec column shows the None text and the channel and
                // bitrate cells stay blank.
                aCodec = None;
            }

            if (vstream.Enabled)
            {
                vCodec = vstream.DisplayedName;
                vLevel = vstream.LevelId;
                double vbitrate = audience.GetVideoBitrate();
                vBitrate = Utils.BitrateToPretty(vbitrate);
                // The frame rate is first formatted with three decimals (for example 15 becomes
                // "15.000") and then passed to StripUnnecessaryDecimals, and " fps" is appended
                // after that.
                vFrameRate = Utils.StripUnnecessaryDecimals(string.Format("{0:F3}", vstream.MaxFramerate));
                vFrameRate += " fps";
                // Only 0 x 0 means the source size is kept. Example: 320 and 240 give "320 x 240",
                // while 0 and 240 would still give "0 x 240".
                if (vstream.OutputWidth == 0 && vstream.OutputHeight == 0)
                {
                    vFrameSize = "No Resize";
                }
                else
                {
                    vFrameSize = string.Format("{0} x {1}", vstream.OutputWidth, vstream.OutputHeight);
                }
            }
            else
            {
                // vFrameSize keeps its initial empty string here, so a disabled video stream
                // leaves the frame size cell blank as well.
                vCodec = None;
                vLevel = "";
                vBitrate = "";
                vFrameRate = "";
            }

            AddEncodingListItem(aName, vCodec, vLevel, vBitrate, vFrameRate, vFrameSize, aCodec, aChannels, aBitrateStr, totalBitrate);
            if (SelectedOutput != null && System.Object.ReferenceEquals(audience, SelectedOutput.SelectedAudience))
            {
                listviewEncoding.SelectedIndices.Add(listviewEncoding.Items.Count - 1);
            }
        }

        /// <summary>
        /// Formats one destination as a row. Each subtype is tried with 'as' and the matching block
        /// fills in type, address, port and credentials. A destination matching none of these
        /// subtypes shows only its name and stream name. The blocks run in order, so if an object
        /// matched several types, the last matching block's values would win.
        /// </summary>
        private void DestinationToWidgets(JobFile.Destination destination)
        {
            string name = "";
            string streamname = "";
            string destType = "";
            string address = "";
            string port = "";
            string username = "";
            string password = "";
            string sdp = "";
            
            JobFile.HelixPushDestination hpd = destination as JobFile.HelixPushDestination;
            JobFile.HelixAdvancedPushDestination hapd = destination as JobFile.HelixAdvancedPushDestination;
            JobFile.HelixPullDestination hpld = destination as JobFile.HelixPullDestination;
            JobFile.HelixMulticastDestination hmd = destination as JobFile.HelixMulticastDestination;
            JobFile.HelixRTPPushDestination hrtpd = destination as JobFile.HelixRTPPushDestination;
            JobFile.HelixRTPMulticastDestination hrtpmulticastd = destination as JobFile.HelixRTPMulticastDestination;
            JobFile.HelixRTPRTSPDestination rtprtspd = destination as JobFile.HelixRTPRTSPDestination;

            // Name and stream name come from the base Destination and are shown for every subtype.
            streamname = destination.Streamname;
            name = destination.Name;

            if (hpd != null)
            {
                destType = "Push";
                address = hpd.Address;
                port = hpd.HTTPPort.ToString();
                username = hpd.Username;
                password = hpd.Password;
                bool savePassword = hpd.SavePassword;
            }

            if (hapd != null)
            {
                destType = "Adv. Push";
                address = hapd.Address;
                port = hapd.Port.ToString();
                username = "";
                password = hapd.Password;
                bool savePassword = hapd.SavePassword;
            }

            if (hmd != null)
            {
                destType = "Multicast";
                address = hmd.MulticastAddress;
                port = hmd.MulticastPort.ToString();
                username = "";
                password = hmd.Password;
                bool savePassword = hmd.SavePassword;
            }

            if (hpld != null)
            {
                destType = "Pull";
                // Pull destinations show the encoder's own listen address and port rather than a
                // server address.
                port = hpld.EncoderListenPort.ToString();
                password = hpld.Password;
                address = hpld.EncoderAddress;
                bool savePassword = hpld.SavePassword;
            }

            // The three RTP variants set no user name or password, so those columns stay blank for
            // them.
            if (hrtpd != null)
            {
                destType  = "RTP";
                address   = hrtpd.Address;
                port      = hrtpd.Port.ToString();
                sdp       = hrtpd.SDPFilename;
            }

            if (hrtpmulticastd != null)
            {
                destType  = "RTP Multicast";
                address   = hrtpmulticastd.MulticastAddress;
                port      = hrtpmulticastd.MulticastPort.ToString();
                sdp       = hrtpmulticastd.SDPFilename;
            }

            if (rtprtspd != null)
            {
                destType  = "RTP/RSTP";
                address   = rtprtspd.Address;
                port      = rtprtspd.Port.ToString();
            }

            // hide the password
            int length = password.Length;
            password = "";
            while (length > 0)
            {
                password += "*";
                length--;
            }

            AddDestinationsListItem(name, streamname, destType, address, port, username, password, sdp);

            // Reselects by reference, as the other lists do, so the saved destination selection
            // survives the rebuild.
            if (SelectedOutput != null && System.Object.ReferenceEquals(destination, SelectedOutput.SelectedDestination))
            {
                listviewDestinations.SelectedIndices.Add(listviewDestinations.Items.Count - 1);
            }
        }

        /// <summary>
        /// Rebuilds the detail lists and file widgets for SelectedOutput under the guard. Unlike
        /// JobFileToWidgets it does not check the guard on entry, so it also runs when called from
        /// inside a refresh. It ends with CheckFormValues, which does nothing while an outer caller
        /// still holds the guard.
        /// </summary>
        private void OutputToWidgets()
        {
            DisableCheckFormValues++;

            listviewMetadata.Items.Clear();
            listviewEncoding.Items.Clear();
            listviewDestinations.Items.Clear();
            listviewMetadata.Items.Clear();

            if (SelectedOutput == null)
            {
                // With no output selected, the file box is cleared and the profile combo offers
                // only "Auto".
                comboOutputFile.Text = "";
                checkboxProgressiveDownload.Checked = false;
                checkboxStreamingServer.Checked = false;
                comboOutputProfile.Items.Clear();
                comboOutputProfile.Items.Add("Auto");
                comboOutputProfile.SelectedIndex = 0;
            }
            else
            {
                // Profile ids are sorted as ids, then mapped to display names, so the combo order
                // follows the ids and not the names. Whichever item ends up selected below raises
                // comboOutputProfile_SelectedIndexChanged, which writes the lower-cased display
                // text back into OutputProfileId.
                comboOutputProfile.Items.Clear();
                List<string> names = CodecTable.GetOutputProfileIds(SelectedOutput.OutputType);
                names.Sort();
                foreach (string id in names)
                {
                    string name = CodecTable.OutputProfileIdToName(id);
                    comboOutputProfile.Items.Add(name);
                }

                string selectedName = CodecTable.OutputProfileIdToName(SelectedOutput.OutputProfileId);
                if (comboOutputProfile.Items.Contains(selectedName))
                {
                    comboOutputProfile.SelectedItem = selectedName;
                }
                else
                {
                    // Example: the stored profile id's name is not in the list. The first item is
                    // selected, and through the change handler that item's lower-cased text
                    // becomes the output's profile id.
                    if (comboOutputProfile.Items.Count > 0)
                    {
                        comboOutputProfile.SelectedIndex = 0;
                    }
                    else
                    {
                        // With no profiles for this type the combo is left with no selection.
                        comboOutputProfile.SelectedIndex = -1;
                    }
                }

                // work around a bug in where we were storing duplicates of the same metadata in the jobfile (in the hundreds of dups,
                // sloowing down load and save times).  This gets rid of dups.  Also, dups will be filtered
                // for newly created and loaded job files by CleanupBadState() when they are loaded.
                Dictionary<string, string> hash = new Dictionary<string, string>();
                JobFile.ClipInfo clipInfo = SelectedOutput.ClipInfo;
                foreach (JobFile.ClipInfoEntry clipInfoEntry in SelectedOutput.ClipInfo._Contents)
                {
                    // The dictionary keeps the last value seen for each repeated name. Only the
                    // displayed rows are de-duplicated; _Contents itself is left unchanged.
                    hash[clipInfoEntry.Name] = clipInfoEntry.Value;
                }

                // Dictionary enumeration order is not specified, so the row order need not follow
                // _Contents. This is why metadata selection is carried by name rather than by row
                // index.
                foreach (KeyValuePair<string, string> pair in hash)
                {
                    string name = pair.Key;
                    string value = pair.Value;
                    // no newlines in metadata values!
                    // do this multi-pass nonsense because creating a single regex giving the engine repeat chars didn't work
                    value = value.Replace("\r\n", " ");
                    value = value.Replace("\n\r", " ");
                    value = value.Replace("\n", " ");
                    value = value.Replace("\r", " ");
                    // The name column shows EN2CN of the stored name.
                    // listView5_SelectedIndexChanged turns the row text back with CN2EN, so
                    // SelectedMetadata holds the stored form compared on the next line.
                    listviewMetadata.Items.Add(MakeListItemPair(JobFile.ClipInfo.EN2CN(name), value));

                    if (SelectedOutput != null && pair.Key == SelectedOutput.SelectedMetadata)
                    {
                        listviewMetadata.SelectedIndices.Add(listviewMetadata.Items.Count - 1);
                    }
                }

                // Selection is cleared before the rows are re-added, and AudienceToWidgets then
                // reselects the saved audience.
                listviewEncoding.SelectedIndices.Clear();
                foreach (JobFile.Audience audience in SelectedOutput.Audiences)
                {
                    AudienceToWidgets(audience);
                }

                JobFile.HelixFileDestination hfd = SelectedOutput.FileDestination;
                // The file box shows the output's file destination. FileDestination is
                // dereferenced directly, so every output is expected to have one.
                comboOutputFile.Text = hfd.FileName;
                if (SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.THREEGPP_R5 ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.THREEGPP_R6 ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.MP4 ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.ISMA1 ||
                    SelectedOutput.OutputType == JobFile.Output.OutputTypeEnum.ISMA2)
                {
                    checkboxProgressiveDownload.Checked = hfd.ProgressiveDownload;
                    checkboxStreamingServer.Checked = hfd.StreamingServer;
                }
                else
                {
                    // For types without these hints both boxes are shown checked. Setting Checked
                    // raises the checkbox handlers when the value changes, and they copy it into
                    // FileDestination, so loading such an output can set both flags to true in the
                    // model.
                    checkboxProgressiveDownload.Checked = true;
                    checkboxStreamingServer.Checked = true;
                }

                listviewDestinations.SelectedIndices.Clear();
                // Destinations are added in list order, so row i is Destinations[i], which
                // listviewDestinations_SelectedIndexChanged relies on.
                foreach (JobFile.Destination destination in SelectedOutput.Destinations)
                {
                    DestinationToWidgets(destination);
                }
            }

            DisableCheckFormValues--;
            CheckFormValues();
        }

        /// <summary>
        /// Switches the shared selection and redraws only the detail side. The output list,
        /// two-pass box and input list are left as they are.
        /// </summary>
        public void OnSelectOutput(JobFile.Output newOutput)
        {
            SelectedOutput = newOutput;
            OutputToWidgets();
        }

        /// <summary>
        /// Maps the clicked row to the output at the same index in the job, which holds because
        /// JobFileToWidgets adds rows in Outputs order. When the selection is cleared (index -1)
        /// SelectedOutput is kept, so clicking empty space does not deselect the output.
        /// </summary>
        private void listviewOutput_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DisableCheckFormValues > 0)
            {
                return;
            }
            if (DisableOutputListviewEvents > 0)
            {
                return;
            }

            DisableOutputListviewEvents++;

            int selectedIndex = -1;
            if (listviewOutput.SelectedIndices.Count > 0)
            {
                selectedIndex = listviewOutput.SelectedIndices[0];
            }
            JobFile.OutputSection os = JobFile.JobMan.jobMan.selectedJob.OutputSection;
            // Checks the index against both the list view and the model list, so a list that has
            // fallen out of step with the job cannot index past either one.
            if (selectedIndex >= 0 && selectedIndex < listviewOutput.Items.Count &&
                selectedIndex >= 0 && selectedIndex < os.Outputs.Count)
            {
                JobFile.Output output = JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs[selectedIndex];
                OnSelectOutput(output);
            }
            DisableOutputListviewEvents--;

            string selectedPtr = "null";
            if (SelectedOutput != null)
            {
                selectedPtr = SelectedOutput.ToString();
            }
            // Writes the selection count and the selected output's ToString to the console.
            System.Console.WriteLine("selected: " + listviewOutput.SelectedIndices.Count
                + "ptr is " + selectedPtr);

            CheckFormValues();
            // Called directly so the size and disk-space labels follow the new selection at once
            // instead of waiting up to ten seconds for the timer.
            UpdateDiskSpaceAndEstimatedSize(null, null);
        }

        /// <summary>
        /// Handles the metadata list: records the name of the highlighted row as the output's
        /// selected metadata.
        /// </summary>
        private void listView5_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = -1;
            if (listviewMetadata.SelectedIndices.Count > 0)
            {
                selectedIndex = listviewMetadata.SelectedIndices[0];
            }
            // Cleared first, so an empty list selection leaves no stale metadata name. With no
            // selected output there is nothing to record, so the handler returns.
            if (SelectedOutput == null)
            {
                return;
            }
            SelectedOutput.SelectedMetadata = null;
            if (selectedIndex != -1)
            {
                // The first column holds the display form, so CN2EN is applied to store the same
                // form of the name that OutputToWidgets compares against.
                SelectedOutput.SelectedMetadata = JobFile.ClipInfo.CN2EN(listviewMetadata.Items[selectedIndex].SubItems[0].Text);
            }
            CheckFormValues();
        }

        /// <summary>
        /// Builds a new menu on each click, holding only the output types CodecTable allows, in a
        /// fixed order: RA/RV, 3GPP R5, 3GPP R6, MP4, MP3, ISMA 1.0, ISMA 2.0. It is shown at the
        /// mouse position, and each item's click handler calls addNewOutput with that type.
        /// </summary>
        private void buttonAddOutput_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem1 = null;
            ToolStripMenuItem menuItem2 = null;
            ToolStripMenuItem menuItem3 = null;
            ToolStripMenuItem menuItem5 = null;
            ToolStripMenuItem menuItemMP3 = null;
            ToolStripMenuItem menuItemISMA1 = null;
            ToolStripMenuItem menuItemISMA2 = null;

            if (CodecTable.IsAllowedToCreateOutputType(JobFile.Output.OutputTypeEnum.RA_RV))
            {
                menuItem1 = new ToolStripMenuItem();
                menuItem1.Text = "RA/RV";
                menuItem1.Click += menuItemOutputTypeRARV_Click;
            }

            if (CodecTable.IsAllowedToCreateOutputType(JobFile.Output.OutputTypeEnum.THREEGPP_R5))
            {
                menuItem2 = new ToolStripMenuItem();
                menuItem2.Text = "3GPP R5";
                menuItem2.Click += menuItemOutputType3GP_R5_Click;
            }

            if (CodecTable.IsAllowedToCreateOutputType(JobFile.Output.OutputTypeEnum.THREEGPP_R6))
            {
                menuItem3 = new ToolStripMenuItem();
                menuItem3.Text = "3GPP R6";
                menuItem3.Click += menuItemOutputType3GP_R6_Click;
            }

            if (CodecTable.IsAllowedToCreateOutputType(JobFile.Output.OutputTypeEnum.MP4))
            {
                menuItem5 = new ToolStripMenuItem();
                menuItem5.Text = "MP4";
                menuItem5.Click += menuItemOutputTypeMP4_Click;
            }

            if (CodecTable.IsAllowedToCreateOutputType(JobFile.Output.OutputTypeEnum.MP3))
            {
                menuItemMP3 = new ToolStripMenuItem();
                menuItemMP3.Text = "MP3";
                menuItemMP3.Click += menuItemOutputTypeMP3_Click;
            }

            if (CodecTable.IsAllowedToCreateOutputType(JobFile.Output.OutputTypeEnum.ISMA1))
            {
                menuItemISMA1 = new ToolStripMenuItem();
                menuItemISMA1.Text = "ISMA 1.0";
                menuItemISMA1.Click += menuItemOutputTypeISMA1_Click;
            }

            if (CodecTable.IsAllowedToCreateOutputType(JobFile.Output.OutputTypeEnum.ISMA2))
            {
                menuItemISMA2 = new ToolStripMenuItem();
                menuItemISMA2.Text = "ISMA 2.0";
                menuItemISMA2.Click += menuItemOutputTypeISMA2_Click;
            }

            ContextMenuStrip cms = new ContextMenuStrip();
            if (menuItem1 != null) cms.Items.Add(menuItem1);
            if (menuItem2 != null) cms.Items.Add(menuItem2);
            if (menuItem3 != null) cms.Items.Add(menuItem3);
            if (menuItem5 != null) cms.Items.Add(menuItem5);
            if (menuItemMP3 != null) cms.Items.Add(menuItemMP3);
            if (menuItemISMA1 != null) cms.Items.Add(menuItemISMA1);
            if (menuItemISMA2 != null) cms.Items.Add(menuItemISMA2);
            // If no type is allowed, the menu opens with no items.
            cms.Show(Cursor.Position);

        }

        /// <summary>
        /// Adds an output with default settings to the selected job, makes it the selection,
        /// redraws everything and stops the producer. Unlike the audience and destination edits,
        /// this uses the immediate ResetProducerToStopped rather than the delayed one.
        /// </summary>
        private void addNewOutput(JobFile.Output.OutputTypeEnum outputType, string outputProfileId)
        {
            JobFile.Output newOutput;
            newOutput = JobFile.JobMan.jobMan.selectedJob.OutputSection.AddNewOutputWithDefaults(JobFile.JobMan.jobMan.selectedJob,
                outputType, outputProfileId);
            // Selecting the new output before the redraw means JobFileToWidgets finds it in the
            // list and highlights its row instead of falling back to the first output.
            OnSelectOutput(newOutput);

            JobFileToWidgets();
            EncoderControl.ResetProducerToStopped();
            listviewOutput.Focus();
        }

        /// <summary>
        /// Removes the selected output after confirmation and selects the output now at the same
        /// position, or the last one. Example: outputs A, B, C with C removed. Index 2 is at least
        /// the new count 2, so it clamps to 1 and B is selected. Removing the only output leaves
        /// index 0 with a count of 0, and SelectedOutput stays null.
        /// </summary>
        private void OnRemoveOutput()
        {
            // removeOutput button
            JobFile.OutputSection os = JobFile.JobMan.jobMan.selectedJob.OutputSection;
            if (SelectedOutput == null)
            {
                return;
            }
            if (MessageBox.Show("您确定要删除这项输出设置吗?",
                "需要用户确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // The index is taken before the removal, so it still names the removed output's former
            // position.
            int index = JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs.IndexOf(SelectedOutput);
            os.RemoveOutput(SelectedOutput);
            SelectedOutput = null;

            // choose a different index
            if (index >= os.Outputs.Count)
            {
                index = os.Outputs.Count - 1;
            }
            if (index < 0)
            {
                index = 0;
            }
            if (index >= 0 && index < os.Outputs.Count)
            {
                SelectedOutput = os.Outputs[index];
            }

            // SelectedOutput is either in the list or null here, so JobFileToWidgets keeps it.
            JobFileToWidgets();
            CheckFormValues();
        }

        private void buttonRemoveOutput_Click(object sender, EventArgs e)
        {
            OnRemoveOutput();
        }

        private void listviewOutput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Delete follows the remove button's enabled state, so the keyboard obeys the same
                // running-encoder and selection rules as the mouse.
                if (buttonRemoveOutput.Enabled)
                {
                    OnRemoveOutput();
                }
            }

            // Insert, Space and F2 start renaming the highlighted output, but only while the
            // encoder is stopped.
            if (e.KeyCode == Keys.Insert || e.KeyCode == Keys.Space || e.KeyCode == Keys.F2)
            {
                if (!EncoderControl.IsEncoderRunning())
                {
                    // edit output name
                    if (listviewOutput.SelectedItems.Count > 0)
                    {
                        listviewOutput.SelectedItems[0].BeginEdit();
                    }
                }
            }
        }

        private void listviewOutput_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Cancelling here also blocks label edits started by clicking the row while encoding.
            if (EncoderControl.IsEncoderRunning())
            {
                e.CancelEdit = true;
                return;
            }
        }

        /// <summary>
        /// Commits a rename from the output list. Names must differ from every other output's name,
        /// compared with == (ordinal and case-sensitive). On a clash the edit is cancelled and
        /// restarted so the user can type again.
        /// </summary>
        private void listviewOutput_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.CancelEdit)
            {
                return;
            }

            System.Diagnostics.Debug.Assert(e.Label != null);
            string name = e.Label;
            if (name == null)
            {
                // this can genuinely happen if the user doesn't change the name but escapes anyway
                return;
            }

            // The selected output is skipped, so keeping its own current name is allowed.
            foreach (JobFile.Output output in JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs)
            {
                if (!System.Object.ReferenceEquals(output, SelectedOutput))
                {
                    if (output.Name == name)
                    {
                        string caption = "Output already exists";
                        string message = String.Format(
                            "输出 '{0}' 已经存在：输出的名称必须是唯一的。", name);
                        MessageBox.Show(message, caption);
                        e.CancelEdit = true;
                        // Edit mode is restarted on the highlighted row straight after cancelling,
                        // so the user stays in the rename box.
                        listviewOutput.SelectedItems[0].BeginEdit();
                        return;
                    }
                }
            }

            // The edited row is taken to be the selected output. The new name is also the key for
            // the size statistics and the copy-metadata menu.
            SelectedOutput.Name = name;
            EncoderControl.ResetProducerToStopped();
        }

        /// <summary>
        /// Opens the metadata dialog with a default name and an empty value. On OK it writes the
        /// entry with language "eng", selects it by name and redraws the tab.
        /// </summary>
        private void buttonAddMetadata_Click(object sender, EventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }

            TabOutputMetadata metadataDialog = new TabOutputMetadata(SelectedOutput.OutputType, false);
            metadataDialog.MetadataName = "标题";
            metadataDialog.MetadataValue = "";
            if (metadataDialog.ShowDialog() == DialogResult.OK)
            {

                // Overwriting needs an explicit Yes; both No and Cancel leave the existing entry
                // as it was.
                if (SelectedOutput.ClipInfo.Contains(metadataDialog.MetadataName))
                {
                    string message = "您想覆盖元数据 '" + metadataDialog.MetadataName + "' 吗?";
                    if (MessageBox.Show(message, "元数据已经存在",
                        MessageBoxButtons.YesNoCancel) != DialogResult.Yes)
                    {
                        return;
                    }
                }

                SelectedOutput.ClipInfo.SetEntry(
                    metadataDialog.MetadataName, metadataDialog.MetadataValue, "eng");
                // Selecting the name before the redraw lets OutputToWidgets highlight the new row.
                SelectedOutput.SelectedMetadata = metadataDialog.MetadataName;
                JobFileToWidgets();
                listviewMetadata.Focus();
            }
        }


        /// <summary>
        /// Removes the selected metadata entry after confirmation, then selects the entry at the
        /// same position among those left.
        /// </summary>
        private void OnRemoveMetadata()
        {
            if (SelectedOutput == null)
            {
                return;
            }

            if (SelectedOutput.SelectedMetadata == null)
            {
                return;
            }

            if (MessageBox.Show("您确定要删除这个元数据设置吗?",
                "需要用户确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            // Needs a highlighted row in the metadata list; its index is the starting point for
            // choosing the next selection.
            int index = listviewMetadata.SelectedIndices[0];

            SelectedOutput.ClipInfo.RemoveEntry(SelectedOutput.SelectedMetadata);
            SelectedOutput.SelectedMetadata = null;

            // The remaining names are listed in _Contents order, each passed through CN2EN, and
            // the neighbour is picked from this list.
            List<string> mdNames = new List<string>();
            foreach (JobFile.ClipInfoEntry clipInfoEntry in SelectedOutput.ClipInfo._Contents)
            {
                mdNames.Add(JobFile.ClipInfo.CN2EN(clipInfoEntry.Name));
            }

            // choose a different index
            if (index >= mdNames.Count)
            {
                index = mdNames.Count - 1;
            }
            if (index < 0)
            {
                index = 0;
            }
            if (index < mdNames.Count)
            {
                SelectedOutput.SelectedMetadata = mdNames[index];
            }
            JobFileToWidgets();
        }

        private void buttonRemoveMetadata_Click(object sender, EventArgs e)
        {
            OnRemoveMetadata();
        }

        private void listviewMetadata_KeyDown(object sender, KeyEventArgs e)
        {
            // The remove key is tied to the edit button's state because both need the same things:
            // an editable output and a selected entry.
            if (!buttonEditMetadata.Enabled)
            {
                // this test would have been better if I'd made the remove metadata
                // button a tristate button.  Didn't think of it at the time.
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                OnRemoveMetadata();
            }
        }

        /// <summary>
        /// Opens the metadata dialog with the selected entry's name and value. On OK it stores the
        /// result with an empty language string and redraws; Cancel changes nothing.
        /// </summary>
        private void OnEditMetadata()
        {
            if (SelectedOutput == null)
            {
                return;
            }
            if (SelectedOutput.SelectedMetadata == null)
            {
                return;
            }

            TabOutputMetadata metadataDialog = new TabOutputMetadata(SelectedOutput.OutputType, true);
            metadataDialog.MetadataName = SelectedOutput.SelectedMetadata;
            metadataDialog.MetadataValue = SelectedOutput.ClipInfo.GetEntry(SelectedOutput.SelectedMetadata);

            if (metadataDialog.ShowDialog() == DialogResult.OK)
            {
                SelectedOutput.ClipInfo.SetEntry(
                    metadataDialog.MetadataName, metadataDialog.MetadataValue, "");

                JobFileToWidgets();
            }
        }
        private void buttonEditMetadata_Click(object sender, EventArgs e)
        {
            OnEditMetadata();
        }

        private void listviewMetadata_DoubleClick(object sender, EventArgs e)
        {
            // Double-click edits only when the edit button is enabled, so it obeys the same rules
            // as the button.
            if (buttonEditMetadata.Enabled)
            {
                OnEditMetadata();
            }
        }

        private void button11_Click(object sender, EventArgs e)
        {
        }

        // AUDIENCES **********************************************************

        void FixMultirateRARVAudiences(JobFile.Audience copyFromAudience)
        {
            // only rv has to have identical dimensions for multirate
            if (SelectedOutput == null)
            {
                return;
            }
            if (SelectedOutput.OutputType != JobFile.Output.OutputTypeEnum.RA_RV)
            {
                return;
            }
            if (SelectedOutput.Audiences.Count <= 1)
            {
                return;
            }
            // Only checked in debug builds. In a release build, a source without video fails the
            // test inside the loop for every audience, so nothing is changed.
            System.Diagnostics.Debug.Assert(copyFromAudience.VideoStream.Enabled);

            foreach (JobFile.Audience audience in SelectedOutput.Audiences)
            {
                if (audience.VideoStream.Enabled && copyFromAudience.VideoStream.Enabled)
                {
                    audience.VideoStream.OutputWidth = copyFromAudience.VideoStream.OutputWidth;
                    audience.VideoStream.OutputHeight = copyFromAudience.VideoStream.OutputHeight;
                }
            }
        }

        /// <summary>
        /// Opens the audience template picker in add mode with the current audience count. Each
        /// chosen template gets a unique name and a consistency check, is appended, and the last
        /// one becomes selected. Then sizes are unified and the tab is redrawn.
        /// </summary>
        private void buttonAddAudience_Click(object sender, EventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }

            if (!SelectedOutput.IsAllowedToAddAnAudience())
            {
                // this is used for MP3 when trying to add a second bitrate.
                // We reject because a warning will appear when the audience
                // template panel suggests a second bitrate
                return;
            }

            TabOutputAudienceTemplates atPanel =
                new TabOutputAudienceTemplates(SelectedOutput.OutputType,
                    SelectedOutput.OutputProfileId,
                    TabOutputAudienceTemplates.DialogTypeEnum.ADD_JOB,
                    new List<string>(), false, SelectedOutput.Audiences.Count);

            atPanel.ShowDialog();
            if (atPanel.DialogResult == DialogResult.OK)
            {
                JobFile.Audience lastAudienceSelected = null;
                foreach (JobFile.Audience audience in atPanel.GetAudienceTemplates())
                {
                    // Names are made unique one at a time against the growing list, so two picked
                    // templates with the same name also end up distinct.
                    SelectedOutput.MakeAudienceNameUnique(audience);
                    audience.ConsistencyCheck();
                    SelectedOutput.Audiences.Add(audience);
                    lastAudienceSelected = audience;
                }
                if (lastAudienceSelected != null)
                {
                    SelectedOutput.SelectedAudience = lastAudienceSelected;
                }

                // hack: all rv audiences must use the same dimensions
                if (SelectedOutput.Audiences.Count > 1)
                {
                    // The first audience is the size reference, so newly added RA/RV audiences
                    // take its dimensions instead of changing the existing ones.
                    FixMultirateRARVAudiences(SelectedOutput.Audiences[0]);
                }

                JobFileToWidgets();
                // Every audience, destination, file and metadata-free edit in this tab uses the
                // delayed reset, except addNewOutput and the output rename, which reset at once.
                EncoderControl.DelayedResetProducerToStopped();
                listviewEncoding.Focus();
            }
        }

        /// <summary>
        /// Edits a clone of the selected audience, so Cancel leaves the original untouched. On OK
        /// the clone is checked and replaces the original at the same index, then becomes the
        /// selection.
        /// </summary>
        private void OnEditAudience()
        {
            if (SelectedOutput == null)
            {
                return;
            }
            if (SelectedOutput.SelectedAudience == null)
            {
                return;
            }

            JobFile.Audience newAudience = SelectedOutput.SelectedAudience.Clone();
            TabOutputAudience2 audienceDialog = new TabOutputAudience2(SelectedOutput, newAudience);

            if (audienceDialog.ShowDialog() == DialogResult.OK)
            {
                newAudience.ConsistencyCheck();
                SelectedOutput.Audiences[SelectedOutput.Audiences.IndexOf(
                    SelectedOutput.SelectedAudience)] = newAudience;
                SelectedOutput.SelectedAudience = newAudience;

                // hack: all rv audiences must use the same dimensions
                FixMultirateRARVAudiences(newAudience);

                JobFileToWidgets();
                EncoderControl.DelayedResetProducerToStopped();
            }
        }

        // SERVERS ************************************************************

        private void OnEditDestination()
        {
            if (SelectedOutput == null)
            {
                return;
            }
            if (SelectedOutput.SelectedDestination == null)
            {
                return;
            }
            // The index is taken before the dialog opens, so the replacement goes back into the
            // same position.
            int index = SelectedOutput.Destinations.IndexOf(
                SelectedOutput.SelectedDestination);
            TabOutputDestination dialog = new TabOutputDestination(
                SelectedOutput, SelectedOutput.SelectedDestination);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                JobFile.Destination oldDestination = SelectedOutput.SelectedDestination;
                JobFile.Destination newDestination = dialog.Destination;

                // The warning is raised only when the password changed and is to be saved. Any
                // other OK removes every notice with this code, whichever destination raised it.
                if (oldDestination.GetPassword() != newDestination.GetPassword() &&
                    newDestination.GetSavePassword())
                {
                    string noticeMessage = "Password will be stored as plain text in job file.";
                    string noticeDetail =
                        string.Format("Password will be stored in job file {0} in server \"{1}\" in output \"{2}\" as plain text.  " +
                                    "Security of the password is reliant on security of the file.",
                                    JobFile.JobMan.jobMan.selectedJob.CurrentFile,
                                    dialog.Destination.Name, SelectedOutput.Name);
                    // The same numeric code is used to add the notice and, below, to remove it,
                    // which is what ties the two calls together.
                    SettingsAdvisor.AddStickyNotice(SettingsAdvisorItem.SeverityEnum.WARNING,
                                            906,
                                            noticeMessage, noticeDetail);
                }
                else
                {
                    SettingsAdvisor.RemoveNoticesByCode(906);
                }

                dialog.Destination.ConsistencyCheck();
                SelectedOutput.Destinations[index] = dialog.Destination;
                SelectedOutput.SelectedDestination = dialog.Destination;
                JobFileToWidgets();
                EncoderControl.DelayedResetProducerToStopped();
            }
        }

        /// <summary>
        /// Each output-type menu item creates an output of its type with the "auto" profile id.
        /// </summary>
        private void menuItemOutputTypeRARV_Click(object sender, EventArgs e)
        {
            addNewOutput(JobFile.Output.OutputTypeEnum.RA_RV, "auto");
        }

        private void menuItemOutputType3GP_R5_Click(object sender, EventArgs e)
        {
            addNewOutput(JobFile.Output.OutputTypeEnum.THREEGPP_R5, "auto");
        }

        private void menuItemOutputType3GP_R6_Click(object sender, EventArgs e)
        {
            addNewOutput(JobFile.Output.OutputTypeEnum.THREEGPP_R6, "auto");
        }

        private void menuItemOutputTypeMP4_Click(object sender, EventArgs e)
        {
            addNewOutput(JobFile.Output.OutputTypeEnum.MP4, "auto");
        }

        private void menuItemOutputTypeMP3_Click(object sender, EventArgs e)
        {
            addNewOutput(JobFile.Output.OutputTypeEnum.MP3, "auto");
        }

        private void menuItemOutputTypeISMA1_Click(object sender, EventArgs e)
        {
            addNewOutput(JobFile.Output.OutputTypeEnum.ISMA1, "auto");
        }

        private void menuItemOutputTypeISMA2_Click(object sender, EventArgs e)
        {
            addNewOutput(JobFile.Output.OutputTypeEnum.ISMA2, "auto");
        }

        /// <summary>
        /// Records the highlighted row as the output's selected audience. Row i maps to
        /// Audiences[i] because AudienceToWidgets appends rows in list order.
        /// </summary>
        private void listviewEncoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = -1;
            if (listviewEncoding.SelectedIndices.Count > 0)
            {
                selectedIndex = listviewEncoding.SelectedIndices[0];
            }
            if (SelectedOutput == null)
            {
                return;
            }
            // Cleared first, so an empty selection leaves no stale audience; with a row
            // highlighted it is set again below.
            SelectedOutput.SelectedAudience = null;
            if (selectedIndex != -1)
            {
                SelectedOutput.SelectedAudience = SelectedOutput.Audiences[selectedIndex];
            }
            CheckFormValues();
        }

        private void listviewEncoding_DoubleClick(object sender, EventArgs e)
        {
            if (buttonEditAudience.Enabled)
            {
                OnEditAudience();
            }
        }

        /// <summary>
        /// Removes the selected audience after confirmation and selects the audience at the same
        /// position or the last one. Example: three audiences with the last removed selects the new
        /// last one (index 1). Removing the only one leaves nothing selected.
        /// </summary>
        private void OnRemoveAudience()
        {
            if (SelectedOutput == null)
            {
                return;
            }
            if (SelectedOutput.SelectedAudience == null)
            {
                return;
            }
            
            if (MessageBox.Show("您确定要删除这个编码设置吗?",
                "需要用户确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            int index = SelectedOutput.Audiences.IndexOf(SelectedOutput.SelectedAudience);
            SelectedOutput.Audiences.Remove(SelectedOutput.SelectedAudience);
            SelectedOutput.SelectedAudience = null;

            // choose a different index
            if (index >= SelectedOutput.Audiences.Count)
            {
                index = SelectedOutput.Audiences.Count - 1;
            }
            if (index < 0)
            {
                index = 0;
            }
            if (index < SelectedOutput.Audiences.Count)
            {
                SelectedOutput.SelectedAudience = SelectedOutput.Audiences[index];
            }
            JobFileToWidgets();
            EncoderControl.DelayedResetProducerToStopped();
        }

        private void buttonRemoveAudience_Click(object sender, EventArgs e)
        {
            OnRemoveAudience();
        }

        private void listviewEncoding_KeyDown(object sender, KeyEventArgs e)
        {
            // The existing comment explains the gate; Delete then removes the selected audience
            // only when editing is allowed.
            if (!buttonEditAudience.Enabled)
            {
                // this test would have been better if I'd made the remove audience
                // button a tristate button.  Didn't think of it at the time.
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                OnRemoveAudience();
            }
        }

        private void textOutputFile_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changes nothing in the model; it only re-runs the enable rules when an output is
        /// selected.
        /// </summary>
        private void checkBoxEnableFileOutput_CheckedChanged(object sender, EventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }
            CheckFormValues();
        }

        /// <summary>
        /// Records the highlighted row as the selected destination. Row i maps to Destinations[i],
        /// as DestinationToWidgets appends rows in list order.
        /// </summary>
        private void listviewDestinations_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }

            int selectedIndex = -1;
            if (listviewDestinations.SelectedIndices.Count > 0)
            {
                selectedIndex = listviewDestinations.SelectedIndices[0];
            }
            if (selectedIndex == -1)
            {
                SelectedOutput.SelectedDestination = null;
            }
            else
            {
                SelectedOutput.SelectedDestination = SelectedOutput.Destinations[selectedIndex];
            }

            CheckFormValues();
        }

        private void listviewDestinations_DoubleClick(object sender, EventArgs e)
        {
            if (buttonEditDestination.Enabled)
            {
                OnEditDestination();
            }
        }

        /// <summary>
        /// Opens the destination template picker in add mode. The chosen destination gets a unique
        /// name and a consistency check, is appended and selected, and the tab is redrawn.
        /// </summary>
        private void buttonAddDestination_Click(object sender, EventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }

            // Repeats the count cap from CheckFormValues, so reaching this handler with a full
            // list does nothing. The MP3 and file-name rules are enforced only through the
            // button's enabled state.
            if (SelectedOutput.Destinations.Count >= SKU.NumberOfServerDestinationsPerOutput)
            {
                return;
            }

            TabOutputDestinationTemplates dtPanel =
                new TabOutputDestinationTemplates(SelectedOutput.OutputType,
                    TabOutputDestinationTemplates.DialogTypeEnum.ADD_JOB, null);
            dtPanel.ShowDialog();
            if (dtPanel.DialogResult == DialogResult.OK)
            {
                JobFile.Destination destination = dtPanel.GetDestinationTemplate();
                SelectedOutput.MakeDestinationNameUnique(destination);
                destination.ConsistencyCheck();
                SelectedOutput.Destinations.Add(destination);
                SelectedOutput.SelectedDestination = destination;

                JobFileToWidgets();
                EncoderControl.DelayedResetProducerToStopped();
                listviewDestinations.Focus();
            }
        }

        /// <summary>
        /// Removes the selected destination after confirmation, then selects the one now at the
        /// same position or the last one. Example: destinations at 0 and 1 with 1 removed selects
        /// 0. With none left the selection stays null.
        /// </summary>
        private void OnRemoveDestination()
        {
            if (SelectedOutput == null)
            {
                return;
            }
            if (SelectedOutput.SelectedDestination == null)
            {
                return;
            }

            if (MessageBox.Show("您确定要移除这个目标服务器吗?",
                "需要用户确认", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }

            int index = SelectedOutput.Destinations.IndexOf(SelectedOutput.SelectedDestination);
            SelectedOutput.Destinations.Remove(SelectedOutput.SelectedDestination);
            SelectedOutput.SelectedDestination = null;

            // choose a different index
            if (index >= SelectedOutput.Destinations.Count)
            {
                index = SelectedOutput.Destinations.Count - 1;
            }
            if (index < 0)
            {
                index = 0;
            }
            if (index < SelectedOutput.Destinations.Count)
            {
                SelectedOutput.SelectedDestination = SelectedOutput.Destinations[index];
            }
            JobFileToWidgets();
            EncoderControl.DelayedResetProducerToStopped();
        }

        private void buttonRemoveDestination_Click(object sender, EventArgs e)
        {
            OnRemoveDestination();
        }

        private void buttonEditDestination_Click(object sender, EventArgs e)
        {
            OnEditDestination();
        }

        private void buttonEditAudience_Click(object sender, EventArgs e)
        {
            OnEditAudience();
        }

        /// <summary>
        /// Lets the user pick the output file with a save dialog whose filter matches the output
        /// type. The chosen path goes into the file box and, if it differs, into the model.
        /// </summary>
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }
            SaveFileDialog saveDirectoryDialog = new SaveFileDialog();
            switch (SelectedOutput.OutputType)
            {
                case JobFile.Output.OutputTypeEnum.RA_RV:
                    saveDirectoryDialog.Filter = "Real Media files (*.rm)|*.rm";
                    break;
                case JobFile.Output.OutputTypeEnum.THREEGPP_R5:
                case JobFile.Output.OutputTypeEnum.THREEGPP_R6:
                    saveDirectoryDialog.Filter = "3GPP Media files (*.3gp)|*.3gp";
                    break;
                case JobFile.Output.OutputTypeEnum.MP4:
                    saveDirectoryDialog.Filter = "MP4 Media files (*.mp4)|*.mp4|MP4 Audio files (*.m4a)|*.m4a";
                    break;
                case JobFile.Output.OutputTypeEnum.MP3:
                    saveDirectoryDialog.Filter = "MP3 Media files (*.mp3)|*.mp3";
                    break;
                case JobFile.Output.OutputTypeEnum.ISMA1:
                case JobFile.Output.OutputTypeEnum.ISMA2:
                    saveDirectoryDialog.Filter = "MP4 Media files (*.mp4)|*.mp4|MP4 Audio files (*.m4a)|*.m4a";
                    break;
                default:
                    saveDirectoryDialog.Filter = "All Files (*.*)|*.*";
                    break;
            }
            saveDirectoryDialog.FilterIndex = 0;
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // so browsing does not change how relative paths resolve elsewhere.
            saveDirectoryDialog.RestoreDirectory = true;

            if (saveDirectoryDialog.ShowDialog() == DialogResult.OK)
            {
                // Setting Text raises comboOutputFile_TextChanged, which may change the
                // add-destination button before CheckFormValues below sets it again.
                comboOutputFile.Text = saveDirectoryDialog.FileName;

                // Only a real change updates the model and stops the producer. Picking the same
                // path again does nothing.
                if (SelectedOutput.FileDestination.FileName != comboOutputFile.Text)
                {
                    SelectedOutput.FileDestination.FileName = comboOutputFile.Text;
                    EncoderControl.DelayedResetProducerToStopped();
                }
            }

            // Runs even when the dialog is cancelled, which re-applies the enable rules.
            CheckFormValues();
        }

        private void checkboxTwoPass_CheckedChanged(object sender, EventArgs e)
        {
            // Writes straight to the job. It also fires when JobFileToWidgets and CheckFormValues
            // set Checked, keeping the job and checkbox equal.
            JobFile.JobMan.jobMan.selectedJob.EnableTwoPass = checkboxTwoPass.Checked;
        }


        /// <summary>
        /// Commits the typed file name when focus leaves the box. The model, validation and
        /// producer are touched only when the text differs from the stored name.
        /// </summary>
        private void comboOutputFile_Leave(object sender, EventArgs e)
        {
            // This event fires everytime the dropdown is closed,
            // which sucks.  Maybe reimplement dropdown control slightly
            // differently
            Console.WriteLine("COMBO_OUTPUT_LEAVE");
            if (SelectedOutput == null)
            {
                return;
            }

            if (SelectedOutput.FileDestination.FileName != comboOutputFile.Text)
            {
                SelectedOutput.FileDestination.FileName = comboOutputFile.Text;
                // Revalidation runs with live mode off. CheckFormValues then re-applies the rule
                // that a non-empty file name blocks destination adding in builds without live
                // archive.
                Validation.RevalidateCurrentJobFile(/*liveMode*/ false);
                EncoderControl.DelayedResetProducerToStopped();
                CheckFormValues();
            }
        }
        

        /// <summary>
        /// Commits the typed file name when Return is pressed, with the same steps as the Leave
        /// handler. Other keys return at once.
        /// </summary>
        private void comboOutputFile_KeyDown(object sender, KeyEventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }

            if (e.KeyCode != Keys.Return && e.KeyCode != Keys.Return)
            {
                return;
            }

            if (SelectedOutput.FileDestination.FileName != comboOutputFile.Text)
            {
                SelectedOutput.FileDestination.FileName = comboOutputFile.Text;
                Validation.RevalidateCurrentJobFile(/*liveMode*/ false);
                EncoderControl.DelayedResetProducerToStopped();
                CheckFormValues();
            }
        }

        /// <summary>
        /// Saves a copy of the selected audience as a template. The copy is renamed to the name the
        /// user typed, so the audience in the job keeps its name. A failed save shows a message and
        /// reopens the name dialog; the loop ends on success or Cancel.
        /// </summary>
        private void buttonAudienceToTemplate_Click(object sender, EventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }
            if (SelectedOutput.SelectedAudience == null)
            {
                return;
            }
            JobFile.Audience template = SelectedOutput.SelectedAudience.Clone();
            SaveTemplateDialog d = new SaveTemplateDialog(template.Name);
            while (true)
            {
                if (d.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                string errorMessage = "";
                template.Name = d.TemplateName;
                if (TabOutputAudienceTemplates.SaveAsTemplate(template, out errorMessage))
                {
                    break;
                }

                // The path in the message is built from the template directory preference, the
                // template name and ".rpad", resolved against the program directory. It is not
                // taken from SaveAsTemplate's error text.
                string filename = Utils.RelativeToAbsolute(Program.BaseDirectory,
                    PreferencesFile.Preferences.DefaultAudienceTemplateDirectory + "\\" + template.Name + ".rpad");
                string caption = "保存客户端问题";
                string message = "无法写入文件 '" + filename + "'. 请检查许可权限，或者联系技术支持。";
                MessageBox.Show(message, caption, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Same save loop as for audiences, but for the selected destination. The output type is
        /// passed to the save call, and ".rpsd" is used in the path shown on failure.
        /// </summary>
        private void buttonDestinationToTemplate_Click(object sender, EventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }
            if (SelectedOutput.SelectedDestination == null)
            {
                return;
            }
            JobFile.Destination template = SelectedOutput.SelectedDestination.Clone();
            SaveTemplateDialog d = new SaveTemplateDialog(template.Name);
            while (true)
            {
                if (d.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                
                string errorMessage = "";
                template.Name = d.TemplateName;
                if (TabOutputDestinationTemplates.SaveAsTemplate(SelectedOutput.OutputType, template, out errorMessage))
                {
                    break;
                }

                string filename = Utils.RelativeToAbsolute(Program.BaseDirectory,
                    PreferencesFile.Preferences.DefaultDestinationTemplateDirectory + "\\" + template.Name + ".rpsd");
                string caption = "服务器端问题";
                string message = "无法写入文件 '" + filename + "'。请检查许可权限，或者联系技术支持。";
                MessageBox.Show(message, caption, MessageBoxButtons.OK);
            }
        }
        

        /// <summary>
        /// Builds a one-level menu at the mouse position each time. A single parent item holds a
        /// submenu whose first entry means all other outputs, followed by one entry per other
        /// output, named after it. Every entry runs CopyMetadataHandler.
        /// </summary>
        private void buttonCopyMetadata_Click(object sender, EventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }
            if (SelectedOutput.SelectedMetadata == null)
            {
                return;
            }

            contextMenuCopyMetadata.Items.Clear();
            ToolStripMenuItem menuItem = null;
            menuItem = new ToolStripMenuItem();
            menuItem.Text = "复制到 >";
            contextMenuCopyMetadata.Items.Add(menuItem);

            ToolStripMenuItem subMenuItem = null;

            subMenuItem = new ToolStripMenuItem();
            subMenuItem.Click += CopyMetadataHandler;
            subMenuItem.Text = AllOutputs;
            menuItem.DropDownItems.Add(subMenuItem);

            foreach (JobFile.Output output in JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs)
            {
                if (!System.Object.ReferenceEquals(output, SelectedOutput))
                {
                    subMenuItem = new ToolStripMenuItem();
                    subMenuItem.Click += CopyMetadataHandler;
                    subMenuItem.Text = output.Name;
                    menuItem.DropDownItems.Add(subMenuItem);
                }
            }

            contextMenuCopyMetadata.Show(Cursor.Position);
        }

        /// <summary>
        /// Copies one named metadata entry from srcOutput to destOutput. An existing entry with
        /// that name in the destination is never overwritten, and an entry that is missing in the
        /// source or not compatible with the destination's output type is skipped without notice.
        /// </summary>
        private void CopyMetadataToOutput(JobFile.Output destOutput, JobFile.Output srcOutput, string name)
        {
            JobFile.ClipInfo destClipInfo = destOutput.ClipInfo;
            JobFile.ClipInfo srcClipInfo = srcOutput.ClipInfo;

            if (destClipInfo.Contains(name))
            {
                return;
            }

            JobFile.ClipInfoEntry cie;
            if (srcClipInfo.FindEntry(name, out cie) &&
                JobFile.ClipInfo.IsCompatibleMetadata(destOutput.OutputType, cie.Name, cie.Value))
            {
                // A new ClipInfoEntry is built from the source entry's name, value type and value
                // and appended directly to the destination's contents.
                destClipInfo._Contents.Add(new JobFile.ClipInfoEntry(cie.Name, cie.ValueType, cie.Value));
            }
        }

        private void CopyMetadataHandler(Object sender, EventArgs e)
        {
            // For a ToolStripMenuItem, ToString gives its Text, so this is either the all-outputs
            // text or an output name.
            string select = sender.ToString();
            if (select == AllOutputs)
            {
                // Copies the selected output's selected metadata to every other output in the job.
                // No redraw is needed, because only outputs that are not on display change.
                foreach (JobFile.Output output in JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs)
                {
                    if (!System.Object.ReferenceEquals(output, SelectedOutput))
                    {
                        CopyMetadataToOutput(output, SelectedOutput, SelectedOutput.SelectedMetadata);
                    }
                }
            }
            else
            {
                // Output names are kept unique by the rename check, so this usually matches
                // exactly one output. The source output is not in the menu, so it is not matched
                // here.
                foreach (JobFile.Output output in JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs)
                {
                    if (select == output.Name)
                    {
                        CopyMetadataToOutput(output, SelectedOutput, SelectedOutput.SelectedMetadata);
                    }
                }
            }
        }

        private void persistentOutputName_SelectedValueChanged(object sender, EventArgs e)
        {
        }

        private void checkboxStreamingServer_CheckedChanged(object sender, EventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }

            // Also fires when OutputToWidgets sets Checked, so the model flag follows whatever the
            // widget is set to.
            SelectedOutput.FileDestination.StreamingServer = checkboxStreamingServer.Checked;
        }

        private void checkboxProgressiveDownload_CheckedChanged(object sender, EventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }

            SelectedOutput.FileDestination.ProgressiveDownload = checkboxProgressiveDownload.Checked;
        }

        private void listviewDestinations_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected destination only when editing destinations is allowed.
            if (!buttonEditDestination.Enabled)
            {
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                OnRemoveDestination();
            }
        }

        private void comboOutputFile_TextChanged(object sender, EventArgs e)
        {
            // True when the box is non-empty. In builds without live archive the add-destination
            // button is then enabled only while the box is empty. This follows the typed, not yet
            // committed text and skips the count, MP3 and selection checks until CheckFormValues
            // runs again. It also fires when code sets Text.
            bool newtextIsEmpty = (comboOutputFile.Text != "");

            if (!SKU.EnableLiveArchive)
            {
                // if it's a non-LAE SKU, disable adding new destinations
                // if there's a file being output

                buttonAddDestination.Enabled = !newtextIsEmpty;
            }
        }

        private void comboOutputProfile_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SelectedOutput == null)
            {
                return;
            }

            // The display text is lower-cased and stored as the profile id, for example "Auto"
            // becomes "auto". The stored value is the display name and not the id from
            // CodecTable's list.
            SelectedOutput.OutputProfileId = ((string)comboOutputProfile.SelectedItem).ToLowerInvariant();
            CheckFormValues();
        }

        private void buttonOutputFilenameSubstitution_Click(object sender, EventArgs e)
        {
            // Filename substitution is handled elsewhere, using the shared context menu and the
            // file box.
            DefaultOutputSettingsAllControl.HandleSubstitution(contextMenuStrip, comboOutputFile);
        }

        public void updateIntputSourceFiles()
        {
            // Cleared first so repeated calls do not add the rows twice.
            listviewInput.Items.Clear();
            // One row per file row of the input tab, in its order, so a row index is also an
            // index into listInputs, whose rows hold the jobs. A job whose input is not a file
            // shows an empty name.
            foreach (InputFileComboSet input in InputSourceControl.InputSource.listInputs)
            {
                JobFile.FileInput file = input.job.InputSection.GetFileInput();
                listviewInput.Items.Add(file != null ? file.Filename : "");
            }
        }

        /// <summary>
        /// Selecting an input row switches the globally selected job to that row's job and redraws
        /// the tab. SelectedOutput still points at the previous job's output, so JobFileToWidgets
        /// finds it missing (IndexOf -1) and selects the new job's first output. Deselecting does
        /// nothing.
        /// </summary>
        private void listviewInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = -1;
            if (listviewInput.SelectedIndices.Count > 0)
            {
                selectedIndex = listviewInput.SelectedIndices[0];
                JobFile.JobMan.jobMan.selectedJob = InputSourceControl.InputSource.listInputs[selectedIndex].job;
                JobFileToWidgets();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components holds only the items built with the container here: the context menus and
            // the tooltip. base.Dispose then disposes the child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every widget and wires each handler named above. Several
        /// destination widgets and the streaming-server box have Visible set to false, so
        /// CheckFormValues enabling them does not make them appear. Layout is suspended while
        /// properties are set and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TabOutput));
            panel5 = new Panel();
            buttonOutputFilenameSubstitution = new Button();
            comboOutputProfile = new ComboBox();
            labelOutputProfile = new Label();
            labelOutputFile = new Label();
            labelDiskSpaceNumber = new Label();
            labelDiskSpace = new Label();
            checkboxStreamingServer = new CheckBox();
            estimatedSizeNumberLabel = new Label();
            checkboxProgressiveDownload = new CheckBox();
            comboOutputFile = new PersistentComboBox();
            estimatedSizeLabel = new Label();
            buttonCopyMetadata = new Button();
            outputBrowseButton = new Button();
            buttonDestinationToTemplate = new Button();
            buttonRemoveDestination = new Button();
            buttonEditDestination = new Button();
            buttonAddDestination = new Button();
            listviewDestinations = new ListView();
            listviewDestinations_name = new ColumnHeader();
            listviewDestinations_streamName = new ColumnHeader();
            listviewDestinations_type = new ColumnHeader();
            listviewDestinations_address = new ColumnHeader();
            listviewDestinations_port = new ColumnHeader();
            listviewDestinations_username = new ColumnHeader();
            listviewDestinations_password = new ColumnHeader();
            listviewDestinations_filename = new ColumnHeader();
            labelDestinations = new Label();
            checkboxTwoPass = new CheckBox();
            buttonAudienceToTemplate = new Button();
            buttonRemoveAudience = new Button();
            buttonEditAudience = new Button();
            buttonAddAudience = new Button();
            buttonRemoveMetadata = new Button();
            buttonEditMetadata = new Button();
            buttonAddMetadata = new Button();
            listviewEncoding = new ListView();
            listviewEncoding_name = new ColumnHeader();
            listviewEncoding_videoCodec = new ColumnHeader();
            listviewEncoding_level = new ColumnHeader();
            listviewEncoding_videoBitrate = new ColumnHeader();
            listviewEncoding_frameRate = new ColumnHeader();
            listviewEncoding_frameSize = new ColumnHeader();
            listviewEncoding_audioCodec = new ColumnHeader();
            listviewEncoding_channels = new ColumnHeader();
            listviewEncoding_audioBitrate = new ColumnHeader();
            listviewEncoding_totalRate = new ColumnHeader();
            encodedSettingsLabel = new Label();
            listviewMetadata = new ListView();
            columnHeader14 = new ColumnHeader();
            columnHeader15 = new ColumnHeader();
            labelMetadata = new Label();
            listviewOutput = new ListView();
            columnHeader12 = new ColumnHeader();
            columnHeader13 = new ColumnHeader();
            outputLabel = new Label();
            contextMenuNewOutput = new ContextMenuStrip(components);
            menuItemOutputTypeRARV = new ToolStripMenuItem();
            menuItemOutputType3GP_R5 = new ToolStripMenuItem();
            menuItemOutputType3GP_R6 = new ToolStripMenuItem();
            menuItemOutputTypeMP3 = new ToolStripMenuItem();
            buttonAddOutput = new Button();
            buttonRemoveOutput = new Button();
            toolTip = new ToolTip(components);
            contextMenuCopyMetadata = new ContextMenuStrip(components);
            copyToToolStripMenuItem = new ToolStripMenuItem();
            copyToOutputToolStripMenuItem = new ToolStripMenuItem();
            contextMenuStrip = new ContextMenuStrip(components);
            label1 = new Label();
            listviewInput = new ListView();
            columnHeader1 = new ColumnHeader();
            panel5.SuspendLayout();
            contextMenuNewOutput.SuspendLayout();
            contextMenuCopyMetadata.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel5
            // 
            panel5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panel5.AutoScroll = true;
            panel5.AutoScrollMinSize = new Size(815, 555);
            panel5.BackColor = SystemColors.Control;
            panel5.BorderStyle = BorderStyle.Fixed3D;
            panel5.Controls.Add(buttonOutputFilenameSubstitution);
            panel5.Controls.Add(comboOutputProfile);
            panel5.Controls.Add(labelOutputProfile);
            panel5.Controls.Add(labelOutputFile);
            panel5.Controls.Add(labelDiskSpaceNumber);
            panel5.Controls.Add(labelDiskSpace);
            panel5.Controls.Add(checkboxStreamingServer);
            panel5.Controls.Add(estimatedSizeNumberLabel);
            panel5.Controls.Add(checkboxProgressiveDownload);
            panel5.Controls.Add(comboOutputFile);
            panel5.Controls.Add(estimatedSizeLabel);
            panel5.Controls.Add(buttonCopyMetadata);
            panel5.Controls.Add(outputBrowseButton);
            panel5.Controls.Add(buttonDestinationToTemplate);
            panel5.Controls.Add(buttonRemoveDestination);
            panel5.Controls.Add(buttonEditDestination);
            panel5.Controls.Add(buttonAddDestination);
            panel5.Controls.Add(listviewDestinations);
            panel5.Controls.Add(labelDestinations);
            panel5.Controls.Add(checkboxTwoPass);
            panel5.Controls.Add(buttonAudienceToTemplate);
            panel5.Controls.Add(buttonRemoveAudience);
            panel5.Controls.Add(buttonEditAudience);
            panel5.Controls.Add(buttonAddAudience);
            panel5.Controls.Add(buttonRemoveMetadata);
            panel5.Controls.Add(buttonEditMetadata);
            panel5.Controls.Add(buttonAddMetadata);
            panel5.Controls.Add(listviewEncoding);
            panel5.Controls.Add(encodedSettingsLabel);
            panel5.Controls.Add(listviewMetadata);
            panel5.Controls.Add(labelMetadata);
            panel5.Location = new Point(187, 29);
            panel5.Name = "panel5";
            panel5.Size = new Size(895, 592);
            panel5.TabIndex = 20;
            // 
            // buttonOutputFilenameSubstitution
            // 
            buttonOutputFilenameSubstitution.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonOutputFilenameSubstitution.AutoSize = true;
            buttonOutputFilenameSubstitution.Location = new Point(560, 277);
            buttonOutputFilenameSubstitution.Name = "buttonOutputFilenameSubstitution";
            buttonOutputFilenameSubstitution.Size = new Size(28, 26);
            buttonOutputFilenameSubstitution.TabIndex = 42;
            buttonOutputFilenameSubstitution.Text = "%";
            buttonOutputFilenameSubstitution.UseVisualStyleBackColor = true;
            buttonOutputFilenameSubstitution.Click += new EventHandler(buttonOutputFilenameSubstitution_Click);
            // 
            // comboOutputProfile
            // 
            comboOutputProfile.DropDownStyle = ComboBoxStyle.DropDownList;
            comboOutputProfile.FormattingEnabled = true;
            comboOutputProfile.Location = new Point(83, 3);
            comboOutputProfile.Name = "comboOutputProfile";
            comboOutputProfile.Size = new Size(77, 20);
            comboOutputProfile.TabIndex = 6;
            comboOutputProfile.SelectedIndexChanged += new EventHandler(comboOutputProfile_SelectedIndexChanged);
            // 
            // labelOutputProfile
            // 
            labelOutputProfile.AutoSize = true;
            labelOutputProfile.Location = new Point(3, 6);
            labelOutputProfile.Name = "labelOutputProfile";
            labelOutputProfile.Size = new Size(59, 12);
            labelOutputProfile.TabIndex = 5;
            labelOutputProfile.Text = "输出配置:";
            // 
            // labelOutputFile
            // 
            labelOutputFile.AutoSize = true;
            labelOutputFile.Location = new Point(3, 263);
            labelOutputFile.Name = "labelOutputFile";
            labelOutputFile.Size = new Size(59, 12);
            labelOutputFile.TabIndex = 30;
            labelOutputFile.Text = "输出文件:";
            // 
            // labelDiskSpaceNumber
            // 
            labelDiskSpaceNumber.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelDiskSpaceNumber.Location = new Point(693, 282);
            labelDiskSpaceNumber.Name = "labelDiskSpaceNumber";
            labelDiskSpaceNumber.Size = new Size(66, 13);
            labelDiskSpaceNumber.TabIndex = 6;
            labelDiskSpaceNumber.Text = "N/A";
            labelDiskSpaceNumber.TextAlign = ContentAlignment.TopRight;
            // 
            // labelDiskSpace
            // 
            labelDiskSpace.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            labelDiskSpace.AutoSize = true;
            labelDiskSpace.Location = new Point(605, 282);
            labelDiskSpace.Name = "labelDiskSpace";
            labelDiskSpace.Size = new Size(83, 12);
            labelDiskSpace.TabIndex = 5;
            labelDiskSpace.Text = "硬盘可用空间:";
            // 
            // checkboxStreamingServer
            // 
            checkboxStreamingServer.AutoSize = true;
            checkboxStreamingServer.Location = new Point(391, 307);
            checkboxStreamingServer.Name = "checkboxStreamingServer";
            checkboxStreamingServer.Size = new Size(138, 16);
            checkboxStreamingServer.TabIndex = 44;
            checkboxStreamingServer.Text = "流媒体服务器 (提示)";
            checkboxStreamingServer.UseVisualStyleBackColor = true;
            checkboxStreamingServer.Visible = false;
            checkboxStreamingServer.CheckedChanged += new EventHandler(checkboxStreamingServer_CheckedChanged);
            // 
            // estimatedSizeNumberLabel
            // 
            estimatedSizeNumberLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            estimatedSizeNumberLabel.Location = new Point(696, 307);
            estimatedSizeNumberLabel.Name = "estimatedSizeNumberLabel";
            estimatedSizeNumberLabel.Size = new Size(63, 13);
            estimatedSizeNumberLabel.TabIndex = 7;
            estimatedSizeNumberLabel.Text = "N/A";
            estimatedSizeNumberLabel.TextAlign = ContentAlignment.TopRight;
            // 
            // checkboxProgressiveDownload
            // 
            checkboxProgressiveDownload.AutoSize = true;
            checkboxProgressiveDownload.Location = new Point(6, 306);
            checkboxProgressiveDownload.Name = "checkboxProgressiveDownload";
            checkboxProgressiveDownload.Size = new Size(138, 16);
            checkboxProgressiveDownload.TabIndex = 43;
            checkboxProgressiveDownload.Text = "渐进下载(HTTP传输 )";
            checkboxProgressiveDownload.UseVisualStyleBackColor = true;
            checkboxProgressiveDownload.CheckedChanged += new EventHandler(checkboxProgressiveDownload_CheckedChanged);
            // 
            // comboOutputFile
            // 
            comboOutputFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboOutputFile.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            comboOutputFile.AutoCompleteSource = AutoCompleteSource.ListItems;
            comboOutputFile.Items.AddRange(new object[] {
                "C:\\work\\sampleTest\\Desertrace_Output 1.rm",
                "C:\\work\\sampleTest\\test.rm",
                "C:\\work\\video\\WMV_Output 1.mp4",
                "C:\\work\\video\\jobfile.rm",
                "11",
                ""});
            comboOutputFile.Location = new Point(6, 279);
            comboOutputFile.MaxDropDownItems = 10;
            comboOutputFile.MaxLength = 4096;
            comboOutputFile.Name = "comboOutputFile";
            comboOutputFile.SaveKey = "OutputFile";
            comboOutputFile.Size = new Size(521, 20);
            comboOutputFile.TabIndex = 40;
            comboOutputFile.Leave += new EventHandler(comboOutputFile_Leave);
            comboOutputFile.KeyDown += new KeyEventHandler(comboOutputFile_KeyDown);
            comboOutputFile.TextChanged += new EventHandler(comboOutputFile_TextChanged);
            // 
            // estimatedSizeLabel
            // 
            estimatedSizeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            estimatedSizeLabel.AutoSize = true;
            estimatedSizeLabel.Location = new Point(605, 307);
            estimatedSizeLabel.Name = "estimatedSizeLabel";
            estimatedSizeLabel.Size = new Size(83, 12);
            estimatedSizeLabel.TabIndex = 4;
            estimatedSizeLabel.Text = "估计需要空间:";
            // 
            // buttonCopyMetadata
            // 
            buttonCopyMetadata.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonCopyMetadata.AutoSize = true;
            buttonCopyMetadata.Image = lannera.Properties.Resources.rp_dup_norm_16;
            buttonCopyMetadata.Location = new Point(746, 437);
            buttonCopyMetadata.Name = "buttonCopyMetadata";
            buttonCopyMetadata.Size = new Size(24, 23);
            buttonCopyMetadata.TabIndex = 83;
            toolTip.SetToolTip(buttonCopyMetadata, "复制");
            buttonCopyMetadata.UseVisualStyleBackColor = true;
            buttonCopyMetadata.Click += new EventHandler(buttonCopyMetadata_Click);
            // 
            // outputBrowseButton
            // 
            outputBrowseButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            outputBrowseButton.AutoSize = true;
            outputBrowseButton.Image = lannera.Properties.Resources.rp_open_norm_16;
            outputBrowseButton.Location = new Point(533, 277);
            outputBrowseButton.Name = "outputBrowseButton";
            outputBrowseButton.Size = new Size(24, 23);
            outputBrowseButton.TabIndex = 41;
            outputBrowseButton.UseVisualStyleBackColor = true;
            outputBrowseButton.Click += new EventHandler(buttonBrowse_Click);
            // 
            // buttonDestinationToTemplate
            // 
            buttonDestinationToTemplate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonDestinationToTemplate.AutoSize = true;
            buttonDestinationToTemplate.Image = lannera.Properties.Resources.rp_saveas_norm_162;
            buttonDestinationToTemplate.Location = new Point(712, 685);
            buttonDestinationToTemplate.Name = "buttonDestinationToTemplate";
            buttonDestinationToTemplate.Size = new Size(24, 23);
            buttonDestinationToTemplate.TabIndex = 63;
            toolTip.SetToolTip(buttonDestinationToTemplate, "保存为模板");
            buttonDestinationToTemplate.UseVisualStyleBackColor = true;
            buttonDestinationToTemplate.Visible = false;
            buttonDestinationToTemplate.Click += new EventHandler(buttonDestinationToTemplate_Click);
            // 
            // buttonRemoveDestination
            // 
            buttonRemoveDestination.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonRemoveDestination.AutoSize = true;
            buttonRemoveDestination.Image = (Image)resources.GetObject("buttonRemoveDestination.Image");
            buttonRemoveDestination.Location = new Point(746, 714);
            buttonRemoveDestination.Name = "buttonRemoveDestination";
            buttonRemoveDestination.Size = new Size(24, 23);
            buttonRemoveDestination.TabIndex = 64;
            toolTip.SetToolTip(buttonRemoveDestination, "删除已选");
            buttonRemoveDestination.UseVisualStyleBackColor = true;
            buttonRemoveDestination.Visible = false;
            buttonRemoveDestination.Click += new EventHandler(buttonRemoveDestination_Click);
            // 
            // buttonEditDestination
            // 
            buttonEditDestination.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonEditDestination.AutoSize = true;
            buttonEditDestination.Image = (Image)resources.GetObject("buttonEditDestination.Image");
            buttonEditDestination.Location = new Point(746, 656);
            buttonEditDestination.Name = "buttonEditDestination";
            buttonEditDestination.Size = new Size(24, 23);
            buttonEditDestination.TabIndex = 62;
            toolTip.SetToolTip(buttonEditDestination, "编辑已选");
            buttonEditDestination.UseVisualStyleBackColor = true;
            buttonEditDestination.Visible = false;
            buttonEditDestination.Click += new EventHandler(buttonEditDestination_Click);
            // 
            // buttonAddDestination
            // 
            buttonAddDestination.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonAddDestination.AutoSize = true;
            buttonAddDestination.Image = (Image)resources.GetObject("buttonAddDestination.Image");
            buttonAddDestination.Location = new Point(746, 627);
            buttonAddDestination.Name = "buttonAddDestination";
            buttonAddDestination.Size = new Size(24, 23);
            buttonAddDestination.TabIndex = 61;
            toolTip.SetToolTip(buttonAddDestination, "从模板添加");
            buttonAddDestination.UseVisualStyleBackColor = true;
            buttonAddDestination.Visible = false;
            buttonAddDestination.Click += new EventHandler(buttonAddDestination_Click);
            // 
            // listviewDestinations
            // 
            listviewDestinations.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            listviewDestinations.Columns.AddRange(new ColumnHeader[] {
                listviewDestinations_name,
                listviewDestinations_streamName,
                listviewDestinations_type,
                listviewDestinations_address,
                listviewDestinations_port,
                listviewDestinations_username,
                listviewDestinations_password,
                listviewDestinations_filename});
            listviewDestinations.FullRowSelect = true;
            listviewDestinations.GridLines = true;
            listviewDestinations.HideSelection = false;
            listviewDestinations.Location = new Point(6, 627);
            listviewDestinations.MultiSelect = false;
            listviewDestinations.Name = "listviewDestinations";
            listviewDestinations.Size = new Size(734, 127);
            listviewDestinations.TabIndex = 60;
            listviewDestinations.UseCompatibleStateImageBehavior = false;
            listviewDestinations.View = View.Details;
            listviewDestinations.Visible = false;
            listviewDestinations.SelectedIndexChanged += new EventHandler(listviewDestinations_SelectedIndexChanged);
            listviewDestinations.DoubleClick += new EventHandler(listviewDestinations_DoubleClick);
            listviewDestinations.KeyDown += new KeyEventHandler(listviewDestinations_KeyDown);
            // 
            // listviewDestinations columns
            // 
            listviewDestinations_name.Text = "名称";
            listviewDestinations_name.Width = 82;
            listviewDestinations_streamName.Text = "流媒体名称";
            listviewDestinations_streamName.Width = 82;
            listviewDestinations_type.Text = "类型";
            listviewDestinations_type.Width = 84;
            listviewDestinations_address.Text = "地址";
            listviewDestinations_address.Width = 103;
            listviewDestinations_port.Text = "端口";
            listviewDestinations_username.Text = "用户名";
            listviewDestinations_username.Width = 87;
            listviewDestinations_password.Text = "密码";
            listviewDestinations_password.Width = 90;
            listviewDestinations_filename.Text = "SDP文件名";
            listviewDestinations_filename.Width = 149;
            // 
            // labelDestinations
            // 
            labelDestinations.AutoSize = true;
            labelDestinations.Location = new Point(3, 637);
            labelDestinations.Name = "labelDestinations";
            labelDestinations.Size = new Size(71, 12);
            labelDestinations.TabIndex = 50;
            labelDestinations.Text = "输出服务器:";
            labelDestinations.Visible = false;
            // 
            // checkboxTwoPass
            // 
            checkboxTwoPass.AutoSize = true;
            checkboxTwoPass.Location = new Point(220, 307);
            checkboxTwoPass.Name = "checkboxTwoPass";
            checkboxTwoPass.Size = new Size(72, 16);
            checkboxTwoPass.TabIndex = 45;
            checkboxTwoPass.Text = "双路编码";
            checkboxTwoPass.UseVisualStyleBackColor = true;
            checkboxTwoPass.CheckedChanged += new EventHandler(checkboxTwoPass_CheckedChanged);
            // 
            // buttonAudienceToTemplate
            // 
            buttonAudienceToTemplate.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonAudienceToTemplate.AutoSize = true;
            buttonAudienceToTemplate.Image = lannera.Properties.Resources.rp_saveas_norm_163;
            buttonAudienceToTemplate.Location = new Point(746, 134);
            buttonAudienceToTemplate.Name = "buttonAudienceToTemplate";
            buttonAudienceToTemplate.Size = new Size(24, 23);
            buttonAudienceToTemplate.TabIndex = 23;
            toolTip.SetToolTip(buttonAudienceToTemplate, "保存为模板");
            buttonAudienceToTemplate.UseVisualStyleBackColor = true;
            buttonAudienceToTemplate.Click += new EventHandler(buttonAudienceToTemplate_Click);
            // 
            // buttonRemoveAudience
            // 
            buttonRemoveAudience.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonRemoveAudience.AutoSize = true;
            buttonRemoveAudience.Image = (Image)resources.GetObject("buttonRemoveAudience.Image");
            buttonRemoveAudience.Location = new Point(746, 175);
            buttonRemoveAudience.Name = "buttonRemoveAudience";
            buttonRemoveAudience.Size = new Size(24, 23);
            buttonRemoveAudience.TabIndex = 24;
            toolTip.SetToolTip(buttonRemoveAudience, "删除已选");
            buttonRemoveAudience.UseVisualStyleBackColor = true;
            buttonRemoveAudience.Click += new EventHandler(buttonRemoveAudience_Click);
            // 
            // buttonEditAudience
            // 
            buttonEditAudience.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonEditAudience.AutoSize = true;
            buttonEditAudience.Image = (Image)resources.GetObject("buttonEditAudience.Image");
            buttonEditAudience.Location = new Point(746, 93);
            buttonEditAudience.Name = "buttonEditAudience";
            buttonEditAudience.Size = new Size(24, 23);
            buttonEditAudience.TabIndex = 22;
            toolTip.SetToolTip(buttonEditAudience, "编辑已选");
            buttonEditAudience.UseVisualStyleBackColor = true;
            buttonEditAudience.Click += new EventHandler(buttonEditAudience_Click);
            // 
            // buttonAddAudience
            // 
            buttonAddAudience.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonAddAudience.AutoSize = true;
            buttonAddAudience.Image = (Image)resources.GetObject("buttonAddAudience.Image");
            buttonAddAudience.Location = new Point(746, 52);
            buttonAddAudience.Name = "buttonAddAudience";
            buttonAddAudience.Size = new Size(24, 23);
            buttonAddAudience.TabIndex = 21;
            toolTip.SetToolTip(buttonAddAudience, "从模板添加");
            buttonAddAudience.UseVisualStyleBackColor = true;
            buttonAddAudience.Click += new EventHandler(buttonAddAudience_Click);
            // 
            // buttonRemoveMetadata
            // 
            buttonRemoveMetadata.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonRemoveMetadata.AutoSize = true;
            buttonRemoveMetadata.Image = (Image)resources.GetObject("buttonRemoveMetadata.Image");
            buttonRemoveMetadata.Location = new Point(746, 478);
            buttonRemoveMetadata.Name = "buttonRemoveMetadata";
            buttonRemoveMetadata.Size = new Size(24, 23);
            buttonRemoveMetadata.TabIndex = 84;
            toolTip.SetToolTip(buttonRemoveMetadata, "删除已选");
            buttonRemoveMetadata.UseVisualStyleBackColor = true;
            buttonRemoveMetadata.Click += new EventHandler(buttonRemoveMetadata_Click);
            // 
            // buttonEditMetadata
            // 
            buttonEditMetadata.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonEditMetadata.AutoSize = true;
            buttonEditMetadata.Image = (Image)resources.GetObject("buttonEditMetadata.Image");
            buttonEditMetadata.Location = new Point(746, 396);
            buttonEditMetadata.Name = "buttonEditMetadata";
            buttonEditMetadata.Size = new Size(24, 23);
            buttonEditMetadata.TabIndex = 82;
            toolTip.SetToolTip(buttonEditMetadata, "编辑已选");
            buttonEditMetadata.UseVisualStyleBackColor = true;
            buttonEditMetadata.Click += new EventHandler(buttonEditMetadata_Click);
            // 
            // buttonAddMetadata
            // 
            buttonAddMetadata.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonAddMetadata.AutoSize = true;
            buttonAddMetadata.Image = (Image)resources.GetObject("buttonAddMetadata.Image");
            buttonAddMetadata.Location = new Point(746, 355);
            buttonAddMetadata.Name = "buttonAddMetadata";
            buttonAddMetadata.Size = new Size(24, 23);
            buttonAddMetadata.TabIndex = 81;
            toolTip.SetToolTip(buttonAddMetadata, "添加元数据");
            buttonAddMetadata.UseVisualStyleBackColor = true;
            buttonAddMetadata.Click += new EventHandler(buttonAddMetadata_Click);
            // 
            // listviewEncoding
            // 
            listviewEncoding.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            listviewEncoding.Columns.AddRange(new ColumnHeader[] {
                listviewEncoding_name,
                listviewEncoding_videoCodec,
                listviewEncoding_level,
                listviewEncoding_videoBitrate,
                listviewEncoding_frameRate,
                listviewEncoding_frameSize,
                listviewEncoding_audioCodec,
                listviewEncoding_channels,
                listviewEncoding_audioBitrate,
                listviewEncoding_totalRate});
            listviewEncoding.FullRowSelect = true;
            listviewEncoding.GridLines = true;
            listviewEncoding.HideSelection = false;
            listviewEncoding.Location = new Point(6, 52);
            listviewEncoding.MultiSelect = false;
            listviewEncoding.Name = "listviewEncoding";
            listviewEncoding.Size = new Size(734, 208);
            listviewEncoding.TabIndex = 20;
            listviewEncoding.UseCompatibleStateImageBehavior = false;
            listviewEncoding.View = View.Details;
            listviewEncoding.SelectedIndexChanged += new EventHandler(listviewEncoding_SelectedIndexChanged);
            listviewEncoding.DoubleClick += new EventHandler(listviewEncoding_DoubleClick);
            listviewEncoding.KeyDown += new KeyEventHandler(listviewEncoding_KeyDown);
            // 
            // listviewEncoding columns
            // 
            listviewEncoding_name.Text = "名称";
            listviewEncoding_name.Width = 98;
            listviewEncoding_videoCodec.Text = "视频编码器";
            listviewEncoding_videoCodec.Width = 84;
            listviewEncoding_level.Text = "级别";
            listviewEncoding_level.Width = 42;
            listviewEncoding_videoBitrate.Text = "视频比特率";
            listviewEncoding_videoBitrate.Width = 76;
            listviewEncoding_frameRate.Text = "帧率";
            listviewEncoding_frameRate.Width = 72;
            listviewEncoding_frameSize.Text = "帧大小";
            listviewEncoding_frameSize.Width = 71;
            listviewEncoding_audioCodec.Text = "音频编码器";
            listviewEncoding_audioCodec.Width = 77;
            listviewEncoding_channels.Text = "声道";
            listviewEncoding_audioBitrate.Text = "音频比特率";
            listviewEncoding_audioBitrate.Width = 83;
            listviewEncoding_totalRate.Text = "总比特率";
            listviewEncoding_totalRate.Width = 71;
            // 
            // encodedSettingsLabel
            // 
            encodedSettingsLabel.AutoSize = true;
            encodedSettingsLabel.Location = new Point(3, 36);
            encodedSettingsLabel.Name = "encodedSettingsLabel";
            encodedSettingsLabel.Size = new Size(59, 12);
            encodedSettingsLabel.TabIndex = 10;
            encodedSettingsLabel.Text = "编码设置:";
            // 
            // listviewMetadata
            // 
            listviewMetadata.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listviewMetadata.Columns.AddRange(new ColumnHeader[] {
                columnHeader14,
                columnHeader15});
            listviewMetadata.FullRowSelect = true;
            listviewMetadata.GridLines = true;
            listviewMetadata.HideSelection = false;
            listviewMetadata.Location = new Point(6, 355);
            listviewMetadata.MultiSelect = false;
            listviewMetadata.Name = "listviewMetadata";
            listviewMetadata.Size = new Size(734, 366);
            listviewMetadata.TabIndex = 80;
            listviewMetadata.UseCompatibleStateImageBehavior = false;
            listviewMetadata.View = View.Details;
            listviewMetadata.SelectedIndexChanged += new EventHandler(listView5_SelectedIndexChanged);
            listviewMetadata.DoubleClick += new EventHandler(listviewMetadata_DoubleClick);
            listviewMetadata.KeyDown += new KeyEventHandler(listviewMetadata_KeyDown);
            // 
            // columnHeader14
            // 
            columnHeader14.Text = "名称";
            columnHeader14.Width = 253;
            // 
            // columnHeader15
            // 
            columnHeader15.Text = "值";
            columnHeader15.Width = 500;
            // 
            // labelMetadata
            // 
            labelMetadata.AutoSize = true;
            labelMetadata.Location = new Point(3, 339);
            labelMetadata.Name = "labelMetadata";
            labelMetadata.Size = new Size(47, 12);
            labelMetadata.TabIndex = 70;
            labelMetadata.Text = "元数据:";
            // 
            // listviewOutput
            // 
            listviewOutput.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            listviewOutput.Columns.AddRange(new ColumnHeader[] {
                columnHeader12,
                columnHeader13});
            listviewOutput.FullRowSelect = true;
            listviewOutput.HideSelection = false;
            listviewOutput.LabelEdit = true;
            listviewOutput.Location = new Point(11, 304);
            listviewOutput.MultiSelect = false;
            listviewOutput.Name = "listviewOutput";
            listviewOutput.Size = new Size(168, 297);
            listviewOutput.TabIndex = 12;
            listviewOutput.UseCompatibleStateImageBehavior = false;
            listviewOutput.View = View.Details;
            listviewOutput.AfterLabelEdit += new LabelEditEventHandler(listviewOutput_AfterLabelEdit);
            listviewOutput.SelectedIndexChanged += new EventHandler(listviewOutput_SelectedIndexChanged);
            listviewOutput.BeforeLabelEdit += new LabelEditEventHandler(listviewOutput_BeforeLabelEdit);
            listviewOutput.KeyDown += new KeyEventHandler(listviewOutput_KeyDown);
            // 
            // columnHeader12
            // 
            columnHeader12.Text = "名称";
            columnHeader12.Width = 84;
            // 
            // columnHeader13
            // 
            columnHeader13.Text = "类型";
            columnHeader13.Width = 71;
            // 
            // outputLabel
            // 
            outputLabel.AutoSize = true;
            outputLabel.Location = new Point(9, 280);
            outputLabel.Name = "outputLabel";
            outputLabel.Size = new Size(35, 12);
            outputLabel.TabIndex = 6;
            outputLabel.Text = "输出:";
            // 
            // contextMenuNewOutput
            // 
            contextMenuNewOutput.Items.AddRange(new ToolStripItem[] {
                menuItemOutputTypeRARV,
                menuItemOutputType3GP_R5,
                menuItemOutputType3GP_R6,
                menuItemOutputTypeMP3});
            contextMenuNewOutput.Name = "contextMenuNewOutput";
            contextMenuNewOutput.Size = new Size(126, 92);
            // 
            // menuItemOutputTypeRARV
            // 
            menuItemOutputTypeRARV.Name = "menuItemOutputTypeRARV";
            menuItemOutputTypeRARV.Size = new Size(125, 22);
            menuItemOutputTypeRARV.Text = "RA/RV";
            menuItemOutputTypeRARV.Click += new EventHandler(menuItemOutputTypeRARV_Click);
            // 
            // menuItemOutputType3GP_R5
            // 
            menuItemOutputType3GP_R5.Name = "menuItemOutputType3GP_R5";
            menuItemOutputType3GP_R5.Size = new Size(125, 22);
            menuItemOutputType3GP_R5.Text = "3GPP R5";
            menuItemOutputType3GP_R5.Click += new EventHandler(menuItemOutputType3GP_R5_Click);
            // 
            // menuItemOutputType3GP_R6
            // 
            menuItemOutputType3GP_R6.Name = "menuItemOutputType3GP_R6";
            menuItemOutputType3GP_R6.Size = new Size(125, 22);
            menuItemOutputType3GP_R6.Text = "3GPP R6";
            menuItemOutputType3GP_R6.Click += new EventHandler(menuItemOutputType3GP_R6_Click);
            // 
            // menuItemOutputTypeMP3
            // 
            menuItemOutputTypeMP3.Name = "menuItemOutputTypeMP3";
            menuItemOutputTypeMP3.Size = new Size(125, 22);
            menuItemOutputTypeMP3.Text = "MP3";
            menuItemOutputTypeMP3.Click += new EventHandler(menuItemOutputTypeMP3_Click);
            // 
            // buttonAddOutput
            // 
            buttonAddOutput.Image = (Image)resources.GetObject("buttonAddOutput.Image");
            buttonAddOutput.Location = new Point(126, 275);
            buttonAddOutput.Name = "buttonAddOutput";
            buttonAddOutput.Size = new Size(24, 23);
            buttonAddOutput.TabIndex = 10;
            toolTip.SetToolTip(buttonAddOutput, "添加输出");
            buttonAddOutput.UseVisualStyleBackColor = true;
            buttonAddOutput.Click += new EventHandler(buttonAddOutput_Click);
            // 
            // buttonRemoveOutput
            // 
            buttonRemoveOutput.Image = lannera.Properties.Resources.rp_delete_norm_16;
            buttonRemoveOutput.Location = new Point(156, 275);
            buttonRemoveOutput.Name = "buttonRemoveOutput";
            buttonRemoveOutput.Size = new Size(24, 23);
            buttonRemoveOutput.TabIndex = 11;
            toolTip.SetToolTip(buttonRemoveOutput, "删除");
            buttonRemoveOutput.UseVisualStyleBackColor = true;
            buttonRemoveOutput.Click += new EventHandler(buttonRemoveOutput_Click);
            // 
            // contextMenuCopyMetadata
            // 
            contextMenuCopyMetadata.Items.AddRange(new ToolStripItem[] {
                copyToToolStripMenuItem});
            contextMenuCopyMetadata.Name = "contextMenuCopyMetadata";
            contextMenuCopyMetadata.Size = new Size(122, 26);
            contextMenuCopyMetadata.Text = "Copy to >";
            // 
            // copyToToolStripMenuItem
            // 
            copyToToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
                copyToOutputToolStripMenuItem});
            copyToToolStripMenuItem.Name = "copyToToolStripMenuItem";
            copyToToolStripMenuItem.Size = new Size(121, 22);
            copyToToolStripMenuItem.Text = "aaaqqq";
            // 
            // copyToOutputToolStripMenuItem
            // 
            copyToOutputToolStripMenuItem.Name = "copyToOutputToolStripMenuItem";
            copyToOutputToolStripMenuItem.Size = new Size(105, 22);
            copyToOutputToolStripMenuItem.Text = "dsda";
            // 
            // contextMenuStrip
            // 
            contextMenuStrip.Name = "contextMenuStrip";
            contextMenuStrip.Size = new Size(61, 4);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(9, 15);
            label1.Name = "label1";
            label1.Size = new Size(41, 12);
            label1.TabIndex = 21;
            label1.Text = "输入：";
            // 
            // listviewInput
            // 
            listviewInput.Columns.AddRange(new ColumnHeader[] {
                columnHeader1});
            listviewInput.FullRowSelect = true;
            listviewInput.HideSelection = false;
            listviewInput.LabelEdit = true;
            listviewInput.Location = new Point(13, 30);
            listviewInput.MultiSelect = false;
            listviewInput.Name = "listviewInput";
            listviewInput.Size = new Size(168, 239);
            listviewInput.TabIndex = 12;
            listviewInput.UseCompatibleStateImageBehavior = false;
            listviewInput.View = View.Details;
            listviewInput.SelectedIndexChanged += new EventHandler(listviewInput_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "名称";
            columnHeader1.Width = 2048;
            // 
            // TabOutput
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(label1);
            this.Controls.Add(listviewOutput);
            this.Controls.Add(panel5);
            this.Controls.Add(buttonAddOutput);
            this.Controls.Add(buttonRemoveOutput);
            this.Controls.Add(outputLabel);
            this.Controls.Add(listviewInput);
            this.DoubleBuffered = true;
            this.Name = "TabOutput";
            this.Size = new Size(1017, 610);
            panel5.ResumeLayout(false);
            panel5.PerformLayout();
            contextMenuNewOutput.ResumeLayout(false);
            contextMenuCopyMetadata.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
