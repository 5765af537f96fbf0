using System;
using System.Windows.Forms;

using JobFile;

namespace lannera {
    public partial class InputSourceNetworkRTSPAnnounce : UserControl {
        /// <summary>
        /// Builds the widgets only. Job values arrive later through JobFileToWidgets, and nothing
        /// is applied before networkInput is set.
        /// </summary>
        public InputSourceNetworkRTSPAnnounce() {
            InitializeComponent();
        }

        // set DisableCheckFormValues to non-zero before updating widgets to disable the
        // behavior of CheckFormValues().  This is important because we don't want
        // writing in the form values to cause the job file to update.
        private int DisableCheckFormValues = 0;

        // Set DisableApply to non-zero before updating widgets to prevent ApplyValues()
        // from being called thus eventually overwriting JobFile (may be called
        // more than once, so use an counter here rather than a boolean flag).
        private int DisableApply = 0;

        private void CheckFormValues() {
            if ( DisableCheckFormValues > 0 )
                return;

            maskedDuration.Enabled = checkDuration.Checked;
        }

        private JobFile.NetworkRTSPAnnounceInput networkInput;
        /// <summary>
        /// Both counters are raised before any widget is written. Setting Text, Value or Checked
        /// here can raise ManualApply or CheckedChanged, and those calls must not copy half-loaded
        /// values back into the job or stop the encoder.
        /// </summary>
        public void JobFileToWidgets(JobFile.NetworkRTSPAnnounceInput _networkInput) {
            networkInput = _networkInput;
            DisableCheckFormValues++;
            DisableApply++;

            comboListenAddress.Text = networkInput.ListenAddress;
            // The port control only accepts 1 to 65535, so a stored port outside that range makes
            // this assignment throw.
            numericPort.Value = networkInput.ListenPort;
            comboStreamName.Text = networkInput.Streamname;
            comboUser.Text = networkInput.Username;
            textPassword.Text = networkInput.Password;
            checkSavePassword.Checked = networkInput.SavePassword;
            checkDuration.Checked = networkInput.DurationEnabled;
            maskedDuration.Text = Utils.DoubleToMaskedDuration(networkInput.Duration, false);
            

            DisableCheckFormValues--;
            DisableApply--;
            // This runs after the counters drop back, so the duration box's enabled state follows
            // the loaded checkbox.
            CheckFormValues();
        }

        /// <summary>
        /// Every widget is copied, not just the one that changed, so the job always mirrors the
        /// whole panel. Any applied edit then stops the producer.
        /// </summary>
        private void ApplyValue() {
            if ( DisableApply > 0 )
                return;

            networkInput.ListenAddress = comboListenAddress.Text;
            networkInput.ListenPort = (int) numericPort.Value;
            networkInput.Streamname = comboStreamName.Text;
            networkInput.Username = comboUser.Text;
            networkInput.Password = textPassword.Text;
            networkInput.SavePassword = checkSavePassword.Checked;
            networkInput.DurationEnabled = checkDuration.Checked;
            // The mask excludes literals and prompts, so the text is eight digits, day hour minute
            // second. For example, "01020304" is 1d 2h 3m 4s.
            networkInput.Duration = Utils.MaskedDurationToDouble(maskedDuration.Text);
            
            
            CheckFormValues();

            EncoderControl.ResetProducerToStopped();
        }

        private void comboListenAddress_ManualApply() {
            ApplyValue();
        }

        private void numericPort_ManualApply() {
            ApplyValue();
        }

        private void comboStreamName_ManualApply() {
            ApplyValue();
        }

        private void comboUser_ManualApply() {
            ApplyValue();
        }

        private void comboPassword_ManualApply() {
            ApplyValue();
        }        

        private void checkDuration_CheckedChanged(object sender, EventArgs e) {
            ApplyValue();
        }

        private void checkSavePassword_CheckedChanged(object sender, EventArgs e) {
            ApplyValue();
        }

        private void maskedDuration_ManualApply() {
            ApplyValue();
        }

        private void textPassword_PasswordChanged(string newPassword) {
            ApplyValue();
        }

        private void buttonAdvanced_Click(object sender, EventArgs e) {
            //
            // Open advanced modal dialog:
            //
            new InputSourceAdvancedProperties(networkInput);
        }
    }
}
