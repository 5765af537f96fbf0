/*
 * Edits one Helix multicast destination: DestinationToWidgets copies a destination into the
 * widgets and keeps a reference to it, and WidgetsToDestination writes the widgets back into that
 * same object. OK, Cancel, fold and server-type changes are passed on to the TabOutputDestination
 * captured at construction. DisableCheckFormValues mutes validation and the type handler while
 * widgets are filled in code. DestinationToWidgets must run before WidgetsToDestination or OK,
 * because Destination is only assigned there.
 */
using System;
using System.Windows.Forms;

namespace lannera
{
    public partial class TabOutputDestinationMulticast : UserControl
    {
        /// <summary>
        /// Marker entry in the encoder address list. It is saved as an empty string, and it is
        /// selected on load when the saved address is not in the list.
        /// </summary>
        private const string DEFAULT = "(Default)";
        private TabOutputDestination Parent;
        private JobFile.HelixMulticastDestination Destination;
        private bool DisableCheckFormValues;

        public TabOutputDestinationMulticast()
        {
            // Read from the static TabOutputDestination.Current, so that value must be set before
            // this control is constructed.
            Parent = TabOutputDestination.Current;
            InitializeComponent();

            // Add interfaces
            comboEncoderAddress.Items.Add(DEFAULT);
            foreach (string ip in Utils.EnumerateInterfaces())
            {
                comboEncoderAddress.Items.Add(ip);
            }
        }

        private void CheckFormValues()
        {
            if (DisableCheckFormValues) return;

            // A FEC percent of 0 disables the offset field, and any nonzero percent such as 5
            // enables it.
            if ((int)numericFecPercent.Value == 0)
            {
                numericFecOffset.Enabled = false;
            }
            else
            {
                numericFecOffset.Enabled = true;
            }
            
            // OK is enabled only while the multicast address text is non-empty.
            buttonOK.Enabled = comboBoxAddress.Text != "";
        }

        public void DestinationToWidgets(JobFile.HelixMulticastDestination destination)
        {
            // Set first so the change events raised by the assignments below neither validate a
            // half-filled form nor trigger a type switch.
            DisableCheckFormValues = true;
            Destination = destination;

            comboBoxName.Text = destination.Name;
            // Clearing the selection before the items avoids leaving a stale SelectedItem behind.
            comboBoxType.SelectedIndex = -1;
            comboBoxType.Items.Clear();
            comboBoxType.Items.AddRange(SKU.GetLicensedServerTypes());

            // The multicast type is added when the licensed list lacks it, so the selection below
            // always finds it.
            if (comboBoxType.Items.IndexOf("Helix Multicast Push") == -1)
            {
                comboBoxType.Items.Add("Helix Multicast Push");
            }
            comboBoxType.SelectedItem = "Helix Multicast Push";
            comboBoxStreamName.Text = destination.Streamname;
            comboBoxAddress.Text = destination.MulticastAddress;
            numericPort.Value = destination.MulticastPort;
            checkBoxSavePassword.Checked = destination.SavePassword;
            comboBoxPassword.Text = destination.Password;

            numericTTL.Value = destination.MulticastTTL;
            numericUDPReconnectInterval.Value = destination.ReconnectInterval;
            numericFecPercent.Value = destination.FecPercent;
            numericFecOffset.Value = destination.FecOffset;
            if (!comboEncoderAddress.Items.Contains(destination.EncoderAddress))
            {
                comboEncoderAddress.SelectedIndex = comboEncoderAddress.Items.IndexOf(DEFAULT);
            }
            else
            {
                comboEncoderAddress.SelectedIndex = comboEncoderAddress.Items.IndexOf(destination.EncoderAddress);
            }
            // A non-empty saved address is written as text even when it is not a listed interface,
            // so a custom address still shows.
            if (destination.EncoderAddress != "")
            {
                comboEncoderAddress.Text = destination.EncoderAddress;
            }

            // Maps Enter and Escape on the parent to this control's OK and Cancel buttons.
            Parent.CancelButton = buttonCancel;
            Parent.AcceptButton = buttonOK;

            DisableCheckFormValues = false;
            // Runs one validation pass now that filling is finished.
            CheckFormValues();
        }

        public void WidgetsToDestination()
        {
            Destination.Name = comboBoxName.Text;
            Destination.Streamname = comboBoxStreamName.Text;
            Destination.MulticastAddress = comboBoxAddress.Text;
            Destination.MulticastPort = (int)numericPort.Value;
            Destination.SavePassword = checkBoxSavePassword.Checked;
            Destination.Password = comboBoxPassword.Text;

            Destination.MulticastTTL = (int)numericTTL.Value;
            Destination.ReconnectInterval = (int)numericUDPReconnectInterval.Value;
            Destination.FecPercent = (int)numericFecPercent.Value;
            Destination.FecOffset = (int)numericFecOffset.Value;
            // Reverses the load mapping: the marker entry becomes an empty address.
            if (comboEncoderAddress.Text == DEFAULT)
            {
                Destination.EncoderAddress = "";
            }
            else
            {
                Destination.EncoderAddress = comboEncoderAddress.Text;
            }
        }

        private void ButtonFold_Click(object sender, EventArgs e)
        {
            Parent.ToggleFold();
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        private void comboBoxType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DisableCheckFormValues) return;

            // Re-selecting multicast does nothing. Any other type first saves the widgets into
            // Destination, then asks Parent to switch.
            if ((string)comboBoxType.SelectedItem == "Helix Multicast Push") return;

            WidgetsToDestination();
            Parent.OnChangeType((string)comboBoxType.SelectedItem);
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            // If password confirmation fails, nothing is saved or forwarded.
            if (!comboBoxPassword.ConfirmPassword()) return;

            WidgetsToDestination();
            Parent.OnOK(Destination);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            if (!comboBoxPassword.ConfirmPassword()) return;

            Parent.OnCancel();
        }

        private void numericFecPercent_ValueChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        private void comboBoxAddress_TextChanged(object sender, EventArgs e)
        {
            CheckFormValues();
        }

        private void buttonAddSubstitution_Click(object sender, System.EventArgs e)
        {
            DefaultOutputSettingsAllControl.HandleSubstitution(contextMenuStrip, comboBoxStreamName);
        }
    }
}
