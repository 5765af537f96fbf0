using System;
using System.Windows.Forms;

namespace lannera
{
    public partial class InputSourceNetworkSDP : UserControl
    {
        FileChooser fileChooser = new FileChooser(FileChooser.TypeEnum.OPEN, null, null, new string[] {
                    @"SDP Files|*.sdp"
                    , "All Files|*.*" });

        FileChooser fileChooserTest = new FileChooser(FileChooser.TypeEnum.OPEN, null, null, new string[] {
                    @"xxSDP Files|*.xxp"
                    , "All Files|*.*" });

        public InputSourceNetworkSDP()
        {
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

        private void CheckFormValues()
        {
            if (DisableCheckFormValues > 0)
                return;

            maskedDuration.Enabled = checkDuration.Checked;
        }

        private JobFile.NetworkSDPInput networkInput;
        /// <summary>
        /// Both counters are raised before the widgets are written, so change events fired by these
        /// assignments do not write back into the job or stop the encoder.
        /// </summary>
        public void JobFileToWidgets(JobFile.NetworkSDPInput _networkInput)
        {
            networkInput = _networkInput;
            DisableCheckFormValues++;
            DisableApply++;

            // The chooser button and the combo start with the same path.
            fileChooserButton1.Filename = networkInput.SDPFilename;
            comboSDPFilename.Text = networkInput.SDPFilename;
            checkDuration.Checked = networkInput.DurationEnabled;
            maskedDuration.Text = Utils.DoubleToMaskedDuration(networkInput.Duration, false);
            comboLocalInterface.Text = networkInput.LocalInterface;

            DisableCheckFormValues--;
            DisableApply--;
            // This runs after the counters drop back, so the duration box's enabled state follows
            // the loaded checkbox.
            CheckFormValues();
        }

        /// <summary>
        /// Every field is copied on any single change, then the producer is stopped.
        /// </summary>
        private void ApplyValue()
        {
            if (DisableApply > 0)
                return;

            networkInput.SDPFilename = comboSDPFilename.Text;
            // The chooser button follows the applied text, so both always hold the job's path.
            fileChooserButton1.Filename = networkInput.SDPFilename;
            networkInput.DurationEnabled = checkDuration.Checked;
            // The text is eight digits, day hour minute second, because literals are excluded. For
            // example, "00013000" is 1h 30m.
            networkInput.Duration = Utils.MaskedDurationToDouble(maskedDuration.Text);
            networkInput.LocalInterface = comboLocalInterface.Text;

            CheckFormValues();

            EncoderControl.ResetProducerToStopped();
        }

        private void comboSDPFilename_ManualApply()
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

        private void buttonSDPFilenameBrowse_Click(object sender, EventArgs e)
        {
            MessageBox.Show(fileChooser.Open());
        }

        private void button1_Click(object sender, EventArgs e)
        {
            MessageBox.Show(fileChooserTest.Open());
        }

        private void buttonAdvanced_Click(object sender, EventArgs e)
        {
            //
            // Open advanced modal dialog:
            //
            new InputSourceAdvancedProperties(networkInput);
        }

        private void comboLocalInterface_ManualApply() {
            ApplyValue();
        }
    }
}
