using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace lannera
{
	/// <summary>
	/// Editor panel for an RTP multicast destination, laid out like TabOutputDestinationRtp. The
	/// multicast TTL and the encoder address sit in the advanced box.
	/// </summary>
	public class TabOutputDestinationRtpMulticast : UserControl
	{
        private const string DEFAULT = "(Default)";
        private const string SERVER_TYPE = "RTP Multicast";

        /// <summary>
        /// This field hides the inherited Control.Parent, so inside this class Parent is the owning
        /// TabOutputDestination and not the containing control.
        /// </summary>
        private TabOutputDestination  Parent;
		JobFile.HelixRTPMulticastDestination Destination;
		/// <summary>
		/// While true, comboBoxType_SelectedIndexChanged returns at once. Only DestinationToWidgets
		/// sets it.
		/// </summary>
		bool DisableCheckFormValues = false;

		private System.ComponentModel.IContainer components = null;
		GroupBox advancedSettingsBox;
        private PersistentComboBox comboSDPFilename;
		private System.Windows.Forms.Label filenameLabel;
		private System.Windows.Forms.RadioButton radioTCP;
		private System.Windows.Forms.RadioButton radioUDP;
		private System.Windows.Forms.Label       transportLabel;
		private System.Windows.Forms.GroupBox serverSettingsLabel;
		private System.Windows.Forms.Label multicastPortLabel;
		private System.Windows.Forms.ComboBox comboBoxMulticastAddress;
		private System.Windows.Forms.Label multicastAddressLabel;
		private PersistentComboBox comboBoxStreamName;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.Label serverTypeLabel;
		private System.Windows.Forms.Button buttonOK;
		public System.Windows.Forms.Button buttonCancel;
		public System.Windows.Forms.Button ButtonFold;
		public System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.TextBox comboBoxName;
		private SaturatingNumericUpDown numericPortStart;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.Label labelPortEnd;
		private SaturatingNumericUpDown numericTTL;
		private System.Windows.Forms.Label multicastTTLLabel;
		private System.Windows.Forms.ComboBox comboEncoderAddress;
		private System.Windows.Forms.Label encoderAddressLabel;

        public TabOutputDestinationRtpMulticast()
        {
            // The owning panel is taken from TabOutputDestination.Current, so it must be set
            // before this control is constructed.
            this.Parent = TabOutputDestination.Current;
            // The controls are created here, so the encoder list can only be filled afterwards.
            this.InitializeComponent();
            // "(Default)" is always the first entry, ahead of the enumerated interfaces.
            comboEncoderAddress.Items.Add(DEFAULT);
            foreach (string iface in Utils.EnumerateInterfaces())
            {
                comboEncoderAddress.Items.Add(iface);
            }
        }
        #region Member Methods

		public void CheckFormValues()
		{
            // OK is enabled only while a multicast address is entered.
            this.buttonOK.Enabled = this.comboBoxMulticastAddress.Text != "";
		}

		public void DestinationToWidgets(JobFile.HelixRTPMulticastDestination destination)
		{
			// Suppresses comboBoxType_SelectedIndexChanged while the type list is rebuilt, so
			// clearing and refilling it does not trigger a type switch.
			DisableCheckFormValues = true;

			Destination = destination;

			this.comboBoxName.Text          = destination.Name;
			this.comboBoxType.SelectedIndex = -1;

			this.comboBoxType.Items.Clear();
			this.comboBoxType.Items.AddRange(SKU.GetLicensedServerTypes());
			// "RTP Multicast" is licensed only with multicast, so it is added when missing;
			// otherwise setting SelectedItem below would select nothing.
			if (this.comboBoxType.Items.IndexOf(SERVER_TYPE) == -1)
			{
				this.comboBoxType.Items.Add(SERVER_TYPE);
			}
			this.comboBoxType.SelectedItem = SERVER_TYPE;

			this.comboBoxStreamName.Text        = destination.Streamname;
			this.comboBoxMulticastAddress.Text  = destination.MulticastAddress;
			// Both boxes saturate, so an out-of-range value from a job is clamped, not thrown.
			this.numericPortStart.Value         = destination.MulticastPort;
			this.numericTTL.Value               = destination.MulticastTTL;
			this.comboSDPFilename.Text          = destination.SDPFilename;
			this.radioTCP.Checked = destination.Transport == JobFile.Destination.TransportEnum.TCP;
			// Exactly one button ends up checked, and any transport other than TCP shows as UDP.
			this.radioUDP.Checked = !this.radioTCP.Checked;

            // An encoder address that is not among the enumerated interfaces falls back to the
            // "(Default)" entry in the list.
            if (!comboEncoderAddress.Items.Contains(destination.EncoderAddress))
            {
                // This index is 0, since the constructor adds "(Default)" first.
                this.comboEncoderAddress.SelectedIndex =
                    this.comboEncoderAddress.Items.IndexOf(DEFAULT);
            }
            else
            {
                this.comboEncoderAddress.SelectedIndex =
                    this.comboEncoderAddress.Items.IndexOf(destination.EncoderAddress);
            }

            // A non-empty address is still shown as typed text, even when it is not in the list.
            if (destination.EncoderAddress != "")
                this.comboEncoderAddress.Text = destination.EncoderAddress;

			// Enter and Escape are routed to this panel's OK and Cancel buttons while it is shown.
			Parent.CancelButton = this.buttonCancel;
			Parent.AcceptButton = this.buttonOK;
			DisableCheckFormValues = false;
			// OK's enabled state is worked out only once every field has been loaded.
			CheckFormValues();
		}

		/// <summary>
		/// Writes into Destination, which stays null until DestinationToWidgets has run. The type
		/// change and OK handlers both depend on that order.
		/// </summary>
		public void WidgetsToDestination()
        {
            Destination.Name                 = this.comboBoxName.Text;
            Destination.Streamname           = this.comboBoxStreamName.Text;
			Destination.MulticastAddress     = this.comboBoxMulticastAddress.Text;
			// The casts cannot overflow, because the designer caps the port at 65535 and the TTL
			// at 255.
			Destination.MulticastPort        = (int) this.numericPortStart.Value;
			Destination.MulticastTTL         = (int) this.numericTTL.Value;
			Destination.SDPFilename          = this.comboSDPFilename.Text;
			Destination.Transport            = this.radioTCP.Checked
				? JobFile.Destination.TransportEnum.TCP
				: JobFile.Destination.TransportEnum.UDP;
            // "(Default)" is stored as an empty string, which DestinationToWidgets maps back to
            // the "(Default)" entry.
            if (this.comboEncoderAddress.Text == DEFAULT)
            {
                Destination.EncoderAddress = "";
            }
            else
            {
                Destination.EncoderAddress = this.comboEncoderAddress.Text;
            }
		}
		#endregion

		private void ButtonFold_Click(object sender, System.EventArgs e)
        {
            Parent.ToggleFold();
		}

		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (DisableCheckFormValues)
				return;

			// Staying on RTP Multicast needs no switch. Any other type first saves the current
			// fields, so the parent can carry them over to the new type.
			if ((string) this.comboBoxType.SelectedItem == SERVER_TYPE)
				return;

			// The fields must be saved before OnChangeType, which gets only the new type name.
			WidgetsToDestination();

            Parent.OnChangeType((string) this.comboBoxType.SelectedItem);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Saving before OnOK means the parent receives the edited values, not the ones that
			// were loaded.
			WidgetsToDestination();

            Parent.OnOK(Destination);
		}

		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
            Parent.OnCancel();
		}

		private void numericPortStart_ValueChanged(object sender, System.EventArgs e)
		{
			// This handler is attached only after the designer sets 5004, so it does not run for
			// that value. The designer's label text of 5007 has to match 5004 + 3. A later start
			// such as 5010 shows 5013.
			int port = (int) numericPortStart.Value;
			// RTP start ports must be even, as HelixRTPMulticastDestination also enforces on
			// load. An odd value is bumped up by one, and setting Value re-enters this handler
			// once with the even value.
			if ((port & 1) == 1)
			{
				port++;
				numericPortStart.Value = port;
			}

			// The range spans four ports from the even start, so the end label is start + 3.
			labelPortEnd.Text = (port + 3).ToString();
		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter =  
				"SDP Files (*.sdp)|*.sdp";
			dialog.FilterIndex = 0;
			dialog.RestoreDirectory = true;

			if (dialog.ShowDialog() == DialogResult.OK)
			{
                // The chosen path only goes into the box. It reaches Destination when
                // WidgetsToDestination runs.
                this.comboSDPFilename.Text = dialog.FileName;
			}
		}

		private void comboBoxMulticastAddress_TextChanged(object sender, System.EventArgs e)
		{
			// OK is re-evaluated on every keystroke, not only when focus leaves the box.
			CheckFormValues();
		}

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                    this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.advancedSettingsBox = new System.Windows.Forms.GroupBox();
            this.numericTTL = new lannera.SaturatingNumericUpDown();
            this.multicastTTLLabel = new System.Windows.Forms.Label();
            this.comboEncoderAddress = new System.Windows.Forms.ComboBox();
            this.encoderAddressLabel = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.filenameLabel = new System.Windows.Forms.Label();
            this.radioTCP = new System.Windows.Forms.RadioButton();
            this.radioUDP = new System.Windows.Forms.RadioButton();
            this.transportLabel = new System.Windows.Forms.Label();
            this.serverSettingsLabel = new System.Windows.Forms.GroupBox();
            this.labelPortEnd = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.numericPortStart = new lannera.SaturatingNumericUpDown();
            this.serverTypeLabel = new System.Windows.Forms.Label();
            this.comboSDPFilename = new lannera.PersistentComboBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.multicastPortLabel = new System.Windows.Forms.Label();
            this.comboBoxMulticastAddress = new System.Windows.Forms.ComboBox();
            this.multicastAddressLabel = new System.Windows.Forms.Label();
            this.comboBoxStreamName = new lannera.PersistentComboBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.ButtonFold = new System.Windows.Forms.Button();
            this.comboBoxName = new System.Windows.Forms.TextBox();
            this.advancedSettingsBox.SuspendLayout();
            this.serverSettingsLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTTL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPortStart)).BeginInit();
            this.SuspendLayout();
            // 
            // advancedSettingsBox
            // 
            this.advancedSettingsBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.advancedSettingsBox.Controls.Add(this.numericTTL);
            this.advancedSettingsBox.Controls.Add(this.multicastTTLLabel);
            this.advancedSettingsBox.Controls.Add(this.comboEncoderAddress);
            this.advancedSettingsBox.Controls.Add(this.encoderAddressLabel);
            this.advancedSettingsBox.Location = new System.Drawing.Point(15, 252);
            this.advancedSettingsBox.Name = "advancedSettingsBox";
            this.advancedSettingsBox.Size = new System.Drawing.Size(393, 95);
            this.advancedSettingsBox.TabIndex = 39;
            this.advancedSettingsBox.TabStop = false;
            this.advancedSettingsBox.Text = "Advanced RTP Multicast Settings:";
            // 
            // numericTTL
            // 
            this.numericTTL.Location = new System.Drawing.Point(158, 23);
            this.numericTTL.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericTTL.Name = "numericTTL";
            this.numericTTL.Size = new System.Drawing.Size(57, 20);
            this.numericTTL.TabIndex = 51;
            this.numericTTL.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            // 
            // multicastTTLLabel
            // 
            this.multicastTTLLabel.AutoSize = true;
            this.multicastTTLLabel.Location = new System.Drawing.Point(6, 25);
            this.multicastTTLLabel.Name = "multicastTTLLabel";
            this.multicastTTLLabel.Size = new System.Drawing.Size(75, 13);
            this.multicastTTLLabel.TabIndex = 50;
            this.multicastTTLLabel.Text = "Multicast TTL:";
            // 
            // comboEncoderAddress
            // 
            this.comboEncoderAddress.FormattingEnabled = true;
            this.comboEncoderAddress.Location = new System.Drawing.Point(158, 52);
            this.comboEncoderAddress.Name = "comboEncoderAddress";
            this.comboEncoderAddress.Size = new System.Drawing.Size(139, 21);
            this.comboEncoderAddress.TabIndex = 52;
            // 
            // encoderAddressLabel
            // 
            this.encoderAddressLabel.AutoSize = true;
            this.encoderAddressLabel.Location = new System.Drawing.Point(6, 55);
            this.encoderAddressLabel.Name = "encoderAddressLabel";
            this.encoderAddressLabel.Size = new System.Drawing.Size(91, 13);
            this.encoderAddressLabel.TabIndex = 53;
            this.encoderAddressLabel.Text = "Encoder Address:";
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.AutoSize = true;
            this.buttonBrowse.Image = global::lannera.Properties.Resources.rp_saveas_norm_16;
            this.buttonBrowse.Location = new System.Drawing.Point(321, 44);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(24, 23);
            this.buttonBrowse.TabIndex = 13;
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // filenameLabel
            // 
            this.filenameLabel.AutoSize = true;
            this.filenameLabel.Location = new System.Drawing.Point(6, 49);
            this.filenameLabel.Name = "filenameLabel";
            this.filenameLabel.Size = new System.Drawing.Size(77, 13);
            this.filenameLabel.TabIndex = 22;
            this.filenameLabel.Text = "SDP Filename:";
            // 
            // radioTCP
            // 
            this.radioTCP.AutoSize = true;
            this.radioTCP.Enabled = false;
            this.radioTCP.Location = new System.Drawing.Point(171, 127);
            this.radioTCP.Name = "radioTCP";
            this.radioTCP.Size = new System.Drawing.Size(46, 17);
            this.radioTCP.TabIndex = 20;
            this.radioTCP.Text = "TCP";
            this.radioTCP.UseVisualStyleBackColor = true;
            // 
            // radioUDP
            // 
            this.radioUDP.AutoSize = true;
            this.radioUDP.Checked = true;
            this.radioUDP.Enabled = false;
            this.radioUDP.Location = new System.Drawing.Point(117, 127);
            this.radioUDP.Name = "radioUDP";
            this.radioUDP.Size = new System.Drawing.Size(48, 17);
            this.radioUDP.TabIndex = 19;
            this.radioUDP.TabStop = true;
            this.radioUDP.Text = "UDP";
            this.radioUDP.UseVisualStyleBackColor = true;
            // 
            // transportLabel
            // 
            this.transportLabel.AutoSize = true;
            this.transportLabel.Enabled = false;
            this.transportLabel.Location = new System.Drawing.Point(6, 129);
            this.transportLabel.Name = "transportLabel";
            this.transportLabel.Size = new System.Drawing.Size(52, 13);
            this.transportLabel.TabIndex = 12;
            this.transportLabel.Text = "Transport";
            // 
            // serverSettingsLabel
            // 
            this.serverSettingsLabel.Controls.Add(this.buttonBrowse);
            this.serverSettingsLabel.Controls.Add(this.labelPortEnd);
            this.serverSettingsLabel.Controls.Add(this.label10);
            this.serverSettingsLabel.Controls.Add(this.numericPortStart);
            this.serverSettingsLabel.Controls.Add(this.serverTypeLabel);
            this.serverSettingsLabel.Controls.Add(this.comboSDPFilename);
            this.serverSettingsLabel.Controls.Add(this.comboBoxType);
            this.serverSettingsLabel.Controls.Add(this.filenameLabel);
            this.serverSettingsLabel.Controls.Add(this.radioTCP);
            this.serverSettingsLabel.Controls.Add(this.radioUDP);
            this.serverSettingsLabel.Controls.Add(this.transportLabel);
            this.serverSettingsLabel.Controls.Add(this.multicastPortLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxMulticastAddress);
            this.serverSettingsLabel.Controls.Add(this.multicastAddressLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxStreamName);
            this.serverSettingsLabel.Location = new System.Drawing.Point(15, 34);
            this.serverSettingsLabel.Name = "serverSettingsLabel";
            this.serverSettingsLabel.Size = new System.Drawing.Size(393, 183);
            this.serverSettingsLabel.TabIndex = 10;
            this.serverSettingsLabel.TabStop = false;
            this.serverSettingsLabel.Text = "Server Settings:";
            // 
            // labelPortEnd
            // 
            this.labelPortEnd.AutoSize = true;
            this.labelPortEnd.Location = new System.Drawing.Point(201, 102);
            this.labelPortEnd.Name = "labelPortEnd";
            this.labelPortEnd.Size = new System.Drawing.Size(35, 13);
            this.labelPortEnd.TabIndex = 30;
            this.labelPortEnd.Text = "5007";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(185, 102);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(10, 13);
            this.label10.TabIndex = 29;
            this.label10.Text = "-";
            // 
            // numericPortStart
            // 
            this.numericPortStart.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericPortStart.Location = new System.Drawing.Point(117, 100);
            this.numericPortStart.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericPortStart.Name = "numericPortStart";
            this.numericPortStart.Size = new System.Drawing.Size(62, 20);
            this.numericPortStart.TabIndex = 15;
            this.numericPortStart.Value = new decimal(new int[] {
            5004,
            0,
            0,
            0});
            this.numericPortStart.ValueChanged += new System.EventHandler(this.numericPortStart_ValueChanged);
            // 
            // serverTypeLabel
            // 
            this.serverTypeLabel.AutoSize = true;
            this.serverTypeLabel.Location = new System.Drawing.Point(6, 22);
            this.serverTypeLabel.Name = "serverTypeLabel";
            this.serverTypeLabel.Size = new System.Drawing.Size(68, 13);
            this.serverTypeLabel.TabIndex = 19;
            this.serverTypeLabel.Text = "Server Type:";
            // 
            // comboSDPFilename
            // 
            this.comboSDPFilename.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboSDPFilename.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboSDPFilename.FormattingEnabled = true;
            this.comboSDPFilename.Location = new System.Drawing.Point(117, 46);
            this.comboSDPFilename.MaxDropDownItems = 10;
            this.comboSDPFilename.Name = "comboSDPFilename";
            this.comboSDPFilename.SaveKey = "RtpMulticastSDPFilename";
            this.comboSDPFilename.Size = new System.Drawing.Size(198, 21);
            this.comboSDPFilename.TabIndex = 12;
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(117, 19);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(198, 21);
            this.comboBoxType.TabIndex = 11;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // multicastPortLabel
            // 
            this.multicastPortLabel.AutoSize = true;
            this.multicastPortLabel.Location = new System.Drawing.Point(6, 102);
            this.multicastPortLabel.Name = "multicastPortLabel";
            this.multicastPortLabel.Size = new System.Drawing.Size(75, 13);
            this.multicastPortLabel.TabIndex = 6;
            this.multicastPortLabel.Text = "Multicast Port:";
            // 
            // comboBoxMulticastAddress
            // 
            this.comboBoxMulticastAddress.FormattingEnabled = true;
            this.comboBoxMulticastAddress.Location = new System.Drawing.Point(117, 73);
            this.comboBoxMulticastAddress.MaxLength = 255;
            this.comboBoxMulticastAddress.Name = "comboBoxMulticastAddress";
            this.comboBoxMulticastAddress.Size = new System.Drawing.Size(198, 21);
            this.comboBoxMulticastAddress.TabIndex = 14;
            this.comboBoxMulticastAddress.TextChanged += new System.EventHandler(this.comboBoxMulticastAddress_TextChanged);
            // 
            // multicastAddressLabel
            // 
            this.multicastAddressLabel.AutoSize = true;
            this.multicastAddressLabel.Location = new System.Drawing.Point(6, 76);
            this.multicastAddressLabel.Name = "multicastAddressLabel";
            this.multicastAddressLabel.Size = new System.Drawing.Size(94, 13);
            this.multicastAddressLabel.TabIndex = 4;
            this.multicastAddressLabel.Text = "Multicast Address:";
            // 
            // comboBoxStreamName
            // 
            // RTP has no stream name to edit. As in TabOutputDestinationRtp the box is kept
            // hidden, and it carries the destination's value through unchanged.
            this.comboBoxStreamName.Enabled = false;
            this.comboBoxStreamName.Location = new System.Drawing.Point(365, 118);
            this.comboBoxStreamName.MaxLength = 255;
            this.comboBoxStreamName.Name = "comboBoxStreamName";
            this.comboBoxStreamName.SaveKey = null;
            this.comboBoxStreamName.Size = new System.Drawing.Size(198, 21);
            this.comboBoxStreamName.TabIndex = 12;
            this.comboBoxStreamName.Visible = false;
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 11);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(38, 13);
            this.nameLabel.TabIndex = 10;
            this.nameLabel.Text = "Name:";
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.Location = new System.Drawing.Point(359, 223);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(50, 23);
            this.buttonCancel.TabIndex = 32;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(303, 223);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(50, 23);
            this.buttonOK.TabIndex = 31;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ButtonFold
            // 
            this.ButtonFold.Location = new System.Drawing.Point(15, 223);
            this.ButtonFold.Name = "ButtonFold";
            this.ButtonFold.Size = new System.Drawing.Size(133, 23);
            this.ButtonFold.TabIndex = 30;
            this.ButtonFold.Text = "Advanced Settings >>";
            this.ButtonFold.UseVisualStyleBackColor = true;
            this.ButtonFold.Click += new System.EventHandler(this.ButtonFold_Click);
            // 
            // comboBoxName
            // 
            this.comboBoxName.Location = new System.Drawing.Point(56, 8);
            this.comboBoxName.MaxLength = 255;
            this.comboBoxName.Name = "comboBoxName";
            this.comboBoxName.Size = new System.Drawing.Size(207, 20);
            this.comboBoxName.TabIndex = 1;
            // 
            // TabOutputDestinationRtpMulticast
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.comboBoxName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.ButtonFold);
            this.Controls.Add(this.advancedSettingsBox);
            this.Controls.Add(this.serverSettingsLabel);
            this.Controls.Add(this.nameLabel);
            this.Name = "TabOutputDestinationRtpMulticast";
            this.Size = new System.Drawing.Size(420, 356);
            this.advancedSettingsBox.ResumeLayout(false);
            this.advancedSettingsBox.PerformLayout();
            this.serverSettingsLabel.ResumeLayout(false);
            this.serverSettingsLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericTTL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericPortStart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

    }
}
