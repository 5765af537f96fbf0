/*
 * Edits one RTP-via-RTSP-Announce destination of a job. DestinationToWidgets loads a destination
 * object into the controls and keeps a reference to it, and WidgetsToDestination writes the
 * controls back into that same object. The OK, Cancel, fold and type-change handlers then pass
 * control to the parent TabOutputDestination. DestinationToWidgets must run before OK or a type
 * change, because it sets the Destination those paths write into.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace lannera {
    public partial class TabOutputDestinationRtpRTSP : UserControl {
        /// <summary>
        /// Taken from TabOutputDestination.Current when the constructor runs, so that value must
        /// already be set when this control is created.
        /// </summary>
        TabOutputDestination Parent;
        const string DEFAULT = "(Default)";
        JobFile.HelixRTPRTSPDestination Destination;

        public TabOutputDestinationRtpRTSP() {
            this.Parent = TabOutputDestination.Current;
            InitializeComponent();
            // The default entry goes in first, at index 0, followed by each enumerated interface
            // address.
            this.comboEncoderAddress.Items.Add(DEFAULT);
            foreach (string address in Utils.EnumerateInterfaces()) {
                comboEncoderAddress.Items.Add(address);
            }
        }

        private void ButtonFold_Click(object sender, EventArgs e) {
           Parent.ToggleFold();
        }
        
        /// <summary>
        /// True while DestinationToWidgets fills the controls, so the SelectedIndexChanged events
        /// caused by clearing and refilling comboBoxType are not taken as user type changes.
        /// </summary>
        bool DisableCheckFormValues = false;

        public void CheckFormValues() {
            // Called on every server-address text change, so OK is disabled while the address is
            // empty.
            buttonOK.Enabled = this.comboServerAddress.Text != "";
        }

        public void DestinationToWidgets(JobFile.HelixRTPRTSPDestination destination) {
            DisableCheckFormValues = true;
            Destination = destination;

            comboBoxName.Text = destination.Name;
            comboBoxType.SelectedIndex = -1;
            comboBoxType.Items.Clear();
            comboBoxType.Items.AddRange(SKU.GetLicensedServerTypes());
            comboBoxType.SelectedItem = "RTP via RTSP Announce";
            comboBoxStreamName.Text = Destination.Streamname;
            comboServerAddress.Text = destination.Address;
            numericPort.Value = destination.Port;
            comboUsername.Text = destination.Username;
            comboPassword.Text = destination.Password;
            checkSavePassword.Checked = destination.SavePassword;
            // An unknown saved address falls back to the default entry. A non-empty one is then
            // also put into Text, so an address not in the list still shows as typed text.
            if (!(comboEncoderAddress.Items.Contains(destination.EncoderAddress)))
            {
                comboEncoderAddress.SelectedIndex = comboEncoderAddress.Items.IndexOf(DEFAULT);
            }
            else
            {
                comboEncoderAddress.SelectedIndex = comboEncoderAddress.Items.IndexOf(destination.EncoderAddress);
            }
            if (destination.EncoderAddress != "")
            {
                comboEncoderAddress.Text = destination.EncoderAddress;
            }

            comboRTSPServerAddress.Text = destination.RTSPAnnounceAddress;
            numericRTSPServerPort.Value = destination.RTSPAnnouncePort;

            // Makes Enter and Escape in the parent act as this control's OK and Cancel.
            this.Parent.CancelButton = this.buttonCancel;
            this.Parent.AcceptButton = this.buttonOK;

            DisableCheckFormValues = false;
        }

        public void WidgetsToDestination() {
            Destination.Name = comboBoxName.Text;
            Destination.Streamname = comboBoxStreamName.Text;
            Destination.Address = comboServerAddress.Text;
            Destination.Port = (int)numericPort.Value;
            Destination.Username = comboUsername.Text;
            Destination.Password = comboPassword.Text;
            Destination.SavePassword = checkSavePassword.Checked;
            // The default entry maps to an empty string, matching how DestinationToWidgets reads
            // an empty address back.
            if (comboEncoderAddress.Text == DEFAULT)
            {
                Destination.EncoderAddress = "";
            }
            else
            {
                Destination.EncoderAddress = comboEncoderAddress.Text;
            }
            Destination.RTSPAnnounceAddress = comboRTSPServerAddress.Text;
            Destination.RTSPAnnouncePort = (int)numericRTSPServerPort.Value;
        }


        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e) {
            if (DisableCheckFormValues) {
                return;
            }
            // Picking this editor's own type does nothing. Any other type first saves the current
            // values, then asks the parent to switch editors.
            if ((string)comboBoxType.SelectedItem == "RTP via RTSP Announce") {
                return;
            }
            WidgetsToDestination();
            this.Parent.OnChangeType((string)this.comboBoxType.SelectedItem);
        }

        private void buttonOK_Click(object sender, EventArgs e) {
            WidgetsToDestination();            
            Parent.OnOK(Destination);
        }

        private void ButtonCancel_Click(object sender, EventArgs e) {
            Parent.OnCancel();
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e) {
        }

        private void numericPortStart_ValueChanged(object sender, EventArgs e) {
            // Odd start ports are bumped to even: 5005 becomes 5006, and the end label shows 5009.
            // Setting Value raises this event again with the even value, which just recomputes the
            // label.
            int evenValue = (int)this.numericPort.Value;
            if ((evenValue & 1) == 1) {
                evenValue += 1;
                this.numericPort.Value = evenValue;
            }
            this.labelPortEnd.Text = (evenValue + 3).ToString();
        }

        private void comboBoxServerAddress_TextChanged(object sender, EventArgs e) {
            this.CheckFormValues();
        }

        private void comboServerAddress_SelectedIndexChanged(object sender, EventArgs e) {

        }
    }
}
