/*
 * Binds a multicast transport-stream input record from the job file to this control's widgets and
 * back again. JobFileToWidgets stores the record and copies its fields into the widgets while both
 * counters are raised, so events caused by those assignments neither write back nor change which
 * widgets are enabled. Each ManualApply or CheckedChanged handler calls ApplyValue, which copies
 * every widget into the same stored record, updates whether the duration box is enabled and resets
 * the producer to stopped. JobFileToWidgets must run before any handler fires, because the record
 * field is assigned only there.
 */
using System;
using System.Windows.Forms;

namespace lannera
{
    public partial class InputSourceNetworkMulticastMPTS : UserControl
    {
        /// <summary>
        /// These are counters rather than flags, so suppression lasts until every increment has
        /// been matched by a decrement; any value above zero suppresses.
        /// </summary>
        int DisableCheckFormValues = 0;
        int DisableApply = 0;
        private JobFile.NetworkMulticastMPTSInput networkInput;

        public InputSourceNetworkMulticastMPTS()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The duration box can be edited only while the duration check box is ticked.
        /// </summary>
        private void CheckFormValues()
        {
            if (DisableCheckFormValues > 0)
                return;

            maskedDuration.Enabled = checkDuration.Checked;
        }
        public void JobFileToWidgets(JobFile.NetworkMulticastMPTSInput _networkInput)
        {
            networkInput = _networkInput;
            DisableCheckFormValues++;
            DisableApply++;
            comboMulticastAddress.Text = networkInput.MulticastAddress;
            // This throws if the stored port is outside the designer range of 1 to 65535, because
            // NumericUpDown rejects values outside its Minimum and Maximum.
            numericPort.Value = (decimal)networkInput.MulticastPort;
            comboProgramID.Text = networkInput.ProgramID;
            comboAudioID.Text = networkInput.AudioID;
            comboVideoID.Text = networkInput.VideoID;
            // Setting Checked raises CheckedChanged, which calls ApplyValue; the raised
            // DisableApply counter makes that call return at once, before partly loaded values can
            // reach the record.
            checkDuration.Checked = networkInput.DurationEnabled;
            // Gives nine digits, hours, minutes, seconds and milliseconds; the mask keeps the
            // first six.
            maskedDuration.Text = Utils.DoubleToMaskedDuration(networkInput.Duration,false);
            comboLocalInterface.Text = networkInput.LocalInterface;
            DisableCheckFormValues--;
            DisableApply--;
            // This runs once both counters are back to zero, so the enabled state follows the
            // loaded check box value.
            CheckFormValues();
        }


        private void ApplyValue()
        {
            if (DisableApply > 0)
                return;
            networkInput.MulticastAddress = comboMulticastAddress.Text;
            // The control holds only whole numbers from 1 to 65535, so the cast keeps the value
            // unchanged.
            networkInput.MulticastPort =  (int)numericPort.Value;
            networkInput.ProgramID = comboProgramID.Text;
            networkInput.AudioID = comboAudioID.Text;
            networkInput.VideoID = comboVideoID.Text;
            networkInput.DurationEnabled = checkDuration.Checked;
            // Because the mask format excludes prompts and literals, the text passed here contains
            // only digits, without the h, m and s separators.
            networkInput.Duration = Utils.MaskedDurationToDouble(maskedDuration.Text);
            networkInput.LocalInterface = comboLocalInterface.Text;
            CheckFormValues();
            // This is called after every applied edit, including one that leaves every value the
            // same.
            EncoderControl.ResetProducerToStopped();
        }

        private void comboMulticastAddress_ManualApply()
        {
            ApplyValue();
        }

        private void numericPort_ManualApply()
        {
            ApplyValue();
        }

        private void comboProgramID_ManualApply()
        {
            ApplyValue();
        }

        private void comboAudioID_ManualApply()
        {
            ApplyValue();
        }

        private void comboVideoID_ManualApply()
        {
            ApplyValue();
        }

        private void checkDuration_CheckedChanged(object sender, EventArgs e)
        {
            ApplyValue();
        }

        private void maskedDuration_ManualApply()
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
