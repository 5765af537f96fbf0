namespace lannera {
    partial class InputSourceNetworkRTSPAnnounce {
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
            this.labelListenAddress = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.labelStreamName = new System.Windows.Forms.Label();
            this.checkSavePassword = new System.Windows.Forms.CheckBox();
            this.labelUserPassword = new System.Windows.Forms.Label();
            this.buttonAdvanced = new System.Windows.Forms.Button();
            this.checkDuration = new System.Windows.Forms.CheckBox();
            this.textPassword = new lannera.CustomPasswordControl();
            this.maskedDuration = new lannera.ManualApplyMaskedTextBox();
            this.comboStreamName = new lannera.ManualApplyPersistentComboBox();
            this.numericPort = new lannera.ManualApplyNumericUpDown();
            this.comboListenAddress = new lannera.ManualApplyPersistentComboBox();
            this.comboUser = new lannera.ManualApplyPersistentComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).BeginInit();
            this.SuspendLayout();
            // 
            // labelListenAddress
            // 
            this.labelListenAddress.AutoSize = true;
            this.labelListenAddress.Location = new System.Drawing.Point(3, 3);
            this.labelListenAddress.Name = "labelListenAddress";
            this.labelListenAddress.Size = new System.Drawing.Size(79, 13);
            this.labelListenAddress.TabIndex = 0;
            this.labelListenAddress.Text = "Listen Address:";
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(224, 3);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(29, 13);
            this.labelPort.TabIndex = 2;
            this.labelPort.Text = "Port:";
            // 
            // labelStreamName
            // 
            this.labelStreamName.AutoSize = true;
            this.labelStreamName.Location = new System.Drawing.Point(3, 30);
            this.labelStreamName.Name = "labelStreamName";
            this.labelStreamName.Size = new System.Drawing.Size(69, 13);
            this.labelStreamName.TabIndex = 4;
            this.labelStreamName.Text = "Streamname:";
            // 
            // checkSavePassword
            // 
            this.checkSavePassword.AutoSize = true;
            this.checkSavePassword.Location = new System.Drawing.Point(295, 54);
            this.checkSavePassword.Name = "checkSavePassword";
            this.checkSavePassword.Size = new System.Drawing.Size(100, 17);
            this.checkSavePassword.TabIndex = 11;
            this.checkSavePassword.Text = "Save Password";
            this.checkSavePassword.UseVisualStyleBackColor = true;
            this.checkSavePassword.CheckedChanged += new System.EventHandler(this.checkSavePassword_CheckedChanged);
            // 
            // labelUserPassword
            // 
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Location = new System.Drawing.Point(3, 55);
            this.labelUserPassword.Name = "labelUserPassword";
            this.labelUserPassword.Size = new System.Drawing.Size(83, 13);
            this.labelUserPassword.TabIndex = 8;
            this.labelUserPassword.Text = "User/Password:";
            // 
            // buttonAdvanced
            // 
            this.buttonAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAdvanced.Location = new System.Drawing.Point(263, 86);
            this.buttonAdvanced.Name = "buttonAdvanced";
            this.buttonAdvanced.Size = new System.Drawing.Size(133, 23);
            this.buttonAdvanced.TabIndex = 35;
            this.buttonAdvanced.Text = "&Advanced Settings..";
            this.buttonAdvanced.UseVisualStyleBackColor = true;
            this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
            // 
            // checkDuration
            // 
            this.checkDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkDuration.AutoSize = true;
            this.checkDuration.Location = new System.Drawing.Point(29, 90);
            this.checkDuration.Name = "checkDuration";
            this.checkDuration.Size = new System.Drawing.Size(66, 17);
            this.checkDuration.TabIndex = 33;
            this.checkDuration.Text = "&Duration";
            this.checkDuration.UseVisualStyleBackColor = true;
            this.checkDuration.CheckedChanged += new System.EventHandler(this.checkDuration_CheckedChanged);
            // 
            // textPassword
            // 
            this.textPassword.HandleEnter = true;
            this.textPassword.Location = new System.Drawing.Point(215, 52);
            this.textPassword.Name = "textPassword";
            this.textPassword.OriginalPassword = null;
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(74, 20);
            this.textPassword.TabIndex = 10;
            this.textPassword.PasswordChanged += new lannera.CustomPasswordControl.PasswordChangedEvent(this.textPassword_PasswordChanged);
            // 
            // maskedDuration
            // 
            this.maskedDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.maskedDuration.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedDuration.Location = new System.Drawing.Point(101, 88);
            this.maskedDuration.Mask = "00d 00h 00m 00s";
            this.maskedDuration.Name = "maskedDuration";
            this.maskedDuration.Size = new System.Drawing.Size(100, 20);
            this.maskedDuration.TabIndex = 34;
            this.maskedDuration.Text = "00000000";
            this.maskedDuration.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.maskedDuration.ManualApply += new lannera.ManualApplyMaskedTextBox.ManualApplyEvent(this.maskedDuration_ManualApply);
            // 
            // comboStreamName
            // 
            this.comboStreamName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboStreamName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboStreamName.FormattingEnabled = true;
            this.comboStreamName.Items.AddRange(new object[] {
            "qwe"});
            this.comboStreamName.Location = new System.Drawing.Point(101, 27);
            this.comboStreamName.MaxDropDownItems = 10;
            this.comboStreamName.Name = "comboStreamName";
            this.comboStreamName.SaveKey = "InputSourceRTSPAnnounceStreamName";
            this.comboStreamName.Size = new System.Drawing.Size(187, 21);
            this.comboStreamName.TabIndex = 5;
            this.comboStreamName.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboStreamName_ManualApply);
            // 
            // numericPort
            // 
            this.numericPort.Location = new System.Drawing.Point(259, 1);
            this.numericPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numericPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericPort.Name = "numericPort";
            this.numericPort.Size = new System.Drawing.Size(67, 20);
            this.numericPort.TabIndex = 3;
            this.numericPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericPort.ManualApply += new lannera.ManualApplyNumericUpDown.ManualApplyEvent(this.numericPort_ManualApply);
            // 
            // comboListenAddress
            // 
            this.comboListenAddress.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboListenAddress.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboListenAddress.FormattingEnabled = true;
            this.comboListenAddress.Items.AddRange(new object[] {
            "q",
            "qw"});
            this.comboListenAddress.Location = new System.Drawing.Point(101, 0);
            this.comboListenAddress.MaxDropDownItems = 10;
            this.comboListenAddress.Name = "comboListenAddress";
            this.comboListenAddress.SaveKey = "InputSourceRTSPAnnounceListenAddress";
            this.comboListenAddress.Size = new System.Drawing.Size(108, 21);
            this.comboListenAddress.TabIndex = 1;
            this.comboListenAddress.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboListenAddress_ManualApply);
            // 
            // comboUser
            // 
            this.comboUser.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboUser.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboUser.FormattingEnabled = true;
            this.comboUser.Items.AddRange(new object[] {
            "",
            "123",
            "456"});
            this.comboUser.Location = new System.Drawing.Point(101, 52);
            this.comboUser.MaxDropDownItems = 10;
            this.comboUser.Name = "comboUser";
            this.comboUser.SaveKey = "InputSourceRTSPAnnounceUsername";
            this.comboUser.Size = new System.Drawing.Size(108, 21);
            this.comboUser.TabIndex = 9;
            this.comboUser.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboUser_ManualApply);
            // 
            // InputSourceNetworkRTSPAnnounce
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.buttonAdvanced);
            this.Controls.Add(this.maskedDuration);
            this.Controls.Add(this.checkDuration);
            this.Controls.Add(this.comboStreamName);
            this.Controls.Add(this.labelStreamName);
            this.Controls.Add(this.numericPort);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.comboListenAddress);
            this.Controls.Add(this.labelListenAddress);
            this.Controls.Add(this.checkSavePassword);
            this.Controls.Add(this.comboUser);
            this.Controls.Add(this.labelUserPassword);
            this.Name = "_InputSourceNetworkRTSPAnnounce";
            this.Size = new System.Drawing.Size(402, 108);
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label labelListenAddress;
        private ManualApplyPersistentComboBox comboListenAddress;
        private System.Windows.Forms.Label labelPort;
        private ManualApplyNumericUpDown numericPort;
        private System.Windows.Forms.Label labelStreamName;
        private ManualApplyPersistentComboBox comboStreamName;
        private System.Windows.Forms.CheckBox checkSavePassword;
        private ManualApplyPersistentComboBox comboUser;
        private System.Windows.Forms.Label labelUserPassword;
        private System.Windows.Forms.Button buttonAdvanced;
        private ManualApplyMaskedTextBox maskedDuration;
        private System.Windows.Forms.CheckBox checkDuration;
        private CustomPasswordControl textPassword;

    }
}
