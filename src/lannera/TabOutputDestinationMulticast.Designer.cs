namespace lannera
{
    partial class TabOutputDestinationMulticast
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.NumericUpDown numericFecOffset;
        private System.Windows.Forms.GroupBox advancedBox;
        private System.Windows.Forms.GroupBox errorCorrectionGroupbox;
        private System.Windows.Forms.Label secondsLabel3;
        private System.Windows.Forms.Label redundantLabel;
        private System.Windows.Forms.Label percentLabel;
        private System.Windows.Forms.Label errorCorrectionLabel;
        private System.Windows.Forms.Label secondsLabel1;
        private System.Windows.Forms.Label hopsLabel;
        private System.Windows.Forms.NumericUpDown numericUDPReconnectInterval;
        private System.Windows.Forms.NumericUpDown numericTTL;
        private System.Windows.Forms.Label reconnectLabel;
        private System.Windows.Forms.Label multicastLabel;
        private System.Windows.Forms.CheckBox checkBoxSavePassword;
        private System.Windows.Forms.RadioButton radioTCP;
        private System.Windows.Forms.RadioButton radioUDP;
        private System.Windows.Forms.Label transportLabel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.ComboBox comboBoxUsername;
        private System.Windows.Forms.GroupBox serverSettingsLabel;
        private System.Windows.Forms.Label usernameLabel;
        private System.Windows.Forms.Label serverPortLabel;
        private System.Windows.Forms.ComboBox comboBoxAddress;
        private System.Windows.Forms.Label serverAddressLabel;
        private PersistentComboBox comboBoxStreamName;
        private System.Windows.Forms.Label streamNameLabel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.numericFecOffset = new System.Windows.Forms.NumericUpDown();
            this.advancedBox = new System.Windows.Forms.GroupBox();
            this.comboEncoderAddress = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.errorCorrectionGroupbox = new System.Windows.Forms.GroupBox();
            this.numericFecPercent = new System.Windows.Forms.NumericUpDown();
            this.secondsLabel3 = new System.Windows.Forms.Label();
            this.redundantLabel = new System.Windows.Forms.Label();
            this.percentLabel = new System.Windows.Forms.Label();
            this.errorCorrectionLabel = new System.Windows.Forms.Label();
            this.secondsLabel1 = new System.Windows.Forms.Label();
            this.hopsLabel = new System.Windows.Forms.Label();
            this.numericUDPReconnectInterval = new System.Windows.Forms.NumericUpDown();
            this.numericTTL = new System.Windows.Forms.NumericUpDown();
            this.reconnectLabel = new System.Windows.Forms.Label();
            this.multicastLabel = new System.Windows.Forms.Label();
            this.checkBoxSavePassword = new System.Windows.Forms.CheckBox();
            this.radioTCP = new System.Windows.Forms.RadioButton();
            this.radioUDP = new System.Windows.Forms.RadioButton();
            this.transportLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.comboBoxUsername = new System.Windows.Forms.ComboBox();
            this.serverSettingsLabel = new System.Windows.Forms.GroupBox();
            this.buttonAddSubstitution = new System.Windows.Forms.Button();
            this.numericPort = new System.Windows.Forms.NumericUpDown();
            this.comboBoxPassword = new lannera.CustomPasswordControl();
            this.serverTypeLabel = new System.Windows.Forms.Label();
            this.comboBoxType = new System.Windows.Forms.ComboBox();
            this.usernameLabel = new System.Windows.Forms.Label();
            this.serverPortLabel = new System.Windows.Forms.Label();
            this.comboBoxAddress = new System.Windows.Forms.ComboBox();
            this.serverAddressLabel = new System.Windows.Forms.Label();
            this.comboBoxStreamName = new lannera.PersistentComboBox();
            this.streamNameLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.ButtonFold = new System.Windows.Forms.Button();
            this.comboBoxName = new System.Windows.Forms.TextBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.numericFecOffset)).BeginInit();
            this.advancedBox.SuspendLayout();
            this.errorCorrectionGroupbox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericFecPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUDPReconnectInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTTL)).BeginInit();
            this.serverSettingsLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).BeginInit();
            this.SuspendLayout();
            // 
            // numericFecOffset
            // 
            this.numericFecOffset.Location = new System.Drawing.Point(148, 50);
            this.numericFecOffset.Name = "numericFecOffset";
            this.numericFecOffset.Size = new System.Drawing.Size(70, 20);
            this.numericFecOffset.TabIndex = 52;
            // 
            // advancedBox
            // 
            this.advancedBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.advancedBox.Controls.Add(this.comboEncoderAddress);
            this.advancedBox.Controls.Add(this.label1);
            this.advancedBox.Controls.Add(this.errorCorrectionGroupbox);
            this.advancedBox.Controls.Add(this.secondsLabel1);
            this.advancedBox.Controls.Add(this.hopsLabel);
            this.advancedBox.Controls.Add(this.numericUDPReconnectInterval);
            this.advancedBox.Controls.Add(this.numericTTL);
            this.advancedBox.Controls.Add(this.reconnectLabel);
            this.advancedBox.Controls.Add(this.multicastLabel);
            this.advancedBox.Location = new System.Drawing.Point(15, 252);
            this.advancedBox.Name = "advancedBox";
            this.advancedBox.Size = new System.Drawing.Size(393, 198);
            this.advancedBox.TabIndex = 39;
            this.advancedBox.TabStop = false;
            this.advancedBox.Text = "Advanced Helix Multicast Settings:";
            // 
            // comboEncoderAddress
            // 
            this.comboEncoderAddress.FormattingEnabled = true;
            this.comboEncoderAddress.Location = new System.Drawing.Point(157, 75);
            this.comboEncoderAddress.Name = "comboEncoderAddress";
            this.comboEncoderAddress.Size = new System.Drawing.Size(139, 21);
            this.comboEncoderAddress.TabIndex = 42;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 78);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 13);
            this.label1.TabIndex = 51;
            this.label1.Text = "Encoder Address:";
            // 
            // errorCorrectionGroupbox
            // 
            this.errorCorrectionGroupbox.Controls.Add(this.numericFecPercent);
            this.errorCorrectionGroupbox.Controls.Add(this.secondsLabel3);
            this.errorCorrectionGroupbox.Controls.Add(this.numericFecOffset);
            this.errorCorrectionGroupbox.Controls.Add(this.redundantLabel);
            this.errorCorrectionGroupbox.Controls.Add(this.percentLabel);
            this.errorCorrectionGroupbox.Controls.Add(this.errorCorrectionLabel);
            this.errorCorrectionGroupbox.Location = new System.Drawing.Point(9, 102);
            this.errorCorrectionGroupbox.Name = "errorCorrectionGroupbox";
            this.errorCorrectionGroupbox.Size = new System.Drawing.Size(287, 84);
            this.errorCorrectionGroupbox.TabIndex = 50;
            this.errorCorrectionGroupbox.TabStop = false;
            this.errorCorrectionGroupbox.Text = "Forward Error Correction:";
            // 
            // numericFecPercent
            // 
            this.numericFecPercent.Location = new System.Drawing.Point(148, 24);
            this.numericFecPercent.Name = "numericFecPercent";
            this.numericFecPercent.Size = new System.Drawing.Size(70, 20);
            this.numericFecPercent.TabIndex = 51;
            this.numericFecPercent.ValueChanged += new System.EventHandler(this.numericFecPercent_ValueChanged);
            // 
            // secondsLabel3
            // 
            this.secondsLabel3.AutoSize = true;
            this.secondsLabel3.Location = new System.Drawing.Point(224, 52);
            this.secondsLabel3.Name = "secondsLabel3";
            this.secondsLabel3.Size = new System.Drawing.Size(47, 13);
            this.secondsLabel3.TabIndex = 28;
            this.secondsLabel3.Text = "seconds";
            // 
            // redundantLabel
            // 
            this.redundantLabel.AutoSize = true;
            this.redundantLabel.Location = new System.Drawing.Point(6, 52);
            this.redundantLabel.Name = "redundantLabel";
            this.redundantLabel.Size = new System.Drawing.Size(136, 13);
            this.redundantLabel.TabIndex = 30;
            this.redundantLabel.Text = "Redundant Packets Offset:";
            // 
            // percentLabel
            // 
            this.percentLabel.AutoSize = true;
            this.percentLabel.Location = new System.Drawing.Point(224, 26);
            this.percentLabel.Name = "percentLabel";
            this.percentLabel.Size = new System.Drawing.Size(15, 13);
            this.percentLabel.TabIndex = 29;
            this.percentLabel.Text = "%";
            // 
            // errorCorrectionLabel
            // 
            this.errorCorrectionLabel.AutoSize = true;
            this.errorCorrectionLabel.Location = new System.Drawing.Point(6, 26);
            this.errorCorrectionLabel.Name = "errorCorrectionLabel";
            this.errorCorrectionLabel.Size = new System.Drawing.Size(123, 13);
            this.errorCorrectionLabel.TabIndex = 28;
            this.errorCorrectionLabel.Text = "Percent Error Correction:";
            // 
            // secondsLabel1
            // 
            this.secondsLabel1.AutoSize = true;
            this.secondsLabel1.Location = new System.Drawing.Point(220, 51);
            this.secondsLabel1.Name = "secondsLabel1";
            this.secondsLabel1.Size = new System.Drawing.Size(47, 13);
            this.secondsLabel1.TabIndex = 25;
            this.secondsLabel1.Text = "seconds";
            // 
            // hopsLabel
            // 
            this.hopsLabel.AutoSize = true;
            this.hopsLabel.Location = new System.Drawing.Point(220, 25);
            this.hopsLabel.Name = "hopsLabel";
            this.hopsLabel.Size = new System.Drawing.Size(30, 13);
            this.hopsLabel.TabIndex = 24;
            this.hopsLabel.Text = "hops";
            // 
            // numericUDPReconnectInterval
            // 
            this.numericUDPReconnectInterval.Location = new System.Drawing.Point(157, 49);
            this.numericUDPReconnectInterval.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericUDPReconnectInterval.Name = "numericUDPReconnectInterval";
            this.numericUDPReconnectInterval.Size = new System.Drawing.Size(57, 20);
            this.numericUDPReconnectInterval.TabIndex = 41;
            // 
            // numericTTL
            // 
            this.numericTTL.Location = new System.Drawing.Point(157, 23);
            this.numericTTL.Name = "numericTTL";
            this.numericTTL.Size = new System.Drawing.Size(57, 20);
            this.numericTTL.TabIndex = 40;
            // 
            // reconnectLabel
            // 
            this.reconnectLabel.AutoSize = true;
            this.reconnectLabel.Location = new System.Drawing.Point(5, 51);
            this.reconnectLabel.Name = "reconnectLabel";
            this.reconnectLabel.Size = new System.Drawing.Size(101, 13);
            this.reconnectLabel.TabIndex = 17;
            this.reconnectLabel.Text = "Reconnect Interval:";
            // 
            // multicastLabel
            // 
            this.multicastLabel.AutoSize = true;
            this.multicastLabel.Location = new System.Drawing.Point(6, 25);
            this.multicastLabel.Name = "multicastLabel";
            this.multicastLabel.Size = new System.Drawing.Size(75, 13);
            this.multicastLabel.TabIndex = 16;
            this.multicastLabel.Text = "Multicast TTL:";
            // 
            // checkBoxSavePassword
            // 
            this.checkBoxSavePassword.AutoSize = true;
            this.checkBoxSavePassword.Location = new System.Drawing.Point(256, 154);
            this.checkBoxSavePassword.Name = "checkBoxSavePassword";
            this.checkBoxSavePassword.Size = new System.Drawing.Size(131, 17);
            this.checkBoxSavePassword.TabIndex = 19;
            this.checkBoxSavePassword.Text = "Save Password in Job";
            this.checkBoxSavePassword.UseVisualStyleBackColor = true;
            // 
            // radioTCP
            // 
            this.radioTCP.AutoSize = true;
            this.radioTCP.Enabled = false;
            this.radioTCP.Location = new System.Drawing.Point(171, 153);
            this.radioTCP.Name = "radioTCP";
            this.radioTCP.Size = new System.Drawing.Size(46, 17);
            this.radioTCP.TabIndex = 18;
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
            this.radioUDP.TabIndex = 17;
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
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(222, 129);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(56, 13);
            this.passwordLabel.TabIndex = 10;
            this.passwordLabel.Text = "Password:";
            // 
            // comboBoxUsername
            // 
            this.comboBoxUsername.Enabled = false;
            this.comboBoxUsername.FormattingEnabled = true;
            this.comboBoxUsername.Location = new System.Drawing.Point(117, 126);
            this.comboBoxUsername.Name = "comboBoxUsername";
            this.comboBoxUsername.Size = new System.Drawing.Size(99, 21);
            this.comboBoxUsername.TabIndex = 15;
            // 
            // serverSettingsLabel
            // 
            this.serverSettingsLabel.Controls.Add(this.buttonAddSubstitution);
            this.serverSettingsLabel.Controls.Add(this.numericPort);
            this.serverSettingsLabel.Controls.Add(this.comboBoxPassword);
            this.serverSettingsLabel.Controls.Add(this.serverTypeLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxType);
            this.serverSettingsLabel.Controls.Add(this.checkBoxSavePassword);
            this.serverSettingsLabel.Controls.Add(this.radioTCP);
            this.serverSettingsLabel.Controls.Add(this.radioUDP);
            this.serverSettingsLabel.Controls.Add(this.transportLabel);
            this.serverSettingsLabel.Controls.Add(this.passwordLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxUsername);
            this.serverSettingsLabel.Controls.Add(this.usernameLabel);
            this.serverSettingsLabel.Controls.Add(this.serverPortLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxAddress);
            this.serverSettingsLabel.Controls.Add(this.serverAddressLabel);
            this.serverSettingsLabel.Controls.Add(this.comboBoxStreamName);
            this.serverSettingsLabel.Controls.Add(this.streamNameLabel);
            this.serverSettingsLabel.Location = new System.Drawing.Point(15, 34);
            this.serverSettingsLabel.Name = "serverSettingsLabel";
            this.serverSettingsLabel.Size = new System.Drawing.Size(393, 183);
            this.serverSettingsLabel.TabIndex = 2;
            this.serverSettingsLabel.TabStop = false;
            this.serverSettingsLabel.Text = "Server Settings:";
            // 
            // buttonAddSubstitution
            // 
            this.buttonAddSubstitution.AutoSize = true;
            this.buttonAddSubstitution.Location = new System.Drawing.Point(321, 45);
            this.buttonAddSubstitution.Name = "buttonAddSubstitution";
            this.buttonAddSubstitution.Size = new System.Drawing.Size(25, 23);
            this.buttonAddSubstitution.TabIndex = 12;
            this.buttonAddSubstitution.Text = "%";
            this.buttonAddSubstitution.UseVisualStyleBackColor = true;
            this.buttonAddSubstitution.Click += new System.EventHandler(this.buttonAddSubstitution_Click);
            // 
            // numericPort
            // 
            this.numericPort.Location = new System.Drawing.Point(117, 100);
            this.numericPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericPort.Name = "numericPort";
            this.numericPort.Size = new System.Drawing.Size(62, 20);
            this.numericPort.TabIndex = 14;
            // 
            // comboBoxPassword
            // 
            this.comboBoxPassword.HandleEnter = false;
            this.comboBoxPassword.Location = new System.Drawing.Point(284, 126);
            this.comboBoxPassword.Name = "comboBoxPassword";
            this.comboBoxPassword.OriginalPassword = null;
            this.comboBoxPassword.PasswordChar = '*';
            this.comboBoxPassword.Size = new System.Drawing.Size(99, 20);
            this.comboBoxPassword.TabIndex = 16;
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
            // comboBoxType
            // 
            this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxType.FormattingEnabled = true;
            this.comboBoxType.Location = new System.Drawing.Point(117, 19);
            this.comboBoxType.MaxLength = 255;
            this.comboBoxType.Name = "comboBoxType";
            this.comboBoxType.Size = new System.Drawing.Size(198, 21);
            this.comboBoxType.TabIndex = 10;
            this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
            // 
            // usernameLabel
            // 
            this.usernameLabel.AutoSize = true;
            this.usernameLabel.Enabled = false;
            this.usernameLabel.Location = new System.Drawing.Point(6, 129);
            this.usernameLabel.Name = "usernameLabel";
            this.usernameLabel.Size = new System.Drawing.Size(58, 13);
            this.usernameLabel.TabIndex = 8;
            this.usernameLabel.Text = "Username:";
            // 
            // serverPortLabel
            // 
            this.serverPortLabel.AutoSize = true;
            this.serverPortLabel.Location = new System.Drawing.Point(6, 102);
            this.serverPortLabel.Name = "serverPortLabel";
            this.serverPortLabel.Size = new System.Drawing.Size(74, 13);
            this.serverPortLabel.TabIndex = 6;
            this.serverPortLabel.Text = "Multicast Port:";
            // 
            // comboBoxAddress
            // 
            this.comboBoxAddress.FormattingEnabled = true;
            this.comboBoxAddress.Location = new System.Drawing.Point(117, 73);
            this.comboBoxAddress.MaxLength = 255;
            this.comboBoxAddress.Name = "comboBoxAddress";
            this.comboBoxAddress.Size = new System.Drawing.Size(198, 21);
            this.comboBoxAddress.TabIndex = 13;
            this.comboBoxAddress.TextChanged += new System.EventHandler(this.comboBoxAddress_TextChanged);
            // 
            // serverAddressLabel
            // 
            this.serverAddressLabel.AutoSize = true;
            this.serverAddressLabel.Location = new System.Drawing.Point(6, 76);
            this.serverAddressLabel.Name = "serverAddressLabel";
            this.serverAddressLabel.Size = new System.Drawing.Size(93, 13);
            this.serverAddressLabel.TabIndex = 4;
            this.serverAddressLabel.Text = "Multicast Address:";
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
            this.comboBoxStreamName.Size = new System.Drawing.Size(198, 21);
            this.comboBoxStreamName.TabIndex = 11;
            // 
            // streamNameLabel
            // 
            this.streamNameLabel.AutoSize = true;
            this.streamNameLabel.Location = new System.Drawing.Point(6, 49);
            this.streamNameLabel.Name = "streamNameLabel";
            this.streamNameLabel.Size = new System.Drawing.Size(74, 13);
            this.streamNameLabel.TabIndex = 2;
            this.streamNameLabel.Text = "Stream Name:";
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
            this.buttonOK.Click += new System.EventHandler(this.ButtonOK_Click);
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
            // TabOutputDestinationMulticast
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.comboBoxName);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.ButtonFold);
            this.Controls.Add(this.advancedBox);
            this.Controls.Add(this.serverSettingsLabel);
            this.Controls.Add(this.nameLabel);
            this.Name = "TabOutputDestinationMulticast";
            this.Size = new System.Drawing.Size(420, 463);
            ((System.ComponentModel.ISupportInitialize)(this.numericFecOffset)).EndInit();
            this.advancedBox.ResumeLayout(false);
            this.advancedBox.PerformLayout();
            this.errorCorrectionGroupbox.ResumeLayout(false);
            this.errorCorrectionGroupbox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericFecPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUDPReconnectInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTTL)).EndInit();
            this.serverSettingsLabel.ResumeLayout(false);
            this.serverSettingsLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label serverTypeLabel;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        public System.Windows.Forms.Button ButtonFold;
        private CustomPasswordControl comboBoxPassword;
        public System.Windows.Forms.ComboBox comboBoxType;
        private System.Windows.Forms.NumericUpDown numericPort;
        private System.Windows.Forms.TextBox comboBoxName;
        private System.Windows.Forms.NumericUpDown numericFecPercent;
        private System.Windows.Forms.Button buttonAddSubstitution;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ComboBox comboEncoderAddress;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label nameLabel;
    }
}
