/*
 * Provides a WinForms panel that edits one RTP push destination of a job. DestinationToWidgets
 * copies a destination's fields into the controls and makes this panel's OK and Cancel buttons the
 * parent's accept and cancel buttons. WidgetsToDestination writes the controls back into that same
 * destination object. The OK, Cancel, fold and server-type handlers then pass control to the
 * parent taken from TabOutputDestination.Current at construction. The DisableCheckFormValues flag
 * silences the type-change handler while controls are being filled programmatically.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.Sockets;

namespace lannera
{
	public class TabOutputDestinationRtp : UserControl
	{
        /// <summary>
        /// Display entry for the encoder address that stands for an empty address:
        /// WidgetsToDestination turns it back into "", and DestinationToWidgets selects it when the
        /// stored address is not in the list.
        /// </summary>
        private const string DEFAULT = "(Default)";

        private TabOutputDestination  Parent;
		JobFile.HelixRTPPushDestination Destination;
		/// <summary>
		/// True only while DestinationToWidgets fills the controls, so the type combo's
		/// SelectedIndexChanged does not report those programmatic selections to the parent as a
		/// user's type change.
		/// </summary>
		bool DisableCheckFormValues = false;

		private System.ComponentModel.IContainer components = null;
		GroupBox advancedSettingsBox;
        private PersistentComboBox comboSDPFilename;
		private System.Windows.Forms.Label filenameLabel;
		private System.Windows.Forms.CheckBox checkSavePassword;
		private System.Windows.Forms.RadioButton radioTCP;
		private System.Windows.Forms.RadioButton radioUDP;
		private System.Windows.Forms.Label       transportLabel;
		private System.Windows.Forms.GroupBox serverSettingsLabel;
		private System.Windows.Forms.Label serverPortLabel;
		private System.Windows.Forms.ComboBox comboBoxServerAddress;
		private System.Windows.Forms.Label serverAddressLabel;
		private PersistentComboBox comboBoxStreamName;
		private System.Windows.Forms.Label streamNameLabel;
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
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private CustomPasswordControl customPasswordControl1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboEncoderAddress;
		private System.Windows.Forms.Label label3;

        public TabOutputDestinationRtp()
        {
            // Read once here; if TabOutputDestination.Current changes later, this panel still
            // talks to the parent it saw at construction.
            this.Parent = TabOutputDestination.Current;
            this.InitializeComponent();
            // Added before the interfaces, so it sits at index 0 of the encoder address list.
            comboEncoderAddress.Items.Add(DEFAULT);
            foreach (string iface in Utils.EnumerateInterfaces())
            {
                comboEncoderAddress.Items.Add(iface);
            }
        }
        #region Member Methods

		public void CheckFormValues()
		{
            // Runs on every TextChanged of the server address, so OK stays disabled whenever the
            // address is empty.
            this.buttonOK.Enabled = this.comboBoxServerAddress.Text != "";
		}

		public void DestinationToWidgets(JobFile.HelixRTPPushDestination destination)
		{
			DisableCheckFormValues = true;

			Destination = destination;

			this.comboBoxName.Text          = destination.Name;
			// The type list is rebuilt from the licensed server types and "RTP Push" is
			// reselected; the handler ignores these events because of the flag and also because
			// "RTP Push" is selected.
			this.comboBoxType.SelectedIndex = -1;

			this.comboBoxType.Items.Clear();
			this.comboBoxType.Items.AddRange(SKU.GetLicensedServerTypes());
			this.comboBoxType.SelectedItem = "RTP Push";

			this.comboBoxServerAddress.Text    = destination.Address;
			// Setting Value raises numericPortStart_ValueChanged, so an odd stored port is shown
			// rounded up: 5005 becomes 5006, with the end label showing 5009.
			this.numericPortStart.Value        = destination.Port;
			this.comboSDPFilename.Text    = destination.SDPFilename;

            if (!comboEncoderAddress.Items.Contains(destination.EncoderAddress))
            {
                this.comboEncoderAddress.SelectedIndex =

                    this.comboEncoderAddress.Items.IndexOf(DEFAULT);
            }
            else
            {
                this.comboEncoderAddress.SelectedIndex =

                    this.comboEncoderAddress.Items.IndexOf(destination.EncoderAddress);
            }

            // Setting Text after the selection lets an address that is not in the interface list
            // still appear as typed text instead of "(Default)".
            if (destination.EncoderAddress != "")
                this.comboEncoderAddress.Text = destination.EncoderAddress;


			Parent.CancelButton = this.buttonCancel;
			Parent.AcceptButton = this.buttonOK;
			DisableCheckFormValues = false;
		}

		/// <summary>
		/// Writes into the object last given to DestinationToWidgets, so that method must be called
		/// first.
		/// </summary>
		public void WidgetsToDestination()
        {
            Destination.Name = this.comboBoxName.Text;
            Destination.Streamname = this.comboBoxStreamName.Text;
			Destination.Address              = this.comboBoxServerAddress.Text;
			Destination.Port                 = (int) this.numericPortStart.Value;
			Destination.SDPFilename          = this.comboSDPFilename.Text; 
            Destination.EncoderAddress = comboEncoderAddress.Text;
            // The final value is decided here: "(Default)" is stored as an empty string, and any
            // other text is stored as typed.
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

			// Selecting "RTP Push" again keeps this panel, so nothing is reported to the parent.
			if ((string) this.comboBoxType.SelectedItem == "RTP Push")
				return;

			// Current edits are saved into Destination before the parent switches to the newly
			// chosen type.
			WidgetsToDestination();

            Parent.OnChangeType((string) this.comboBoxType.SelectedItem);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			WidgetsToDestination();

            Parent.OnOK(Destination);
		}

		private void ButtonCancel_Click(object sender, System.EventArgs e)
		{
            Parent.OnCancel();
		}

		private void numericUpDown1_ValueChanged(object sender, System.EventArgs e)
		{

		}

		private void numericPortStart_ValueChanged(object sender, System.EventArgs e)
		{
			int port = (int) numericPortStart.Value;
			// Keeps the start port even by rounding odd values up; setting Value runs this handler
			// again once, this time with the even value.
			if ((port & 1) == 1)
			{
				port++;
				numericPortStart.Value = port;
			}

			// The end label shows a four-port range, for example start 5004 gives end 5007.
			labelPortEnd.Text = (port + 3).ToString();
		}

		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter =  
				"SDP Files (*.sdp)|*.sdp";
			dialog.FilterIndex = 0;
			dialog.RestoreDirectory = true;

			// Only a confirmed dialog changes the filename; cancelling leaves the current text as
			// it was.
			if (dialog.ShowDialog() == DialogResult.OK)
			{
                this.comboSDPFilename.Text = dialog.FileName;
			}
		}

		private void comboBoxServerAddress_TextChanged(object sender, System.EventArgs e)
		{
			CheckFormValues();
		}

        private void comboOutboundInterface_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void comboBoxServerAddress_SelectedIndexChanged(object sender, EventArgs e)
        {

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
            this.comboEncoderAddress = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.filenameLabel = new System.Windows.Forms.Label();
            this.checkSavePassword = new System.Windows.Forms.CheckBox();
            this.radioTCP = new System.Windows.Forms.RadioButton();
            this.radioUDP = new System.Windows.Forms.RadioButton();
            this.transportLabel = new System.Windows.Forms.Label();
            this.serverSettingsLabel = new System.Windows.Forms.GroupBox();
            this.customPasswordControl1 = new lannera.CustomPasswordControl();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.labelPortEnd = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.numericPortStart = new lannera.SaturatingNumericUpDown();
            this.serverTypeLabel = new System.Windows.Forms.Label();
            this.comboSDPFilename = new lannera.PersistentComboBox();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.serverPortLabel = new System.Windows.Forms.Label();
            this.comboBoxServerAddress = new System.Windows.Forms.ComboBox();
            this.serverAddressLabel = new System.Windows.Forms.Label();
            this.comboBoxStreamName = new lannera.PersistentComboBox();
            this.streamNameLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.ButtonFold = new System.Windows.Forms.Button();
            this.comboBoxName = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.advancedSettingsBox.SuspendLayout();
            this.serverSettingsLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPortStart)).BeginInit();
            this.SuspendLayout();
            // 
            // advancedSettingsBox
            // 
            this.advancedSettingsBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.advancedSettingsBox.Controls.Add(this.comboEncoderAddress);
            this.advancedSettingsBox.Controls.Add(this.label3);
            this.advancedSettingsBox.Location = new System.Drawing.Point(15, 252);
            this.advancedSettingsBox.Name = "advancedSettingsBox";
            this.advancedSettingsBox.Size = new System.Drawing.Size(393, 53);
            this.advancedSettingsBox.TabIndex = 39;
            this.advancedSettingsBox.TabStop = false;
            this.advancedSettingsBox.Text = "Advanced Helix RTP Push Settings:";
            // 
            // comboEncoderAddress
            // 
            this.comboEncoderAddress.FormattingEnabled = true;
            this.comboEncoderAddress.Location = new System.Drawing.Point(158, 22);
            this.comboEncoderAddress.Name = "comboEncoderAddress";
            this.comboEncoderAddress.Size = new System.Drawing.Size(139, 21);
            this.comboEncoderAddress.TabIndex = 52;
            this.comboEncoderAddress.SelectedIndexChanged += new System.EventHandler(this.comboOutboundInterface_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 53;
            this.label3.Text = "Encoder Address:";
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
            // checkSavePassword
            // 
            this.checkSavePassword.AutoSize = true;
            this.checkSavePassword.Enabled = false;
            this.checkSavePassword.Location = new System.Drawing.Point(256, 154);
            this.checkSavePassword.Name = "checkSavePassword";
            this.checkSavePassword.Size = new System.Drawing.Size(131, 17);
            this.checkSavePassword.TabIndex = 21;
            this.checkSavePassword.Text = "Save Password in Job";
            this.checkSavePassword.UseVisualStyleBackColor = true;
            this.checkSavePassword.Visible = false;
            // 
            // radioTCP
            // 
            this.radioTCP.AutoSize = true;
            this.radioTCP.Enabled = false;
            this.radioTCP.Location = new System.Drawing.Point(171, 153);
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
            this.radioUDP.Location = new System.Drawing.Point(117, 153);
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
            this.transportLabel.Location = new System.Drawing.Point(6, 155);
            this.transportLabel.Name = "transportLabel";
            this.transportLabel.Size = new System.Drawing.Size(52, 13);
            this.transportLabel.TabIndex = 12;
            this.transportLabel.Text = "Transport";
            // 
            // serverSettingsLabel
            // 
            this.serverSettingsLabel.Controls.Add(this.customPasswordControl1);
            this.serverSettingsLabel.Controls.Add(this.label1);
            this.serverSettingsLabel.Controls.Add(this.comboBox1);
            this.serverSettingsLabel.Controls.Add(this.label2);
            this.serverSettingsLabel.Controls.Add(this.buttonBrowse);
            this.serverSettingsLabel.Controls.Add(this.labelPortEnd);
            this.serverSettingsLabel.Controls.Add(this.label10);
            this.serverSettingsLabel.Controls.Add(this.numericPortStart);
            this.serverSettingsLabel.Controls.Add(this.serverTypeLabel);
            this.serverSettingsLabel.Controls.Add(this.comboSDPFilename);
            this.serverSettingsLabel.Controls.Add(this.comboBoxType);
            this.serverSettingsLabel.Controls.Add(this.filenameLabel);
            this.serverSettingsLabel.Controls.Add(this.checkSavePassword);
            this.serverSettingsLabel.Controls.Add(this.radioTCP);
            this.serverSettingsLabel.Controls.Add(this.radioUDP);
            this.serverSettingsLabel.Controls.Add(this.transportLabel);
            this.serverSettingsLabel.Controls.Add(this.serverPortLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxServerAddress);
            this.serverSettingsLabel.Controls.Add(this.serverAddressLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxStreamName);
            this.serverSettingsLabel.Controls.Add(this.streamNameLabel);
            this.serverSettingsLabel.Location = new System.Drawing.Point(15, 34);
            this.serverSettingsLabel.Name = "serverSettingsLabel";
            this.serverSettingsLabel.Size = new System.Drawing.Size(393, 183);
            this.serverSettingsLabel.TabIndex = 10;
            this.serverSettingsLabel.TabStop = false;
            this.serverSettingsLabel.Text = "Server Settings:";
            // 
            // customPasswordControl1
            // 
            this.customPasswordControl1.Enabled = false;
            this.customPasswordControl1.HandleEnter = false;
            this.customPasswordControl1.Location = new System.Drawing.Point(284, 126);
            this.customPasswordControl1.Name = "customPasswordControl1";
            this.customPasswordControl1.OriginalPassword = null;
            this.customPasswordControl1.PasswordChar = '*';
            this.customPasswordControl1.Size = new System.Drawing.Size(99, 20);
            this.customPasswordControl1.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(222, 129);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 32;
            this.label1.Text = "Password:";
            // 
            // comboBox1
            // 
            this.comboBox1.Enabled = false;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(117, 126);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(99, 21);
            this.comboBox1.TabIndex = 16;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(6, 129);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 13);
            this.label2.TabIndex = 31;
            this.label2.Text = "Username:";
            // 
            // labelPortEnd
            // 
            this.labelPortEnd.AutoSize = true;
            this.labelPortEnd.Location = new System.Drawing.Point(201, 102);
            this.labelPortEnd.Name = "labelPortEnd";
            this.labelPortEnd.Size = new System.Drawing.Size(35, 13);
            this.labelPortEnd.TabIndex = 30;
            this.labelPortEnd.Text = "label1";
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
            0,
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
            this.comboSDPFilename.Items.AddRange(new object[] {
            "",
            "test.sdp"});
            this.comboSDPFilename.Location = new System.Drawing.Point(117, 46);
            this.comboSDPFilename.MaxDropDownItems = 10;
            this.comboSDPFilename.Name = "comboSDPFilename";
            this.comboSDPFilename.SaveKey = "RtpSDPFilename";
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
            // serverPortLabel
            // 
            this.serverPortLabel.AutoSize = true;
            this.serverPortLabel.Location = new System.Drawing.Point(6, 102);
            this.serverPortLabel.Name = "serverPortLabel";
            this.serverPortLabel.Size = new System.Drawing.Size(63, 13);
            this.serverPortLabel.TabIndex = 6;
            this.serverPortLabel.Text = "Server Port:";
            // 
            // comboBoxServerAddress
            // 
            this.comboBoxServerAddress.FormattingEnabled = true;
            this.comboBoxServerAddress.Location = new System.Drawing.Point(117, 73);
            this.comboBoxServerAddress.MaxLength = 255;
            this.comboBoxServerAddress.Name = "comboBoxServerAddress";
            this.comboBoxServerAddress.Size = new System.Drawing.Size(198, 21);
            this.comboBoxServerAddress.TabIndex = 14;
            this.comboBoxServerAddress.SelectedIndexChanged += new System.EventHandler(this.comboBoxServerAddress_SelectedIndexChanged);
            this.comboBoxServerAddress.TextChanged += new System.EventHandler(this.comboBoxServerAddress_TextChanged);
            // 
            // serverAddressLabel
            // 
            this.serverAddressLabel.AutoSize = true;
            this.serverAddressLabel.Location = new System.Drawing.Point(6, 76);
            this.serverAddressLabel.Name = "serverAddressLabel";
            this.serverAddressLabel.Size = new System.Drawing.Size(82, 13);
            this.serverAddressLabel.TabIndex = 4;
            this.serverAddressLabel.Text = "Server Address:";
            // 
            // comboBoxStreamName
            // 
            this.comboBoxStreamName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxStreamName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxStreamName.Enabled = false;
            this.comboBoxStreamName.FormattingEnabled = true;
            this.comboBoxStreamName.Location = new System.Drawing.Point(365, 118);
            this.comboBoxStreamName.MaxDropDownItems = 10;
            this.comboBoxStreamName.MaxLength = 255;
            this.comboBoxStreamName.Name = "comboBoxStreamName";
            this.comboBoxStreamName.SaveKey = null;
            this.comboBoxStreamName.Size = new System.Drawing.Size(198, 21);
            this.comboBoxStreamName.TabIndex = 12;
            this.comboBoxStreamName.Visible = false;
            // 
            // streamNameLabel
            // 
            this.streamNameLabel.AutoSize = true;
            this.streamNameLabel.Enabled = false;
            this.streamNameLabel.Location = new System.Drawing.Point(362, 102);
            this.streamNameLabel.Name = "streamNameLabel";
            this.streamNameLabel.Size = new System.Drawing.Size(74, 13);
            this.streamNameLabel.TabIndex = 2;
            this.streamNameLabel.Text = "Stream Name:";
            this.streamNameLabel.Visible = false;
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
            // contextMenuStrip
            // 
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // TabOutputDestinationRtp
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.comboBoxName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.ButtonFold);
            this.Controls.Add(this.advancedSettingsBox);
            this.Controls.Add(this.serverSettingsLabel);
            this.Controls.Add(this.nameLabel);
            this.Name = "TabOutputDestinationRtp";
            this.Size = new System.Drawing.Size(420, 314);
            this.advancedSettingsBox.ResumeLayout(false);
            this.advancedSettingsBox.PerformLayout();
            this.serverSettingsLabel.ResumeLayout(false);
            this.serverSettingsLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPortStart)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

    }
}
