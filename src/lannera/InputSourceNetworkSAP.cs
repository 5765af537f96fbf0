/*
 * Binds a SAP input record from the job file to this control's widgets in the same way as the
 * multicast control. JobFileToWidgets stores the record and fills the widgets while suppression
 * counters are raised. Every change handler then calls ApplyValue, which writes the widget values
 * back into the stored record and resets the producer to stopped. Only the address, stream name,
 * duration flag, duration and local interface are copied in either direction; the port, user and
 * password widgets are neither loaded nor saved.
 */
using System;
using System.Windows.Forms;

namespace lannera
{
    public partial class InputSourceNetworkSAP : UserControl
    {
        int DisableCheckFormValues = 0;
        int DisableApply = 0;
        private JobFile.NetworkSAPInput networkInput;

        public InputSourceNetworkSAP()
        {
            InitializeComponent();
        }

        private void CheckFormValues()
        {
            if (DisableCheckFormValues > 0)
                return;

            maskedDuration.Enabled = checkDuration.Checked;
        }
        public void JobFileToWidgets(JobFile.NetworkSAPInput _networkInput)
        {
            networkInput = _networkInput;
            // The counters are raised before any assignment, so the CheckedChanged event raised by
            // the check box cannot write partly loaded values back into the record.
            DisableCheckFormValues++;
            DisableApply++;
            comboSAPAddress.Text = networkInput.SAPAnnounceAddress;
            comboStreamName.Text = networkInput.Streamname;
            checkDuration.Checked = networkInput.DurationEnabled;
            // This mask has a days group, so its text holds eight digits: days, hours, minutes and
            // seconds.
            maskedDuration.Text = Utils.DoubleToMaskedDuration(networkInput.Duration,false);
            comboLocalInterface.Text = networkInput.LocalInterface;
            DisableCheckFormValues--;
            DisableApply--;
            // Enablement is set once, after loading ends, from the final check box state.
            CheckFormValues();
        }


        private void ApplyValue()
        {
            if (DisableApply > 0)
                return;
            networkInput.SAPAnnounceAddress = comboSAPAddress.Text;
            networkInput.Streamname = (comboStreamName.Text);
            networkInput.DurationEnabled = checkDuration.Checked;
            // The text holds digits only; for example, 01d 02h 03m 04s arrives here as "01020304".
            networkInput.Duration = Utils.MaskedDurationToDouble(maskedDuration.Text);
            networkInput.LocalInterface = comboLocalInterface.Text;
            CheckFormValues();
            EncoderControl.ResetProducerToStopped();
        }

        private void comboSAPAddress_ManualApply()
        {
            ApplyValue();
        }

        /// <summary>
        /// ApplyValue does not copy the port, so a port edit only saves the other fields again and
        /// resets the producer.
        /// </summary>
        private void numericPort_ManualApply()
        {
            ApplyValue();
        }

        private void comboStreamName_ManualApply()
        {
            ApplyValue();
        }

        private void comboUser_ManualApply()
        {
            ApplyValue();
        }

        private void comboPassword_ManualApply()
        {
            ApplyValue();
        }

        private void checkSavePassword_CheckedChanged(object sender, EventArgs e)
        {
            ApplyValue();
        }

        private void checkDuration_CheckedChanged(object sender, EventArgs e)
        {
            ApplyValue();
        }

        /// <summary>
        /// A rejected keystroke leaves the text unchanged, so this call saves the current values
        /// again.
        /// </summary>
        private void maskedDuration_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
        {
            ApplyValue();
        }

        private void maskedDuration_ManualApply()
        {
            ApplyValue();
        }

        private void textPassword_PasswordChanged(string newPassword)
        {
            ApplyValue();
        }

        private void buttonAdvanced_Click(object sender, EventArgs e)
        {
            new InputSourceAdvancedProperties(networkInput);
        }

        private void comboLocalInterface_ManualApply() {
            ApplyValue();
        }
    }
}
