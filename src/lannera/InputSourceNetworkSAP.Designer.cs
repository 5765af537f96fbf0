namespace lannera
{
    partial class InputSourceNetworkSAP
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.buttonAdvanced = new System.Windows.Forms.Button();
            this.checkDuration = new System.Windows.Forms.CheckBox();
            this.labelStreamName = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.labelSAPAddress = new System.Windows.Forms.Label();
            this.checkSavePassword = new System.Windows.Forms.CheckBox();
            this.labelUserPassword = new System.Windows.Forms.Label();
            this.textPassword = new lannera.CustomPasswordControl();
            this.maskedDuration = new lannera.ManualApplyMaskedTextBox();
            this.comboStreamName = new lannera.ManualApplyPersistentComboBox();
            this.numericPort = new lannera.ManualApplyNumericUpDown();
            this.comboSAPAddress = new lannera.ManualApplyPersistentComboBox();
            this.comboUser = new lannera.ManualApplyPersistentComboBox();
            this.comboLocalInterface = new lannera.ManualApplyPersistentComboBox();
            this.labelLocalInterface = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonAdvanced
            // 
            this.buttonAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAdvanced.Location = new System.Drawing.Point(263, 128);
            this.buttonAdvanced.Name = "buttonAdvanced";
            this.buttonAdvanced.Size = new System.Drawing.Size(133, 23);
            this.buttonAdvanced.TabIndex = 48;
            this.buttonAdvanced.Text = "&Advanced Settings..";
            this.buttonAdvanced.UseVisualStyleBackColor = true;
            this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
            // 
            // checkDuration
            // 
            this.checkDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkDuration.AutoSize = true;
            this.checkDuration.Location = new System.Drawing.Point(29, 132);
            this.checkDuration.Name = "checkDuration";
            this.checkDuration.Size = new System.Drawing.Size(66, 17);
            this.checkDuration.TabIndex = 46;
            this.checkDuration.Text = "&Duration";
            this.checkDuration.UseVisualStyleBackColor = true;
            this.checkDuration.CheckedChanged += new System.EventHandler(this.checkDuration_CheckedChanged);
            // 
            // labelStreamName
            // 
            this.labelStreamName.AutoSize = true;
            this.labelStreamName.Location = new System.Drawing.Point(3, 30);
            this.labelStreamName.Name = "labelStreamName";
            this.labelStreamName.Size = new System.Drawing.Size(69, 13);
            this.labelStreamName.TabIndex = 40;
            this.labelStreamName.Text = "Streamname:";
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(224, 3);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(29, 13);
            this.labelPort.TabIndex = 38;
            this.labelPort.Text = "Port:";
            // 
            // labelSAPAddress
            // 
            this.labelSAPAddress.AutoSize = true;
            this.labelSAPAddress.Location = new System.Drawing.Point(3, 3);
            this.labelSAPAddress.Name = "labelSAPAddress";
            this.labelSAPAddress.Size = new System.Drawing.Size(72, 13);
            this.labelSAPAddress.TabIndex = 36;
            this.labelSAPAddress.Text = "SAP Address:";
            // 
            // checkSavePassword
            // 
            this.checkSavePassword.AutoSize = true;
            this.checkSavePassword.Enabled = false;
            this.checkSavePassword.Location = new System.Drawing.Point(295, 104);
            this.checkSavePassword.Name = "checkSavePassword";
            this.checkSavePassword.Size = new System.Drawing.Size(100, 17);
            this.checkSavePassword.TabIndex = 45;
            this.checkSavePassword.Text = "Save Password";
            this.checkSavePassword.UseVisualStyleBackColor = true;
            this.checkSavePassword.Visible = false;
            this.checkSavePassword.CheckedChanged += new System.EventHandler(this.checkSavePassword_CheckedChanged);
            // 
            // labelUserPassword
            // 
            this.labelUserPassword.AutoSize = true;
            this.labelUserPassword.Enabled = false;
            this.labelUserPassword.Location = new System.Drawing.Point(3, 105);
            this.labelUserPassword.Name = "labelUserPassword";
            this.labelUserPassword.Size = new System.Drawing.Size(83, 13);
            this.labelUserPassword.TabIndex = 42;
            this.labelUserPassword.Text = "User/Password:";
            this.labelUserPassword.Visible = false;
            // 
            // textPassword
            // 
            this.textPassword.Enabled = false;
            this.textPassword.HandleEnter = false;
            this.textPassword.Location = new System.Drawing.Point(215, 103);
            this.textPassword.Name = "textPassword";
            this.textPassword.OriginalPassword = null;
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(73, 20);
            this.textPassword.TabIndex = 44;
            this.textPassword.Visible = false;
            this.textPassword.PasswordChanged += new lannera.CustomPasswordControl.PasswordChangedEvent(this.textPassword_PasswordChanged);
            // 
            // maskedDuration
            // 
            this.maskedDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.maskedDuration.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedDuration.Location = new System.Drawing.Point(101, 130);
            this.maskedDuration.Mask = "00d 00h 00m 00s";
            this.maskedDuration.Name = "maskedDuration";
            this.maskedDuration.Size = new System.Drawing.Size(100, 20);
            this.maskedDuration.TabIndex = 47;
            this.maskedDuration.Text = "00000000";
            this.maskedDuration.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.maskedDuration.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.maskedDuration_MaskInputRejected);
            this.maskedDuration.ManualApply += new lannera.ManualApplyMaskedTextBox.ManualApplyEvent(this.maskedDuration_ManualApply);
            // 
            // comboStreamName
            // 
            this.comboStreamName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboStreamName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboStreamName.FormattingEnabled = true;
            this.comboStreamName.Location = new System.Drawing.Point(101, 27);
            this.comboStreamName.MaxDropDownItems = 10;
            this.comboStreamName.Name = "comboStreamName";
            this.comboStreamName.SaveKey = "InputSourceSAPStreamName";
            this.comboStreamName.Size = new System.Drawing.Size(187, 21);
            this.comboStreamName.TabIndex = 41;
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
            this.numericPort.TabIndex = 39;
            this.numericPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericPort.ManualApply += new lannera.ManualApplyNumericUpDown.ManualApplyEvent(this.numericPort_ManualApply);
            // 
            // comboSAPAddress
            // 
            this.comboSAPAddress.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboSAPAddress.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboSAPAddress.FormattingEnabled = true;
            this.comboSAPAddress.Location = new System.Drawing.Point(101, 0);
            this.comboSAPAddress.MaxDropDownItems = 10;
            this.comboSAPAddress.Name = "comboSAPAddress";
            this.comboSAPAddress.SaveKey = "InputSourceSAPAddress";
            this.comboSAPAddress.Size = new System.Drawing.Size(108, 21);
            this.comboSAPAddress.TabIndex = 37;
            this.comboSAPAddress.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboSAPAddress_ManualApply);
            // 
            // comboUser
            // 
            this.comboUser.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboUser.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboUser.Enabled = false;
            this.comboUser.FormattingEnabled = true;
            this.comboUser.Location = new System.Drawing.Point(101, 102);
            this.comboUser.MaxDropDownItems = 10;
            this.comboUser.Name = "comboUser";
            this.comboUser.SaveKey = "InputSourceSAPUsername";
            this.comboUser.Size = new System.Drawing.Size(108, 21);
            this.comboUser.TabIndex = 43;
            this.comboUser.Visible = false;
            this.comboUser.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboUser_ManualApply);
            // 
            // comboLocalInterface
            // 
            this.comboLocalInterface.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboLocalInterface.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboLocalInterface.FormattingEnabled = true;
            this.comboLocalInterface.Location = new System.Drawing.Point(101, 54);
            this.comboLocalInterface.MaxDropDownItems = 10;
            this.comboLocalInterface.Name = "comboLocalInterface";
            this.comboLocalInterface.SaveKey = "InputSourceSAPLocalInterface";
            this.comboLocalInterface.Size = new System.Drawing.Size(108, 21);
            this.comboLocalInterface.TabIndex = 43;
            this.comboLocalInterface.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboLocalInterface_ManualApply);
            // 
            // labelLocalInterface
            // 
            this.labelLocalInterface.AutoSize = true;
            this.labelLocalInterface.Location = new System.Drawing.Point(3, 57);
            this.labelLocalInterface.Name = "labelLocalInterface";
            this.labelLocalInterface.Size = new System.Drawing.Size(81, 13);
            this.labelLocalInterface.TabIndex = 50;
            this.labelLocalInterface.Text = "Local Interface:";
            // 
            // InputSourceNetworkSAP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelLocalInterface);
            this.Controls.Add(this.comboLocalInterface);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.buttonAdvanced);
            this.Controls.Add(this.maskedDuration);
            this.Controls.Add(this.checkDuration);
            this.Controls.Add(this.comboStreamName);
            this.Controls.Add(this.labelStreamName);
            this.Controls.Add(this.numericPort);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.comboSAPAddress);
            this.Controls.Add(this.labelSAPAddress);
            this.Controls.Add(this.checkSavePassword);
            this.Controls.Add(this.comboUser);
            this.Controls.Add(this.labelUserPassword);
            this.Name = "InputSourceNetworkSAP";
            this.Size = new System.Drawing.Size(402, 150);
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonAdvanced;
        private lannera.ManualApplyMaskedTextBox maskedDuration;
        private System.Windows.Forms.CheckBox checkDuration;
        private lannera.ManualApplyPersistentComboBox comboStreamName;
        private System.Windows.Forms.Label labelStreamName;
        private lannera.ManualApplyNumericUpDown numericPort;
        private System.Windows.Forms.Label labelPort;
        private lannera.ManualApplyPersistentComboBox comboSAPAddress;
        private System.Windows.Forms.Label labelSAPAddress;
        private System.Windows.Forms.CheckBox checkSavePassword;
        private lannera.ManualApplyPersistentComboBox comboUser;
        private System.Windows.Forms.Label labelUserPassword;
        private lannera.CustomPasswordControl textPassword;
        private lannera.ManualApplyPersistentComboBox comboLocalInterface;
        private System.Windows.Forms.Label labelLocalInterface;
    }
}
