namespace lannera
{
    partial class Preferences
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Preferences));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.tabControlPrefs = new System.Windows.Forms.TabControl();
            this.pageFileLocations = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonTmpBrowse = new System.Windows.Forms.Button();
            this.comboTmp = new lannera.PersistentComboBox();
            this.radioTmpOther = new System.Windows.Forms.RadioButton();
            this.radioTmpSame = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labelServer = new System.Windows.Forms.Label();
            this.labelAudience = new System.Windows.Forms.Label();
            this.buttonServerBrowse = new System.Windows.Forms.Button();
            this.comboServerDirectory = new lannera.PersistentComboBox();
            this.buttonAudienceBrowse = new System.Windows.Forms.Button();
            this.comboAudienceDirectory = new lannera.PersistentComboBox();
            this.pageFileLogging = new System.Windows.Forms.TabPage();
            this.groupLogFileRolling = new System.Windows.Forms.GroupBox();
            this.comboRollTimeLimit = new System.Windows.Forms.ComboBox();
            this.radioTimeBasedRoll = new System.Windows.Forms.RadioButton();
            this.label35 = new System.Windows.Forms.Label();
            this.labelMB = new System.Windows.Forms.Label();
            this.numericRollSizeLimit = new lannera.SaturatingNumericUpDown();
            this.radioSizeBasedRoll = new System.Windows.Forms.RadioButton();
            this.checkEnableLogFileRolling = new System.Windows.Forms.CheckBox();
            this.groupLoggingSettings = new System.Windows.Forms.GroupBox();
            this.listBoxFunctionalArea = new System.Windows.Forms.CheckedListBox();
            this.listBoxMessageSeverity = new System.Windows.Forms.CheckedListBox();
            this.listBoxMessageFormat = new System.Windows.Forms.ListBox();
            this.labelFunctionalArea = new System.Windows.Forms.Label();
            this.labelMessageSeverity = new System.Windows.Forms.Label();
            this.labelMessageFormat = new System.Windows.Forms.Label();
            this.groupLogFileLocations = new System.Windows.Forms.GroupBox();
            this.buttonLogFileBrowse = new System.Windows.Forms.Button();
            this.comboLogFile = new lannera.PersistentComboBox();
            this.tabPageAVSignalDetection = new System.Windows.Forms.TabPage();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.checkBoxVideoWatchdogs = new System.Windows.Forms.CheckBox();
            this.label18 = new System.Windows.Forms.Label();
            this.numericFrozenTime = new lannera.SaturatingNumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.numericFrozenComplexity = new lannera.SaturatingNumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.numericNoisyTime = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.numericNoisyComplexity = new lannera.SaturatingNumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.numericNoSignalTime = new lannera.SaturatingNumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.numericNoSignalComplexity = new lannera.SaturatingNumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxAudioWatchdogs = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.numericOutOfPhaseSeconds = new lannera.SaturatingNumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.numericClippingSeconds = new lannera.SaturatingNumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericImbalanceSeconds = new lannera.SaturatingNumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.numericSilenceSeconds = new lannera.SaturatingNumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.numericSilenceLevel = new lannera.SaturatingNumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.numericAnalyzeVideoTime = new lannera.SaturatingNumericUpDown();
            this.numericSuppressMessagesTime = new lannera.SaturatingNumericUpDown();
            this.checkBoxEnableSNMP = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.comboAgentAddress = new lannera.PersistentComboBox();
            this.label24 = new System.Windows.Forms.Label();
            this.numericAgentPort = new lannera.SaturatingNumericUpDown();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.checkBoxEnableTraps = new System.Windows.Forms.CheckBox();
            this.label25 = new System.Windows.Forms.Label();
            this.numericTrapsInterval = new System.Windows.Forms.NumericUpDown();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.numericMemoryTrigger1 = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.numericCPUTrigger = new System.Windows.Forms.NumericUpDown();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.numericMemoryTrigger2 = new System.Windows.Forms.NumericUpDown();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.numericMemoryTrigger3 = new System.Windows.Forms.NumericUpDown();
            this.label34 = new System.Windows.Forms.Label();
            this.tabControlPrefs.SuspendLayout();
            this.pageFileLocations.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.pageFileLogging.SuspendLayout();
            this.groupLogFileRolling.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRollSizeLimit)).BeginInit();
            this.groupLoggingSettings.SuspendLayout();
            this.groupLogFileLocations.SuspendLayout();
            this.tabPageAVSignalDetection.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericFrozenTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFrozenComplexity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoisyTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoisyComplexity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoSignalTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoSignalComplexity)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericOutOfPhaseSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericClippingSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericImbalanceSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSilenceSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSilenceLevel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAnalyzeVideoTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSuppressMessagesTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAgentPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTrapsInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMemoryTrigger1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCPUTrigger)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMemoryTrigger2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMemoryTrigger3)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(429, 479);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 101;
            this.buttonCancel.Text = "取消(&C)";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(348, 479);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 100;
            this.buttonOK.Text = "确认(&O)";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // tabControlPrefs
            // 
            this.tabControlPrefs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlPrefs.Controls.Add(this.pageFileLocations);
            this.tabControlPrefs.Controls.Add(this.pageFileLogging);
            this.tabControlPrefs.Controls.Add(this.tabPageAVSignalDetection);
            this.tabControlPrefs.Location = new System.Drawing.Point(3, 3);
            this.tabControlPrefs.Name = "tabControlPrefs";
            this.tabControlPrefs.SelectedIndex = 0;
            this.tabControlPrefs.Size = new System.Drawing.Size(505, 470);
            this.tabControlPrefs.TabIndex = 16;
            // 
            // pageFileLocations
            // 
            this.pageFileLocations.Controls.Add(this.groupBox3);
            this.pageFileLocations.Controls.Add(this.groupBox2);
            this.pageFileLocations.Location = new System.Drawing.Point(4, 22);
            this.pageFileLocations.Name = "pageFileLocations";
            this.pageFileLocations.Padding = new System.Windows.Forms.Padding(3);
            this.pageFileLocations.Size = new System.Drawing.Size(497, 444);
            this.pageFileLocations.TabIndex = 1;
            this.pageFileLocations.Text = "文件位置";
            this.pageFileLocations.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.buttonTmpBrowse);
            this.groupBox3.Controls.Add(this.comboTmp);
            this.groupBox3.Controls.Add(this.radioTmpOther);
            this.groupBox3.Controls.Add(this.radioTmpSame);
            this.groupBox3.Location = new System.Drawing.Point(8, 95);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(486, 69);
            this.groupBox3.TabIndex = 30;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "临时文件目录";
            // 
            // buttonTmpBrowse
            // 
            this.buttonTmpBrowse.AutoSize = true;
            this.buttonTmpBrowse.Image = global::lannera.Properties.Resources.rp_open_norm_162;
            this.buttonTmpBrowse.Location = new System.Drawing.Point(458, 39);
            this.buttonTmpBrowse.Name = "buttonTmpBrowse";
            this.buttonTmpBrowse.Size = new System.Drawing.Size(22, 23);
            this.buttonTmpBrowse.TabIndex = 34;
            this.buttonTmpBrowse.UseVisualStyleBackColor = true;
            this.buttonTmpBrowse.Click += new System.EventHandler(this.buttonTmpBrowse_Click);
            // 
            // comboTmp
            // 
            this.comboTmp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboTmp.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboTmp.FormattingEnabled = true;
            this.comboTmp.Location = new System.Drawing.Point(81, 41);
            this.comboTmp.MaxDropDownItems = 10;
            this.comboTmp.Name = "comboTmp";
            this.comboTmp.SaveKey = "PreferencesLocationsTmp";
            this.comboTmp.Size = new System.Drawing.Size(371, 21);
            this.comboTmp.TabIndex = 33;
            // 
            // radioTmpOther
            // 
            this.radioTmpOther.AutoSize = true;
            this.radioTmpOther.Location = new System.Drawing.Point(6, 42);
            this.radioTmpOther.Name = "radioTmpOther";
            this.radioTmpOther.Size = new System.Drawing.Size(76, 17);
            this.radioTmpOther.TabIndex = 32;
            this.radioTmpOther.TabStop = true;
            this.radioTmpOther.Text = "其它位置:";
            this.radioTmpOther.UseVisualStyleBackColor = true;
            this.radioTmpOther.CheckedChanged += new System.EventHandler(this.radioTmpOther_CheckedChanged);
            // 
            // radioTmpSame
            // 
            this.radioTmpSame.AutoSize = true;
            this.radioTmpSame.Location = new System.Drawing.Point(6, 19);
            this.radioTmpSame.Name = "radioTmpSame";
            this.radioTmpSame.Size = new System.Drawing.Size(121, 17);
            this.radioTmpSame.TabIndex = 31;
            this.radioTmpSame.TabStop = true;
            this.radioTmpSame.Text = "与目标文件同位置";
            this.radioTmpSame.UseVisualStyleBackColor = true;
            this.radioTmpSame.CheckedChanged += new System.EventHandler(this.radioTmpSame_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.labelServer);
            this.groupBox2.Controls.Add(this.labelAudience);
            this.groupBox2.Controls.Add(this.buttonServerBrowse);
            this.groupBox2.Controls.Add(this.comboServerDirectory);
            this.groupBox2.Controls.Add(this.buttonAudienceBrowse);
            this.groupBox2.Controls.Add(this.comboAudienceDirectory);
            this.groupBox2.Location = new System.Drawing.Point(8, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(486, 58);
            this.groupBox2.TabIndex = 20;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "模板目录";
            // 
            // labelServer
            // 
            this.labelServer.AutoSize = true;
            this.labelServer.Location = new System.Drawing.Point(7, 52);
            this.labelServer.Name = "labelServer";
            this.labelServer.Size = new System.Drawing.Size(46, 13);
            this.labelServer.TabIndex = 7;
            this.labelServer.Text = "服务器:";
            this.labelServer.Visible = false;
            // 
            // labelAudience
            // 
            this.labelAudience.AutoSize = true;
            this.labelAudience.Location = new System.Drawing.Point(7, 25);
            this.labelAudience.Name = "labelAudience";
            this.labelAudience.Size = new System.Drawing.Size(46, 13);
            this.labelAudience.TabIndex = 2;
            this.labelAudience.Text = "接收端:";
            // 
            // buttonServerBrowse
            // 
            this.buttonServerBrowse.AutoSize = true;
            this.buttonServerBrowse.Image = global::lannera.Properties.Resources.rp_open_norm_162;
            this.buttonServerBrowse.Location = new System.Drawing.Point(458, 47);
            this.buttonServerBrowse.Name = "buttonServerBrowse";
            this.buttonServerBrowse.Size = new System.Drawing.Size(22, 23);
            this.buttonServerBrowse.TabIndex = 25;
            this.buttonServerBrowse.UseVisualStyleBackColor = true;
            this.buttonServerBrowse.Visible = false;
            this.buttonServerBrowse.Click += new System.EventHandler(this.buttonServerBrowse_Click);
            // 
            // comboServerDirectory
            // 
            this.comboServerDirectory.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboServerDirectory.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboServerDirectory.FormattingEnabled = true;
            this.comboServerDirectory.Location = new System.Drawing.Point(68, 49);
            this.comboServerDirectory.MaxDropDownItems = 10;
            this.comboServerDirectory.Name = "comboServerDirectory";
            this.comboServerDirectory.SaveKey = "PreferencesLocationsServer";
            this.comboServerDirectory.Size = new System.Drawing.Size(384, 21);
            this.comboServerDirectory.TabIndex = 24;
            this.comboServerDirectory.Visible = false;
            // 
            // buttonAudienceBrowse
            // 
            this.buttonAudienceBrowse.AutoSize = true;
            this.buttonAudienceBrowse.Image = global::lannera.Properties.Resources.rp_open_norm_162;
            this.buttonAudienceBrowse.Location = new System.Drawing.Point(458, 20);
            this.buttonAudienceBrowse.Name = "buttonAudienceBrowse";
            this.buttonAudienceBrowse.Size = new System.Drawing.Size(22, 23);
            this.buttonAudienceBrowse.TabIndex = 22;
            this.buttonAudienceBrowse.UseVisualStyleBackColor = true;
            this.buttonAudienceBrowse.Click += new System.EventHandler(this.buttonAudienceBrowse_Click);
            // 
            // comboAudienceDirectory
            // 
            this.comboAudienceDirectory.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboAudienceDirectory.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboAudienceDirectory.FormattingEnabled = true;
            this.comboAudienceDirectory.Location = new System.Drawing.Point(68, 22);
            this.comboAudienceDirectory.MaxDropDownItems = 10;
            this.comboAudienceDirectory.Name = "comboAudienceDirectory";
            this.comboAudienceDirectory.SaveKey = "PreferencesLocationsAudience";
            this.comboAudienceDirectory.Size = new System.Drawing.Size(384, 21);
            this.comboAudienceDirectory.TabIndex = 21;
            // 
            // pageFileLogging
            // 
            this.pageFileLogging.Controls.Add(this.groupLogFileRolling);
            this.pageFileLogging.Controls.Add(this.groupLoggingSettings);
            this.pageFileLogging.Controls.Add(this.groupLogFileLocations);
            this.pageFileLogging.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pageFileLogging.Location = new System.Drawing.Point(4, 22);
            this.pageFileLogging.Name = "pageFileLogging";
            this.pageFileLogging.Size = new System.Drawing.Size(497, 444);
            this.pageFileLogging.TabIndex = 2;
            this.pageFileLogging.Text = "文件日志";
            this.pageFileLogging.UseVisualStyleBackColor = true;
            // 
            // groupLogFileRolling
            // 
            this.groupLogFileRolling.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupLogFileRolling.Controls.Add(this.comboRollTimeLimit);
            this.groupLogFileRolling.Controls.Add(this.radioTimeBasedRoll);
            this.groupLogFileRolling.Controls.Add(this.label35);
            this.groupLogFileRolling.Controls.Add(this.labelMB);
            this.groupLogFileRolling.Controls.Add(this.numericRollSizeLimit);
            this.groupLogFileRolling.Controls.Add(this.radioSizeBasedRoll);
            this.groupLogFileRolling.Controls.Add(this.checkEnableLogFileRolling);
            this.groupLogFileRolling.Location = new System.Drawing.Point(8, 186);
            this.groupLogFileRolling.Name = "groupLogFileRolling";
            this.groupLogFileRolling.Size = new System.Drawing.Size(486, 97);
            this.groupLogFileRolling.TabIndex = 70;
            this.groupLogFileRolling.TabStop = false;
            this.groupLogFileRolling.Text = "日志文件滚动";
            // 
            // comboRollTimeLimit
            // 
            this.comboRollTimeLimit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboRollTimeLimit.FormattingEnabled = true;
            this.comboRollTimeLimit.Items.AddRange(new object[] {
            "小时",
            "天",
            "周",
            "月"});
            this.comboRollTimeLimit.Location = new System.Drawing.Point(281, 41);
            this.comboRollTimeLimit.Name = "comboRollTimeLimit";
            this.comboRollTimeLimit.Size = new System.Drawing.Size(98, 21);
            this.comboRollTimeLimit.TabIndex = 75;
            // 
            // radioTimeBasedRoll
            // 
            this.radioTimeBasedRoll.AutoSize = true;
            this.radioTimeBasedRoll.Location = new System.Drawing.Point(238, 42);
            this.radioTimeBasedRoll.Name = "radioTimeBasedRoll";
            this.radioTimeBasedRoll.Size = new System.Drawing.Size(37, 17);
            this.radioTimeBasedRoll.TabIndex = 74;
            this.radioTimeBasedRoll.TabStop = true;
            this.radioTimeBasedRoll.Text = "每";
            this.radioTimeBasedRoll.UseVisualStyleBackColor = true;
            this.radioTimeBasedRoll.CheckedChanged += new System.EventHandler(this.radioTimeBasedRoll_CheckedChanged);
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(385, 44);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(55, 13);
            this.label35.TabIndex = 6;
            this.label35.Text = "滚动文档";
            // 
            // labelMB
            // 
            this.labelMB.AutoSize = true;
            this.labelMB.Location = new System.Drawing.Point(152, 44);
            this.labelMB.Name = "labelMB";
            this.labelMB.Size = new System.Drawing.Size(74, 13);
            this.labelMB.TabIndex = 6;
            this.labelMB.Text = "MB 滚动文档";
            // 
            // numericRollSizeLimit
            // 
            this.numericRollSizeLimit.Location = new System.Drawing.Point(81, 42);
            this.numericRollSizeLimit.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericRollSizeLimit.Name = "numericRollSizeLimit";
            this.numericRollSizeLimit.Size = new System.Drawing.Size(65, 20);
            this.numericRollSizeLimit.TabIndex = 73;
            this.numericRollSizeLimit.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // radioSizeBasedRoll
            // 
            this.radioSizeBasedRoll.AutoSize = true;
            this.radioSizeBasedRoll.Location = new System.Drawing.Point(26, 42);
            this.radioSizeBasedRoll.Name = "radioSizeBasedRoll";
            this.radioSizeBasedRoll.Size = new System.Drawing.Size(49, 17);
            this.radioSizeBasedRoll.TabIndex = 72;
            this.radioSizeBasedRoll.TabStop = true;
            this.radioSizeBasedRoll.Text = "每隔";
            this.radioSizeBasedRoll.UseVisualStyleBackColor = true;
            this.radioSizeBasedRoll.CheckedChanged += new System.EventHandler(this.radioSizeBasedRoll_CheckedChanged);
            // 
            // checkEnableLogFileRolling
            // 
            this.checkEnableLogFileRolling.AutoSize = true;
            this.checkEnableLogFileRolling.Location = new System.Drawing.Point(6, 19);
            this.checkEnableLogFileRolling.Name = "checkEnableLogFileRolling";
            this.checkEnableLogFileRolling.Size = new System.Drawing.Size(122, 17);
            this.checkEnableLogFileRolling.TabIndex = 71;
            this.checkEnableLogFileRolling.Text = "启用日志文件滚动";
            this.checkEnableLogFileRolling.UseVisualStyleBackColor = true;
            this.checkEnableLogFileRolling.CheckedChanged += new System.EventHandler(this.checkEnableLogFileRolling_CheckedChanged);
            // 
            // groupLoggingSettings
            // 
            this.groupLoggingSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupLoggingSettings.Controls.Add(this.listBoxFunctionalArea);
            this.groupLoggingSettings.Controls.Add(this.listBoxMessageSeverity);
            this.groupLoggingSettings.Controls.Add(this.listBoxMessageFormat);
            this.groupLoggingSettings.Controls.Add(this.labelFunctionalArea);
            this.groupLoggingSettings.Controls.Add(this.labelMessageSeverity);
            this.groupLoggingSettings.Controls.Add(this.labelMessageFormat);
            this.groupLoggingSettings.Location = new System.Drawing.Point(8, 70);
            this.groupLoggingSettings.Name = "groupLoggingSettings";
            this.groupLoggingSettings.Size = new System.Drawing.Size(486, 110);
            this.groupLoggingSettings.TabIndex = 60;
            this.groupLoggingSettings.TabStop = false;
            this.groupLoggingSettings.Text = "日志设置";
            // 
            // listBoxFunctionalArea
            // 
            this.listBoxFunctionalArea.FormattingEnabled = true;
            this.listBoxFunctionalArea.Location = new System.Drawing.Point(319, 38);
            this.listBoxFunctionalArea.Name = "listBoxFunctionalArea";
            this.listBoxFunctionalArea.Size = new System.Drawing.Size(120, 64);
            this.listBoxFunctionalArea.TabIndex = 63;
            // 
            // listBoxMessageSeverity
            // 
            this.listBoxMessageSeverity.FormattingEnabled = true;
            this.listBoxMessageSeverity.Items.AddRange(new object[] {
            "错误",
            "警告",
            "提示",
            "诊断"});
            this.listBoxMessageSeverity.Location = new System.Drawing.Point(150, 38);
            this.listBoxMessageSeverity.Name = "listBoxMessageSeverity";
            this.listBoxMessageSeverity.Size = new System.Drawing.Size(120, 64);
            this.listBoxMessageSeverity.TabIndex = 62;
            // 
            // listBoxMessageFormat
            // 
            this.listBoxMessageFormat.FormattingEnabled = true;
            this.listBoxMessageFormat.Items.AddRange(new object[] {
            "详细",
            "简明"});
            this.listBoxMessageFormat.Location = new System.Drawing.Point(9, 38);
            this.listBoxMessageFormat.Name = "listBoxMessageFormat";
            this.listBoxMessageFormat.Size = new System.Drawing.Size(120, 30);
            this.listBoxMessageFormat.TabIndex = 61;
            // 
            // labelFunctionalArea
            // 
            this.labelFunctionalArea.AutoSize = true;
            this.labelFunctionalArea.Location = new System.Drawing.Point(316, 22);
            this.labelFunctionalArea.Name = "labelFunctionalArea";
            this.labelFunctionalArea.Size = new System.Drawing.Size(46, 13);
            this.labelFunctionalArea.TabIndex = 2;
            this.labelFunctionalArea.Text = "功能区:";
            // 
            // labelMessageSeverity
            // 
            this.labelMessageSeverity.AutoSize = true;
            this.labelMessageSeverity.Location = new System.Drawing.Point(147, 22);
            this.labelMessageSeverity.Name = "labelMessageSeverity";
            this.labelMessageSeverity.Size = new System.Drawing.Size(58, 13);
            this.labelMessageSeverity.TabIndex = 1;
            this.labelMessageSeverity.Text = "消息类型:";
            // 
            // labelMessageFormat
            // 
            this.labelMessageFormat.AutoSize = true;
            this.labelMessageFormat.Location = new System.Drawing.Point(6, 22);
            this.labelMessageFormat.Name = "labelMessageFormat";
            this.labelMessageFormat.Size = new System.Drawing.Size(58, 13);
            this.labelMessageFormat.TabIndex = 0;
            this.labelMessageFormat.Text = "消息格式:";
            // 
            // groupLogFileLocations
            // 
            this.groupLogFileLocations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupLogFileLocations.Controls.Add(this.buttonLogFileBrowse);
            this.groupLogFileLocations.Controls.Add(this.comboLogFile);
            this.groupLogFileLocations.Location = new System.Drawing.Point(8, 12);
            this.groupLogFileLocations.Name = "groupLogFileLocations";
            this.groupLogFileLocations.Size = new System.Drawing.Size(486, 52);
            this.groupLogFileLocations.TabIndex = 50;
            this.groupLogFileLocations.TabStop = false;
            this.groupLogFileLocations.Text = "日志文件位置";
            // 
            // buttonLogFileBrowse
            // 
            this.buttonLogFileBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonLogFileBrowse.AutoSize = true;
            this.buttonLogFileBrowse.Image = global::lannera.Properties.Resources.rp_open_norm_162;
            this.buttonLogFileBrowse.Location = new System.Drawing.Point(458, 19);
            this.buttonLogFileBrowse.Name = "buttonLogFileBrowse";
            this.buttonLogFileBrowse.Size = new System.Drawing.Size(22, 23);
            this.buttonLogFileBrowse.TabIndex = 52;
            this.buttonLogFileBrowse.UseVisualStyleBackColor = true;
            this.buttonLogFileBrowse.Click += new System.EventHandler(this.buttonLogFileBrowse_Click);
            // 
            // comboLogFile
            // 
            this.comboLogFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboLogFile.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboLogFile.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.comboLogFile.FormattingEnabled = true;
            this.comboLogFile.Location = new System.Drawing.Point(6, 19);
            this.comboLogFile.MaxDropDownItems = 10;
            this.comboLogFile.Name = "comboLogFile";
            this.comboLogFile.SaveKey = "PreferencesLoggingFile";
            this.comboLogFile.Size = new System.Drawing.Size(446, 21);
            this.comboLogFile.TabIndex = 51;
            // 
            // tabPageAVSignalDetection
            // 
            this.tabPageAVSignalDetection.Controls.Add(this.label22);
            this.tabPageAVSignalDetection.Controls.Add(this.label21);
            this.tabPageAVSignalDetection.Controls.Add(this.label20);
            this.tabPageAVSignalDetection.Controls.Add(this.label19);
            this.tabPageAVSignalDetection.Controls.Add(this.groupBox5);
            this.tabPageAVSignalDetection.Controls.Add(this.groupBox1);
            this.tabPageAVSignalDetection.Controls.Add(this.numericAnalyzeVideoTime);
            this.tabPageAVSignalDetection.Controls.Add(this.numericSuppressMessagesTime);
            this.tabPageAVSignalDetection.Location = new System.Drawing.Point(4, 22);
            this.tabPageAVSignalDetection.Name = "tabPageAVSignalDetection";
            this.tabPageAVSignalDetection.Size = new System.Drawing.Size(497, 444);
            this.tabPageAVSignalDetection.TabIndex = 4;
            this.tabPageAVSignalDetection.Text = "音视频信号监测";
            this.tabPageAVSignalDetection.UseVisualStyleBackColor = true;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(387, 273);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(19, 13);
            this.label22.TabIndex = 26;
            this.label22.Text = "秒";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(28, 273);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(305, 13);
            this.label21.TabIndex = 27;
            this.label21.Text = "为尽可能减少对CPU的影响，视频帧分析的间隔不得超过";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(187, 328);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(31, 13);
            this.label20.TabIndex = 26;
            this.label20.Text = "分钟";
            this.label20.Visible = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(25, 328);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(91, 13);
            this.label19.TabIndex = 26;
            this.label19.Text = "将重复消息禁止";
            this.label19.Visible = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.checkBoxVideoWatchdogs);
            this.groupBox5.Controls.Add(this.label18);
            this.groupBox5.Controls.Add(this.numericFrozenTime);
            this.groupBox5.Controls.Add(this.label17);
            this.groupBox5.Controls.Add(this.numericFrozenComplexity);
            this.groupBox5.Controls.Add(this.label16);
            this.groupBox5.Controls.Add(this.label15);
            this.groupBox5.Controls.Add(this.numericNoisyTime);
            this.groupBox5.Controls.Add(this.label14);
            this.groupBox5.Controls.Add(this.numericNoisyComplexity);
            this.groupBox5.Controls.Add(this.label13);
            this.groupBox5.Controls.Add(this.label12);
            this.groupBox5.Controls.Add(this.numericNoSignalTime);
            this.groupBox5.Controls.Add(this.label11);
            this.groupBox5.Controls.Add(this.numericNoSignalComplexity);
            this.groupBox5.Controls.Add(this.label10);
            this.groupBox5.Location = new System.Drawing.Point(19, 157);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(456, 103);
            this.groupBox5.TabIndex = 30;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "                                                  ";
            // 
            // checkBoxVideoWatchdogs
            // 
            this.checkBoxVideoWatchdogs.AutoSize = true;
            this.checkBoxVideoWatchdogs.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxVideoWatchdogs.Location = new System.Drawing.Point(14, 0);
            this.checkBoxVideoWatchdogs.Name = "checkBoxVideoWatchdogs";
            this.checkBoxVideoWatchdogs.Size = new System.Drawing.Size(98, 17);
            this.checkBoxVideoWatchdogs.TabIndex = 41;
            this.checkBoxVideoWatchdogs.Text = "启用视频监测";
            this.checkBoxVideoWatchdogs.UseVisualStyleBackColor = false;
            this.checkBoxVideoWatchdogs.CheckedChanged += new System.EventHandler(this.checkBoxVideoWatchdogs_CheckedChanged);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(285, 77);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(139, 13);
            this.label18.TabIndex = 25;
            this.label18.Text = "，则报告监测到信号凝滞";
            // 
            // numericFrozenTime
            // 
            this.numericFrozenTime.Location = new System.Drawing.Point(134, 75);
            this.numericFrozenTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericFrozenTime.Name = "numericFrozenTime";
            this.numericFrozenTime.Size = new System.Drawing.Size(50, 20);
            this.numericFrozenTime.TabIndex = 47;
            this.numericFrozenTime.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(188, 77);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(43, 13);
            this.label17.TabIndex = 23;
            this.label17.Text = "秒低于";
            // 
            // numericFrozenComplexity
            // 
            this.numericFrozenComplexity.DecimalPlaces = 1;
            this.numericFrozenComplexity.Location = new System.Drawing.Point(233, 75);
            this.numericFrozenComplexity.Name = "numericFrozenComplexity";
            this.numericFrozenComplexity.Size = new System.Drawing.Size(50, 20);
            this.numericFrozenComplexity.TabIndex = 46;
            this.numericFrozenComplexity.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(6, 77);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(127, 13);
            this.label16.TabIndex = 21;
            this.label16.Text = "当视频复杂度变化连续";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(263, 51);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(139, 13);
            this.label15.TabIndex = 20;
            this.label15.Text = "，则报告监测到信号嘈杂";
            // 
            // numericNoisyTime
            // 
            this.numericNoisyTime.Location = new System.Drawing.Point(109, 49);
            this.numericNoisyTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericNoisyTime.Name = "numericNoisyTime";
            this.numericNoisyTime.Size = new System.Drawing.Size(50, 20);
            this.numericNoisyTime.TabIndex = 45;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(163, 51);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(43, 13);
            this.label14.TabIndex = 18;
            this.label14.Text = "秒超过";
            // 
            // numericNoisyComplexity
            // 
            this.numericNoisyComplexity.DecimalPlaces = 1;
            this.numericNoisyComplexity.Location = new System.Drawing.Point(211, 49);
            this.numericNoisyComplexity.Name = "numericNoisyComplexity";
            this.numericNoisyComplexity.Size = new System.Drawing.Size(50, 20);
            this.numericNoisyComplexity.TabIndex = 44;
            this.numericNoisyComplexity.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(6, 51);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(103, 13);
            this.label13.TabIndex = 16;
            this.label13.Text = "当视频复杂度连续";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(263, 25);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(151, 13);
            this.label12.TabIndex = 14;
            this.label12.Text = "，则报告监测到无视频信号";
            // 
            // numericNoSignalTime
            // 
            this.numericNoSignalTime.Location = new System.Drawing.Point(109, 23);
            this.numericNoSignalTime.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericNoSignalTime.Name = "numericNoSignalTime";
            this.numericNoSignalTime.Size = new System.Drawing.Size(50, 20);
            this.numericNoSignalTime.TabIndex = 43;
            this.numericNoSignalTime.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(163, 25);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(43, 13);
            this.label11.TabIndex = 14;
            this.label11.Text = "秒低于";
            // 
            // numericNoSignalComplexity
            // 
            this.numericNoSignalComplexity.DecimalPlaces = 1;
            this.numericNoSignalComplexity.Location = new System.Drawing.Point(211, 23);
            this.numericNoSignalComplexity.Name = "numericNoSignalComplexity";
            this.numericNoSignalComplexity.Size = new System.Drawing.Size(50, 20);
            this.numericNoSignalComplexity.TabIndex = 42;
            this.numericNoSignalComplexity.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 25);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(103, 13);
            this.label10.TabIndex = 14;
            this.label10.Text = "当视频复杂度连续";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxAudioWatchdogs);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.numericOutOfPhaseSeconds);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.numericClippingSeconds);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.numericImbalanceSeconds);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.numericSilenceSeconds);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.numericSilenceLevel);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(19, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(456, 139);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "                                                  ";
            // 
            // checkBoxAudioWatchdogs
            // 
            this.checkBoxAudioWatchdogs.AutoSize = true;
            this.checkBoxAudioWatchdogs.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAudioWatchdogs.Location = new System.Drawing.Point(14, 0);
            this.checkBoxAudioWatchdogs.Name = "checkBoxAudioWatchdogs";
            this.checkBoxAudioWatchdogs.Size = new System.Drawing.Size(98, 17);
            this.checkBoxAudioWatchdogs.TabIndex = 20;
            this.checkBoxAudioWatchdogs.Text = "启用音频监测";
            this.checkBoxAudioWatchdogs.UseVisualStyleBackColor = false;
            this.checkBoxAudioWatchdogs.CheckedChanged += new System.EventHandler(this.checkBoxAudioWatchdogs_CheckedChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(189, 101);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(163, 13);
            this.label9.TabIndex = 13;
            this.label9.Text = "不同步，则报告监测到不同步";
            // 
            // numericOutOfPhaseSeconds
            // 
            this.numericOutOfPhaseSeconds.Location = new System.Drawing.Point(133, 99);
            this.numericOutOfPhaseSeconds.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericOutOfPhaseSeconds.Name = "numericOutOfPhaseSeconds";
            this.numericOutOfPhaseSeconds.Size = new System.Drawing.Size(50, 20);
            this.numericOutOfPhaseSeconds.TabIndex = 25;
            this.numericOutOfPhaseSeconds.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 101);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(127, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "当左声道与右声道连续";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(165, 75);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(205, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "秒大于0分贝，则报告监测到削波失真";
            // 
            // numericClippingSeconds
            // 
            this.numericClippingSeconds.Location = new System.Drawing.Point(109, 73);
            this.numericClippingSeconds.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericClippingSeconds.Name = "numericClippingSeconds";
            this.numericClippingSeconds.Size = new System.Drawing.Size(50, 20);
            this.numericClippingSeconds.TabIndex = 24;
            this.numericClippingSeconds.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(6, 75);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(67, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "当声音连续";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(164, 49);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(217, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "秒超过6分贝，则报告监测到声道不平衡";
            // 
            // numericImbalanceSeconds
            // 
            this.numericImbalanceSeconds.Location = new System.Drawing.Point(109, 47);
            this.numericImbalanceSeconds.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericImbalanceSeconds.Name = "numericImbalanceSeconds";
            this.numericImbalanceSeconds.Size = new System.Drawing.Size(50, 20);
            this.numericImbalanceSeconds.TabIndex = 23;
            this.numericImbalanceSeconds.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 49);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(103, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "当左右声道差连续";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(256, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(127, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "秒，则报告监测到静音";
            // 
            // numericSilenceSeconds
            // 
            this.numericSilenceSeconds.Location = new System.Drawing.Point(200, 23);
            this.numericSilenceSeconds.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericSilenceSeconds.Name = "numericSilenceSeconds";
            this.numericSilenceSeconds.Size = new System.Drawing.Size(50, 20);
            this.numericSilenceSeconds.TabIndex = 22;
            this.numericSilenceSeconds.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(162, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(31, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "达到";
            // 
            // numericSilenceLevel
            // 
            this.numericSilenceLevel.DecimalPlaces = 1;
            this.numericSilenceLevel.Location = new System.Drawing.Point(109, 23);
            this.numericSilenceLevel.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericSilenceLevel.Minimum = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.numericSilenceLevel.Name = "numericSilenceLevel";
            this.numericSilenceLevel.Size = new System.Drawing.Size(50, 20);
            this.numericSilenceLevel.TabIndex = 21;
            this.numericSilenceLevel.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(91, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "当音频电平低于";
            // 
            // numericAnalyzeVideoTime
            // 
            this.numericAnalyzeVideoTime.Location = new System.Drawing.Point(334, 271);
            this.numericAnalyzeVideoTime.Maximum = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.numericAnalyzeVideoTime.Name = "numericAnalyzeVideoTime";
            this.numericAnalyzeVideoTime.Size = new System.Drawing.Size(50, 20);
            this.numericAnalyzeVideoTime.TabIndex = 61;
            this.numericAnalyzeVideoTime.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numericSuppressMessagesTime
            // 
            this.numericSuppressMessagesTime.DecimalPlaces = 1;
            this.numericSuppressMessagesTime.Location = new System.Drawing.Point(125, 326);
            this.numericSuppressMessagesTime.Name = "numericSuppressMessagesTime";
            this.numericSuppressMessagesTime.Size = new System.Drawing.Size(50, 20);
            this.numericSuppressMessagesTime.TabIndex = 60;
            this.numericSuppressMessagesTime.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericSuppressMessagesTime.Visible = false;
            // 
            // checkBoxEnableSNMP
            // 
            this.checkBoxEnableSNMP.AutoSize = true;
            this.checkBoxEnableSNMP.Location = new System.Drawing.Point(15, 0);
            this.checkBoxEnableSNMP.Name = "checkBoxEnableSNMP";
            this.checkBoxEnableSNMP.Size = new System.Drawing.Size(146, 17);
            this.checkBoxEnableSNMP.TabIndex = 20;
            this.checkBoxEnableSNMP.Text = "启用简单网络管理协议";
            this.checkBoxEnableSNMP.UseVisualStyleBackColor = true;
            this.checkBoxEnableSNMP.CheckedChanged += new System.EventHandler(this.checkBoxEnableSNMP_CheckedChanged);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(6, 32);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(166, 13);
            this.label23.TabIndex = 1;
            // 
            // comboAgentAddress
            // 
            this.comboAgentAddress.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.comboAgentAddress.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.comboAgentAddress.FormattingEnabled = true;
            this.comboAgentAddress.ItemHeight = 13;
            this.comboAgentAddress.Location = new System.Drawing.Point(178, 29);
            this.comboAgentAddress.MaxDropDownItems = 10;
            this.comboAgentAddress.Name = "comboAgentAddress";
            this.comboAgentAddress.SaveKey = "PreferencesSnmpAgentAddress";
            this.comboAgentAddress.Size = new System.Drawing.Size(211, 21);
            this.comboAgentAddress.TabIndex = 30;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(6, 62);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(166, 13);
            this.label24.TabIndex = 3;
            // 
            // numericAgentPort
            // 
            this.numericAgentPort.Location = new System.Drawing.Point(178, 56);
            this.numericAgentPort.Maximum = new decimal(new int[] {
            63335,
            0,
            0,
            0});
            this.numericAgentPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericAgentPort.Name = "numericAgentPort";
            this.numericAgentPort.Size = new System.Drawing.Size(78, 20);
            this.numericAgentPort.TabIndex = 31;
            this.numericAgentPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // groupBox7
            // 
            this.groupBox7.Location = new System.Drawing.Point(15, 91);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(456, 118);
            this.groupBox7.TabIndex = 50;
            this.groupBox7.TabStop = false;
            // 
            // checkBoxEnableTraps
            // 
            this.checkBoxEnableTraps.AutoSize = true;
            this.checkBoxEnableTraps.Location = new System.Drawing.Point(15, 0);
            this.checkBoxEnableTraps.Name = "checkBoxEnableTraps";
            this.checkBoxEnableTraps.Size = new System.Drawing.Size(170, 17);
            this.checkBoxEnableTraps.TabIndex = 60;
            this.checkBoxEnableTraps.Text = "发送简单网络管理协议陷阱";
            this.checkBoxEnableTraps.UseVisualStyleBackColor = true;
            this.checkBoxEnableTraps.CheckedChanged += new System.EventHandler(this.checkBoxEnableTraps_CheckedChanged);
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(6, 32);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(19, 13);
            this.label25.TabIndex = 6;
            // 
            // numericTrapsInterval
            // 
            this.numericTrapsInterval.DecimalPlaces = 1;
            this.numericTrapsInterval.Location = new System.Drawing.Point(29, 30);
            this.numericTrapsInterval.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numericTrapsInterval.Name = "numericTrapsInterval";
            this.numericTrapsInterval.Size = new System.Drawing.Size(54, 20);
            this.numericTrapsInterval.TabIndex = 70;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(89, 32);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(91, 13);
            this.label26.TabIndex = 8;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(230, 32);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(100, 13);
            this.label27.TabIndex = 9;
            // 
            // numericMemoryTrigger1
            // 
            this.numericMemoryTrigger1.Location = new System.Drawing.Point(362, 30);
            this.numericMemoryTrigger1.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericMemoryTrigger1.Name = "numericMemoryTrigger1";
            this.numericMemoryTrigger1.Size = new System.Drawing.Size(58, 20);
            this.numericMemoryTrigger1.TabIndex = 71;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(426, 32);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(23, 13);
            this.label28.TabIndex = 11;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(6, 58);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(89, 13);
            this.label29.TabIndex = 12;
            // 
            // numericCPUTrigger
            // 
            this.numericCPUTrigger.Location = new System.Drawing.Point(117, 56);
            this.numericCPUTrigger.Name = "numericCPUTrigger";
            this.numericCPUTrigger.Size = new System.Drawing.Size(54, 20);
            this.numericCPUTrigger.TabIndex = 72;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(177, 58);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(15, 13);
            this.label30.TabIndex = 14;
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(230, 58);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(100, 13);
            this.label31.TabIndex = 15;
            // 
            // numericMemoryTrigger2
            // 
            this.numericMemoryTrigger2.Location = new System.Drawing.Point(362, 56);
            this.numericMemoryTrigger2.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericMemoryTrigger2.Name = "numericMemoryTrigger2";
            this.numericMemoryTrigger2.Size = new System.Drawing.Size(58, 20);
            this.numericMemoryTrigger2.TabIndex = 73;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(426, 58);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(23, 13);
            this.label32.TabIndex = 17;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(230, 84);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(100, 13);
            this.label33.TabIndex = 18;
            // 
            // numericMemoryTrigger3
            // 
            this.numericMemoryTrigger3.Location = new System.Drawing.Point(362, 82);
            this.numericMemoryTrigger3.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericMemoryTrigger3.Name = "numericMemoryTrigger3";
            this.numericMemoryTrigger3.Size = new System.Drawing.Size(58, 20);
            this.numericMemoryTrigger3.TabIndex = 74;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(426, 84);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(23, 13);
            this.label34.TabIndex = 20;
            // 
            // Preferences
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(509, 507);
            this.Controls.Add(this.tabControlPrefs);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Preferences";
            this.SaveKey = "PreferencesDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "首选项";
            this.Load += new System.EventHandler(this.Preferences_Load);
            this.tabControlPrefs.ResumeLayout(false);
            this.pageFileLocations.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.pageFileLogging.ResumeLayout(false);
            this.groupLogFileRolling.ResumeLayout(false);
            this.groupLogFileRolling.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericRollSizeLimit)).EndInit();
            this.groupLoggingSettings.ResumeLayout(false);
            this.groupLoggingSettings.PerformLayout();
            this.groupLogFileLocations.ResumeLayout(false);
            this.groupLogFileLocations.PerformLayout();
            this.tabPageAVSignalDetection.ResumeLayout(false);
            this.tabPageAVSignalDetection.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericFrozenTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericFrozenComplexity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoisyTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoisyComplexity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoSignalTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericNoSignalComplexity)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericOutOfPhaseSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericClippingSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericImbalanceSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSilenceSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSilenceLevel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAnalyzeVideoTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSuppressMessagesTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAgentPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTrapsInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMemoryTrigger1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericCPUTrigger)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMemoryTrigger2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMemoryTrigger3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TabControl tabControlPrefs;
        private System.Windows.Forms.TabPage pageFileLocations;
        private System.Windows.Forms.TabPage pageFileLogging;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labelServer;
        private System.Windows.Forms.Label labelAudience;
        private System.Windows.Forms.Button buttonServerBrowse;
        private PersistentComboBox comboServerDirectory;
        private System.Windows.Forms.Button buttonAudienceBrowse;
        private PersistentComboBox comboAudienceDirectory;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button buttonTmpBrowse;
        private PersistentComboBox comboTmp;
        private System.Windows.Forms.RadioButton radioTmpOther;
        private System.Windows.Forms.RadioButton radioTmpSame;
        private System.Windows.Forms.GroupBox groupLoggingSettings;
        private System.Windows.Forms.Label labelMessageFormat;
        private System.Windows.Forms.GroupBox groupLogFileLocations;
        private System.Windows.Forms.Button buttonLogFileBrowse;
        private PersistentComboBox comboLogFile;
        private System.Windows.Forms.CheckedListBox listBoxFunctionalArea;
        private System.Windows.Forms.CheckedListBox listBoxMessageSeverity;
        private System.Windows.Forms.ListBox listBoxMessageFormat;
        private System.Windows.Forms.Label labelFunctionalArea;
        private System.Windows.Forms.Label labelMessageSeverity;
        private System.Windows.Forms.GroupBox groupLogFileRolling;
        private System.Windows.Forms.ComboBox comboRollTimeLimit;
        private System.Windows.Forms.RadioButton radioTimeBasedRoll;
        private System.Windows.Forms.Label labelMB;
        private SaturatingNumericUpDown numericRollSizeLimit;
        private System.Windows.Forms.RadioButton radioSizeBasedRoll;
        private System.Windows.Forms.CheckBox checkEnableLogFileRolling;
        private System.Windows.Forms.TabPage tabPageAVSignalDetection;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        private SaturatingNumericUpDown numericImbalanceSeconds;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private SaturatingNumericUpDown numericSilenceSeconds;
        private System.Windows.Forms.Label label2;
        private SaturatingNumericUpDown numericSilenceLevel;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private SaturatingNumericUpDown numericOutOfPhaseSeconds;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private SaturatingNumericUpDown numericClippingSeconds;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label22;
        private SaturatingNumericUpDown numericAnalyzeVideoTime;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private SaturatingNumericUpDown numericSuppressMessagesTime;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private SaturatingNumericUpDown numericFrozenTime;
        private System.Windows.Forms.Label label17;
        private SaturatingNumericUpDown numericFrozenComplexity;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown numericNoisyTime;
        private System.Windows.Forms.Label label14;
        private SaturatingNumericUpDown numericNoisyComplexity;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private SaturatingNumericUpDown numericNoSignalTime;
        private System.Windows.Forms.Label label11;
        private SaturatingNumericUpDown numericNoSignalComplexity;
        private System.Windows.Forms.CheckBox checkBoxVideoWatchdogs;
        private System.Windows.Forms.CheckBox checkBoxAudioWatchdogs;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.CheckBox checkBoxEnableSNMP;
        private System.Windows.Forms.Label label23;
        private PersistentComboBox comboAgentAddress;
        private System.Windows.Forms.Label label24;
        private SaturatingNumericUpDown numericAgentPort;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox checkBoxEnableTraps;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.NumericUpDown numericTrapsInterval;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown numericMemoryTrigger1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.NumericUpDown numericCPUTrigger;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.NumericUpDown numericMemoryTrigger2;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.NumericUpDown numericMemoryTrigger3;
        private System.Windows.Forms.Label label34;
    }
}
