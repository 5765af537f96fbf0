/*
 * Edits one JobFile.HelixAdvancedPushDestination through the controls built in
 * InitializeComponent. DestinationToWidgets loads the destination's values into the controls, and
 * WidgetsToDestination writes them back into that same object, so it must be loaded before OK or a
 * type change is used. CheckFormValues keeps the FEC offset and the OK button enabled only when
 * their inputs allow it, and DisableCheckFormValues mutes it and the type handler while loading.
 * OK, Cancel, fold and type-change requests are all passed to the parent tab captured at
 * construction.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Collections.Generic;

namespace lannera {
	
	public partial class TabOutputDestinationAdvancedPush : UserControl {
		
		//string for the "Defulat encoder address" option.
		private const string DEFAULT = "(Default)";
		
		/// <summary>
		/// Taken from TabOutputDestination.Current before InitializeComponent runs, so it is
		/// whichever tab is current when this control is created.
		/// </summary>
		private TabOutputDestination Parent;
		
		/// <summary>
		/// Set by DestinationToWidgets; WidgetsToDestination mutates this same object, which
		/// buttonOK_Click then hands to Parent.OnOK.
		/// </summary>
		private JobFile.HelixAdvancedPushDestination Destination;
		
		/// <summary>
		/// True only while DestinationToWidgets fills the controls, because setting their values
		/// raises change events that would otherwise run CheckFormValues and the type handler on
		/// half-loaded state.
		/// </summary>
		private bool DisableCheckFormValues = false;
		
		public TabOutputDestinationAdvancedPush() {
		
			//remember the parent tab
			this.Parent = TabOutputDestination.Current;
			
			InitializeComponent();
			
			//fillComboBoxEncoderAddress
			comboBoxEncoderAddress.Items.Add(DEFAULT);
			// "(Default)" is added first, so it sits ahead of every enumerated interface address.
			foreach (string address in Utils.EnumerateInterfaces()) {
				comboBoxEncoderAddress.Items.Add(address);
			}
		}
		
		private void CheckFormValues() {
			if (DisableCheckFormValues) { return; }
			
			// The offset is editable only with a nonzero FEC percent, e.g. 0 disables it and 5
			// enables it.
			if ((int)numericFecPercent.Value == 0) {
				numericFecOffset.Enabled = false;
			} else {
				numericFecOffset.Enabled = true;
			}
			
			// OK stays disabled while the stream address is empty; buttonOK_Click repeats this
			// check with a message.
			if (comboBoxAddress.Text == "") {
				buttonOK.Enabled = false;
			} else {
				buttonOK.Enabled = true;
			}
		}
		
		void comboBoxListenAddress_TextChanged(object sender, EventArgs e)
		{
			this.CheckFormValues();
		}
		
		public void DestinationToWidgets(JobFile.HelixAdvancedPushDestination destination) {
			//prevent infinite loops while setting widget values
			DisableCheckFormValues = true;
			
			//remember the destination we are editing
			Destination = destination;
			
			//set widgets from destination
			comboBoxName.Text = destination.Name;
			
			// The selection changes raised here are ignored by comboBoxType_SelectedIndexChanged
			// because DisableCheckFormValues is still true.
			comboBoxType.SelectedIndex = -1;
			comboBoxType.Items.Clear();
			comboBoxType.Items.AddRange(SKU.GetLicensedServerTypes());
			comboBoxType.SelectedItem = "Helix Advanced Push";
			
			comboBoxStreamName.Text = destination.Streamname;
			
			comboBoxAddress.Text = destination.Address;
			
			numericPort.Value = destination.Port;
			
			comboBoxPassword.Text = destination.Password;
			checkBoxSavePassword.Checked = destination.SavePassword;
			
			if (destination.Transport == JobFile.Destination.TransportEnum.TCP) {
				radioTCP.Checked = true;
				radioUDP.Checked = false;
			} else {
				radioTCP.Checked = false;
				radioUDP.Checked = true;
			}
			
			numericReconnectInterval.Value = destination.ReconnectInterval;
			
			if (!comboBoxEncoderAddress.Items.Contains(destination.EncoderAddress)) {
				comboBoxEncoderAddress.SelectedIndex = comboBoxEncoderAddress.Items.IndexOf(DEFAULT);
			} else {
				comboBoxEncoderAddress.SelectedIndex = comboBoxEncoderAddress.Items.IndexOf(destination.EncoderAddress);
			}
			if (destination.EncoderAddress != "") {
				comboBoxEncoderAddress.Text = destination.EncoderAddress;
			}
			
			checkBoxAcceptResendRequests.Checked = destination.AcceptResends;
			
			numericFecPercent.Value = destination.FecPercent;
			numericFecOffset.Value = destination.FecOffset;
			
			// Points the parent's accept and cancel buttons at this control's OK and Cancel.
			Parent.CancelButton = buttonCancel;
			Parent.AcceptButton = buttonOK;
			
			// Cleared before the call, or CheckFormValues would return at once and leave the
			// buttons in their old states.
			DisableCheckFormValues = false;
			CheckFormValues();
		}
		
		private void WidgetsToDestination() {
			Destination.Name = comboBoxName.Text;
			
			Destination.Streamname = comboBoxStreamName.Text;
			
			Destination.Address = comboBoxAddress.Text;
			
			Destination.Port = (int)numericPort.Value;
			
			Destination.Password = comboBoxPassword.Text;
			Destination.SavePassword = checkBoxSavePassword.Checked;
			
			if (radioTCP.Checked) {
				Destination.Transport = JobFile.Destination.TransportEnum.TCP;
			} else {
				Destination.Transport = JobFile.Destination.TransportEnum.UDP;
			}
			
			Destination.ReconnectInterval = (int)numericReconnectInterval.Value;
			
			// Inverse of loading: "(Default)" is stored as an empty address.
			if (comboBoxEncoderAddress.Text == DEFAULT) {
				Destination.EncoderAddress = "";
			} else {
				Destination.EncoderAddress = comboBoxEncoderAddress.Text;
			}
			
			Destination.AcceptResends = checkBoxAcceptResendRequests.Checked;
			
			Destination.FecPercent = (int)numericFecPercent.Value;
			Destination.FecOffset = (int)numericFecOffset.Value;
		}

		void ButtonFold_Click(object sender, EventArgs e) {
			Parent.ToggleFold();
		}
		
		void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (DisableCheckFormValues) { return; }
			
			// Reselecting the current type does nothing; any other type first saves the current
			// edits into Destination before the parent is asked to switch.
			if ((string)comboBoxType.SelectedItem == "Helix Advanced Push") {
				//selected same type
				return;
			}
			
			WidgetsToDestination();
			Parent.OnChangeType((string)comboBoxType.SelectedItem);
		}
		
		void buttonOK_Click(object sender, EventArgs e) {
			// OK and Cancel both stop here when the password confirmation returns false.
			if (!comboBoxPassword.ConfirmPassword()) { return; }
			
			if (comboBoxAddress.Text == "") {
				MessageBox.Show("Stream address must be set before continueing", "Missing values", MessageBoxButtons.OK);
				return;
			}
			
			WidgetsToDestination();
			Parent.OnOK(Destination);
		}
		
		void buttonCancel_Click(object sender, EventArgs e) {
			if (!comboBoxPassword.ConfirmPassword()) { return; }
			
			Parent.OnCancel();
		}
		
		void numericRedundantPacketsOffset_ValueChanged(object sender, EventArgs e) {
		}
		
		void numericFecPercent_ValueChanged(object sender, EventArgs e) {
			CheckFormValues();
		}
		
		void comboBoxAddress_TextChanged(object sender, System.EventArgs e)
		{
			CheckFormValues();
		}

		void buttonAddSubstitution_Click(object sender, System.EventArgs e)
		{
			DefaultOutputSettingsAllControl.HandleSubstitution(contextMenuStrip, comboBoxStreamName);
		}
	}
}
