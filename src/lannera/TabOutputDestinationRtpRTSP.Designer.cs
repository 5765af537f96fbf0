namespace lannera {
    partial class TabOutputDestinationRtpRTSP {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.advancedSettingsBox = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.comboRTSPAuthenticationType = new System.Windows.Forms.ComboBox();
            this.labelAuthenticationType = new System.Windows.Forms.Label();
            this.numericRTSPServerPort = new lannera.SaturatingNumericUpDown();
            this.labelPort = new System.Windows.Forms.Label();
            this.comboRTSPServerAddress = new System.Windows.Forms.ComboBox();
            this.labelServerAddress = new System.Windows.Forms.Label();
            this.comboEncoderAddress = new System.Windows.Forms.ComboBox();
            this.labelOutboundInterface = new System.Windows.Forms.Label();
            this.checkSavePassword = new System.Windows.Forms.CheckBox();
            this.radioTCP = new System.Windows.Forms.RadioButton();
            this.radioUDP = new System.Windows.Forms.RadioButton();
            this.transportLabel = new System.Windows.Forms.Label();
            this.serverSettingsLabel = new System.Windows.Forms.GroupBox();
            this.comboPassword = new lannera.CustomPasswordControl();
            this.comboUsername = new System.Windows.Forms.ComboBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.labelUsername = new System.Windows.Forms.Label();
            this.labelPortEnd = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.numericPort = new lannera.SaturatingNumericUpDown();
            this.serverTypeLabel = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.serverPortLabel = new System.Windows.Forms.Label();
            this.serverAddressLabel = new System.Windows.Forms.Label();
            this.comboBoxStreamName = new lannera.PersistentComboBox();
            this.streamNameLabel = new System.Windows.Forms.Label();
            this.comboServerAddress = new System.Windows.Forms.ComboBox();
            this.nameLabel = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.ButtonFold = new System.Windows.Forms.Button();
            this.comboBoxName = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.advancedSettingsBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRTSPServerPort)).BeginInit();
            this.serverSettingsLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).BeginInit();
            this.SuspendLayout();
            // 
            // advancedSettingsBox
            // 
            this.advancedSettingsBox.Controls.Add(this.groupBox1);
            this.advancedSettingsBox.Controls.Add(this.comboEncoderAddress);
            this.advancedSettingsBox.Controls.Add(this.labelOutboundInterface);
            this.advancedSettingsBox.Location = new System.Drawing.Point(15, 252);
            this.advancedSettingsBox.Name = "advancedSettingsBox";
            this.advancedSettingsBox.Size = new System.Drawing.Size(393, 129);
            this.advancedSettingsBox.TabIndex = 39;
            this.advancedSettingsBox.TabStop = false;
            this.advancedSettingsBox.Text = "Advanced Helix RTSP Push Settings:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.comboRTSPAuthenticationType);
            this.groupBox1.Controls.Add(this.labelAuthenticationType);
            this.groupBox1.Controls.Add(this.numericRTSPServerPort);
            this.groupBox1.Controls.Add(this.labelPort);
            this.groupBox1.Controls.Add(this.comboRTSPServerAddress);
            this.groupBox1.Controls.Add(this.labelServerAddress);
            this.groupBox1.Location = new System.Drawing.Point(6, 46);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(377, 77);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "RTSP Announce Settings";
            // 
            // comboRTSPAuthenticationType
            // 
            this.comboRTSPAuthenticationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRTSPAuthenticationType.FormattingEnabled = true;
            this.comboRTSPAuthenticationType.Items.AddRange(new object[] {
            "Basic",
            "Digest"});
            this.comboRTSPAuthenticationType.Location = new System.Drawing.Point(108, 46);
            this.comboRTSPAuthenticationType.Name = "comboRTSPAuthenticationType";
            this.comboRTSPAuthenticationType.Size = new System.Drawing.Size(121, 24);
            this.comboRTSPAuthenticationType.TabIndex = 46;
            // 
            // labelAuthenticationType
            // 
            this.labelAuthenticationType.AutoSize = true;
            this.labelAuthenticationType.Location = new System.Drawing.Point(2, 49);
            this.labelAuthenticationType.Name = "labelAuthenticationType";
            this.labelAuthenticationType.Size = new System.Drawing.Size(118, 16);
            this.labelAuthenticationType.TabIndex = 45;
            this.labelAuthenticationType.Text = "Authentication Type:";
            // 
            // numericRTSPServerPort
            // 
            this.numericRTSPServerPort.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericRTSPServerPort.Location = new System.Drawing.Point(270, 20);
            this.numericRTSPServerPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericRTSPServerPort.Name = "numericRTSPServerPort";
            this.numericRTSPServerPort.Size = new System.Drawing.Size(62, 22);
            this.numericRTSPServerPort.TabIndex = 44;
            this.numericRTSPServerPort.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(235, 22);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(33, 16);
            this.labelPort.TabIndex = 44;
            this.labelPort.Text = "Port:";
            // 
            // comboRTSPServerAddress
            // 
            this.comboRTSPServerAddress.FormattingEnabled = true;
            this.comboRTSPServerAddress.Location = new System.Drawing.Point(108, 19);
            this.comboRTSPServerAddress.Name = "comboRTSPServerAddress";
            this.comboRTSPServerAddress.Size = new System.Drawing.Size(121, 24);
            this.comboRTSPServerAddress.TabIndex = 44;
            // 
            // labelServerAddress
            // 
            this.labelServerAddress.AutoSize = true;
            this.labelServerAddress.Location = new System.Drawing.Point(2, 22);
            this.labelServerAddress.Name = "labelServerAddress";
            this.labelServerAddress.Size = new System.Drawing.Size(88, 16);
            this.labelServerAddress.TabIndex = 0;
            this.labelServerAddress.Text = "Server Address:";
            // 
            // comboEncoderAddress
            // 
            this.comboEncoderAddress.FormattingEnabled = true;
            this.comboEncoderAddress.Location = new System.Drawing.Point(114, 19);
            this.comboEncoderAddress.Name = "comboEncoderAddress";
            this.comboEncoderAddress.Size = new System.Drawing.Size(121, 24);
            this.comboEncoderAddress.TabIndex = 1;
            // 
            // labelOutboundInterface
            // 
            this.labelOutboundInterface.AutoSize = true;
            this.labelOutboundInterface.Location = new System.Drawing.Point(6, 22);
            this.labelOutboundInterface.Name = "labelOutboundInterface";
            this.labelOutboundInterface.Size = new System.Drawing.Size(99, 16);
            this.labelOutboundInterface.TabIndex = 0;
            this.labelOutboundInterface.Text = "Encoder Address:";
            // 
            // checkSavePassword
            // 
            this.checkSavePassword.AutoSize = true;
            this.checkSavePassword.Enabled = false;
            this.checkSavePassword.Location = new System.Drawing.Point(256, 154);
            this.checkSavePassword.Name = "checkSavePassword";
            this.checkSavePassword.Size = new System.Drawing.Size(138, 20);
            this.checkSavePassword.TabIndex = 43;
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
            this.radioTCP.Size = new System.Drawing.Size(46, 20);
            this.radioTCP.TabIndex = 42;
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
            this.radioUDP.Size = new System.Drawing.Size(49, 20);
            this.radioUDP.TabIndex = 41;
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
            this.transportLabel.Size = new System.Drawing.Size(58, 16);
            this.transportLabel.TabIndex = 40;
            this.transportLabel.Text = "Transport";
            // 
            // serverSettingsLabel
            // 
            this.serverSettingsLabel.Controls.Add(this.comboPassword);
            this.serverSettingsLabel.Controls.Add(this.comboUsername);
            this.serverSettingsLabel.Controls.Add(this.labelPassword);
            this.serverSettingsLabel.Controls.Add(this.labelUsername);
            this.serverSettingsLabel.Controls.Add(this.labelPortEnd);
            this.serverSettingsLabel.Controls.Add(this.label10);
            this.serverSettingsLabel.Controls.Add(this.numericPort);
            this.serverSettingsLabel.Controls.Add(this.serverTypeLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxType);
            this.serverSettingsLabel.Controls.Add(this.checkSavePassword);
            this.serverSettingsLabel.Controls.Add(this.radioTCP);
            this.serverSettingsLabel.Controls.Add(this.radioUDP);
            this.serverSettingsLabel.Controls.Add(this.transportLabel);
            this.serverSettingsLabel.Controls.Add(this.serverPortLabel);
            this.serverSettingsLabel.Controls.Add(this.serverAddressLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxStreamName);
            this.serverSettingsLabel.Controls.Add(this.streamNameLabel);
            this.serverSettingsLabel.Controls.Add(this.comboServerAddress);
            this.serverSettingsLabel.Location = new System.Drawing.Point(15, 34);
            this.serverSettingsLabel.Name = "serverSettingsLabel";
            this.serverSettingsLabel.Size = new System.Drawing.Size(393, 183);
            this.serverSettingsLabel.TabIndex = 10;
            this.serverSettingsLabel.TabStop = false;
            this.serverSettingsLabel.Text = "Server Settings:";
            // 
            // comboPassword
            // 
            this.comboPassword.HandleEnter = false;
            this.comboPassword.Location = new System.Drawing.Point(284, 126);
            this.comboPassword.Name = "comboPassword";
            this.comboPassword.OriginalPassword = null;
            this.comboPassword.PasswordChar = '*';
            this.comboPassword.Size = new System.Drawing.Size(99, 22);
            this.comboPassword.TabIndex = 33;
            // 
            // comboUsername
            // 
            this.comboUsername.FormattingEnabled = true;
            this.comboUsername.Location = new System.Drawing.Point(117, 126);
            this.comboUsername.Name = "comboUsername";
            this.comboUsername.Size = new System.Drawing.Size(99, 24);
            this.comboUsername.TabIndex = 31;
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(222, 129);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Size = new System.Drawing.Size(61, 16);
            this.labelPassword.TabIndex = 32;
            this.labelPassword.Text = "Password:";
            // 
            // labelUsername
            // 
            this.labelUsername.AutoSize = true;
            this.labelUsername.Location = new System.Drawing.Point(6, 129);
            this.labelUsername.Name = "labelUsername";
            this.labelUsername.Size = new System.Drawing.Size(63, 16);
            this.labelUsername.TabIndex = 30;
            this.labelUsername.Text = "Username:";
            // 
            // labelPortEnd
            // 
            this.labelPortEnd.AutoSize = true;
            this.labelPortEnd.Location = new System.Drawing.Point(201, 102);
            this.labelPortEnd.Name = "labelPortEnd";
            this.labelPortEnd.Size = new System.Drawing.Size(39, 16);
            this.labelPortEnd.TabIndex = 19;
            this.labelPortEnd.Text = "label1";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(185, 102);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(13, 16);
            this.label10.TabIndex = 18;
            this.label10.Text = "-";
            // 
            // numericPort
            // 
            this.numericPort.Increment = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numericPort.Location = new System.Drawing.Point(117, 100);
            this.numericPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericPort.Name = "numericPort";
            this.numericPort.Size = new System.Drawing.Size(62, 22);
            this.numericPort.TabIndex = 17;
            this.numericPort.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericPort.ValueChanged += new System.EventHandler(this.numericPortStart_ValueChanged);
            // 
            // serverTypeLabel
            // 
            this.serverTypeLabel.AutoSize = true;
            this.serverTypeLabel.Location = new System.Drawing.Point(6, 22);
            this.serverTypeLabel.Name = "serverTypeLabel";
            this.serverTypeLabel.Size = new System.Drawing.Size(71, 16);
            this.serverTypeLabel.TabIndex = 10;
            this.serverTypeLabel.Text = "Server Type:";
            // 
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(117, 19);
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(198, 24);
            this.comboBoxType.TabIndex = 11;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // serverPortLabel
            // 
            this.serverPortLabel.AutoSize = true;
            this.serverPortLabel.Location = new System.Drawing.Point(6, 102);
            this.serverPortLabel.Name = "serverPortLabel";
            this.serverPortLabel.Size = new System.Drawing.Size(68, 16);
            this.serverPortLabel.TabIndex = 16;
            this.serverPortLabel.Text = "Server Port:";
            // 
            // serverAddressLabel
            // 
            this.serverAddressLabel.AutoSize = true;
            this.serverAddressLabel.Location = new System.Drawing.Point(6, 76);
            this.serverAddressLabel.Name = "serverAddressLabel";
            this.serverAddressLabel.Size = new System.Drawing.Size(88, 16);
            this.serverAddressLabel.TabIndex = 14;
            this.serverAddressLabel.Text = "Server Address:";
            // 
            // comboBoxStreamName
            // 
            this.comboBoxStreamName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboBoxStreamName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboBoxStreamName.FormattingEnabled = true;
            this.comboBoxStreamName.Location = new System.Drawing.Point(117, 46);
            this.comboBoxStreamName.MaxDropDownItems = 10;
            this.comboBoxStreamName.MaxLength = 255;
            this.comboBoxStreamName.Name = "comboBoxStreamName";
            this.comboBoxStreamName.SaveKey = null;
            this.comboBoxStreamName.Size = new System.Drawing.Size(198, 24);
            this.comboBoxStreamName.TabIndex = 13;
            // 
            // streamNameLabel
            // 
            this.streamNameLabel.AutoSize = true;
            this.streamNameLabel.Location = new System.Drawing.Point(6, 49);
            this.streamNameLabel.Name = "streamNameLabel";
            this.streamNameLabel.Size = new System.Drawing.Size(81, 16);
            this.streamNameLabel.TabIndex = 12;
            this.streamNameLabel.Text = "Stream Name:";
            // 
            // comboServerAddress
            // 
            this.comboServerAddress.FormattingEnabled = true;
            this.comboServerAddress.Location = new System.Drawing.Point(117, 73);
            this.comboServerAddress.MaxLength = 255;
            this.comboServerAddress.Name = "comboServerAddress";
            this.comboServerAddress.Size = new System.Drawing.Size(198, 24);
            this.comboServerAddress.TabIndex = 15;
            this.comboServerAddress.SelectedIndexChanged += new System.EventHandler(this.comboServerAddress_SelectedIndexChanged);
            this.comboServerAddress.TextChanged += new System.EventHandler(this.comboBoxServerAddress_TextChanged);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(12, 11);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(42, 16);
            this.nameLabel.TabIndex = 10;
            this.nameLabel.Text = "Name:";
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.Location = new System.Drawing.Point(359, 223);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(53, 26);
            this.buttonCancel.TabIndex = 52;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(303, 223);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(50, 23);
            this.buttonOK.TabIndex = 51;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // ButtonFold
            // 
            this.ButtonFold.Location = new System.Drawing.Point(15, 223);
            this.ButtonFold.Name = "ButtonFold";
            this.ButtonFold.Size = new System.Drawing.Size(133, 23);
            this.ButtonFold.TabIndex = 50;
            this.ButtonFold.Text = "Advanced Settings >>";
            this.ButtonFold.UseVisualStyleBackColor = true;
            this.ButtonFold.Click += new System.EventHandler(this.ButtonFold_Click);
            // 
            // comboBoxName
            // 
            this.comboBoxName.Location = new System.Drawing.Point(56, 8);
            this.comboBoxName.MaxLength = 255;
            this.comboBoxName.Name = "comboBoxName";
            this.comboBoxName.Size = new System.Drawing.Size(207, 22);
            this.comboBoxName.TabIndex = 1;
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // TabOutputDestinationRtpRTSP
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.comboBoxName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.ButtonFold);
            this.Controls.Add(this.advancedSettingsBox);
            this.Controls.Add(this.serverSettingsLabel);
            this.Controls.Add(this.nameLabel);
            this.Name = "TabOutputDestinationRtpRTSP";
            this.Size = new System.Drawing.Size(420, 390);
            this.advancedSettingsBox.ResumeLayout(false);
            this.advancedSettingsBox.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRTSPServerPort)).EndInit();
            this.serverSettingsLabel.ResumeLayout(false);
            this.serverSettingsLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox advancedSettingsBox;
        private System.Windows.Forms.CheckBox checkSavePassword;
        private System.Windows.Forms.RadioButton radioTCP;
        private System.Windows.Forms.RadioButton radioUDP;
        private System.Windows.Forms.Label transportLabel;
        private System.Windows.Forms.GroupBox serverSettingsLabel;
        private System.Windows.Forms.Label serverPortLabel;
        private System.Windows.Forms.ComboBox comboServerAddress;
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
        private SaturatingNumericUpDown numericPort;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label labelPortEnd;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private CustomPasswordControl comboPassword;
        private System.Windows.Forms.ComboBox comboUsername;
        private System.Windows.Forms.Label labelPassword;
        private System.Windows.Forms.Label labelUsername;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboEncoderAddress;
        private System.Windows.Forms.Label labelOutboundInterface;
        private System.Windows.Forms.ComboBox comboRTSPAuthenticationType;
        private System.Windows.Forms.Label labelAuthenticationType;
        private SaturatingNumericUpDown numericRTSPServerPort;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.ComboBox comboRTSPServerAddress;
        private System.Windows.Forms.Label labelServerAddress;
    }
}
