/*
 * Edits the timeout settings of one network input, shown as hours/minutes/seconds masked fields.
 * Each constructor stores the input object it receives and calls FinishInitialization. That method
 * builds the controls, copies the object's durations into the matching panel's fields, hides the
 * other panels and shows the form modally, so the constructor returns only after the dialog
 * closes. Help buttons write a description into the shared help box below the panels. OK turns the
 * field texts back into doubles and writes them into the same input object, which is how edits
 * reach the caller; Cancel closes without writing anything.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lannera {
    public partial class InputSourceAdvancedProperties : LocationPersistentForm {

        /// <summary>
        /// A constructor sets only one of these six references, and the others stay null.
        /// FinishInitialization and buttonOK_Click test them in the same order, so that order
        /// decides which panel is filled on load and which object is written on OK.
        /// </summary>
        private JobFile.NetworkRTSPAnnounceInput networkRTSPAnnounceInput;
        private JobFile.NetworkSAPInput networkSAPInput;
        private JobFile.NetworkSDPInput networkSDPInput;
        private JobFile.NetworkMulticastMPTSInput networkMulticastMPTSInput;
        private JobFile.NetworkMPTSInput networkMPTSInput;
        private JobFile.NetworkRTSPInput networkRTSPInput;

        /// <summary>
        /// Stores the input whose properties buttonOK_Click will overwrite; the dialog has already
        /// been shown and closed by the time this constructor returns.
        /// </summary>
        public InputSourceAdvancedProperties(JobFile.NetworkRTSPAnnounceInput networkInput) {
            networkRTSPAnnounceInput = networkInput;

            FinishInitialization();
        }

        /// <summary>
        /// Same pattern as the other constructors; this input type is loaded into panelSAPAnnounce.
        /// </summary>
        public InputSourceAdvancedProperties(JobFile.NetworkSAPInput networkInput) {
            networkSAPInput = networkInput;

            FinishInitialization();
        }

        /// <summary>
        /// This input type is loaded into panelSDP.
        /// </summary>
        public InputSourceAdvancedProperties(JobFile.NetworkSDPInput networkInput) {
            networkSDPInput = networkInput;

            FinishInitialization();
        }

        /// <summary>
        /// Multicast MPTS has no panel of its own and is shown in panelSDP.
        /// </summary>
        public InputSourceAdvancedProperties(JobFile.NetworkMulticastMPTSInput networkInput) {
            networkMulticastMPTSInput = networkInput;

            FinishInitialization();
        }

        /// <summary>
        /// MPTS has no panel of its own and is shown in panelSDP.
        /// </summary>
        public InputSourceAdvancedProperties(JobFile.NetworkMPTSInput networkInput) {
            networkMPTSInput = networkInput;

            FinishInitialization();
        }

        /// <summary>
        /// This input type is loaded into panelRTSP, the only panel with retry settings.
        /// </summary>
        public InputSourceAdvancedProperties(JobFile.NetworkRTSPInput networkInput) {
            networkRTSPInput = networkInput;

            FinishInitialization();
        }

        /// <summary>
        /// Needs a constructor to have set one input field first, because the branch below reads
        /// the fields. InitializeComponent must come before any assignment to the masked boxes or
        /// panels, since those controls are null until it creates them. The final ShowDialog blocks
        /// until OK or Cancel closes the form.
        /// </summary>
        public void FinishInitialization() {
            Panel panelToShow = null;

            InitializeComponent();

            this.Icon = SKU.BrandedIcon;

            // Because this is an else-if chain, only the first non-null field in this order is
            // loaded. If every field is null, for example because a constructor received null,
            // panelToShow stays null and the loop below hides all four panels.
            if(networkRTSPAnnounceInput != null) {
                panelToShow = panelRTSPAnnounce;
                // The masks are "00h 00m 00.000s" and use ExcludePromptAndLiterals. That means
                // Text holds just the 9 digits, e.g. "020304005" for 02h 03m 04.005s. The
                // string assigned here has to match that digit layout.
                this.maskedRTSPAnnounceListenTimeout.Text = Utils.DoubleToMaskedDuration(networkRTSPAnnounceInput.RTSPAnnounceListenTimeout, false);
                this.maskedRTSPAnnounceMediaConnectionTimeout.Text = Utils.DoubleToMaskedDuration(networkRTSPAnnounceInput.MediaConnectionTimeout, false);
                this.maskedRTSPAnnounceNoMediaReportingInterval.Text = Utils.DoubleToMaskedDuration(networkRTSPAnnounceInput.NoMediaReportingInterval, false);
                this.maskedRTSPAnnounceNoMediaTimeout.Text = Utils.DoubleToMaskedDuration(networkRTSPAnnounceInput.NoMediaTimeout, false);
            } else if (networkSAPInput != null) {
                panelToShow = panelSAPAnnounce;
                this.maskedSAPannounceListenTimeout.Text = Utils.DoubleToMaskedDuration(networkSAPInput.SAPAnnounceListenTimeout, false);
                this.maskedSAPAnnounceMediaConnectionTimeout.Text = Utils.DoubleToMaskedDuration(networkSAPInput.MediaConnectionTimeout, false);
                this.maskedSAPAnnounceNoMediaReportingInterval.Text = Utils.DoubleToMaskedDuration(networkSAPInput.NoMediaReportingInterval, false);
                this.maskedSAPAnnounceNoMediaTimeout.Text = Utils.DoubleToMaskedDuration(networkSAPInput.NoMediaTimeout, false);
            } else if (networkSDPInput != null) {
                panelToShow = panelSDP;
                this.maskedSDPMediaConnectionTimeout.Text = Utils.DoubleToMaskedDuration(networkSDPInput.MediaConnectionTimeout, false);
                this.maskedSDPNoMediaReportingInterval.Text = Utils.DoubleToMaskedDuration(networkSDPInput.NoMediaReportingInterval, false);
                this.maskedSDPNoMediaTimeout.Text = Utils.DoubleToMaskedDuration(networkSDPInput.NoMediaTimeout, false);
            } else if (networkMPTSInput != null) {
                // MPTS exposes the same three durations as SDP, so it reuses the SDP boxes;
                // buttonOK_Click reads the same boxes back for this type.
                panelToShow = panelSDP;
                this.maskedSDPMediaConnectionTimeout.Text = Utils.DoubleToMaskedDuration(networkMPTSInput.MediaConnectionTimeout, false);
                this.maskedSDPNoMediaReportingInterval.Text = Utils.DoubleToMaskedDuration(networkMPTSInput.NoMediaReportingInterval, false);
                this.maskedSDPNoMediaTimeout.Text = Utils.DoubleToMaskedDuration(networkMPTSInput.NoMediaTimeout, false);
            } else if (networkMulticastMPTSInput != null) {
                // Same reuse of the SDP boxes as the MPTS branch above.
                panelToShow = panelSDP;
                this.maskedSDPMediaConnectionTimeout.Text = Utils.DoubleToMaskedDuration(networkMulticastMPTSInput.MediaConnectionTimeout, false);
                this.maskedSDPNoMediaReportingInterval.Text = Utils.DoubleToMaskedDuration(networkMulticastMPTSInput.NoMediaReportingInterval, false);
                this.maskedSDPNoMediaTimeout.Text = Utils.DoubleToMaskedDuration(networkMulticastMPTSInput.NoMediaTimeout, false);
            } else if (networkRTSPInput != null) {
                // The four RTSP fields are filled in the order they appear on the panel, from top
                // to bottom.
                panelToShow = panelRTSP;
                this.maskedRTSPConnectionTimeout.Text = Utils.DoubleToMaskedDuration(networkRTSPInput.RTSPConnectionTimeout, false);
                this.maskedRTSPResponseTimeout.Text = Utils.DoubleToMaskedDuration(networkRTSPInput.ResponseTimeout, false);
                this.maskedRTSPConnectionRetryInterval.Text = Utils.DoubleToMaskedDuration(networkRTSPInput.ConnectionRetryInterval, false);
                this.maskedRTSPConnectionRetryDuration.Text = Utils.DoubleToMaskedDuration(networkRTSPInput.ConnectionRetryDuration, false);
            }

            // In the designer all four panels sit at (0, 0) with the same size, so they overlap.
            // Keeping exactly one visible is what makes the chosen panel readable. Example: a SAP
            // input sets panelToShow to panelSAPAnnounce, so the loop shows that panel and hides
            // panelRTSP, panelRTSPAnnounce and panelSDP.
            Panel[] panelsToControl = new Panel[] {
                panelRTSP,
                panelRTSPAnnounce,
                panelSAPAnnounce,
                panelSDP
            };
            foreach(Panel panel in panelsToControl) {
                if (panel == panelToShow) {
                    panel.Visible = true;
                } else {
                    panel.Visible = false;
                }
            }

            // Execution stays here, inside the constructor, until the form closes. The
            // DialogResult is discarded, so the caller learns the outcome only through the input
            // object's properties: they change on OK and are left as they were on Cancel.
            ShowDialog();
        }

        #region Help-button click handling

        #region SDP-related options

        /// <summary>
        /// Each help handler replaces the help box text rather than appending to it, so only the
        /// most recently clicked topic is shown.
        /// </summary>
        private void buttonSDPMediaConnectionTimeoutHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Elapsed time to wait for media packets on a network interface before reporting an error.  This is usually set such that " +
                "a user starting a new session will receive notification in a reasonable time frame.";
        }

        private void buttonSDPNoMediaReportingIntervalHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Elapsed time interval between reporting continued lack of media packets on indicated interface.";
        }

        private void buttonSDPNoMediaTimeoutHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Overall elapsed time producer will wait for media packets before stopping job.";
        }

        #endregion

        #region SAP-announce-related options

        #region Button click handlers

        /// <summary>
        /// These handlers match the SDP ones apart from the listen-timeout entry, which refers to
        /// waiting for a SAP Announce.
        /// </summary>
        private void buttonSAPannounceListenTimeoutHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Elapsed time to wait for an SAP Announce before assuming the stream is not available and reporting an error.";
        }

        private void buttonSAPAnnounceMediaConnectionTimeoutHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Elapsed time to wait for media packets on a network interface before reporting an error.  This is usually set such that " +
                "a user starting a new session will receive notification in a reasonable time frame.";
        }

        private void buttonSAPAnnounceNoMediaReportingIntervalHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Elapsed time interval between reporting continued lack of media packets on indicated interface.";
        }

        private void buttonSAPAnnounceNoMediaTimeoutHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Overall elapsed time producer will wait for media packets before stopping job.";
        }
        #endregion

        #endregion

        #region RTSP-Announce-related options

        #region Button click handlers

        /// <summary>
        /// Mirrors the SAP handlers, with the listen timeout referring to an RTSP Announce.
        /// </summary>
        private void buttonRTSPAnnounceListenTimeoutHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Elapsed time to wait for an RTSP Announce before assuming the stream is not available and reporting an error.";
        }

        private void buttonRTSPAnnounceMediaConnectionTimeoutHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Elapsed time to wait for media packets on a network interface before reporting an error.  This is usually set such that " +
                "a user starting a new session will receive notification in a reasonable time frame.";
        }

        private void buttonRTSPAnnounceNoMediaReportingIntervalHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Elapsed time interval between reporting continued lack of media packets on indicated interface";
        }

        private void buttonRTSPAnnounceNoMediaTimeoutHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Overall elapsed time producer will wait for media packets before stopping job";
        }

        #endregion

        #endregion

        #region RTSP-options

        #region Button click handlers

        /// <summary>
        /// These four topics belong only to panelRTSP, which is used for NetworkRTSPInput alone.
        /// </summary>
        private void buttonRTSPConnectionTimeoutHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Elapsed time to wait for a connection to an RTSP Media Server to be established before assuming the server is unresponsive and reporting an error.";
        }

        private void buttonRTSPResponseTimeoutHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Elapsed time to wait for a response from an RTSP Server before assuming the server is unresponsive and reporting an error.";
        }

        private void buttonRTSPConnectionRetryIntervalHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Elapsed time between attempt to reconnect to the server after the server has been identified as unresponsive.";
        }

        private void buttonRTSPConnectionRetryDurationHelp_Click(object sender, EventArgs e) {
            richHelp.Text = "Overall elapsed time to continue attempting to reconnect to the server before assuming the server is permanently unavailable and stopping the job.";
        }

        #endregion

        #endregion

        #endregion

        #region OK/Cancel button handling

        /// <summary>
        /// Tests the fields in the same else-if order as FinishInitialization, so it reads back
        /// from the same boxes that were filled on load. Each Text holds only the mask digits, with
        /// prompt and literals excluded, and MaskedDurationToDouble turns them into a double. The
        /// form's AcceptButton is buttonOK, so pressing Enter also lands here. Close then ends the
        /// ShowDialog call in FinishInitialization.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            if(networkRTSPAnnounceInput != null) {
                networkRTSPAnnounceInput.RTSPAnnounceListenTimeout = Utils.MaskedDurationToDouble(this.maskedRTSPAnnounceListenTimeout.Text);
                networkRTSPAnnounceInput.MediaConnectionTimeout = Utils.MaskedDurationToDouble(this.maskedRTSPAnnounceMediaConnectionTimeout.Text);
                networkRTSPAnnounceInput.NoMediaReportingInterval = Utils.MaskedDurationToDouble(this.maskedRTSPAnnounceNoMediaReportingInterval.Text);
                networkRTSPAnnounceInput.NoMediaTimeout = Utils.MaskedDurationToDouble(this.maskedRTSPAnnounceNoMediaTimeout.Text);
            } else if(networkSAPInput != null) {
                networkSAPInput.SAPAnnounceListenTimeout = Utils.MaskedDurationToDouble(this.maskedSAPannounceListenTimeout.Text);
                networkSAPInput.MediaConnectionTimeout = Utils.MaskedDurationToDouble(this.maskedSAPAnnounceMediaConnectionTimeout.Text);
                networkSAPInput.NoMediaReportingInterval = Utils.MaskedDurationToDouble(this.maskedSAPAnnounceNoMediaReportingInterval.Text);
                networkSAPInput.NoMediaTimeout = Utils.MaskedDurationToDouble(this.maskedSAPAnnounceNoMediaTimeout.Text);
            } else if(networkSDPInput != null) {
                networkSDPInput.MediaConnectionTimeout = Utils.MaskedDurationToDouble(this.maskedSDPMediaConnectionTimeout.Text);
                networkSDPInput.NoMediaReportingInterval = Utils.MaskedDurationToDouble(this.maskedSDPNoMediaReportingInterval.Text);
                networkSDPInput.NoMediaTimeout = Utils.MaskedDurationToDouble(this.maskedSDPNoMediaTimeout.Text);
            } else if(networkMPTSInput != null) {
                // MPTS values are read from the SDP boxes, matching where FinishInitialization
                // loaded them.
                networkMPTSInput.MediaConnectionTimeout = Utils.MaskedDurationToDouble(this.maskedSDPMediaConnectionTimeout.Text);
                networkMPTSInput.NoMediaReportingInterval = Utils.MaskedDurationToDouble(this.maskedSDPNoMediaReportingInterval.Text);
                networkMPTSInput.NoMediaTimeout = Utils.MaskedDurationToDouble(this.maskedSDPNoMediaTimeout.Text);
            } else if (networkMulticastMPTSInput != null) {
                // Multicast MPTS values are also read from the SDP boxes.
                networkMulticastMPTSInput.MediaConnectionTimeout = Utils.MaskedDurationToDouble(this.maskedSDPMediaConnectionTimeout.Text);
                networkMulticastMPTSInput.NoMediaReportingInterval = Utils.MaskedDurationToDouble(this.maskedSDPNoMediaReportingInterval.Text);
                networkMulticastMPTSInput.NoMediaTimeout = Utils.MaskedDurationToDouble(this.maskedSDPNoMediaTimeout.Text);
            } else if (networkRTSPInput != null) {
                // Each of the four RTSP values is read from its own box on panelRTSP.
                networkRTSPInput.RTSPConnectionTimeout = Utils.MaskedDurationToDouble(this.maskedRTSPConnectionTimeout.Text);
                networkRTSPInput.ResponseTimeout = Utils.MaskedDurationToDouble(this.maskedRTSPResponseTimeout.Text);
                networkRTSPInput.ConnectionRetryInterval = Utils.MaskedDurationToDouble(this.maskedRTSPConnectionRetryInterval.Text);
                networkRTSPInput.ConnectionRetryDuration = Utils.MaskedDurationToDouble(this.maskedRTSPConnectionRetryDuration.Text);
            }

            // Ends the modal loop; the values written above stay on the input object after the
            // form is gone.
            this.Close();
        }

        /// <summary>
        /// Nothing is written back, so the input keeps the values it had when the dialog opened.
        /// The form's CancelButton is this button, so pressing Escape also leaves the input
        /// unchanged.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e) {
            this.Close();
        }

        #endregion
    }
}
