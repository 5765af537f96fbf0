/*
 * A fixed dialog for editing one output destination, which can be any of several push, pull,
 * multicast and RTP types. Each type has its own child panel, and all of them are stacked at
 * (0,0). The constructor keeps one destination object per type: the one passed in, or a fresh
 * default for the others. When the user picks another type, OnChangeType swaps to that type's
 * object, copies values over with ImportValuesFrom, and refreshes the panels through
 * DestinationToWidgets. OnOK checks the name before storing the result and closing with OK. An
 * advanced-settings fold switches the client height between the first recorded size and the shown
 * panel's height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace lannera
{
    public partial class TabOutputDestination : LocationPersistentForm
    {
        /// <summary>
        /// Starts folded. Every fold and unfold flips this flag and resizes the dialog through
        /// UpdateFoldedUnfoldedSize.
        /// </summary>
        private bool advancedSettingsFolded = true;

        /// <summary>
        /// Assigned in each constructor, so it refers to the most recently constructed dialog.
        /// </summary>
        public static TabOutputDestination Current;
        /// <summary>
        /// A size of (0,0) means not yet captured. It is set from ClientSize the first time
        /// UpdateFoldedUnfoldedSize runs.
        /// </summary>
        private Size FoldedSize = new Size(0,0);

        /// <summary>
        /// The child panel last brought to front by DestinationToWidgets. It sets the unfolded
        /// height and lets ToggleFold return early while it is null.
        /// </summary>
        private UserControl VisibleChild;

        public TabOutputDestination(JobFile.Output output, JobFile.Destination destination)
        {
            this.Output = output;

            // deep copy the destination
            destination = destination.Clone();

            // From here on, Destination refers to the object returned by Clone, not to the
            // argument.
            TabOutputDestination.Current = this;
            this.Destination = destination;

            // Each field holds Destination if it is of that type, otherwise null until the checks
            // below create a default. Switching from type A to B and back to A therefore reuses
            // the same A object, which then imports values from B.
            FileDestination = this.Destination as JobFile.HelixFileDestination;
            PushDestination = this.Destination as JobFile.HelixPushDestination;
            AdvpushDestination = this.Destination as JobFile.HelixAdvancedPushDestination;
            PullDestination = this.Destination as JobFile.HelixPullDestination;
            MulticastDestination = this.Destination as JobFile.HelixMulticastDestination;
            RtpDestination = this.Destination as JobFile.HelixRTPPushDestination;
            RtpMulticastDestination = destination as JobFile.HelixRTPMulticastDestination;
            RtpRTSPDestination = destination as JobFile.HelixRTPRTSPDestination;

            if (this.FileDestination == null)
            {
                this.FileDestination = new JobFile.HelixFileDestination();
            }
            if (this.PushDestination == null)
            {
                this.PushDestination = new JobFile.HelixPushDestination();
            }
            if (this.AdvpushDestination == null)
            {
                this.AdvpushDestination = new JobFile.HelixAdvancedPushDestination();
            }
            if (this.PullDestination == null)
            {
                this.PullDestination = new JobFile.HelixPullDestination();
            }
            if (this.MulticastDestination == null)
            {
                this.MulticastDestination = new JobFile.HelixMulticastDestination();
            }
            if (this.RtpDestination == null)
            {
                this.RtpDestination = new JobFile.HelixRTPPushDestination();
            }
            if (this.RtpMulticastDestination == null)
            {
                this.RtpMulticastDestination = new JobFile.HelixRTPMulticastDestination();
            }
            if (this.RtpRTSPDestination == null)
            {
                this.RtpRTSPDestination = new JobFile.HelixRTPRTSPDestination();
            }

            // Runs after the per-type fields are set and before DestinationToWidgets, which needs
            // the child panels that InitializeComponent creates. The branded icon replaces the one
            // the designer loads.
            InitializeComponent();
            this.Icon = SKU.BrandedIcon;            

            ResetComponentValues();
            DestinationToWidgets();
        }

        private void ResetComponentValues()
        {
        }

        public void DestinationToWidgets()
        {
            // While this flag is set, OnChangeType returns at once. Any OnChangeType call made
            // while the panels are being filled is ignored, so it cannot start another
            // DestinationToWidgets.
            DisableConsistencyCheck = true;

            JobFile.HelixFileDestination file = Destination as JobFile.HelixFileDestination;
            JobFile.HelixPushDestination push = Destination as JobFile.HelixPushDestination;
            JobFile.HelixAdvancedPushDestination advpush = Destination as JobFile.HelixAdvancedPushDestination;
            JobFile.HelixPullDestination pull = Destination as JobFile.HelixPullDestination;
            JobFile.HelixMulticastDestination multicast = Destination as JobFile.HelixMulticastDestination;
            JobFile.HelixRTPPushDestination rtppush = Destination as JobFile.HelixRTPPushDestination;
            JobFile.HelixRTPMulticastDestination rtpmulticast = Destination as JobFile.HelixRTPMulticastDestination;
            JobFile.HelixRTPRTSPDestination rtprtsp = Destination as JobFile.HelixRTPRTSPDestination;

            // All panels are made visible. Because they share the same location, only the one
            // brought to front is seen.
            AdvancedPush.Visible = true;
            MulticastPush.Visible = true;
            Pull.Visible = true;
            Push.Visible = true;
            Rtp.Visible = true;
            RtpMulticast.Visible = true;
            RtpRTSP.Visible = true;

            // The checks run in order and each match overwrites VisibleChild, so if Destination
            // matches several of these types, the last matching check decides the shown panel.
            if (push != null)
            {
                Push.DestinationToWidgets(push);
                VisibleChild = Push;
            }
            if (advpush != null)
            {
                AdvancedPush.DestinationToWidgets(advpush);
                VisibleChild = AdvancedPush;
            }
            if (multicast != null)
            {
                MulticastPush.DestinationToWidgets(multicast);
                VisibleChild = MulticastPush;
            }
            if (pull != null)
            {
                Pull.DestinationToWidgets(pull);
                VisibleChild = Pull;
            }
            if (rtppush != null)
            {
                Rtp.DestinationToWidgets(rtppush);
                VisibleChild = Rtp;
            }
            if (rtpmulticast != null)
            {
                RtpMulticast.DestinationToWidgets(rtpmulticast);
                VisibleChild = RtpMulticast;
            }
            if (rtprtsp != null)
            {
                RtpRTSP.DestinationToWidgets(rtprtsp);
                VisibleChild = RtpRTSP;
            }

            VisibleChild.BringToFront();

            DisableConsistencyCheck = false;
        }

        /// <summary>
        /// Closes with DialogResult.Cancel and leaves Destination as it is.
        /// </summary>
        public void OnCancel()
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Rejects the change and keeps the dialog open, with DialogResult unchanged, when another
        /// destination in the same output already has this name. A destination with the same
        /// UniqueID is skipped, so a destination can keep its own name. For example, renaming the
        /// destination with ID 2 to "A" fails while the one with ID 1 is named "A".
        /// </summary>
        public void OnOK(JobFile.Destination destination)
        {
            foreach (JobFile.Destination siblingDestination in Output.Destinations)
            {
                // Allow the destination to stay with its own name
                if (siblingDestination.UniqueID != destination.UniqueID
                   && siblingDestination.Name == destination.Name)
                {
                    MessageBox.Show("Server name must be unique.", "Server inconsistency found");
                    return;
                }
            }

            // The name must come back unchanged from Utils._TextToValidFilename, otherwise the
            // dialog stays open.
            if (Utils._TextToValidFilename(destination.Name) != destination.Name)
            {
                MessageBox.Show("Server name contains invalid characters", "Server name is invalid");
                return;
            }

            this.Destination = destination;
            this.DialogResult = DialogResult.OK;

            Close();
        }

        public void OnChangeType(string serverType)
        {
            // The current object is captured before the guard so that the chosen type's object can
            // import its values.
            JobFile.Destination oldDestination = this.Destination;
            if (DisableConsistencyCheck)
            {
                return;
            }

            // A type string that matches no case leaves Destination unchanged, but the panels and
            // size are still refreshed below.
            switch (serverType)
            {
                case "Helix Push":
                    this.Destination = this.PushDestination;
                    this.Destination.ImportValuesFrom(oldDestination);
                    break;
                case "Helix Advanced Push":
                    this.Destination = this.AdvpushDestination;
                    this.Destination.ImportValuesFrom(oldDestination);
                    break;
                case "Helix Multicast Push":
                    this.Destination = this.MulticastDestination;
                    this.Destination.ImportValuesFrom(oldDestination);
                    break;
                case "Helix Pull":
                    this.Destination = this.PullDestination;
                    this.Destination.ImportValuesFrom(oldDestination);
                    break;
                case "RTP Push":
                    this.Destination = this.RtpDestination;
                    this.Destination.ImportValuesFrom(oldDestination);
                    break;
                case "RTP Multicast":
                    this.Destination = this.RtpMulticastDestination;
                    this.Destination.ImportValuesFrom(oldDestination);
                    break;
                case "RTP via RTSP Announce":
                    this.Destination = this.RtpRTSPDestination;
                    this.Destination.ImportValuesFrom(oldDestination);
                    break;
            }

            DestinationToWidgets();
            UpdateFoldedUnfoldedSize();

            // After the panel swap, focus goes to the new panel's type selector, so the keyboard
            // stays on the control the user was using.
            switch (serverType)
            {
                case "Helix Push":
                    Push.comboBoxType.Focus();
                    break;
                case "Helix Advanced Push":
                    AdvancedPush.comboBoxType.Focus();
                    break;
                case "Helix Multicast Push":
                    MulticastPush.comboBoxType.Focus();
                    break;
                case "Helix Pull":
                    Pull.comboBoxType.Focus();
                    break;
                case "RTP Push":
                    Rtp.comboBoxType.Focus();
                    break;
                case "RTP Multicast":
                    RtpMulticast.comboBoxType.Focus();
                    break;
                case "RTP via RTSP Announce":
                    RtpRTSP.comboBoxType.Focus();
                    break;
            }
        }

        /// <summary>
        /// Folded keeps the first recorded client size. Unfolded keeps that width and takes the
        /// shown panel's client height. For example, with a first size of 422x254 and a panel with
        /// client height 480, unfolding gives 422x480.
        /// </summary>
        private void UpdateFoldedUnfoldedSize()
        {
            if (this.FoldedSize.Height == 0 && this.FoldedSize.Width == 0)
            {
                this.FoldedSize = this.ClientSize;
            }

            if (advancedSettingsFolded)
            {
                this.ClientSize = this.FoldedSize;
            }
            else
            {
                this.ClientSize = new Size(this.FoldedSize.Width, this.VisibleChild.ClientSize.Height);
            }
        }

        /// <summary>
        /// Every panel's fold button gets the same text, so whichever panel is brought to front
        /// later shows the current state.
        /// </summary>
        public void ToggleFold()
        {
            if (VisibleChild == null)
            {
                return;
            }

            string linkText = "";

            this.advancedSettingsFolded = !this.advancedSettingsFolded;

            UpdateFoldedUnfoldedSize();

            if (advancedSettingsFolded)
            {
                linkText = "Advanced Settings >>";
            }
            else
            {
                linkText = "Advanced Settings <<";
            }
            AdvancedPush.ButtonFold.Text = linkText;
            MulticastPush.ButtonFold.Text = linkText;
            Pull.ButtonFold.Text = linkText;
            Push.ButtonFold.Text = linkText;
            Rtp.ButtonFold.Text = linkText;
            RtpMulticast.ButtonFold.Text = linkText;
            RtpRTSP.ButtonFold.Text = linkText;
        }

        /// <summary>
        /// Only folds. An already folded dialog is left alone.
        /// </summary>
        public void Fold()
        {
            if (advancedSettingsFolded == false)
            {
                ToggleFold();
            }
        }

        private void MulticastPush_Load(object sender, EventArgs e)
        {

        }

        private void Pull_Load(object sender, EventArgs e)
        {

        }
    }

}
