namespace lannera {
partial class TabOutputDestinationAdvancedPush {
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
			this.numericFecOffset = new System.Windows.Forms.NumericUpDown();
			this.advancedBox = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.numericFecPercent = new System.Windows.Forms.NumericUpDown();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.checkBoxAcceptResendRequests = new System.Windows.Forms.CheckBox();
			this.label13 = new System.Windows.Forms.Label();
			this.comboBoxEncoderAddress = new System.Windows.Forms.ComboBox();
			this.label12 = new System.Windows.Forms.Label();
			this.numericReconnectInterval = new System.Windows.Forms.NumericUpDown();
			this.reconnectLabel = new System.Windows.Forms.Label();
			this.checkBoxSavePassword = new System.Windows.Forms.CheckBox();
			this.radioTCP = new System.Windows.Forms.RadioButton();
			this.radioUDP = new System.Windows.Forms.RadioButton();
			this.transportLabel = new System.Windows.Forms.Label();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.comboBoxUsername = new System.Windows.Forms.ComboBox();
			this.nameLabel = new System.Windows.Forms.Label();
			this.usernameLabel = new System.Windows.Forms.Label();
			this.serverPortLabel = new System.Windows.Forms.Label();
			this.serverSettingsLabel = new System.Windows.Forms.GroupBox();
			this.buttonAddSubstitution = new System.Windows.Forms.Button();
			this.serverTypeLabel = new System.Windows.Forms.Label();
			this.comboBoxType = new System.Windows.Forms.ComboBox();
			this.comboBoxPassword = new CustomPasswordControl();
			this.comboBoxAddress = new System.Windows.Forms.ComboBox();
			this.serverAddressLabel = new System.Windows.Forms.Label();
			this.comboBoxStreamName = new PersistentComboBox();
			this.streamNameLabel = new System.Windows.Forms.Label();
			this.numericPort = new System.Windows.Forms.NumericUpDown();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.ButtonFold = new System.Windows.Forms.Button();
			this.comboBoxName = new System.Windows.Forms.TextBox();
			this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.numericFecOffset)).BeginInit();
			this.advancedBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericFecPercent)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericReconnectInterval)).BeginInit();
			this.serverSettingsLabel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericPort)).BeginInit();
			this.SuspendLayout();
			// 
			// numericFecOffset
			// 
			this.numericFecOffset.AccessibleDescription = null;
			this.numericFecOffset.AccessibleName = null;
			this.numericFecOffset.Location = new System.Drawing.Point(148, 50);
			this.numericFecOffset.Name = "numericFecOffset";
			this.numericFecOffset.Size = new System.Drawing.Size(70, 20);
			this.numericFecOffset.TabIndex = 52;
			this.numericFecOffset.ValueChanged += new System.EventHandler(this.numericRedundantPacketsOffset_ValueChanged);
			// 
			// advancedBox
			// 
			this.advancedBox.AccessibleDescription = null;
			this.advancedBox.AccessibleName = null;
			this.advancedBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.advancedBox.BackgroundImage = null;
			this.advancedBox.Controls.Add(this.label2);
			this.advancedBox.Controls.Add(this.numericUpDown1);
			this.advancedBox.Controls.Add(this.label1);
			this.advancedBox.Controls.Add(this.groupBox3);
			this.advancedBox.Controls.Add(this.checkBoxAcceptResendRequests);
			this.advancedBox.Controls.Add(this.label13);
			this.advancedBox.Controls.Add(this.comboBoxEncoderAddress);
			this.advancedBox.Controls.Add(this.label12);
			this.advancedBox.Controls.Add(this.numericReconnectInterval);
			this.advancedBox.Controls.Add(this.reconnectLabel);
			this.advancedBox.Font = null;
			this.advancedBox.Location = new System.Drawing.Point(15, 252);
			this.advancedBox.Name = "advancedBox";
			this.advancedBox.Size = new System.Drawing.Size(393, 224);
			this.advancedBox.TabIndex = 35;
			this.advancedBox.TabStop = false;
			this.advancedBox.Text = "Advanced Helix Push Settings:";
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			this.label2.AutoSize = true;
			this.label2.Enabled = false;
			this.label2.Location = new System.Drawing.Point(220, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(47, 13);
			this.label2.TabIndex = 53;
			this.label2.Text = "seconds";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.AccessibleDescription = null;
			this.numericUpDown1.AccessibleName = null;
			this.numericUpDown1.Enabled = false;
			this.numericUpDown1.Location = new System.Drawing.Point(157, 49);
			this.numericUpDown1.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(57, 20);
			this.numericUpDown1.TabIndex = 41;
			this.numericUpDown1.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			this.label1.AutoSize = true;
			this.label1.Enabled = false;
			this.label1.Location = new System.Drawing.Point(6, 51);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(128, 13);
			this.label1.TabIndex = 51;
			this.label1.Text = "Statistics Update Interval:";
			// 
			// groupBox3
			// 
			this.groupBox3.AccessibleDescription = null;
			this.groupBox3.AccessibleName = null;
			this.groupBox3.BackgroundImage = null;
			this.groupBox3.Controls.Add(this.numericFecPercent);
			this.groupBox3.Controls.Add(this.label19);
			this.groupBox3.Controls.Add(this.numericFecOffset);
			this.groupBox3.Controls.Add(this.label18);
			this.groupBox3.Controls.Add(this.label17);
			this.groupBox3.Controls.Add(this.label16);
			this.groupBox3.Font = null;
			this.groupBox3.Location = new System.Drawing.Point(9, 125);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(287, 84);
			this.groupBox3.TabIndex = 50;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Forward Error Correction:";
			// 
			// numericFecPercent
			// 
			this.numericFecPercent.AccessibleDescription = null;
			this.numericFecPercent.AccessibleName = null;
			this.numericFecPercent.Location = new System.Drawing.Point(148, 24);
			this.numericFecPercent.Name = "numericFecPercent";
			this.numericFecPercent.Size = new System.Drawing.Size(70, 20);
			this.numericFecPercent.TabIndex = 51;
			this.numericFecPercent.ValueChanged += new System.EventHandler(this.numericFecPercent_ValueChanged);
			// 
			// label19
			// 
			this.label19.AccessibleDescription = null;
			this.label19.AccessibleName = null;
			this.label19.AutoSize = true;
			this.label19.Location = new System.Drawing.Point(224, 52);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(47, 13);
			this.label19.TabIndex = 28;
			this.label19.Text = "seconds";
			// 
			// label18
			// 
			this.label18.AccessibleDescription = null;
			this.label18.AccessibleName = null;
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(6, 52);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(136, 13);
			this.label18.TabIndex = 30;
			this.label18.Text = "Redundant Packets Offset:";
			// 
			// label17
			// 
			this.label17.AccessibleDescription = null;
			this.label17.AccessibleName = null;
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(224, 26);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(15, 13);
			this.label17.TabIndex = 29;
			this.label17.Text = "%";
			// 
			// label16
			// 
			this.label16.AccessibleDescription = null;
			this.label16.AccessibleName = null;
			this.label16.AutoSize = true;
			this.label16.Location = new System.Drawing.Point(6, 26);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(123, 13);
			this.label16.TabIndex = 28;
			this.label16.Text = "Percent Error Correction:";
			// 
			// checkBoxAcceptResendRequests
			// 
			this.checkBoxAcceptResendRequests.AccessibleDescription = null;
			this.checkBoxAcceptResendRequests.AccessibleName = null;
			this.checkBoxAcceptResendRequests.AutoSize = true;
			this.checkBoxAcceptResendRequests.BackgroundImage = null;
			this.checkBoxAcceptResendRequests.Location = new System.Drawing.Point(9, 102);
			this.checkBoxAcceptResendRequests.Name = "checkBoxAcceptResendRequests";
			this.checkBoxAcceptResendRequests.Size = new System.Drawing.Size(364, 17);
			this.checkBoxAcceptResendRequests.TabIndex = 44;
			this.checkBoxAcceptResendRequests.Text = "Accept Resend Requests  from Server (must also be enabled on server)";
			this.checkBoxAcceptResendRequests.UseVisualStyleBackColor = true;
			// 
			// label13
			// 
			this.label13.AccessibleDescription = null;
			this.label13.AccessibleName = null;
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(220, 25);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(47, 13);
			this.label13.TabIndex = 24;
			this.label13.Text = "seconds";
			// 
			// comboBoxEncoderAddress
			// 
			this.comboBoxEncoderAddress.AccessibleDescription = null;
			this.comboBoxEncoderAddress.AccessibleName = null;
			this.comboBoxEncoderAddress.BackgroundImage = null;
			this.comboBoxEncoderAddress.FormattingEnabled = true;
			this.comboBoxEncoderAddress.Location = new System.Drawing.Point(157, 75);
			this.comboBoxEncoderAddress.MaxLength = 255;
			this.comboBoxEncoderAddress.Name = "comboBoxEncoderAddress";
			this.comboBoxEncoderAddress.Size = new System.Drawing.Size(121, 21);
			this.comboBoxEncoderAddress.TabIndex = 43;
			this.comboBoxEncoderAddress.TextChanged += new System.EventHandler(this.comboBoxListenAddress_TextChanged);
			// 
			// label12
			// 
			this.label12.AccessibleDescription = null;
			this.label12.AccessibleName = null;
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(6, 78);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(91, 13);
			this.label12.TabIndex = 22;
			this.label12.Text = "Encoder Address:";
			// 
			// numericReconnectInterval
			// 
			this.numericReconnectInterval.AccessibleDescription = null;
			this.numericReconnectInterval.AccessibleName = null;
			this.numericReconnectInterval.Location = new System.Drawing.Point(157, 23);
			this.numericReconnectInterval.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
			this.numericReconnectInterval.Name = "numericReconnectInterval";
			this.numericReconnectInterval.Size = new System.Drawing.Size(57, 20);
			this.numericReconnectInterval.TabIndex = 40;
			// 
			// reconnectLabel
			// 
			this.reconnectLabel.AccessibleDescription = null;
			this.reconnectLabel.AccessibleName = null;
			this.reconnectLabel.AutoSize = true;
			this.reconnectLabel.Location = new System.Drawing.Point(6, 25);
			this.reconnectLabel.Name = "reconnectLabel";
			this.reconnectLabel.Size = new System.Drawing.Size(101, 13);
			this.reconnectLabel.TabIndex = 16;
			this.reconnectLabel.Text = "Reconnect Interval:";
			// 
			// checkBoxSavePassword
			// 
			this.checkBoxSavePassword.AccessibleDescription = null;
			this.checkBoxSavePassword.AccessibleName = null;
			this.checkBoxSavePassword.AutoSize = true;
			this.checkBoxSavePassword.BackgroundImage = null;
			this.checkBoxSavePassword.Location = new System.Drawing.Point(256, 154);
			this.checkBoxSavePassword.Name = "checkBoxSavePassword";
			this.checkBoxSavePassword.Size = new System.Drawing.Size(131, 17);
			this.checkBoxSavePassword.TabIndex = 29;
			this.checkBoxSavePassword.Text = "Save Password in Job";
			this.checkBoxSavePassword.UseVisualStyleBackColor = true;
			// 
			// radioTCP
			// 
			this.radioTCP.AccessibleDescription = null;
			this.radioTCP.AccessibleName = null;
			this.radioTCP.AutoSize = true;
			this.radioTCP.BackgroundImage = null;
			this.radioTCP.Location = new System.Drawing.Point(171, 153);
			this.radioTCP.Name = "radioTCP";
			this.radioTCP.Size = new System.Drawing.Size(46, 17);
			this.radioTCP.TabIndex = 28;
			this.radioTCP.TabStop = true;
			this.radioTCP.Text = "TCP";
			this.radioTCP.UseVisualStyleBackColor = true;
			// 
			// radioUDP
			// 
			this.radioUDP.AccessibleDescription = null;
			this.radioUDP.AccessibleName = null;
			this.radioUDP.AutoSize = true;
			this.radioUDP.BackgroundImage = null;
			this.radioUDP.Location = new System.Drawing.Point(117, 153);
			this.radioUDP.Name = "radioUDP";
			this.radioUDP.Size = new System.Drawing.Size(48, 17);
			this.radioUDP.TabIndex = 27;
			this.radioUDP.TabStop = true;
			this.radioUDP.Text = "UDP";
			this.radioUDP.UseVisualStyleBackColor = true;
			// 
			// transportLabel
			// 
			this.transportLabel.AccessibleDescription = null;
			this.transportLabel.AccessibleName = null;
			this.transportLabel.AutoSize = true;
			this.transportLabel.Location = new System.Drawing.Point(6, 155);
			this.transportLabel.Name = "transportLabel";
			this.transportLabel.Size = new System.Drawing.Size(52, 13);
			this.transportLabel.TabIndex = 12;
			this.transportLabel.Text = "Transport";
			// 
			// passwordLabel
			// 
			this.passwordLabel.AccessibleDescription = null;
			this.passwordLabel.AccessibleName = null;
			this.passwordLabel.AutoSize = true;
			this.passwordLabel.Location = new System.Drawing.Point(222, 129);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new System.Drawing.Size(56, 13);
			this.passwordLabel.TabIndex = 10;
			this.passwordLabel.Text = "Password:";
			// 
			// comboBoxUsername
			// 
			this.comboBoxUsername.AccessibleDescription = null;
			this.comboBoxUsername.AccessibleName = null;
			this.comboBoxUsername.BackgroundImage = null;
			this.comboBoxUsername.Enabled = false;
			this.comboBoxUsername.FormattingEnabled = true;
			this.comboBoxUsername.Location = new System.Drawing.Point(117, 126);
			this.comboBoxUsername.Name = "comboBoxUsername";
			this.comboBoxUsername.Size = new System.Drawing.Size(99, 21);
			this.comboBoxUsername.TabIndex = 25;
			// 
			// nameLabel
			// 
			this.nameLabel.AccessibleDescription = null;
			this.nameLabel.AccessibleName = null;
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(12, 11);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(38, 13);
			this.nameLabel.TabIndex = 10;
			this.nameLabel.Text = "Name:";
			// 
			// usernameLabel
			// 
			this.usernameLabel.AccessibleDescription = null;
			this.usernameLabel.AccessibleName = null;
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
			this.serverPortLabel.AccessibleDescription = null;
			this.serverPortLabel.AccessibleName = null;
			this.serverPortLabel.AutoSize = true;
			this.serverPortLabel.Location = new System.Drawing.Point(6, 102);
			this.serverPortLabel.Name = "serverPortLabel";
			this.serverPortLabel.Size = new System.Drawing.Size(62, 13);
			this.serverPortLabel.TabIndex = 6;
			this.serverPortLabel.Text = "Server port:";
			// 
			// serverSettingsLabel
			// 
			this.serverSettingsLabel.AccessibleDescription = null;
			this.serverSettingsLabel.AccessibleName = null;
			this.serverSettingsLabel.BackgroundImage = null;
			this.serverSettingsLabel.Controls.Add(this.buttonAddSubstitution);
			this.serverSettingsLabel.Controls.Add(this.serverTypeLabel);
			this.serverSettingsLabel.Controls.Add(this.comboBoxType);
			this.serverSettingsLabel.Controls.Add(this.checkBoxSavePassword);
			this.serverSettingsLabel.Controls.Add(this.radioTCP);
			this.serverSettingsLabel.Controls.Add(this.radioUDP);
			this.serverSettingsLabel.Controls.Add(this.transportLabel);
			this.serverSettingsLabel.Controls.Add(this.comboBoxPassword);
			this.serverSettingsLabel.Controls.Add(this.comboBoxUsername);
			this.serverSettingsLabel.Controls.Add(this.usernameLabel);
			this.serverSettingsLabel.Controls.Add(this.passwordLabel);
			this.serverSettingsLabel.Controls.Add(this.serverPortLabel);
			this.serverSettingsLabel.Controls.Add(this.comboBoxAddress);
			this.serverSettingsLabel.Controls.Add(this.serverAddressLabel);
			this.serverSettingsLabel.Controls.Add(this.comboBoxStreamName);
			this.serverSettingsLabel.Controls.Add(this.streamNameLabel);
			this.serverSettingsLabel.Controls.Add(this.numericPort);
			this.serverSettingsLabel.Font = null;
			this.serverSettingsLabel.Location = new System.Drawing.Point(15, 34);
			this.serverSettingsLabel.Name = "serverSettingsLabel";
			this.serverSettingsLabel.Size = new System.Drawing.Size(393, 183);
			this.serverSettingsLabel.TabIndex = 19;
			this.serverSettingsLabel.TabStop = false;
			this.serverSettingsLabel.Text = "Server Settings:";
			// 
			// buttonAddSubstitution
			// 
			this.buttonAddSubstitution.AccessibleDescription = null;
			this.buttonAddSubstitution.AccessibleName = null;
			this.buttonAddSubstitution.AutoSize = true;
			this.buttonAddSubstitution.BackgroundImage = null;
			this.buttonAddSubstitution.Font = null;
			this.buttonAddSubstitution.Location = new System.Drawing.Point(321, 45);
			this.buttonAddSubstitution.Name = "buttonAddSubstitution";
			this.buttonAddSubstitution.Size = new System.Drawing.Size(25, 23);
			this.buttonAddSubstitution.TabIndex = 22;
			this.buttonAddSubstitution.Text = "%";
			this.buttonAddSubstitution.UseVisualStyleBackColor = true;
			this.buttonAddSubstitution.Click += new System.EventHandler(this.buttonAddSubstitution_Click);
			// 
			// serverTypeLabel
			// 
			this.serverTypeLabel.AccessibleDescription = null;
			this.serverTypeLabel.AccessibleName = null;
			this.serverTypeLabel.AutoSize = true;
			this.serverTypeLabel.Location = new System.Drawing.Point(6, 22);
			this.serverTypeLabel.Name = "serverTypeLabel";
			this.serverTypeLabel.Size = new System.Drawing.Size(68, 13);
			this.serverTypeLabel.TabIndex = 17;
			this.serverTypeLabel.Text = "Server Type:";
			// 
			// comboBoxType
			// 
			this.comboBoxType.AccessibleDescription = null;
			this.comboBoxType.AccessibleName = null;
			this.comboBoxType.BackgroundImage = null;
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.FormattingEnabled = true;
			this.comboBoxType.Location = new System.Drawing.Point(117, 19);
			this.comboBoxType.MaxLength = 255;
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.Size = new System.Drawing.Size(198, 21);
			this.comboBoxType.TabIndex = 20;
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.comboBoxType_SelectedIndexChanged);
			// 
			// comboBoxPassword
			// 
			this.comboBoxPassword.AccessibleDescription = null;
			this.comboBoxPassword.AccessibleName = null;
			this.comboBoxPassword.BackgroundImage = null;
			this.comboBoxPassword.HandleEnter = false;
			this.comboBoxPassword.Location = new System.Drawing.Point(284, 126);
			this.comboBoxPassword.Name = "comboBoxPassword";
			this.comboBoxPassword.OriginalPassword = null;
			this.comboBoxPassword.PasswordChar = '*';
			this.comboBoxPassword.Size = new System.Drawing.Size(99, 20);
			this.comboBoxPassword.TabIndex = 26;
			// 
			// comboBoxAddress
			// 
			this.comboBoxAddress.AccessibleDescription = null;
			this.comboBoxAddress.AccessibleName = null;
			this.comboBoxAddress.BackgroundImage = null;
			this.comboBoxAddress.FormattingEnabled = true;
			this.comboBoxAddress.Location = new System.Drawing.Point(117, 73);
			this.comboBoxAddress.MaxLength = 255;
			this.comboBoxAddress.Name = "comboBoxAddress";
			this.comboBoxAddress.Size = new System.Drawing.Size(198, 21);
			this.comboBoxAddress.TabIndex = 23;
			this.comboBoxAddress.TextChanged += new System.EventHandler(this.comboBoxAddress_TextChanged);
			// 
			// serverAddressLabel
			// 
			this.serverAddressLabel.AccessibleDescription = null;
			this.serverAddressLabel.AccessibleName = null;
			this.serverAddressLabel.AutoSize = true;
			this.serverAddressLabel.Location = new System.Drawing.Point(6, 76);
			this.serverAddressLabel.Name = "serverAddressLabel";
			this.serverAddressLabel.Size = new System.Drawing.Size(84, 13);
			this.serverAddressLabel.TabIndex = 4;
			this.serverAddressLabel.Text = "Stream Address:";
			// 
			// comboBoxStreamName
			// 
			this.comboBoxStreamName.AccessibleDescription = null;
			this.comboBoxStreamName.AccessibleName = null;
			this.comboBoxStreamName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.comboBoxStreamName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.comboBoxStreamName.BackgroundImage = null;
			this.comboBoxStreamName.FormattingEnabled = true;
			this.comboBoxStreamName.Location = new System.Drawing.Point(117, 46);
			this.comboBoxStreamName.MaxDropDownItems = 10;
			this.comboBoxStreamName.MaxLength = 255;
			this.comboBoxStreamName.Name = "comboBoxStreamName";
			this.comboBoxStreamName.SaveKey = null;
			this.comboBoxStreamName.Size = new System.Drawing.Size(198, 21);
			this.comboBoxStreamName.TabIndex = 21;
			// 
			// streamNameLabel
			// 
			this.streamNameLabel.AccessibleDescription = null;
			this.streamNameLabel.AccessibleName = null;
			this.streamNameLabel.AutoSize = true;
			this.streamNameLabel.Location = new System.Drawing.Point(6, 49);
			this.streamNameLabel.Name = "streamNameLabel";
			this.streamNameLabel.Size = new System.Drawing.Size(74, 13);
			this.streamNameLabel.TabIndex = 2;
			this.streamNameLabel.Text = "Stream Name:";
			// 
			// numericPort
			// 
			this.numericPort.AccessibleDescription = null;
			this.numericPort.AccessibleName = null;
			this.numericPort.Location = new System.Drawing.Point(117, 100);
			this.numericPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.numericPort.Name = "numericPort";
			this.numericPort.Size = new System.Drawing.Size(62, 20);
			this.numericPort.TabIndex = 24;
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = null;
			this.buttonCancel.AccessibleName = null;
			this.buttonCancel.AutoSize = true;
			this.buttonCancel.BackgroundImage = null;
			this.buttonCancel.Font = null;
			this.buttonCancel.Location = new System.Drawing.Point(359, 223);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(50, 23);
			this.buttonCancel.TabIndex = 32;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = null;
			this.buttonOK.AccessibleName = null;
			this.buttonOK.BackgroundImage = null;
			this.buttonOK.Font = null;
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
			this.ButtonFold.AccessibleDescription = null;
			this.ButtonFold.AccessibleName = null;
			this.ButtonFold.BackgroundImage = null;
			this.ButtonFold.Font = null;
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
			this.comboBoxName.AccessibleDescription = null;
			this.comboBoxName.AccessibleName = null;
			this.comboBoxName.BackgroundImage = null;
			this.comboBoxName.Font = null;
			this.comboBoxName.Location = new System.Drawing.Point(56, 8);
			this.comboBoxName.MaxLength = 255;
			this.comboBoxName.Name = "comboBoxName";
			this.comboBoxName.Size = new System.Drawing.Size(207, 20);
			this.comboBoxName.TabIndex = 1;
			// 
			// contextMenuStrip
			// 
			this.contextMenuStrip.AccessibleDescription = null;
			this.contextMenuStrip.AccessibleName = null;
			this.contextMenuStrip.BackgroundImage = null;
			this.contextMenuStrip.Name = "contextMenuStrip";
			this.contextMenuStrip.Size = new System.Drawing.Size(61, 4);
			// 
			// TabOutputDestinationAdvancedPush
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.BackgroundImage = null;
			this.Controls.Add(this.comboBoxName);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.ButtonFold);
			this.Controls.Add(this.advancedBox);
			this.Controls.Add(this.nameLabel);
			this.Controls.Add(this.serverSettingsLabel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
			this.Name = "TabOutputDestinationAdvancedPush";
			this.Size = new System.Drawing.Size(420, 483);
			((System.ComponentModel.ISupportInitialize)(this.numericFecOffset)).EndInit();
			this.advancedBox.ResumeLayout(false);
			this.advancedBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericFecPercent)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericReconnectInterval)).EndInit();
			this.serverSettingsLabel.ResumeLayout(false);
			this.serverSettingsLabel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericPort)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
	}
	#endregion

		private System.Windows.Forms.NumericUpDown numericFecOffset;
		private System.Windows.Forms.GroupBox advancedBox;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox checkBoxAcceptResendRequests;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ComboBox comboBoxEncoderAddress;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.NumericUpDown numericReconnectInterval;
		private System.Windows.Forms.Label reconnectLabel;
		private System.Windows.Forms.CheckBox checkBoxSavePassword;
		private System.Windows.Forms.RadioButton radioTCP;
		private System.Windows.Forms.RadioButton radioUDP;
		private CustomPasswordControl comboBoxPassword;
		private System.Windows.Forms.Label transportLabel;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.ComboBox comboBoxUsername;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.Label usernameLabel;
		private System.Windows.Forms.Label serverPortLabel;
		private System.Windows.Forms.GroupBox serverSettingsLabel;
		private System.Windows.Forms.ComboBox comboBoxAddress;
		private System.Windows.Forms.Label serverAddressLabel;
		private PersistentComboBox comboBoxStreamName;
		private System.Windows.Forms.Label streamNameLabel;
		private System.Windows.Forms.Label serverTypeLabel;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		public System.Windows.Forms.Button ButtonFold;
		public System.Windows.Forms.ComboBox comboBoxType;
		private System.Windows.Forms.NumericUpDown numericFecPercent;
		private System.Windows.Forms.TextBox comboBoxName;
		private System.Windows.Forms.NumericUpDown numericPort;
		private System.Windows.Forms.Button buttonAddSubstitution;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label1;
}
}
