namespace lannera
{
    partial class InputSourceNetworkSDP
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputSourceNetworkSDP));
            this.labelSDPFilename = new System.Windows.Forms.Label();
            this.checkDuration = new System.Windows.Forms.CheckBox();
            this.buttonAdvanced = new System.Windows.Forms.Button();
            this.fileChooserButton1 = new lannera.FileChooserButton();
            this.maskedDuration = new lannera.ManualApplyMaskedTextBox();
            this.comboSDPFilename = new lannera.ManualApplyPersistentComboBox();
            this.comboLocalInterface = new lannera.ManualApplyPersistentComboBox();
            this.labelLocalInterface = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelSDPFilename
            // 
            this.labelSDPFilename.AutoSize = true;
            this.labelSDPFilename.Location = new System.Drawing.Point(3, 4);
            this.labelSDPFilename.Name = "labelSDPFilename";
            this.labelSDPFilename.Size = new System.Drawing.Size(77, 13);
            this.labelSDPFilename.TabIndex = 3;
            this.labelSDPFilename.Text = "SDP &Filename:";
            // 
            // checkDuration
            // 
            this.checkDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkDuration.AutoSize = true;
            this.checkDuration.Location = new System.Drawing.Point(29, 132);
            this.checkDuration.Name = "checkDuration";
            this.checkDuration.Size = new System.Drawing.Size(66, 17);
            this.checkDuration.TabIndex = 27;
            this.checkDuration.Text = "&Duration";
            this.checkDuration.UseVisualStyleBackColor = true;
            this.checkDuration.CheckedChanged += new System.EventHandler(this.checkDuration_CheckedChanged);
            // 
            // buttonAdvanced
            // 
            this.buttonAdvanced.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAdvanced.Location = new System.Drawing.Point(263, 128);
            this.buttonAdvanced.Name = "buttonAdvanced";
            this.buttonAdvanced.Size = new System.Drawing.Size(133, 23);
            this.buttonAdvanced.TabIndex = 29;
            this.buttonAdvanced.Text = "&Advanced Settings..";
            this.buttonAdvanced.UseVisualStyleBackColor = true;
            this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
            // 
            // fileChooserButton1
            // 
            this.fileChooserButton1.AutoSize = true;
            this.fileChooserButton1.Filename = "";
            this.fileChooserButton1.Filter = "SDP Files (*.sdp)|*.sdp|All Files (*.*)|*.*";
            this.fileChooserButton1.Image = ((System.Drawing.Image)(resources.GetObject("fileChooserButton1.Image")));
            this.fileChooserButton1.InitialDirectory = null;
            this.fileChooserButton1.Location = new System.Drawing.Point(374, -1);
            this.fileChooserButton1.Name = "fileChooserButton1";
            this.fileChooserButton1.Size = new System.Drawing.Size(22, 22);
            this.fileChooserButton1.TabIndex = 5;
            this.fileChooserButton1.Type = lannera.FileChooserButton.TypeEnum.OPEN;
            this.fileChooserButton1.UseVisualStyleBackColor = true;
            // 
            // maskedDuration
            // 
            this.maskedDuration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.maskedDuration.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedDuration.Location = new System.Drawing.Point(101, 130);
            this.maskedDuration.Mask = "00d 00h 00m 00s";
            this.maskedDuration.Name = "maskedDuration";
            this.maskedDuration.Size = new System.Drawing.Size(100, 20);
            this.maskedDuration.TabIndex = 28;
            this.maskedDuration.Text = "00000000";
            this.maskedDuration.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            this.maskedDuration.ManualApply += new lannera.ManualApplyMaskedTextBox.ManualApplyEvent(this.maskedDuration_ManualApply);
            // 
            // comboSDPFilename
            // 
            this.comboSDPFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboSDPFilename.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboSDPFilename.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboSDPFilename.FormattingEnabled = true;
            this.comboSDPFilename.Items.AddRange(new object[] {
            ""});
            this.comboSDPFilename.Location = new System.Drawing.Point(101, 0);
            this.comboSDPFilename.MaxDropDownItems = 10;
            this.comboSDPFilename.Name = "comboSDPFilename";
            this.comboSDPFilename.SaveKey = "InputSourceSDPFilename";
            this.comboSDPFilename.Size = new System.Drawing.Size(268, 21);
            this.comboSDPFilename.TabIndex = 4;
            this.comboSDPFilename.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboSDPFilename_ManualApply);
            // 
            // comboLocalInterface
            // 
            this.comboLocalInterface.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboLocalInterface.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboLocalInterface.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboLocalInterface.FormattingEnabled = true;
            this.comboLocalInterface.Location = new System.Drawing.Point(101, 27);
            this.comboLocalInterface.MaxDropDownItems = 10;
            this.comboLocalInterface.Name = "comboLocalInterface";
            this.comboLocalInterface.SaveKey = "InputSourceSDPLocalInterface";
            this.comboLocalInterface.Size = new System.Drawing.Size(108, 21);
            this.comboLocalInterface.TabIndex = 30;
            this.comboLocalInterface.ManualApply += new lannera.ManualApplyPersistentComboBox.ManualApplyEvent(this.comboLocalInterface_ManualApply);
            // 
            // labelLocalInterface
            // 
            this.labelLocalInterface.AutoSize = true;
            this.labelLocalInterface.Location = new System.Drawing.Point(3, 30);
            this.labelLocalInterface.Name = "labelLocalInterface";
            this.labelLocalInterface.Size = new System.Drawing.Size(81, 13);
            this.labelLocalInterface.TabIndex = 31;
            this.labelLocalInterface.Text = "Local Interface:";
            // 
            // InputSourceNetworkSDP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelLocalInterface);
            this.Controls.Add(this.comboLocalInterface);
            this.Controls.Add(this.fileChooserButton1);
            this.Controls.Add(this.buttonAdvanced);
            this.Controls.Add(this.maskedDuration);
            this.Controls.Add(this.checkDuration);
            this.Controls.Add(this.comboSDPFilename);
            this.Controls.Add(this.labelSDPFilename);
            this.Name = "InputSourceNetworkSDP";
            this.Size = new System.Drawing.Size(402, 150);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ManualApplyPersistentComboBox comboSDPFilename;
        private System.Windows.Forms.Label labelSDPFilename;
        private ManualApplyMaskedTextBox maskedDuration;
        private System.Windows.Forms.CheckBox checkDuration;
        private System.Windows.Forms.Button buttonAdvanced;
        private FileChooserButton fileChooserButton1;
        private ManualApplyPersistentComboBox comboLocalInterface;
        private System.Windows.Forms.Label labelLocalInterface;

    }
}
