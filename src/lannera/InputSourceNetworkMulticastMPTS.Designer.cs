namespace lannera
{
    partial class InputSourceNetworkMulticastMPTS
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
            this.labelPort = new System.Windows.Forms.Label();
            this.labelAudioVideoID = new System.Windows.Forms.Label();
            this.labelProgramID = new System.Windows.Forms.Label();
            this.labelMulticastAddress = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.maskedDuration = new lannera.ManualApplyMaskedTextBox();
            this.comboProgramID = new lannera.ManualApplyPersistentComboBox();
            this.numericPort = new lannera.ManualApplyNumericUpDown();
            this.comboMulticastAddress = new lannera.ManualApplyPersistentComboBox();
            this.comboVideoID = new lannera.ManualApplyPersistentComboBox();
            this.comboAudioID = new lannera.ManualApplyPersistentComboBox();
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
            this.buttonAdvanced.TabIndex = 76;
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
            this.checkDuration.TabIndex = 74;
            this.checkDuration.Text = "&Duration";
            this.checkDuration.UseVisualStyleBackColor = true;
            this.checkDuration.CheckedChanged += new System.EventHandler(this.checkDuration_CheckedChanged);
            // 
            // labelPort
            // 
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(224, 3);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(29, 13);
            this.labelPort.TabIndex = 71;
            this.labelPort.Text = "Port:";
            // 
            // labelAudioVideoID
            // 
            this.labelAudioVideoID.AutoSize = true;
            this.labelAudioVideoID.Location = new System.Drawing.Point(3, 57);
            this.labelAudioVideoID.Name = "labelAudioVideoID";
            this.labelAudioVideoID.Size = new System.Drawing.Size(83, 13);
            this.labelAudioVideoID.TabIndex = 78;
            this.labelAudioVideoID.Text = "Audio/Video ID:";
            // 
            // labelProgramID
            // 
            this.labelProgramID.AutoSize = true;
            this.labelProgramID.Location = new System.Drawing.Point(3, 30);
            this.labelProgramID.Name = "labelProgramID";
            this.labelProgramID.Size = new System.Drawing.Size(63, 13);
            this.labelProgramID.TabIndex = 77;
            this.labelProgramID.Text = "Program ID:";
            // 
            // labelMulticastAddress
            // 
            this.labelMulticastAddress.AutoSize = true;
            this.labelMulticastAddress.Location = new System.Drawing.Point(3, 3);
            this.labelMulticastAddress.Name = "labelMulticastAddress";
            this.labelMulticastAddress.Size = new System.Drawing.Size(93, 13);
            this.labelMulticastAddress.TabIndex = 69;
            this.labelMulticastAddress.Text = "Multicast Address:";
            // 
            // button2
            // 
            this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button2.Image = global::lannera.Properties.Resources.refresh;
            this.button2.Location = new System.Drawing.Point(375, 54);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(24, 23);
            this.button2.TabIndex = 83;
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.Image = global::lannera.Properties.Resources.refresh;
            this.button1.Location = new System.Drawing.Point(375, 26);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(24, 23);
            this.button1.TabIndex = 81;
            this.button1.UseVisualStyleBackColor = true;
            // 
            // maskedDuration
            // 
            this.maskedDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.maskedDuration.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedDuration.Location = new System.Drawing.Point(101, 130);
            this.maskedDuration.Mask = "00h 00m 00s";
            this.maskedDuration.Name = "maskedDuration";
            this.maskedDuration.Size = new System.Drawing.Size(100, 20);
            this.maskedDuration.TabIndex = 75;
            this.maskedDuration.Text = "00000000";
            this.maskedDuration.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.maskedDuration.ManualApply += new lannera.ManualApplyMaskedTextBox.ManualApplyEvent(this.maskedDuration_ManualApply);
            // 
            // comboProgramID
            // 
            this.comboProgramID.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboProgramID.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboProgramID.FormattingEnabled = true;
            this.comboProgramID.Location = new System.Drawing.Point(101, 27);
            this.comboProgramID.MaxDropDownItems = 10;
            this.comboProgramID.Name = "comboProgramID";
            this.comboProgramID.SaveKey = "InputSourceURLMulticastProgramID";
            this.comboProgramID.Size = new System.Drawing.Size(268, 21);
            this.comboProgramID.TabIndex = 73;
            this.comboProgramID.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboProgramID_ManualApply);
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
            this.numericPort.TabIndex = 72;
            this.numericPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericPort.ManualApply += new lannera.ManualApplyNumericUpDown.ManualApplyEvent(this.numericPort_ManualApply);
            // 
            // comboMulticastAddress
            // 
            this.comboMulticastAddress.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboMulticastAddress.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboMulticastAddress.FormattingEnabled = true;
            this.comboMulticastAddress.Location = new System.Drawing.Point(101, 0);
            this.comboMulticastAddress.MaxDropDownItems = 10;
            this.comboMulticastAddress.Name = "comboMulticastAddress";
            this.comboMulticastAddress.SaveKey = "InputSourceURLMulticastAddress";
            this.comboMulticastAddress.Size = new System.Drawing.Size(108, 21);
            this.comboMulticastAddress.TabIndex = 70;
            this.comboMulticastAddress.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboMulticastAddress_ManualApply);
            // 
            // comboVideoID
            // 
            this.comboVideoID.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboVideoID.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboVideoID.FormattingEnabled = true;
            this.comboVideoID.Location = new System.Drawing.Point(238, 54);
            this.comboVideoID.MaxDropDownItems = 10;
            this.comboVideoID.Name = "comboVideoID";
            this.comboVideoID.SaveKey = "InputSourceURLMulticastVideoID";
            this.comboVideoID.Size = new System.Drawing.Size(131, 21);
            this.comboVideoID.TabIndex = 82;
            this.comboVideoID.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboVideoID_ManualApply);
            // 
            // comboAudioID
            // 
            this.comboAudioID.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboAudioID.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboAudioID.FormattingEnabled = true;
            this.comboAudioID.Location = new System.Drawing.Point(101, 54);
            this.comboAudioID.MaxDropDownItems = 10;
            this.comboAudioID.Name = "comboAudioID";
            this.comboAudioID.SaveKey = "InputSourceURLMulicastAudioID";
            this.comboAudioID.Size = new System.Drawing.Size(131, 21);
            this.comboAudioID.TabIndex = 79;
            this.comboAudioID.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboAudioID_ManualApply);
            // 
            // comboLocalInterface
            // 
            this.comboLocalInterface.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboLocalInterface.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboLocalInterface.FormattingEnabled = true;
            this.comboLocalInterface.Location = new System.Drawing.Point(101, 81);
            this.comboLocalInterface.MaxDropDownItems = 10;
            this.comboLocalInterface.Name = "comboLocalInterface";
            this.comboLocalInterface.SaveKey = "InputSourceURLMulticastLocalInterface";
            this.comboLocalInterface.Size = new System.Drawing.Size(108, 21);
            this.comboLocalInterface.TabIndex = 84;
            this.comboLocalInterface.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboLocalInterface_ManualApply);
            // 
            // labelLocalInterface
            // 
            this.labelLocalInterface.AutoSize = true;
            this.labelLocalInterface.Location = new System.Drawing.Point(3, 84);
            this.labelLocalInterface.Name = "labelLocalInterface";
            this.labelLocalInterface.Size = new System.Drawing.Size(81, 13);
            this.labelLocalInterface.TabIndex = 85;
            this.labelLocalInterface.Text = "Local Interface:";
            // 
            // InputSourceNetworkMulticastMPTS
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelLocalInterface);
            this.Controls.Add(this.comboLocalInterface);
            this.Controls.Add(this.buttonAdvanced);
            this.Controls.Add(this.maskedDuration);
            this.Controls.Add(this.checkDuration);
            this.Controls.Add(this.comboProgramID);
            this.Controls.Add(this.numericPort);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.comboMulticastAddress);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.comboVideoID);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.labelAudioVideoID);
            this.Controls.Add(this.labelProgramID);
            this.Controls.Add(this.labelMulticastAddress);
            this.Controls.Add(this.comboAudioID);
            this.Name = "InputSourceNetworkMulticastMPTS";
            this.Size = new System.Drawing.Size(402, 150);
            ((System.ComponentModel.ISupportInitialize)(this.numericPort)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonAdvanced;
        private System.Windows.Forms.CheckBox checkDuration;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label labelAudioVideoID;
        private System.Windows.Forms.Label labelProgramID;
        private System.Windows.Forms.Label labelMulticastAddress;
        private lannera.ManualApplyMaskedTextBox maskedDuration;
        private lannera.ManualApplyPersistentComboBox comboProgramID;
        private lannera.ManualApplyNumericUpDown numericPort;
        private lannera.ManualApplyPersistentComboBox comboMulticastAddress;
        private lannera.ManualApplyPersistentComboBox comboVideoID;
        private lannera.ManualApplyPersistentComboBox comboAudioID;
        private lannera.ManualApplyPersistentComboBox comboLocalInterface;
        private System.Windows.Forms.Label labelLocalInterface;
    }
}
