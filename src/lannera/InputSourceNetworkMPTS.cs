/*
 * Binds the controls of a network MPTS input panel to a JobFile.NetworkMPTSInput object in both
 * directions. JobFileToWidgets stores the object and fills the controls while two counters silence
 * CheckFormValues and ApplyValue, so change events raised during filling write nothing back. Each
 * control's ManualApply or CheckedChanged handler calls ApplyValue, which copies every control
 * into that stored object, refreshes the duration box state and resets the producer to stopped.
 * ApplyValue writes through the reference JobFileToWidgets stores, so that call comes first.
 */
namespace lannera
{
	using System;
	using System.Windows.Forms;

	public partial class InputSourceNetworkMPTS : UserControl
	{
		/// <summary>
		/// Counters rather than flags, so suppression lasts until every increment has been matched
		/// by a decrement.
		/// </summary>
		private int DisableCheckFormValues = 0;
		private int DisableApply = 0;
		private JobFile.NetworkMPTSInput networkInput;
		public InputSourceNetworkMPTS()
		{
			InitializeComponent();
		}

		private void CheckFormValues()
		{
			if (DisableCheckFormValues > 0) return;

			maskedDuration.Enabled = checkDuration.Checked;
		}

		public void JobFileToWidgets(JobFile.NetworkMPTSInput _networkInput)
		{
			networkInput = _networkInput;

			DisableCheckFormValues++;
			DisableApply++;

			comboListenAddress.Text = networkInput.ListenAddress;
			numericPort.Value = networkInput.Port;
			comboProgramID.Text = networkInput.ProgramID;
			comboAudioID.Text = networkInput.AudioID;
			comboVideoID.Text = networkInput.VideoID;
			checkDuration.Checked = networkInput.DurationEnabled;
			maskedDuration.Text = Utils.DoubleToMaskedDuration(networkInput.Duration, false);

			DisableCheckFormValues--;
			DisableApply--;

			// Runs after both counters return to zero, so the duration box's enabled state follows
			// the loaded checkbox.
			CheckFormValues();
		}

		private void ApplyValue()
		{
			if (DisableApply > 0) return;

			networkInput.ListenAddress = comboListenAddress.Text;
			networkInput.Port = (int)numericPort.Value;
			networkInput.ProgramID  = comboProgramID.Text;
			networkInput.AudioID = comboAudioID.Text;
			networkInput.VideoID = comboVideoID.Text;
			networkInput.DurationEnabled = checkDuration.Checked;
			// The mask excludes prompts and literals, so Text holds only the digits.
			networkInput.Duration = Utils.MaskedDurationToDouble(maskedDuration.Text);

			CheckFormValues();
			EncoderControl.ResetProducerToStopped();
		}

		private void comboListenAddress_ManualApply()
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
			// The dialog receives the same object, so its edits land in this panel's input.
			new InputSourceAdvancedProperties(networkInput);
		}
	}
}
