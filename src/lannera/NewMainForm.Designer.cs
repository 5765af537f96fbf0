namespace lannera
{
    partial class NewMainForm
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(NewMainForm));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.productIcon = new System.Windows.Forms.ToolStripLabel();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userGuilderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userFeedbackToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkUpdateStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.closeWindow = new System.Windows.Forms.Label();
            this.maxWindow = new System.Windows.Forms.Label();
            this.miniWindow = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.webBrowserAd = new System.Windows.Forms.WebBrowser();
            this.textboxErrorMsg = new System.Windows.Forms.TextBox();
            this.ErrMsg = new System.Windows.Forms.Label();
            this.toolStripButtonInput = new System.Windows.Forms.Label();
            this.toolStripButtonStop = new System.Windows.Forms.Label();
            this.toolStripButtonStart = new System.Windows.Forms.Label();
            this.spliter = new System.Windows.Forms.Label();
            this.panelTitle = new System.Windows.Forms.Panel();
            this.toolStripToolbar = new System.Windows.Forms.ToolStrip();
            this.panelInputTop = new System.Windows.Forms.Panel();
            this.testLabel = new System.Windows.Forms.Label();
            this.pictureBoxAddInputFile = new System.Windows.Forms.PictureBox();
            this.pictureBoxRemoveInputfile = new System.Windows.Forms.PictureBox();
            this.pictureBoxRemoveAllInputfile = new System.Windows.Forms.PictureBox();
            this.labelInputSource = new System.Windows.Forms.Label();
            this.panelOutputTop = new System.Windows.Forms.Panel();
            this.pictureBoxChangeOutputFolder = new System.Windows.Forms.PictureBox();
            this.pictureBoxAddOutput = new System.Windows.Forms.PictureBox();
            this.pictureBoxRemoveOutput = new System.Windows.Forms.PictureBox();
            this.pictureBoxRemoveAllOutput = new System.Windows.Forms.PictureBox();
            this.labelOutputSource = new System.Windows.Forms.Label();
            this.listViewInput = new lannera.NewMainForm.ListViewNF();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderInput = new System.Windows.Forms.ColumnHeader();
            this.panelAdvancedOutput = new System.Windows.Forms.Panel();
            this.labelAdvancedOutputSettings = new System.Windows.Forms.Label();
            this.pictureBoxAdvancedOutputSwitcher = new System.Windows.Forms.PictureBox();
            this.panelAdvancedOutputDetails = new System.Windows.Forms.Panel();
            this.panelMetadata = new System.Windows.Forms.Panel();
            this.buttonAddMetadata = new System.Windows.Forms.Button();
            this.comboBoxMetadata = new System.Windows.Forms.ComboBox();
            this.labelMetadata = new System.Windows.Forms.Label();
            this.groupBoxAudio = new System.Windows.Forms.GroupBox();
            this.labelAudioHz = new System.Windows.Forms.Label();
            this.comboBoxSampleRate = new System.Windows.Forms.ComboBox();
            this.labelSampleRate = new System.Windows.Forms.Label();
            this.labelAudiokbps = new System.Windows.Forms.Label();
            this.comboBoxAudioAvgBitrate = new System.Windows.Forms.ComboBox();
            this.labelAudioAvgBitrate = new System.Windows.Forms.Label();
            this.comboBoxChannels = new System.Windows.Forms.ComboBox();
            this.labelChannels = new System.Windows.Forms.Label();
            this.comboBoxAudioEncoder = new System.Windows.Forms.ComboBox();
            this.labelAudioEncoder = new System.Windows.Forms.Label();
            this.groupBoxAdvancedVideoSettings = new System.Windows.Forms.GroupBox();
            this.comboBoxVideoMaxBitrate = new System.Windows.Forms.ComboBox();
            this.checkBoxTwopass = new System.Windows.Forms.CheckBox();
            this.checkBoxTargetQuality = new System.Windows.Forms.CheckBox();
            this.labelMaxBitrate = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownMaxkeyFrameInterval = new System.Windows.Forms.NumericUpDown();
            this.labelMaxKeyFrameInterval = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownMaxVideoBuffer = new System.Windows.Forms.NumericUpDown();
            this.labelMaxVideoBuffer = new System.Windows.Forms.Label();
            this.labelTargetQualityUnit = new System.Windows.Forms.Label();
            this.numericUpDownTargetQuality = new System.Windows.Forms.NumericUpDown();
            this.labelAdvancedVideoKbps = new System.Windows.Forms.Label();
            this.numericUpDownMaxBitrate = new System.Windows.Forms.NumericUpDown();
            this.checkBoxVBR = new System.Windows.Forms.CheckBox();
            this.groupBoxVideo = new System.Windows.Forms.GroupBox();
            this.comboBoxVideoAvgBitrate = new System.Windows.Forms.ComboBox();
            this.comboBoxFrameRateMode = new System.Windows.Forms.ComboBox();
            this.labelFrameRateMode = new System.Windows.Forms.Label();
            this.comboBoxEncodingComplexity = new System.Windows.Forms.ComboBox();
            this.labelEncodingComplexity = new System.Windows.Forms.Label();
            this.groupBoxFrameSize = new System.Windows.Forms.GroupBox();
            this.frameSizeUserControl = new lannera.FrameSizeControl();
            this.checkBoxFrameHQResize = new System.Windows.Forms.CheckBox();
            this.labelFrameRateUnit = new System.Windows.Forms.Label();
            this.numericUpDownVideoFrameRate = new System.Windows.Forms.NumericUpDown();
            this.labelVideoFrameRate = new System.Windows.Forms.Label();
            this.labelVideoBitRateUnit = new System.Windows.Forms.Label();
            this.numericUpDownVideoAvgBitRate = new System.Windows.Forms.NumericUpDown();
            this.labelVideoAvgBitRate = new System.Windows.Forms.Label();
            this.comboBoxVideoEncoder = new System.Windows.Forms.ComboBox();
            this.labelVideoEncoder = new System.Windows.Forms.Label();
            this.buttonSaveOutputSettings = new System.Windows.Forms.Button();
            this.comboBoxOutputPreset = new System.Windows.Forms.ComboBox();
            this.labelOutputPreset = new System.Windows.Forms.Label();
            this.checkBoxOutputApplyToAll = new System.Windows.Forms.CheckBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelAdvancedInput = new System.Windows.Forms.Panel();
            this.pictureBoxAdvancedInputSwitcher = new System.Windows.Forms.PictureBox();
            this.labelAdvancedInputSettings = new System.Windows.Forms.Label();
            this.pictureBoxInputDown = new System.Windows.Forms.PictureBox();
            this.panelAdvancedInputDetails = new System.Windows.Forms.Panel();
            this.checkBoxInputApplyToAll = new System.Windows.Forms.CheckBox();
            this.groupBoxAudioVedioPrefilter = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelPrefilters = new System.Windows.Forms.FlowLayoutPanel();
            this.panelInputSubtitle1 = new lannera.PanelInputSubtitle();
            this.verticalPanelFiller8 = new lannera.VerticalPanelFiller();
            this.panelInputAudioGainPrefilter = new lannera.PanelInputAudioGainPrefilter();
            this.verticalPanelFiller1 = new lannera.VerticalPanelFiller();
            this.panelInputAudioDelayPrefilter = new lannera.PanelInputAudioDelayPrefilter();
            this.verticalPanelFiller2 = new lannera.VerticalPanelFiller();
            this.panelInputCroppingPrefilter = new lannera.PanelInputCroppingPrefilter();
            this.verticalPanelFiller3 = new lannera.VerticalPanelFiller();
            this.panelInputDeinterlacePrefilter = new lannera.PanelInputDeinterlacePrefilter();
            this.verticalPanelFiller4 = new lannera.VerticalPanelFiller();
            this.panelInputVideoNoiseReduction = new lannera.PanelInputVideoNoiseReduction();
            this.verticalPanelFiller5 = new lannera.VerticalPanelFiller();
            this.panelInputVideoResizePrefilter = new lannera.PanelInputVideoResizePrefilter();
            this.verticalPanelFiller6 = new lannera.VerticalPanelFiller();
            this.panelInputBlackLevelPrefilter = new lannera.PanelInputBlackLevelPrefilter();
            this.verticalPanelFiller7 = new lannera.VerticalPanelFiller();
            this.panelInputVideoLogoOverlayPrefilter = new lannera.PanelInputVideoLogoOverlayPrefilter();
            this.filePropertiesUserControl = new lannera.FilePropertiesUserControl();
            this.timelineUserControl = new lannera.TimelineUserControl();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.panelPreviewPicture = new System.Windows.Forms.Panel();
            this.panelRTPreviewTurnOff = new System.Windows.Forms.Panel();
            this.labelDisablePreview = new System.Windows.Forms.Label();
            this.listViewOutput = new lannera.ListViewEx();
            this.outputFile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderState = new System.Windows.Forms.ColumnHeader();
            this.pictureBoxInputLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxInputRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxOutputLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxOutputRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxInputSettingDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxOutputDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxOutputSettingsDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxInputAdvanceDown = new System.Windows.Forms.PictureBox();
            this.pictureBoxOutputAdvanceDown = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelTitle.SuspendLayout();
            this.panelInputTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAddInputFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemoveInputfile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemoveAllInputfile)).BeginInit();
            this.panelOutputTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxChangeOutputFolder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAddOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemoveOutput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemoveAllOutput)).BeginInit();
            this.panelAdvancedOutput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdvancedOutputSwitcher)).BeginInit();
            this.panelAdvancedOutputDetails.SuspendLayout();
            this.panelMetadata.SuspendLayout();
            this.groupBoxAudio.SuspendLayout();
            this.groupBoxAdvancedVideoSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxkeyFrameInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxVideoBuffer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTargetQuality)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxBitrate)).BeginInit();
            this.groupBoxVideo.SuspendLayout();
            this.groupBoxFrameSize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVideoFrameRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVideoAvgBitRate)).BeginInit();
            this.panelAdvancedInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdvancedInputSwitcher)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInputDown)).BeginInit();
            this.panelAdvancedInputDetails.SuspendLayout();
            this.groupBoxAudioVedioPrefilter.SuspendLayout();
            this.flowLayoutPanelPrefilters.SuspendLayout();
            this.panelPreview.SuspendLayout();
            this.panelRTPreviewTurnOff.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInputLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInputRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutputLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutputRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInputSettingDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutputDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutputSettingsDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInputAdvanceDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutputAdvanceDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();

            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.menuStrip1.BackgroundImage
                = ((System.Drawing.Image)(resources.GetObject("menuStrip1.BackgroundImage")));
            this.menuStrip1.Font = new System.Drawing.Font("Arial", 9F,
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                    ((byte)(0)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.productIcon,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(900, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.menuStrip1_MouseDown);
            // 
            // productIcon
            // 
            this.productIcon.BackgroundImage
                = ((System.Drawing.Image)(resources.GetObject("productIcon.BackgroundImage")));
            this.productIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.productIcon.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.productIcon.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))),
                ((int)(((byte)(234)))), ((int)(((byte)(242)))));
            this.productIcon.Image = global::lannera.Properties.Resources.AppIcon;
            this.productIcon.ImageTransparentColor = System.Drawing.Color.Gray;
            this.productIcon.Name = "productIcon";
            this.productIcon.Size = new System.Drawing.Size(133, 17);
            this.productIcon.Text = "RealProducer HD ";
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defaultSettingsToolStripMenuItem});
            this.toolsToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F,
                    System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                 ((byte)(0)));
            this.toolsToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(219)))), ((int)(((byte)(234)))), ((int)(((byte)(242)))));
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.toolsToolStripMenuItem.Text = "工具";
            this.toolsToolStripMenuItem.MouseLeave += new System.EventHandler(this.toolsToolStripMenuItem_MouseLeave);
            this.toolsToolStripMenuItem.MouseEnter += new System.EventHandler(this.toolsToolStripMenuItem_MouseEnter);
            this.toolsToolStripMenuItem.DropDownClosed += new System.EventHandler(this.toolsToolStripMenuItem_DropDownClosed);
            // 
            // defaultSettingsToolStripMenuItem
            // 
            this.defaultSettingsToolStripMenuItem.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.defaultSettingsToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.defaultSettingsToolStripMenuItem.Name = "defaultSettingsToolStripMenuItem";
            this.defaultSettingsToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.defaultSettingsToolStripMenuItem.Text = "默认设置";
            this.defaultSettingsToolStripMenuItem.Click += new System.EventHandler(this.defaultSettingsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userGuilderToolStripMenuItem,
            this.userFeedbackToolStripMenuItem,
            this.checkUpdateStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Font = new System.Drawing.Font("Arial", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.helpToolStripMenuItem.ForeColor = System.Drawing.Color.FromArgb(
                ((int)(((byte)(219)))), ((int)(((byte)(234)))), ((int)(((byte)(242)))));
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(43, 20);
            this.helpToolStripMenuItem.Text = "帮助";
            this.helpToolStripMenuItem.MouseLeave += new System.EventHandler(this.helpToolStripMenuItem_MouseLeave);
            this.helpToolStripMenuItem.MouseEnter += new System.EventHandler(this.helpToolStripMenuItem_MouseEnter);
            this.helpToolStripMenuItem.DropDownClosed += new System.EventHandler(this.helpToolStripMenuItem_DropDownClosed);
            // 
            // userGuilderToolStripMenuItem
            // 
            this.userGuilderToolStripMenuItem.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.userGuilderToolStripMenuItem.Name = "userGuilderToolStripMenuItem";
            this.userGuilderToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.userGuilderToolStripMenuItem.Text = "用户手册";
            this.userGuilderToolStripMenuItem.Click += new System.EventHandler(this.userGuilderToolStripMenuItem_Click);
            // 
            // userFeedbackToolStripMenuItem
            // 
            this.userFeedbackToolStripMenuItem.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.userFeedbackToolStripMenuItem.Name = "userFeedbackToolStripMenuItem";
            this.userFeedbackToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.userFeedbackToolStripMenuItem.Text = "用户反馈";
            this.userFeedbackToolStripMenuItem.Click += new System.EventHandler(this.userFeedbackToolStripMenuItem_Click);
            // 
            // checkUpdateStripMenuItem
            // 
            this.checkUpdateStripMenuItem.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.checkUpdateStripMenuItem.Name = "checkUpdateStripMenuItem";
            this.checkUpdateStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.checkUpdateStripMenuItem.Text = "检查更新";
            this.checkUpdateStripMenuItem.Click += new System.EventHandler(this.checkUpdateStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.aboutToolStripMenuItem.Text = "关于";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // closeWindow
            // 
            this.closeWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.closeWindow.BackColor = System.Drawing.Color.Transparent;
            this.closeWindow.Image = global::lannera.Properties.Resources.close_normal;
            this.closeWindow.Location = new System.Drawing.Point(875, 2);
            this.closeWindow.Name = "closeWindow";
            this.closeWindow.Size = new System.Drawing.Size(25, 20);
            this.closeWindow.TabIndex = 2;
            // 
            // maxWindow
            // 
            this.maxWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.maxWindow.BackColor = System.Drawing.Color.Transparent;
            this.maxWindow.Image = global::lannera.Properties.Resources.maximum_normal;
            this.maxWindow.Location = new System.Drawing.Point(850, 2);
            this.maxWindow.Name = "maxWindow";
            this.maxWindow.Size = new System.Drawing.Size(25, 20);
            this.maxWindow.TabIndex = 1;
            this.maxWindow.EnabledChanged += new System.EventHandler(this.maxWindow_EnabledChanged);
            // 
            // miniWindow
            // 
            this.miniWindow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.miniWindow.BackColor = System.Drawing.Color.Transparent;
            this.miniWindow.Image = global::lannera.Properties.Resources.minimize_normal;
            this.miniWindow.Location = new System.Drawing.Point(825, 2);
            this.miniWindow.Name = "miniWindow";
            this.miniWindow.Size = new System.Drawing.Size(25, 20);
            this.miniWindow.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))),
                ((int)(((byte)(77)))), ((int)(((byte)(86)))));
            this.panel1.Controls.Add(this.webBrowserAd);
            this.panel1.Controls.Add(this.textboxErrorMsg);
            this.panel1.Controls.Add(this.ErrMsg);
            this.panel1.Controls.Add(this.toolStripButtonInput);
            this.panel1.Controls.Add(this.toolStripButtonStop);
            this.panel1.Controls.Add(this.toolStripButtonStart);
            this.panel1.Controls.Add(this.spliter);
            this.panel1.Location = new System.Drawing.Point(0, 24);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(900, 62);
            this.panel1.TabIndex = 1;
            // 
            // webBrowserAd
            // 
            this.webBrowserAd.Location = new System.Drawing.Point(457, -1);
            this.webBrowserAd.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserAd.Name = "webBrowserAd";
            this.webBrowserAd.ScrollBarsEnabled = false;
            this.webBrowserAd.Size = new System.Drawing.Size(380, 64);
            this.webBrowserAd.TabIndex = 11;
            this.webBrowserAd.Url = new System.Uri("http://www.infopane.example/player/infopane/rp16/index.html ",
                System.UriKind.Absolute);
            this.webBrowserAd.Visible = false;
            this.webBrowserAd.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowserAd_DocumentCompleted);
            // 
            // textboxErrorMsg
            // 
            this.textboxErrorMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.textboxErrorMsg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))),
                ((int)(((byte)(77)))), ((int)(((byte)(86)))));
            this.textboxErrorMsg.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textboxErrorMsg.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.textboxErrorMsg.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(219)))),
                ((int)(((byte)(234)))), ((int)(((byte)(242)))));
            this.textboxErrorMsg.Location = new System.Drawing.Point(457, 6);
            this.textboxErrorMsg.Multiline = true;
            this.textboxErrorMsg.Name = "textboxErrorMsg";
            this.textboxErrorMsg.ReadOnly = true;
            this.textboxErrorMsg.Size = new System.Drawing.Size(430, 56);
            this.textboxErrorMsg.TabIndex = 8;
            this.textboxErrorMsg.TabStop = false;
            // 
            // ErrMsg
            // 
            this.ErrMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.ErrMsg.AutoSize = true;
            this.ErrMsg.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.ErrMsg.Location = new System.Drawing.Point(457, 4);
            this.ErrMsg.Name = "ErrMsg";
            this.ErrMsg.Size = new System.Drawing.Size(0, 12);
            this.ErrMsg.TabIndex = 10;
            // 
            // toolStripButtonInput
            // 
            this.toolStripButtonInput.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolStripButtonInput.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonInput.Image
                = ((System.Drawing.Image)resources.GetObject("toolStripButtonInput.Image"));
            this.toolStripButtonInput.Location = new System.Drawing.Point(0, 0);
            this.toolStripButtonInput.Name = "toolStripButtonInput";
            this.toolStripButtonInput.Size = new System.Drawing.Size(233, 62);
            this.toolStripButtonInput.TabIndex = 4;
            // 
            // toolStripButtonStop
            // 
            this.toolStripButtonStop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolStripButtonStop.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonStop.Image = global::lannera.Properties.Resources.Stop_enable;
            this.toolStripButtonStop.Location = new System.Drawing.Point(218, 0);
            this.toolStripButtonStop.Name = "toolStripButtonStop";
            this.toolStripButtonStop.Size = new System.Drawing.Size(232, 62);
            this.toolStripButtonStop.TabIndex = 5;
            this.toolStripButtonStop.Visible = false;
            // 
            // toolStripButtonStart
            // 
            this.toolStripButtonStart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.toolStripButtonStart.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripButtonStart.Image
                = ((System.Drawing.Image)resources.GetObject("toolStripButtonStart.Image"));
            this.toolStripButtonStart.Location = new System.Drawing.Point(218, 0);
            this.toolStripButtonStart.Name = "toolStripButtonStart";
            this.toolStripButtonStart.Size = new System.Drawing.Size(232, 62);
            this.toolStripButtonStart.TabIndex = 6;
            // 
            // spliter
            // 
            this.spliter.Image = ((System.Drawing.Image)resources.GetObject("spliter.Image"));
            this.spliter.Location = new System.Drawing.Point(450, 0);
            this.spliter.Name = "spliter";
            this.spliter.Size = new System.Drawing.Size(2, 62);
            this.spliter.TabIndex = 7;
            // 
            // panelTitle
            // 
            this.panelTitle.AutoSize = true;
            this.panelTitle.BackgroundImage
                = ((System.Drawing.Image)(resources.GetObject("panelTitle.BackgroundImage")));
            this.panelTitle.Controls.Add(this.miniWindow);
            this.panelTitle.Controls.Add(this.maxWindow);
            this.panelTitle.Controls.Add(this.closeWindow);
            this.panelTitle.Controls.Add(this.menuStrip1);
            this.panelTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTitle.Location = new System.Drawing.Point(0, 0);
            this.panelTitle.Name = "panelTitle";
            this.panelTitle.Size = new System.Drawing.Size(900, 24);
            this.panelTitle.TabIndex = 0;
            // 
            // toolStripToolbar
            // 
            this.toolStripToolbar.AutoSize = false;
            this.toolStripToolbar.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.toolStripToolbar.BackgroundImage
                = ((System.Drawing.Image)(resources.GetObject("toolStripToolbar.BackgroundImage")));
            this.toolStripToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripToolbar.Location = new System.Drawing.Point(0, 0);
            this.toolStripToolbar.Name = "toolStripToolbar";
            this.toolStripToolbar.Size = new System.Drawing.Size(900, 62);
            this.toolStripToolbar.TabIndex = 0;
            this.toolStripToolbar.Text = "toolStrip1";
            this.toolStripToolbar.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripToolbar_ItemClicked);
            // 
            // panelInputTop
            // 
            this.panelInputTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelInputTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelInputTop.BackgroundImage")));
            this.panelInputTop.Controls.Add(this.testLabel);
            this.panelInputTop.Controls.Add(this.pictureBoxAddInputFile);
            this.panelInputTop.Controls.Add(this.pictureBoxRemoveInputfile);
            this.panelInputTop.Controls.Add(this.pictureBoxRemoveAllInputfile);
            this.panelInputTop.Controls.Add(this.labelInputSource);
            this.panelInputTop.Location = new System.Drawing.Point(13, 97);
            this.panelInputTop.Name = "panelInputTop";
            this.panelInputTop.Size = new System.Drawing.Size(430, 41);
            this.panelInputTop.TabIndex = 2;
            // 
            // testLabel
            // 
            this.testLabel.AutoSize = true;
            this.testLabel.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
            System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.testLabel.Location = new System.Drawing.Point(1, 41);
            this.testLabel.Name = "testLabel";
            this.testLabel.Size = new System.Drawing.Size(0, 17);
            this.testLabel.TabIndex = 4;
            this.testLabel.Visible = false;
            // 
            // pictureBoxAddInputFile
            // 
            this.pictureBoxAddInputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxAddInputFile.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAddInputFile.Image = global::lannera.Properties.Resources.addfile_normal;
            this.pictureBoxAddInputFile.Location = new System.Drawing.Point(358, 11);
            this.pictureBoxAddInputFile.Name = "pictureBoxAddInputFile";
            this.pictureBoxAddInputFile.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxAddInputFile.TabIndex = 3;
            this.pictureBoxAddInputFile.TabStop = false;
            this.pictureBoxAddInputFile.Click += new System.EventHandler(this.pictureBoxAddInputFile_Click);
            this.pictureBoxAddInputFile.EnabledChanged += new System.EventHandler(this.pictureBoxAddInputFile_EnabledChanged);
            // 
            // pictureBoxRemoveInputfile
            // 
            this.pictureBoxRemoveInputfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxRemoveInputfile.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxRemoveInputfile.Image = global::lannera.Properties.Resources.deletefile_normal;
            this.pictureBoxRemoveInputfile.Location = new System.Drawing.Point(380, 11);
            this.pictureBoxRemoveInputfile.Name = "pictureBoxRemoveInputfile";
            this.pictureBoxRemoveInputfile.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxRemoveInputfile.TabIndex = 2;
            this.pictureBoxRemoveInputfile.TabStop = false;
            this.pictureBoxRemoveInputfile.Click += new System.EventHandler(this.pictureBoxRemoveInputfile_Click);
            this.pictureBoxRemoveInputfile.EnabledChanged += new System.EventHandler(this.pictureBoxRemoveInputfile_EnabledChanged);
            // 
            // pictureBoxRemoveAllInputfile
            // 
            this.pictureBoxRemoveAllInputfile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxRemoveAllInputfile.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxRemoveAllInputfile.Image = global::lannera.Properties.Resources.clearall_normal;
            this.pictureBoxRemoveAllInputfile.Location = new System.Drawing.Point(402, 11);
            this.pictureBoxRemoveAllInputfile.Name = "pictureBoxRemoveAllInputfile";
            this.pictureBoxRemoveAllInputfile.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxRemoveAllInputfile.TabIndex = 1;
            this.pictureBoxRemoveAllInputfile.TabStop = false;
            this.pictureBoxRemoveAllInputfile.Click += new System.EventHandler(this.pictureBoxRemoveAllInputfile_Click);
            this.pictureBoxRemoveAllInputfile.EnabledChanged += new System.EventHandler(this.pictureBoxRemoveAllInputfile_EnabledChanged);
            // 
            // labelInputSource
            // 
            this.labelInputSource.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)));
            this.labelInputSource.BackColor = System.Drawing.Color.Transparent;
            this.labelInputSource.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelInputSource.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelInputSource.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelInputSource.Location = new System.Drawing.Point(4, 12);
            this.labelInputSource.Name = "labelInputSource";
            this.labelInputSource.Size = new System.Drawing.Size(161, 20);
            this.labelInputSource.TabIndex = 0;
            this.labelInputSource.Text = "输入文件（共 0 个）";
            // 
            // panelOutputTop
            // 
            this.panelOutputTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelOutputTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelOutputTop.BackgroundImage")));
            this.panelOutputTop.Controls.Add(this.pictureBoxChangeOutputFolder);
            this.panelOutputTop.Controls.Add(this.pictureBoxAddOutput);
            this.panelOutputTop.Controls.Add(this.pictureBoxRemoveOutput);
            this.panelOutputTop.Controls.Add(this.pictureBoxRemoveAllOutput);
            this.panelOutputTop.Controls.Add(this.labelOutputSource);
            this.panelOutputTop.Location = new System.Drawing.Point(457, 97);
            this.panelOutputTop.Name = "panelOutputTop";
            this.panelOutputTop.Size = new System.Drawing.Size(430, 41);
            this.panelOutputTop.TabIndex = 3;
            // 
            // pictureBoxChangeOutputFolder
            // 
            this.pictureBoxChangeOutputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxChangeOutputFolder.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxChangeOutputFolder.Image = global::lannera.Properties.Resources.folder_normal;
            this.pictureBoxChangeOutputFolder.Location = new System.Drawing.Point(402, 11);
            this.pictureBoxChangeOutputFolder.Name = "pictureBoxChangeOutputFolder";
            this.pictureBoxChangeOutputFolder.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxChangeOutputFolder.TabIndex = 4;
            this.pictureBoxChangeOutputFolder.TabStop = false;
            this.pictureBoxChangeOutputFolder.Click += new System.EventHandler(this.pictureBoxChangeOutputFolder_Click);
            this.pictureBoxChangeOutputFolder.EnabledChanged += new System.EventHandler(this.pictureBoxChangeOutputFolder_EnabledChanged);
            // 
            // pictureBoxAddOutput
            // 
            this.pictureBoxAddOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxAddOutput.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAddOutput.Image = global::lannera.Properties.Resources.addfile_normal;
            this.pictureBoxAddOutput.Location = new System.Drawing.Point(358, 11);
            this.pictureBoxAddOutput.Name = "pictureBoxAddOutput";
            this.pictureBoxAddOutput.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxAddOutput.TabIndex = 3;
            this.pictureBoxAddOutput.TabStop = false;
            this.pictureBoxAddOutput.Click += new System.EventHandler(this.pictureBoxAddOutput_Click);
            this.pictureBoxAddOutput.EnabledChanged += new System.EventHandler(this.pictureBoxAddOutput_EnabledChanged);
            // 
            // pictureBoxRemoveOutput
            // 
            this.pictureBoxRemoveOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxRemoveOutput.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxRemoveOutput.Image = global::lannera.Properties.Resources.deletefile_normal;
            this.pictureBoxRemoveOutput.Location = new System.Drawing.Point(380, 11);
            this.pictureBoxRemoveOutput.Name = "pictureBoxRemoveOutput";
            this.pictureBoxRemoveOutput.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxRemoveOutput.TabIndex = 2;
            this.pictureBoxRemoveOutput.TabStop = false;
            this.pictureBoxRemoveOutput.Click += new System.EventHandler(this.pictureBoxRemoveOutput_Click);
            this.pictureBoxRemoveOutput.EnabledChanged += new System.EventHandler(this.pictureBoxRemoveOutput_EnabledChanged);
            // 
            // pictureBoxRemoveAllOutput
            // 
            this.pictureBoxRemoveAllOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxRemoveAllOutput.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxRemoveAllOutput.Enabled = false;
            this.pictureBoxRemoveAllOutput.Location = new System.Drawing.Point(402, 11);
            this.pictureBoxRemoveAllOutput.Name = "pictureBoxRemoveAllOutput";
            this.pictureBoxRemoveAllOutput.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxRemoveAllOutput.TabIndex = 1;
            this.pictureBoxRemoveAllOutput.TabStop = false;
            this.pictureBoxRemoveAllOutput.Visible = false;
            // 
            // labelOutputSource
            // 
            this.labelOutputSource.BackColor = System.Drawing.Color.Transparent;
            this.labelOutputSource.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelOutputSource.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.labelOutputSource.Location = new System.Drawing.Point(4, 12);
            this.labelOutputSource.Name = "labelOutputSource";
            this.labelOutputSource.Size = new System.Drawing.Size(161, 19);
            this.labelOutputSource.TabIndex = 0;
            this.labelOutputSource.Text = "输出文件（共 0 个）";
            // 
            // listViewInput
            // 
            this.listViewInput.AllowDrop = true;
            this.listViewInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewInput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewInput.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listViewInput.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listViewInput.FullRowSelect = true;
            this.listViewInput.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewInput.HideSelection = false;
            this.listViewInput.Location = new System.Drawing.Point(14, 138);
            this.listViewInput.MultiSelect = false;
            this.listViewInput.Name = "listViewInput";
            this.listViewInput.OwnerDraw = true;
            this.listViewInput.Size = new System.Drawing.Size(428, 149);
            this.listViewInput.TabIndex = 4;
            this.listViewInput.UseCompatibleStateImageBehavior = false;
            this.listViewInput.View = System.Windows.Forms.View.Details;
            this.listViewInput.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listViewInput_DrawItem);
            this.listViewInput.SelectedIndexChanged += new System.EventHandler(this.listViewInput_SelectedIndexChanged);
            this.listViewInput.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewInput_MouseUp);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "inputfile";
            this.columnHeader1.Width = 422;
            // 
            // panelAdvancedOutput
            // 
            this.panelAdvancedOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAdvancedOutput.BackColor = System.Drawing.SystemColors.Control;
            this.panelAdvancedOutput.Controls.Add(this.labelAdvancedOutputSettings);
            this.panelAdvancedOutput.Controls.Add(this.pictureBoxAdvancedOutputSwitcher);
            this.panelAdvancedOutput.Location = new System.Drawing.Point(458, 288);
            this.panelAdvancedOutput.Name = "panelAdvancedOutput";
            this.panelAdvancedOutput.Size = new System.Drawing.Size(428, 23);
            this.panelAdvancedOutput.TabIndex = 6;
            // 
            // labelAdvancedOutputSettings
            // 
            this.labelAdvancedOutputSettings.AutoSize = true;
            this.labelAdvancedOutputSettings.BackColor = System.Drawing.Color.Transparent;
            this.labelAdvancedOutputSettings.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdvancedOutputSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelAdvancedOutputSettings.Location = new System.Drawing.Point(170, 3);
            this.labelAdvancedOutputSettings.Name = "labelAdvancedOutputSettings";
            this.labelAdvancedOutputSettings.Size = new System.Drawing.Size(80, 17);
            this.labelAdvancedOutputSettings.TabIndex = 1;
            this.labelAdvancedOutputSettings.Text = "高级输出设定";
            // 
            // pictureBoxAdvancedOutputSwitcher
            // 
            this.pictureBoxAdvancedOutputSwitcher.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAdvancedOutputSwitcher.Image
                = ((System.Drawing.Image)(resources.GetObject("pictureBoxAdvancedOutputSwitcher.Image")));
            this.pictureBoxAdvancedOutputSwitcher.Location = new System.Drawing.Point(410, 4);
            this.pictureBoxAdvancedOutputSwitcher.Name = "pictureBoxAdvancedOutputSwitcher";
            this.pictureBoxAdvancedOutputSwitcher.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxAdvancedOutputSwitcher.TabIndex = 0;
            this.pictureBoxAdvancedOutputSwitcher.TabStop = false;
            this.pictureBoxAdvancedOutputSwitcher.MouseLeave += new System.EventHandler(this.pictureBoxAdvancedOutputSwitcher_MouseLeave);
            this.pictureBoxAdvancedOutputSwitcher.Click += new System.EventHandler(this.pictureBoxAdvancedOutputSwitcher_Click);
            this.pictureBoxAdvancedOutputSwitcher.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAdvancedOutputSwitcher_MouseDown);
            this.pictureBoxAdvancedOutputSwitcher.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAdvancedOutputSwitcher_MouseUp);
            this.pictureBoxAdvancedOutputSwitcher.MouseEnter += new System.EventHandler(this.pictureBoxAdvancedOutputSwitcher_MouseEnter);
            // 
            // panelAdvancedOutputDetails
            // 
            this.panelAdvancedOutputDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAdvancedOutputDetails.AutoScroll = true;
            this.panelAdvancedOutputDetails.BackColor = System.Drawing.SystemColors.Window;
            this.panelAdvancedOutputDetails.Controls.Add(this.panelMetadata);
            this.panelAdvancedOutputDetails.Controls.Add(this.groupBoxAudio);
            this.panelAdvancedOutputDetails.Controls.Add(this.groupBoxAdvancedVideoSettings);
            this.panelAdvancedOutputDetails.Controls.Add(this.groupBoxVideo);
            this.panelAdvancedOutputDetails.Controls.Add(this.buttonSaveOutputSettings);
            this.panelAdvancedOutputDetails.Controls.Add(this.comboBoxOutputPreset);
            this.panelAdvancedOutputDetails.Controls.Add(this.labelOutputPreset);
            this.panelAdvancedOutputDetails.Controls.Add(this.checkBoxOutputApplyToAll);
            this.panelAdvancedOutputDetails.Location = new System.Drawing.Point(458, 312);
            this.panelAdvancedOutputDetails.Name = "panelAdvancedOutputDetails";
            this.panelAdvancedOutputDetails.Padding = new System.Windows.Forms.Padding(0, 0, 0, 10);
            this.panelAdvancedOutputDetails.Size = new System.Drawing.Size(428, 346);
            this.panelAdvancedOutputDetails.TabIndex = 7;
            this.panelAdvancedOutputDetails.Visible = false;
            this.panelAdvancedOutputDetails.MouseHover += new System.EventHandler(this.panelAdvancedOutputDetails_MouseHover);
            // 
            // panelMetadata
            // 
            this.panelMetadata.Controls.Add(this.buttonAddMetadata);
            this.panelMetadata.Controls.Add(this.comboBoxMetadata);
            this.panelMetadata.Controls.Add(this.labelMetadata);
            this.panelMetadata.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.panelMetadata.Location = new System.Drawing.Point(22, 670);
            this.panelMetadata.Name = "panelMetadata";
            this.panelMetadata.Size = new System.Drawing.Size(374, 55);
            this.panelMetadata.TabIndex = 11;
            // 
            // buttonAddMetadata
            // 
            this.buttonAddMetadata.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.buttonAddMetadata.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddMetadata.Image")));
            this.buttonAddMetadata.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAddMetadata.Location = new System.Drawing.Point(0, 23);
            this.buttonAddMetadata.Name = "buttonAddMetadata";
            this.buttonAddMetadata.Size = new System.Drawing.Size(57, 25);
            this.buttonAddMetadata.TabIndex = 2;
            this.buttonAddMetadata.Text = "添加  ";
            this.buttonAddMetadata.UseVisualStyleBackColor = true;
            this.buttonAddMetadata.Click += new System.EventHandler(this.buttonAddMetadata_Click);
            // 
            // comboBoxMetadata
            // 
            this.comboBoxMetadata.FormattingEnabled = true;
            this.comboBoxMetadata.Location = new System.Drawing.Point(0, 23);
            this.comboBoxMetadata.Name = "comboBoxMetadata";
            this.comboBoxMetadata.Size = new System.Drawing.Size(57, 25);
            this.comboBoxMetadata.TabIndex = 1;
            this.comboBoxMetadata.SelectedIndexChanged += new System.EventHandler(this.comboBoxMetadata_SelectedIndexChanged);
            // 
            // labelMetadata
            // 
            this.labelMetadata.AutoSize = true;
            this.labelMetadata.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.labelMetadata.Location = new System.Drawing.Point(0, 4);
            this.labelMetadata.Name = "labelMetadata";
            this.labelMetadata.Size = new System.Drawing.Size(44, 17);
            this.labelMetadata.TabIndex = 0;
            this.labelMetadata.Text = "元数据";
            // 
            // groupBoxAudio
            // 
            this.groupBoxAudio.Controls.Add(this.labelAudioHz);
            this.groupBoxAudio.Controls.Add(this.comboBoxSampleRate);
            this.groupBoxAudio.Controls.Add(this.labelSampleRate);
            this.groupBoxAudio.Controls.Add(this.labelAudiokbps);
            this.groupBoxAudio.Controls.Add(this.comboBoxAudioAvgBitrate);
            this.groupBoxAudio.Controls.Add(this.labelAudioAvgBitrate);
            this.groupBoxAudio.Controls.Add(this.comboBoxChannels);
            this.groupBoxAudio.Controls.Add(this.labelChannels);
            this.groupBoxAudio.Controls.Add(this.comboBoxAudioEncoder);
            this.groupBoxAudio.Controls.Add(this.labelAudioEncoder);
            this.groupBoxAudio.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.groupBoxAudio.Location = new System.Drawing.Point(16, 525);
            this.groupBoxAudio.Name = "groupBoxAudio";
            this.groupBoxAudio.Size = new System.Drawing.Size(380, 137);
            this.groupBoxAudio.TabIndex = 7;
            this.groupBoxAudio.TabStop = false;
            this.groupBoxAudio.Text = "音频";
            this.groupBoxAudio.MouseHover += new System.EventHandler(this.groupBoxAudio_MouseHover);
            // 
            // labelAudioHz
            // 
            this.labelAudioHz.AutoSize = true;
            this.labelAudioHz.Location = new System.Drawing.Point(269, 107);
            this.labelAudioHz.Name = "labelAudioHz";
            this.labelAudioHz.Size = new System.Drawing.Size(23, 17);
            this.labelAudioHz.TabIndex = 9;
            this.labelAudioHz.Text = "Hz";
            // 
            // comboBoxSampleRate
            // 
            this.comboBoxSampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSampleRate.FormattingEnabled = true;
            this.comboBoxSampleRate.Location = new System.Drawing.Point(133, 102);
            this.comboBoxSampleRate.Name = "comboBoxSampleRate";
            this.comboBoxSampleRate.Size = new System.Drawing.Size(130, 25);
            this.comboBoxSampleRate.TabIndex = 8;
            this.comboBoxSampleRate.SelectedIndexChanged += new System.EventHandler(this.comboBoxSampleRate_SelectedIndexChanged);
            // 
            // labelSampleRate
            // 
            this.labelSampleRate.AutoSize = true;
            this.labelSampleRate.Location = new System.Drawing.Point(55, 104);
            this.labelSampleRate.Name = "labelSampleRate";
            this.labelSampleRate.Size = new System.Drawing.Size(56, 17);
            this.labelSampleRate.TabIndex = 7;
            this.labelSampleRate.Text = "采样率：";
            // 
            // labelAudiokbps
            // 
            this.labelAudiokbps.AutoSize = true;
            this.labelAudiokbps.Location = new System.Drawing.Point(269, 79);
            this.labelAudiokbps.Name = "labelAudiokbps";
            this.labelAudiokbps.Size = new System.Drawing.Size(37, 17);
            this.labelAudiokbps.TabIndex = 6;
            this.labelAudiokbps.Text = "kbps";
            // 
            // comboBoxAudioAvgBitrate
            // 
            this.comboBoxAudioAvgBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAudioAvgBitrate.FormattingEnabled = true;
            this.comboBoxAudioAvgBitrate.Location = new System.Drawing.Point(133, 74);
            this.comboBoxAudioAvgBitrate.Name = "comboBoxAudioAvgBitrate";
            this.comboBoxAudioAvgBitrate.Size = new System.Drawing.Size(130, 25);
            this.comboBoxAudioAvgBitrate.TabIndex = 5;
            this.comboBoxAudioAvgBitrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioAvgBitrate_SelectedIndexChanged);
            // 
            // labelAudioAvgBitrate
            // 
            this.labelAudioAvgBitrate.AutoSize = true;
            this.labelAudioAvgBitrate.Location = new System.Drawing.Point(55, 77);
            this.labelAudioAvgBitrate.Name = "labelAudioAvgBitrate";
            this.labelAudioAvgBitrate.Size = new System.Drawing.Size(80, 17);
            this.labelAudioAvgBitrate.TabIndex = 4;
            this.labelAudioAvgBitrate.Text = "平均比特率：";
            // 
            // comboBoxChannels
            // 
            this.comboBoxChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxChannels.FormattingEnabled = true;
            this.comboBoxChannels.Location = new System.Drawing.Point(133, 46);
            this.comboBoxChannels.Name = "comboBoxChannels";
            this.comboBoxChannels.Size = new System.Drawing.Size(130, 25);
            this.comboBoxChannels.TabIndex = 3;
            this.comboBoxChannels.SelectedIndexChanged += new System.EventHandler(this.comboBoxChannels_SelectedIndexChanged);
            // 
            // labelChannels
            // 
            this.labelChannels.AutoSize = true;
            this.labelChannels.Location = new System.Drawing.Point(55, 49);
            this.labelChannels.Name = "labelChannels";
            this.labelChannels.Size = new System.Drawing.Size(44, 17);
            this.labelChannels.TabIndex = 2;
            this.labelChannels.Text = "声道：";
            // 
            // comboBoxAudioEncoder
            // 
            this.comboBoxAudioEncoder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAudioEncoder.FormattingEnabled = true;
            this.comboBoxAudioEncoder.Location = new System.Drawing.Point(133, 18);
            this.comboBoxAudioEncoder.Name = "comboBoxAudioEncoder";
            this.comboBoxAudioEncoder.Size = new System.Drawing.Size(130, 25);
            this.comboBoxAudioEncoder.TabIndex = 1;
            this.comboBoxAudioEncoder.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioEncoder_SelectedIndexChanged);
            // 
            // labelAudioEncoder
            // 
            this.labelAudioEncoder.AutoSize = true;
            this.labelAudioEncoder.Location = new System.Drawing.Point(55, 23);
            this.labelAudioEncoder.Name = "labelAudioEncoder";
            this.labelAudioEncoder.Size = new System.Drawing.Size(56, 17);
            this.labelAudioEncoder.TabIndex = 0;
            this.labelAudioEncoder.Text = "编码器：";
            // 
            // groupBoxAdvancedVideoSettings
            // 
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.comboBoxVideoMaxBitrate);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.checkBoxTwopass);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.checkBoxTargetQuality);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.labelMaxBitrate);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.label5);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.numericUpDownMaxkeyFrameInterval);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.labelMaxKeyFrameInterval);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.label4);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.numericUpDownMaxVideoBuffer);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.labelMaxVideoBuffer);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.labelTargetQualityUnit);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.numericUpDownTargetQuality);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.labelAdvancedVideoKbps);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.numericUpDownMaxBitrate);
            this.groupBoxAdvancedVideoSettings.Controls.Add(this.checkBoxVBR);
            this.groupBoxAdvancedVideoSettings.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.groupBoxAdvancedVideoSettings.Location = new System.Drawing.Point(16, 339);
            this.groupBoxAdvancedVideoSettings.Name = "groupBoxAdvancedVideoSettings";
            this.groupBoxAdvancedVideoSettings.Size = new System.Drawing.Size(380, 185);
            this.groupBoxAdvancedVideoSettings.TabIndex = 6;
            this.groupBoxAdvancedVideoSettings.TabStop = false;
            this.groupBoxAdvancedVideoSettings.Text = "高级视频设定";
            this.groupBoxAdvancedVideoSettings.MouseHover += new System.EventHandler(this.groupBoxAdvancedVideoSettings_MouseHover);
            // 
            // comboBoxVideoMaxBitrate
            // 
            this.comboBoxVideoMaxBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVideoMaxBitrate.FormattingEnabled = true;
            this.comboBoxVideoMaxBitrate.Items.AddRange(new object[] {
            Auto,
            "自定义"});
            this.comboBoxVideoMaxBitrate.Location = new System.Drawing.Point(134, 46);
            this.comboBoxVideoMaxBitrate.Name = "comboBoxVideoMaxBitrate";
            this.comboBoxVideoMaxBitrate.Size = new System.Drawing.Size(60, 25);
            this.comboBoxVideoMaxBitrate.TabIndex = 15;
            this.comboBoxVideoMaxBitrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoMaxBitrate_SelectedIndexChanged);
            // 
            // checkBoxTwopass
            // 
            this.checkBoxTwopass.AutoSize = true;
            this.checkBoxTwopass.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.checkBoxTwopass.Location = new System.Drawing.Point(24, 159);
            this.checkBoxTwopass.Name = "checkBoxTwopass";
            this.checkBoxTwopass.Size = new System.Drawing.Size(131, 21);
            this.checkBoxTwopass.TabIndex = 12;
            this.checkBoxTwopass.Text = "二次编码(twopass)";
            this.checkBoxTwopass.UseVisualStyleBackColor = true;
            this.checkBoxTwopass.CheckedChanged += new System.EventHandler(this.checkBoxTwopass_CheckedChanged);
            // 
            // checkBoxTargetQuality
            // 
            this.checkBoxTargetQuality.AutoSize = true;
            this.checkBoxTargetQuality.Location = new System.Drawing.Point(46, 75);
            this.checkBoxTargetQuality.Name = "checkBoxTargetQuality";
            this.checkBoxTargetQuality.Size = new System.Drawing.Size(87, 21);
            this.checkBoxTargetQuality.TabIndex = 14;
            this.checkBoxTargetQuality.Text = "目标品质：";
            this.checkBoxTargetQuality.UseVisualStyleBackColor = true;
            this.checkBoxTargetQuality.CheckedChanged += new System.EventHandler(this.checkBoxTargetQuality_CheckedChanged);
            // 
            // labelMaxBitrate
            // 
            this.labelMaxBitrate.AutoSize = true;
            this.labelMaxBitrate.Location = new System.Drawing.Point(43, 50);
            this.labelMaxBitrate.Name = "labelMaxBitrate";
            this.labelMaxBitrate.Size = new System.Drawing.Size(80, 17);
            this.labelMaxBitrate.TabIndex = 13;
            this.labelMaxBitrate.Text = "最大比特率：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(269, 132);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(20, 17);
            this.label5.TabIndex = 12;
            this.label5.Text = "秒";
            // 
            // numericUpDownMaxkeyFrameInterval
            // 
            this.numericUpDownMaxkeyFrameInterval.Location = new System.Drawing.Point(134, 130);
            this.numericUpDownMaxkeyFrameInterval.Name = "numericUpDownMaxkeyFrameInterval";
            this.numericUpDownMaxkeyFrameInterval.Size = new System.Drawing.Size(130, 23);
            this.numericUpDownMaxkeyFrameInterval.TabIndex = 11;
            this.numericUpDownMaxkeyFrameInterval.ValueChanged += new System.EventHandler(this.numericUpDownMaxkeyFrameInterval_ValueChanged);
            // 
            // labelMaxKeyFrameInterval
            // 
            this.labelMaxKeyFrameInterval.AutoSize = true;
            this.labelMaxKeyFrameInterval.Location = new System.Drawing.Point(22, 132);
            this.labelMaxKeyFrameInterval.Name = "labelMaxKeyFrameInterval";
            this.labelMaxKeyFrameInterval.Size = new System.Drawing.Size(104, 17);
            this.labelMaxKeyFrameInterval.TabIndex = 10;
            this.labelMaxKeyFrameInterval.Text = "关键帧最大间隔：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(269, 104);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 17);
            this.label4.TabIndex = 9;
            this.label4.Text = "秒";
            // 
            // numericUpDownMaxVideoBuffer
            // 
            this.numericUpDownMaxVideoBuffer.Location = new System.Drawing.Point(134, 102);
            this.numericUpDownMaxVideoBuffer.Name = "numericUpDownMaxVideoBuffer";
            this.numericUpDownMaxVideoBuffer.Size = new System.Drawing.Size(130, 23);
            this.numericUpDownMaxVideoBuffer.TabIndex = 8;
            this.numericUpDownMaxVideoBuffer.ValueChanged += new System.EventHandler(this.numericUpDownMaxVideoBuffer_ValueChanged);
            // 
            // labelMaxVideoBuffer
            // 
            this.labelMaxVideoBuffer.AutoSize = true;
            this.labelMaxVideoBuffer.Location = new System.Drawing.Point(22, 105);
            this.labelMaxVideoBuffer.Name = "labelMaxVideoBuffer";
            this.labelMaxVideoBuffer.Size = new System.Drawing.Size(92, 17);
            this.labelMaxVideoBuffer.TabIndex = 7;
            this.labelMaxVideoBuffer.Text = "视频最大缓存：";
            // 
            // labelTargetQualityUnit
            // 
            this.labelTargetQualityUnit.AutoSize = true;
            this.labelTargetQualityUnit.Location = new System.Drawing.Point(268, 77);
            this.labelTargetQualityUnit.Name = "labelTargetQualityUnit";
            this.labelTargetQualityUnit.Size = new System.Drawing.Size(111, 17);
            this.labelTargetQualityUnit.TabIndex = 6;
            this.labelTargetQualityUnit.Text = "%(平均比特率无效)";
            // 
            // numericUpDownTargetQuality
            // 
            this.numericUpDownTargetQuality.Location = new System.Drawing.Point(134, 74);
            this.numericUpDownTargetQuality.Name = "numericUpDownTargetQuality";
            this.numericUpDownTargetQuality.Size = new System.Drawing.Size(130, 23);
            this.numericUpDownTargetQuality.TabIndex = 5;
            this.numericUpDownTargetQuality.ValueChanged += new System.EventHandler(this.numericUpDownTargetQuality_ValueChanged);
            // 
            // labelAdvancedVideoKbps
            // 
            this.labelAdvancedVideoKbps.AutoSize = true;
            this.labelAdvancedVideoKbps.Location = new System.Drawing.Point(268, 50);
            this.labelAdvancedVideoKbps.Name = "labelAdvancedVideoKbps";
            this.labelAdvancedVideoKbps.Size = new System.Drawing.Size(37, 17);
            this.labelAdvancedVideoKbps.TabIndex = 3;
            this.labelAdvancedVideoKbps.Text = "kbps";
            // 
            // numericUpDownMaxBitrate
            // 
            this.numericUpDownMaxBitrate.Location = new System.Drawing.Point(196, 47);
            this.numericUpDownMaxBitrate.Name = "numericUpDownMaxBitrate";
            this.numericUpDownMaxBitrate.Size = new System.Drawing.Size(68, 23);
            this.numericUpDownMaxBitrate.TabIndex = 2;
            this.numericUpDownMaxBitrate.ValueChanged += new System.EventHandler(this.numericUpDownMaxBitrate_ValueChanged);
            // 
            // checkBoxVBR
            // 
            this.checkBoxVBR.AutoSize = true;
            this.checkBoxVBR.Location = new System.Drawing.Point(23, 23);
            this.checkBoxVBR.Name = "checkBoxVBR";
            this.checkBoxVBR.Size = new System.Drawing.Size(183, 21);
            this.checkBoxVBR.TabIndex = 0;
            this.checkBoxVBR.Text = "采用可变比特率编码（VBR）";
            this.checkBoxVBR.UseVisualStyleBackColor = true;
            this.checkBoxVBR.CheckedChanged += new System.EventHandler(this.checkBoxVBR_CheckedChanged);
            // 
            // groupBoxVideo
            // 
            this.groupBoxVideo.Controls.Add(this.comboBoxVideoAvgBitrate);
            this.groupBoxVideo.Controls.Add(this.comboBoxFrameRateMode);
            this.groupBoxVideo.Controls.Add(this.labelFrameRateMode);
            this.groupBoxVideo.Controls.Add(this.comboBoxEncodingComplexity);
            this.groupBoxVideo.Controls.Add(this.labelEncodingComplexity);
            this.groupBoxVideo.Controls.Add(this.groupBoxFrameSize);
            this.groupBoxVideo.Controls.Add(this.labelFrameRateUnit);
            this.groupBoxVideo.Controls.Add(this.numericUpDownVideoFrameRate);
            this.groupBoxVideo.Controls.Add(this.labelVideoFrameRate);
            this.groupBoxVideo.Controls.Add(this.labelVideoBitRateUnit);
            this.groupBoxVideo.Controls.Add(this.numericUpDownVideoAvgBitRate);
            this.groupBoxVideo.Controls.Add(this.labelVideoAvgBitRate);
            this.groupBoxVideo.Controls.Add(this.comboBoxVideoEncoder);
            this.groupBoxVideo.Controls.Add(this.labelVideoEncoder);
            this.groupBoxVideo.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.groupBoxVideo.Location = new System.Drawing.Point(16, 57);
            this.groupBoxVideo.Name = "groupBoxVideo";
            this.groupBoxVideo.Size = new System.Drawing.Size(381, 277);
            this.groupBoxVideo.TabIndex = 4;
            this.groupBoxVideo.TabStop = false;
            this.groupBoxVideo.Text = "视频";
            this.groupBoxVideo.MouseHover += new System.EventHandler(this.groupBoxVideo_MouseHover);
            // 
            // comboBoxVideoAvgBitrate
            // 
            this.comboBoxVideoAvgBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVideoAvgBitrate.DropDownWidth = 51;
            this.comboBoxVideoAvgBitrate.FormattingEnabled = true;
            this.comboBoxVideoAvgBitrate.Items.AddRange(new object[] {
            Auto,
            "自定义"});
            this.comboBoxVideoAvgBitrate.Location = new System.Drawing.Point(133, 47);
            this.comboBoxVideoAvgBitrate.Name = "comboBoxVideoAvgBitrate";
            this.comboBoxVideoAvgBitrate.Size = new System.Drawing.Size(60, 25);
            this.comboBoxVideoAvgBitrate.TabIndex = 15;
            this.comboBoxVideoAvgBitrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoAvgBitrate_SelectedIndexChanged);
            // 
            // comboBoxFrameRateMode
            // 
            this.comboBoxFrameRateMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFrameRateMode.FormattingEnabled = true;
            this.comboBoxFrameRateMode.Items.AddRange(new object[] {
            "流畅",
            "普通",
            "平滑",
            "幻灯片"});
            this.comboBoxFrameRateMode.Location = new System.Drawing.Point(133, 244);
            this.comboBoxFrameRateMode.Name = "comboBoxFrameRateMode";
            this.comboBoxFrameRateMode.Size = new System.Drawing.Size(130, 25);
            this.comboBoxFrameRateMode.TabIndex = 14;
            this.comboBoxFrameRateMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxFrameRateMode_SelectedIndexChanged);
            // 
            // labelFrameRateMode
            // 
            this.labelFrameRateMode.AutoSize = true;
            this.labelFrameRateMode.Location = new System.Drawing.Point(53, 248);
            this.labelFrameRateMode.Name = "labelFrameRateMode";
            this.labelFrameRateMode.Size = new System.Drawing.Size(68, 17);
            this.labelFrameRateMode.TabIndex = 13;
            this.labelFrameRateMode.Text = "帧率模式：";
            // 
            // comboBoxEncodingComplexity
            // 
            this.comboBoxEncodingComplexity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncodingComplexity.FormattingEnabled = true;
            this.comboBoxEncodingComplexity.Items.AddRange(new object[] {
            "非常低 (最快)",
            "低 (快)",
            "中等",
            "高 (慢)"});
            this.comboBoxEncodingComplexity.Location = new System.Drawing.Point(133, 216);
            this.comboBoxEncodingComplexity.Name = "comboBoxEncodingComplexity";
            this.comboBoxEncodingComplexity.Size = new System.Drawing.Size(130, 25);
            this.comboBoxEncodingComplexity.TabIndex = 12;
            this.comboBoxEncodingComplexity.SelectedIndexChanged += new System.EventHandler(this.comboBoxEncodingComplexity_SelectedIndexChanged);
            // 
            // labelEncodingComplexity
            // 
            this.labelEncodingComplexity.AutoSize = true;
            this.labelEncodingComplexity.Location = new System.Drawing.Point(53, 219);
            this.labelEncodingComplexity.Name = "labelEncodingComplexity";
            this.labelEncodingComplexity.Size = new System.Drawing.Size(80, 17);
            this.labelEncodingComplexity.TabIndex = 11;
            this.labelEncodingComplexity.Text = "编码复杂度：";
            // 
            // groupBoxFrameSize
            // 
            this.groupBoxFrameSize.Controls.Add(this.frameSizeUserControl);
            this.groupBoxFrameSize.Controls.Add(this.checkBoxFrameHQResize);
            this.groupBoxFrameSize.Location = new System.Drawing.Point(45, 105);
            this.groupBoxFrameSize.Name = "groupBoxFrameSize";
            this.groupBoxFrameSize.Size = new System.Drawing.Size(286, 105);
            this.groupBoxFrameSize.TabIndex = 10;
            this.groupBoxFrameSize.TabStop = false;
            this.groupBoxFrameSize.Text = "帧大小";
            // 
            // frameSizeUserControl
            // 
            this.frameSizeUserControl.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.frameSizeUserControl.Location = new System.Drawing.Point(88, 21);
            this.frameSizeUserControl.MaintainAspectRatio = false;
            this.frameSizeUserControl.Margin = new System.Windows.Forms.Padding(0);
            this.frameSizeUserControl.Name = "frameSizeUserControl";
            this.frameSizeUserControl.Size = new System.Drawing.Size(193, 55);
            this.frameSizeUserControl.TabIndex = 6;
            this.frameSizeUserControl.FrameSizeChanged += new lannera.FrameSizeControl.FrameSizeChangedEvent(this.frameSizeUserControl_FrameSizeChanged);
            // 
            // checkBoxFrameHQResize
            // 
            this.checkBoxFrameHQResize.AutoSize = true;
            this.checkBoxFrameHQResize.Location = new System.Drawing.Point(88, 79);
            this.checkBoxFrameHQResize.Name = "checkBoxFrameHQResize";
            this.checkBoxFrameHQResize.Size = new System.Drawing.Size(87, 21);
            this.checkBoxFrameHQResize.TabIndex = 5;
            this.checkBoxFrameHQResize.Text = "高质量缩放";
            this.checkBoxFrameHQResize.UseVisualStyleBackColor = true;
            this.checkBoxFrameHQResize.CheckedChanged += new System.EventHandler(this.checkBoxFrameHQResize_CheckedChanged);
            // 
            // labelFrameRateUnit
            // 
            this.labelFrameRateUnit.AutoSize = true;
            this.labelFrameRateUnit.Location = new System.Drawing.Point(269, 76);
            this.labelFrameRateUnit.Name = "labelFrameRateUnit";
            this.labelFrameRateUnit.Size = new System.Drawing.Size(26, 17);
            this.labelFrameRateUnit.TabIndex = 9;
            this.labelFrameRateUnit.Text = "fps";
            // 
            // numericUpDownVideoFrameRate
            // 
            this.numericUpDownVideoFrameRate.Location = new System.Drawing.Point(133, 74);
            this.numericUpDownVideoFrameRate.Name = "numericUpDownVideoFrameRate";
            this.numericUpDownVideoFrameRate.Size = new System.Drawing.Size(130, 23);
            this.numericUpDownVideoFrameRate.TabIndex = 8;
            this.numericUpDownVideoFrameRate.ValueChanged += new System.EventHandler(this.numericUpDownVideoFrameRate_ValueChanged);
            // 
            // labelVideoFrameRate
            // 
            this.labelVideoFrameRate.AutoSize = true;
            this.labelVideoFrameRate.Location = new System.Drawing.Point(51, 76);
            this.labelVideoFrameRate.Name = "labelVideoFrameRate";
            this.labelVideoFrameRate.Size = new System.Drawing.Size(44, 17);
            this.labelVideoFrameRate.TabIndex = 7;
            this.labelVideoFrameRate.Text = "帧率：";
            // 
            // labelVideoBitRateUnit
            // 
            this.labelVideoBitRateUnit.AutoSize = true;
            this.labelVideoBitRateUnit.Location = new System.Drawing.Point(269, 55);
            this.labelVideoBitRateUnit.Name = "labelVideoBitRateUnit";
            this.labelVideoBitRateUnit.Size = new System.Drawing.Size(37, 17);
            this.labelVideoBitRateUnit.TabIndex = 6;
            this.labelVideoBitRateUnit.Text = "kbps";
            // 
            // numericUpDownVideoAvgBitRate
            // 
            this.numericUpDownVideoAvgBitRate.Location = new System.Drawing.Point(195, 48);
            this.numericUpDownVideoAvgBitRate.Name = "numericUpDownVideoAvgBitRate";
            this.numericUpDownVideoAvgBitRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownVideoAvgBitRate.Size = new System.Drawing.Size(68, 23);
            this.numericUpDownVideoAvgBitRate.TabIndex = 5;
            this.numericUpDownVideoAvgBitRate.ValueChanged += new System.EventHandler(this.numericUpDownVideoAvgBitRate_ValueChanged);
            // 
            // labelVideoAvgBitRate
            // 
            this.labelVideoAvgBitRate.AutoSize = true;
            this.labelVideoAvgBitRate.Location = new System.Drawing.Point(51, 53);
            this.labelVideoAvgBitRate.Name = "labelVideoAvgBitRate";
            this.labelVideoAvgBitRate.Size = new System.Drawing.Size(80, 17);
            this.labelVideoAvgBitRate.TabIndex = 4;
            this.labelVideoAvgBitRate.Text = "平均比特率：";
            // 
            // comboBoxVideoEncoder
            // 
            this.comboBoxVideoEncoder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVideoEncoder.FormattingEnabled = true;
            this.comboBoxVideoEncoder.Location = new System.Drawing.Point(133, 20);
            this.comboBoxVideoEncoder.Name = "comboBoxVideoEncoder";
            this.comboBoxVideoEncoder.Size = new System.Drawing.Size(130, 25);
            this.comboBoxVideoEncoder.TabIndex = 1;
            this.comboBoxVideoEncoder.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoEncoder_SelectedIndexChanged);
            // 
            // labelVideoEncoder
            // 
            this.labelVideoEncoder.AutoSize = true;
            this.labelVideoEncoder.Location = new System.Drawing.Point(51, 25);
            this.labelVideoEncoder.Name = "labelVideoEncoder";
            this.labelVideoEncoder.Size = new System.Drawing.Size(56, 17);
            this.labelVideoEncoder.TabIndex = 0;
            this.labelVideoEncoder.Text = "编码器：";
            // 
            // buttonSaveOutputSettings
            // 
            this.buttonSaveOutputSettings.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.buttonSaveOutputSettings.Location = new System.Drawing.Point(322, 31);
            this.buttonSaveOutputSettings.Name = "buttonSaveOutputSettings";
            this.buttonSaveOutputSettings.Size = new System.Drawing.Size(75, 23);
            this.buttonSaveOutputSettings.TabIndex = 3;
            this.buttonSaveOutputSettings.Text = "保存";
            this.buttonSaveOutputSettings.UseVisualStyleBackColor = true;
            this.buttonSaveOutputSettings.Click += new System.EventHandler(this.buttonSaveOutputSettings_Click);
            // 
            // comboBoxOutputPreset
            // 
            this.comboBoxOutputPreset.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.comboBoxOutputPreset.FormattingEnabled = true;
            this.comboBoxOutputPreset.Location = new System.Drawing.Point(149, 32);
            this.comboBoxOutputPreset.Name = "comboBoxOutputPreset";
            this.comboBoxOutputPreset.Size = new System.Drawing.Size(130, 25);
            this.comboBoxOutputPreset.TabIndex = 2;
            this.comboBoxOutputPreset.SelectedIndexChanged += new System.EventHandler(this.comboBoxOutputPreset_SelectedIndexChanged);
            // 
            // labelOutputPreset
            // 
            this.labelOutputPreset.AutoSize = true;
            this.labelOutputPreset.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.labelOutputPreset.Location = new System.Drawing.Point(22, 36);
            this.labelOutputPreset.Name = "labelOutputPreset";
            this.labelOutputPreset.Size = new System.Drawing.Size(80, 17);
            this.labelOutputPreset.TabIndex = 1;
            this.labelOutputPreset.Text = "输出预设值：";
            // 
            // checkBoxOutputApplyToAll
            // 
            this.checkBoxOutputApplyToAll.AutoSize = true;
            this.checkBoxOutputApplyToAll.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.checkBoxOutputApplyToAll.Location = new System.Drawing.Point(22, 7);
            this.checkBoxOutputApplyToAll.Name = "checkBoxOutputApplyToAll";
            this.checkBoxOutputApplyToAll.Size = new System.Drawing.Size(195, 21);
            this.checkBoxOutputApplyToAll.TabIndex = 0;
            this.checkBoxOutputApplyToAll.Text = "以下设置应用到所有的输出文件";
            this.checkBoxOutputApplyToAll.UseVisualStyleBackColor = true;
            this.checkBoxOutputApplyToAll.CheckedChanged += new System.EventHandler(this.checkBoxOutputApplyToAll_CheckedChanged);
            // 
            // panelAdvancedInput
            // 
            this.panelAdvancedInput.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAdvancedInput.BackColor = System.Drawing.SystemColors.Control;
            this.panelAdvancedInput.Controls.Add(this.pictureBoxAdvancedInputSwitcher);
            this.panelAdvancedInput.Controls.Add(this.labelAdvancedInputSettings);
            this.panelAdvancedInput.Font = new System.Drawing.Font("SimSun", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.panelAdvancedInput.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelAdvancedInput.Location = new System.Drawing.Point(14, 288);
            this.panelAdvancedInput.Name = "panelAdvancedInput";
            this.panelAdvancedInput.Size = new System.Drawing.Size(428, 23);
            this.panelAdvancedInput.TabIndex = 8;
            // 
            // pictureBoxAdvancedInputSwitcher
            // 
            this.pictureBoxAdvancedInputSwitcher.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxAdvancedInputSwitcher.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAdvancedInputSwitcher.Image
                = ((System.Drawing.Image)(resources.GetObject("pictureBoxAdvancedInputSwitcher.Image")));
            this.pictureBoxAdvancedInputSwitcher.Location = new System.Drawing.Point(410, 4);
            this.pictureBoxAdvancedInputSwitcher.Name = "pictureBoxAdvancedInputSwitcher";
            this.pictureBoxAdvancedInputSwitcher.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxAdvancedInputSwitcher.TabIndex = 1;
            this.pictureBoxAdvancedInputSwitcher.TabStop = false;
            this.pictureBoxAdvancedInputSwitcher.MouseLeave += new System.EventHandler(this.pictureBoxAdvancedInputSwitcher_MouseLeave);
            this.pictureBoxAdvancedInputSwitcher.Click += new System.EventHandler(this.pictureBoxAdvancedInputSwitcher_Click);
            this.pictureBoxAdvancedInputSwitcher.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAdvancedInputSwitcher_MouseDown);
            this.pictureBoxAdvancedInputSwitcher.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAdvancedInputSwitcher_MouseUp);
            this.pictureBoxAdvancedInputSwitcher.MouseEnter += new System.EventHandler(this.pictureBoxAdvancedInputSwitcher_MouseEnter);
            // 
            // labelAdvancedInputSettings
            // 
            this.labelAdvancedInputSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.labelAdvancedInputSettings.AutoSize = true;
            this.labelAdvancedInputSettings.BackColor = System.Drawing.Color.Transparent;
            this.labelAdvancedInputSettings.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAdvancedInputSettings.Location = new System.Drawing.Point(170, 3);
            this.labelAdvancedInputSettings.Name = "labelAdvancedInputSettings";
            this.labelAdvancedInputSettings.Size = new System.Drawing.Size(80, 17);
            this.labelAdvancedInputSettings.TabIndex = 0;
            this.labelAdvancedInputSettings.Text = "高级输入设定";
            // 
            // pictureBoxInputDown
            // 
            this.pictureBoxInputDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxInputDown.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxInputDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxInputDown.BackgroundImage")));
            this.pictureBoxInputDown.Location = new System.Drawing.Point(13, 287);
            this.pictureBoxInputDown.Name = "pictureBoxInputDown";
            this.pictureBoxInputDown.Size = new System.Drawing.Size(430, 1);
            this.pictureBoxInputDown.TabIndex = 14;
            this.pictureBoxInputDown.TabStop = false;
            // 
            // panelAdvancedInputDetails
            // 
            this.panelAdvancedInputDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAdvancedInputDetails.AutoScroll = true;
            this.panelAdvancedInputDetails.BackColor = System.Drawing.SystemColors.Window;
            this.panelAdvancedInputDetails.Controls.Add(this.checkBoxInputApplyToAll);
            this.panelAdvancedInputDetails.Controls.Add(this.groupBoxAudioVedioPrefilter);
            this.panelAdvancedInputDetails.Controls.Add(this.filePropertiesUserControl);
            this.panelAdvancedInputDetails.Controls.Add(this.timelineUserControl);
            this.panelAdvancedInputDetails.Controls.Add(this.panelPreview);
            this.panelAdvancedInputDetails.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panelAdvancedInputDetails.Location = new System.Drawing.Point(14, 312);
            this.panelAdvancedInputDetails.Name = "panelAdvancedInputDetails";
            this.panelAdvancedInputDetails.Size = new System.Drawing.Size(428, 346);
            this.panelAdvancedInputDetails.TabIndex = 9;
            this.panelAdvancedInputDetails.Visible = false;
            this.panelAdvancedInputDetails.MouseEnter += new System.EventHandler(this.panelAdvancedInputDetails_MouseEnter);
            // 
            // checkBoxInputApplyToAll
            // 
            this.checkBoxInputApplyToAll.AutoSize = true;
            this.checkBoxInputApplyToAll.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxInputApplyToAll.Location = new System.Drawing.Point(8, 490);
            this.checkBoxInputApplyToAll.Name = "checkBoxInputApplyToAll";
            this.checkBoxInputApplyToAll.Size = new System.Drawing.Size(195, 21);
            this.checkBoxInputApplyToAll.TabIndex = 6;
            this.checkBoxInputApplyToAll.Text = "以下设置应用到所有的输入文件";
            this.checkBoxInputApplyToAll.UseVisualStyleBackColor = true;
            this.checkBoxInputApplyToAll.CheckedChanged += new System.EventHandler(this.checkBoxInputApplyToAll_CheckedChanged);
            // 
            // groupBoxAudioVedioPrefilter
            // 
            this.groupBoxAudioVedioPrefilter.Controls.Add(this.flowLayoutPanelPrefilters);
            this.groupBoxAudioVedioPrefilter.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxAudioVedioPrefilter.Location = new System.Drawing.Point(8, 514);
            this.groupBoxAudioVedioPrefilter.Name = "groupBoxAudioVedioPrefilter";
            this.groupBoxAudioVedioPrefilter.Size = new System.Drawing.Size(396, 330);
            this.groupBoxAudioVedioPrefilter.TabIndex = 5;
            this.groupBoxAudioVedioPrefilter.TabStop = false;
            this.groupBoxAudioVedioPrefilter.Text = "音/视频预处理";
            // 
            // flowLayoutPanelPrefilters
            // 
            this.flowLayoutPanelPrefilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanelPrefilters.AutoScroll = true;
            this.flowLayoutPanelPrefilters.Controls.Add(this.panelInputSubtitle1);
            this.flowLayoutPanelPrefilters.Controls.Add(this.verticalPanelFiller8);
            this.flowLayoutPanelPrefilters.Controls.Add(this.panelInputAudioGainPrefilter);
            this.flowLayoutPanelPrefilters.Controls.Add(this.verticalPanelFiller1);
            this.flowLayoutPanelPrefilters.Controls.Add(this.panelInputAudioDelayPrefilter);
            this.flowLayoutPanelPrefilters.Controls.Add(this.verticalPanelFiller2);
            this.flowLayoutPanelPrefilters.Controls.Add(this.panelInputCroppingPrefilter);
            this.flowLayoutPanelPrefilters.Controls.Add(this.verticalPanelFiller3);
            this.flowLayoutPanelPrefilters.Controls.Add(this.panelInputDeinterlacePrefilter);
            this.flowLayoutPanelPrefilters.Controls.Add(this.verticalPanelFiller4);
            this.flowLayoutPanelPrefilters.Controls.Add(this.panelInputVideoNoiseReduction);
            this.flowLayoutPanelPrefilters.Controls.Add(this.verticalPanelFiller5);
            this.flowLayoutPanelPrefilters.Controls.Add(this.panelInputVideoResizePrefilter);
            this.flowLayoutPanelPrefilters.Controls.Add(this.verticalPanelFiller6);
            this.flowLayoutPanelPrefilters.Controls.Add(this.panelInputBlackLevelPrefilter);
            this.flowLayoutPanelPrefilters.Controls.Add(this.verticalPanelFiller7);
            this.flowLayoutPanelPrefilters.Controls.Add(this.panelInputVideoLogoOverlayPrefilter);
            this.flowLayoutPanelPrefilters.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelPrefilters.Location = new System.Drawing.Point(2, 18);
            this.flowLayoutPanelPrefilters.Name = "flowLayoutPanelPrefilters";
            this.flowLayoutPanelPrefilters.Size = new System.Drawing.Size(393, 310);
            this.flowLayoutPanelPrefilters.TabIndex = 15;
            this.flowLayoutPanelPrefilters.WrapContents = false;
            // 
            // panelInputSubtitle1
            // 
            this.panelInputSubtitle1.BackColor = System.Drawing.Color.White;
            this.panelInputSubtitle1.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInputSubtitle1.Location = new System.Drawing.Point(3, 3);
            this.panelInputSubtitle1.Name = "panelInputSubtitle1";
            this.panelInputSubtitle1.Size = new System.Drawing.Size(370, 62);
            this.panelInputSubtitle1.TabIndex = 15;
            // 
            // verticalPanelFiller8
            // 
            this.verticalPanelFiller8.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller8.Location = new System.Drawing.Point(3, 71);
            this.verticalPanelFiller8.Name = "verticalPanelFiller8";
            this.verticalPanelFiller8.Size = new System.Drawing.Size(370, 1);
            this.verticalPanelFiller8.TabIndex = 16;
            // 
            // panelInputAudioGainPrefilter
            // 
            this.panelInputAudioGainPrefilter.BackColor = System.Drawing.Color.White;
            this.panelInputAudioGainPrefilter.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInputAudioGainPrefilter.Location = new System.Drawing.Point(3, 78);
            this.panelInputAudioGainPrefilter.Name = "panelInputAudioGainPrefilter";
            this.panelInputAudioGainPrefilter.Size = new System.Drawing.Size(370, 100);
            this.panelInputAudioGainPrefilter.TabIndex = 0;
            // 
            // verticalPanelFiller1
            // 
            this.verticalPanelFiller1.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller1.Location = new System.Drawing.Point(3, 184);
            this.verticalPanelFiller1.Name = "verticalPanelFiller1";
            this.verticalPanelFiller1.Size = new System.Drawing.Size(370, 1);
            this.verticalPanelFiller1.TabIndex = 1;
            // 
            // panelInputAudioDelayPrefilter
            // 
            this.panelInputAudioDelayPrefilter.BackColor = System.Drawing.Color.White;
            this.panelInputAudioDelayPrefilter.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInputAudioDelayPrefilter.Location = new System.Drawing.Point(3, 191);
            this.panelInputAudioDelayPrefilter.Name = "panelInputAudioDelayPrefilter";
            this.panelInputAudioDelayPrefilter.Size = new System.Drawing.Size(370, 55);
            this.panelInputAudioDelayPrefilter.TabIndex = 4;
            // 
            // verticalPanelFiller2
            // 
            this.verticalPanelFiller2.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller2.Location = new System.Drawing.Point(3, 252);
            this.verticalPanelFiller2.Name = "verticalPanelFiller2";
            this.verticalPanelFiller2.Size = new System.Drawing.Size(370, 1);
            this.verticalPanelFiller2.TabIndex = 3;
            // 
            // panelInputCroppingPrefilter
            // 
            this.panelInputCroppingPrefilter.BackColor = System.Drawing.Color.White;
            this.panelInputCroppingPrefilter.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInputCroppingPrefilter.Location = new System.Drawing.Point(3, 259);
            this.panelInputCroppingPrefilter.Name = "panelInputCroppingPrefilter";
            this.panelInputCroppingPrefilter.Size = new System.Drawing.Size(370, 74);
            this.panelInputCroppingPrefilter.TabIndex = 2;
            // 
            // verticalPanelFiller3
            // 
            this.verticalPanelFiller3.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller3.Location = new System.Drawing.Point(3, 339);
            this.verticalPanelFiller3.Name = "verticalPanelFiller3";
            this.verticalPanelFiller3.Size = new System.Drawing.Size(370, 1);
            this.verticalPanelFiller3.TabIndex = 5;
            // 
            // panelInputDeinterlacePrefilter
            // 
            this.panelInputDeinterlacePrefilter.BackColor = System.Drawing.Color.White;
            this.panelInputDeinterlacePrefilter.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInputDeinterlacePrefilter.Location = new System.Drawing.Point(3, 346);
            this.panelInputDeinterlacePrefilter.Name = "panelInputDeinterlacePrefilter";
            this.panelInputDeinterlacePrefilter.Size = new System.Drawing.Size(370, 93);
            this.panelInputDeinterlacePrefilter.TabIndex = 6;
            // 
            // verticalPanelFiller4
            // 
            this.verticalPanelFiller4.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller4.Location = new System.Drawing.Point(3, 445);
            this.verticalPanelFiller4.Name = "verticalPanelFiller4";
            this.verticalPanelFiller4.Size = new System.Drawing.Size(370, 1);
            this.verticalPanelFiller4.TabIndex = 7;
            // 
            // panelInputVideoNoiseReduction
            // 
            this.panelInputVideoNoiseReduction.BackColor = System.Drawing.Color.White;
            this.panelInputVideoNoiseReduction.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.panelInputVideoNoiseReduction.Location = new System.Drawing.Point(3, 452);
            this.panelInputVideoNoiseReduction.Name = "panelInputVideoNoiseReduction";
            this.panelInputVideoNoiseReduction.Size = new System.Drawing.Size(370, 52);
            this.panelInputVideoNoiseReduction.TabIndex = 8;
            // 
            // verticalPanelFiller5
            // 
            this.verticalPanelFiller5.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller5.Location = new System.Drawing.Point(3, 510);
            this.verticalPanelFiller5.Name = "verticalPanelFiller5";
            this.verticalPanelFiller5.Size = new System.Drawing.Size(370, 1);
            this.verticalPanelFiller5.TabIndex = 9;
            // 
            // panelInputVideoResizePrefilter
            // 
            this.panelInputVideoResizePrefilter.BackColor = System.Drawing.Color.White;
            this.panelInputVideoResizePrefilter.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInputVideoResizePrefilter.Location = new System.Drawing.Point(3, 517);
            this.panelInputVideoResizePrefilter.Name = "panelInputVideoResizePrefilter";
            this.panelInputVideoResizePrefilter.Size = new System.Drawing.Size(370, 126);
            this.panelInputVideoResizePrefilter.TabIndex = 10;
            // 
            // verticalPanelFiller6
            // 
            this.verticalPanelFiller6.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller6.Location = new System.Drawing.Point(3, 649);
            this.verticalPanelFiller6.Name = "verticalPanelFiller6";
            this.verticalPanelFiller6.Size = new System.Drawing.Size(370, 1);
            this.verticalPanelFiller6.TabIndex = 11;
            // 
            // panelInputBlackLevelPrefilter
            // 
            this.panelInputBlackLevelPrefilter.BackColor = System.Drawing.Color.White;
            this.panelInputBlackLevelPrefilter.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInputBlackLevelPrefilter.Location = new System.Drawing.Point(3, 656);
            this.panelInputBlackLevelPrefilter.Name = "panelInputBlackLevelPrefilter";
            this.panelInputBlackLevelPrefilter.Size = new System.Drawing.Size(370, 47);
            this.panelInputBlackLevelPrefilter.TabIndex = 12;
            // 
            // verticalPanelFiller7
            // 
            this.verticalPanelFiller7.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.verticalPanelFiller7.Location = new System.Drawing.Point(3, 709);
            this.verticalPanelFiller7.Name = "verticalPanelFiller7";
            this.verticalPanelFiller7.Size = new System.Drawing.Size(370, 1);
            this.verticalPanelFiller7.TabIndex = 13;
            // 
            // panelInputVideoLogoOverlayPrefilter
            // 
            this.panelInputVideoLogoOverlayPrefilter.BackColor = System.Drawing.Color.White;
            this.panelInputVideoLogoOverlayPrefilter.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelInputVideoLogoOverlayPrefilter.Location = new System.Drawing.Point(3, 716);
            this.panelInputVideoLogoOverlayPrefilter.Name = "panelInputVideoLogoOverlayPrefilter";
            this.panelInputVideoLogoOverlayPrefilter.Size = new System.Drawing.Size(370, 199);
            this.panelInputVideoLogoOverlayPrefilter.TabIndex = 14;
            // 
            // filePropertiesUserControl
            // 
            this.filePropertiesUserControl.BackColor = System.Drawing.Color.Transparent;
            this.filePropertiesUserControl.Location = new System.Drawing.Point(0, 349);
            this.filePropertiesUserControl.Name = "filePropertiesUserControl";
            this.filePropertiesUserControl.Size = new System.Drawing.Size(411, 138);
            this.filePropertiesUserControl.TabIndex = 4;
            // 
            // timelineUserControl
            // 
            this.timelineUserControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("timelineUserControl.BackgroundImage")));
            this.timelineUserControl.ClipDuration = 0D;
            this.timelineUserControl.CurrentFrame = 0;
            this.timelineUserControl.EndFrame = 0;
            this.timelineUserControl.Location = new System.Drawing.Point(0, 292);
            this.timelineUserControl.MaxFrame = 0;
            this.timelineUserControl.Name = "timelineUserControl";
            this.timelineUserControl.Size = new System.Drawing.Size(411, 55);
            this.timelineUserControl.StartFrame = 0;
            this.timelineUserControl.TabIndex = 3;
            this.timelineUserControl.VideoFramerate = 0D;
            this.timelineUserControl.MouseEnter += new System.EventHandler(this.timelineUserControl_MouseEnter);
            // 
            // panelPreview
            // 
            this.panelPreview.Controls.Add(this.panelPreviewPicture);
            this.panelPreview.Controls.Add(this.panelRTPreviewTurnOff);
            this.panelPreview.Location = new System.Drawing.Point(0, 0);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(411, 292);
            this.panelPreview.TabIndex = 0;
            // 
            // panelPreviewPicture
            // 
            this.panelPreviewPicture.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelPreviewPicture.BackColor = System.Drawing.Color.Black;
            this.panelPreviewPicture.BackgroundImage = global::lannera.Properties.Resources.preview_logo;
            this.panelPreviewPicture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.panelPreviewPicture.Location = new System.Drawing.Point(0, 22);
            this.panelPreviewPicture.Name = "panelPreviewPicture";
            this.panelPreviewPicture.Size = new System.Drawing.Size(411, 270);
            this.panelPreviewPicture.TabIndex = 1;
            // 
            // panelRTPreviewTurnOff
            // 
            this.panelRTPreviewTurnOff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRTPreviewTurnOff.BackgroundImage = global::lannera.Properties.Resources.RTPreview;
            this.panelRTPreviewTurnOff.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelRTPreviewTurnOff.Controls.Add(this.labelDisablePreview);
            this.panelRTPreviewTurnOff.Location = new System.Drawing.Point(0, 0);
            this.panelRTPreviewTurnOff.Name = "panelRTPreviewTurnOff";
            this.panelRTPreviewTurnOff.Size = new System.Drawing.Size(411, 22);
            this.panelRTPreviewTurnOff.TabIndex = 0;
            // 
            // labelDisablePreview
            // 
            this.labelDisablePreview.AutoSize = true;
            this.labelDisablePreview.BackColor = System.Drawing.Color.Transparent;
            this.labelDisablePreview.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
                ((byte)(134)));
            this.labelDisablePreview.ForeColor = System.Drawing.SystemColors.ControlDark;
            this.labelDisablePreview.Location = new System.Drawing.Point(-1, 2);
            this.labelDisablePreview.Name = "labelDisablePreview";
            this.labelDisablePreview.Size = new System.Drawing.Size(92, 17);
            this.labelDisablePreview.TabIndex = 1;
            this.labelDisablePreview.Text = "预处理预览窗口";
            // 
            // listViewOutput
            // 
            this.listViewOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewOutput.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listViewOutput.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.outputFile,
            this.columnHeaderState});
            this.listViewOutput.Font = new System.Drawing.Font("Microsoft YaHei", 9F,
                System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.listViewOutput.FullRowSelect = true;
            this.listViewOutput.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewOutput.HideSelection = false;
            this.listViewOutput.LabelEdit = true;
            this.listViewOutput.LabelWrap = false;
            this.listViewOutput.Location = new System.Drawing.Point(458, 138);
            this.listViewOutput.MultiSelect = false;
            this.listViewOutput.Name = "listViewOutput";
            this.listViewOutput.OwnerDraw = true;
            this.listViewOutput.ProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))),
                ((int)(((byte)(153)))), ((int)(((byte)(236)))));
            this.listViewOutput.ProgressTextColor = System.Drawing.Color.Black;
            this.listViewOutput.Size = new System.Drawing.Size(428, 149);
            this.listViewOutput.TabIndex = 5;
            this.listViewOutput.UseCompatibleStateImageBehavior = false;
            this.listViewOutput.View = System.Windows.Forms.View.Details;
            this.listViewOutput.SelectedIndexChanged += new System.EventHandler(this.listViewOutput_SelectedIndexChanged);
            this.listViewOutput.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewOutput_MouseUp);
            this.listViewOutput.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listViewOutput_DrawSubItem);
            // 
            // outputFile
            // 
            this.outputFile.Text = "outputFile";
            this.outputFile.Width = 303;
            // 
            // columnHeaderState
            // 
            this.columnHeaderState.Width = 120;
            // 
            // pictureBoxInputLeft
            // 
            this.pictureBoxInputLeft.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxInputLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxInputLeft.BackgroundImage")));
            this.pictureBoxInputLeft.Location = new System.Drawing.Point(13, 138);
            this.pictureBoxInputLeft.Name = "pictureBoxInputLeft";
            this.pictureBoxInputLeft.Size = new System.Drawing.Size(1, 174);
            this.pictureBoxInputLeft.TabIndex = 10;
            this.pictureBoxInputLeft.TabStop = false;
            // 
            // pictureBoxInputRight
            // 
            this.pictureBoxInputRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxInputRight.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxInputRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxInputRight.BackgroundImage")));
            this.pictureBoxInputRight.Location = new System.Drawing.Point(442, 138);
            this.pictureBoxInputRight.Name = "pictureBoxInputRight";
            this.pictureBoxInputRight.Size = new System.Drawing.Size(1, 174);
            this.pictureBoxInputRight.TabIndex = 11;
            this.pictureBoxInputRight.TabStop = false;
            // 
            // pictureBoxOutputLeft
            // 
            this.pictureBoxOutputLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxOutputLeft.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxOutputLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxOutputLeft.BackgroundImage")));
            this.pictureBoxOutputLeft.Location = new System.Drawing.Point(457, 138);
            this.pictureBoxOutputLeft.Name = "pictureBoxOutputLeft";
            this.pictureBoxOutputLeft.Size = new System.Drawing.Size(1, 174);
            this.pictureBoxOutputLeft.TabIndex = 12;
            this.pictureBoxOutputLeft.TabStop = false;
            // 
            // pictureBoxOutputRight
            // 
            this.pictureBoxOutputRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxOutputRight.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxOutputRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxOutputRight.BackgroundImage")));
            this.pictureBoxOutputRight.Location = new System.Drawing.Point(886, 138);
            this.pictureBoxOutputRight.Name = "pictureBoxOutputRight";
            this.pictureBoxOutputRight.Size = new System.Drawing.Size(1, 174);
            this.pictureBoxOutputRight.TabIndex = 13;
            this.pictureBoxOutputRight.TabStop = false;
            // 
            // pictureBoxInputSettingDown
            // 
            this.pictureBoxInputSettingDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxInputSettingDown.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxInputSettingDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxInputSettingDown.BackgroundImage")));
            this.pictureBoxInputSettingDown.Location = new System.Drawing.Point(13, 311);
            this.pictureBoxInputSettingDown.Name = "pictureBoxInputSettingDown";
            this.pictureBoxInputSettingDown.Size = new System.Drawing.Size(430, 1);
            this.pictureBoxInputSettingDown.TabIndex = 15;
            this.pictureBoxInputSettingDown.TabStop = false;
            // 
            // pictureBoxOutputDown
            // 
            this.pictureBoxOutputDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxOutputDown.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxOutputDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxOutputDown.BackgroundImage")));
            this.pictureBoxOutputDown.Location = new System.Drawing.Point(457, 287);
            this.pictureBoxOutputDown.Name = "pictureBoxOutputDown";
            this.pictureBoxOutputDown.Size = new System.Drawing.Size(430, 1);
            this.pictureBoxOutputDown.TabIndex = 16;
            this.pictureBoxOutputDown.TabStop = false;
            // 
            // pictureBoxOutputSettingsDown
            // 
            this.pictureBoxOutputSettingsDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxOutputSettingsDown.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxOutputSettingsDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxOutputSettingsDown.BackgroundImage")));
            this.pictureBoxOutputSettingsDown.Location = new System.Drawing.Point(457, 311);
            this.pictureBoxOutputSettingsDown.Name = "pictureBoxOutputSettingsDown";
            this.pictureBoxOutputSettingsDown.Size = new System.Drawing.Size(430, 1);
            this.pictureBoxOutputSettingsDown.TabIndex = 17;
            this.pictureBoxOutputSettingsDown.TabStop = false;
            // 
            // pictureBoxInputAdvanceDown
            // 
            this.pictureBoxInputAdvanceDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxInputAdvanceDown.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxInputAdvanceDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxInputAdvanceDown.BackgroundImage")));
            this.pictureBoxInputAdvanceDown.Location = new System.Drawing.Point(13, 658);
            this.pictureBoxInputAdvanceDown.Name = "pictureBoxInputAdvanceDown";
            this.pictureBoxInputAdvanceDown.Size = new System.Drawing.Size(430, 1);
            this.pictureBoxInputAdvanceDown.TabIndex = 18;
            this.pictureBoxInputAdvanceDown.TabStop = false;
            this.pictureBoxInputAdvanceDown.Visible = false;
            // 
            // pictureBoxOutputAdvanceDown
            // 
            this.pictureBoxOutputAdvanceDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxOutputAdvanceDown.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxOutputAdvanceDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxOutputAdvanceDown.BackgroundImage")));
            this.pictureBoxOutputAdvanceDown.Location = new System.Drawing.Point(457, 658);
            this.pictureBoxOutputAdvanceDown.Name = "pictureBoxOutputAdvanceDown";
            this.pictureBoxOutputAdvanceDown.Size = new System.Drawing.Size(430, 1);
            this.pictureBoxOutputAdvanceDown.TabIndex = 19;
            this.pictureBoxOutputAdvanceDown.TabStop = false;
            this.pictureBoxOutputAdvanceDown.Visible = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
                | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = global::lannera.Properties.Resources.RP_HD_logo_withbgnd;
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox1.Location = new System.Drawing.Point(42, 368);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(812, 164);
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;

            // 
            // NewMainForm
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = global::lannera.Properties.Resources.Background;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(900, 675);
            this.Controls.Add(this.pictureBoxOutputAdvanceDown);
            this.Controls.Add(this.pictureBoxInputAdvanceDown);
            this.Controls.Add(this.pictureBoxInputDown);
            this.Controls.Add(this.pictureBoxOutputSettingsDown);
            this.Controls.Add(this.pictureBoxOutputDown);
            this.Controls.Add(this.pictureBoxInputSettingDown);
            this.Controls.Add(this.pictureBoxOutputRight);
            this.Controls.Add(this.pictureBoxOutputLeft);
            this.Controls.Add(this.pictureBoxInputRight);
            this.Controls.Add(this.pictureBoxInputLeft);
            this.Controls.Add(this.panelAdvancedInputDetails);
            this.Controls.Add(this.panelAdvancedInput);
            this.Controls.Add(this.panelTitle);
            this.Controls.Add(this.panelAdvancedOutputDetails);
            this.Controls.Add(this.panelAdvancedOutput);
            this.Controls.Add(this.listViewOutput);
            this.Controls.Add(this.listViewInput);
            this.Controls.Add(this.panelOutputTop);
            this.Controls.Add(this.panelInputTop);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("SimSun", 9F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "NewMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RealProducer HD";
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panelTitle.ResumeLayout(false);
            this.panelTitle.PerformLayout();
            this.panelInputTop.ResumeLayout(false);
            this.panelInputTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAddInputFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemoveInputfile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemoveAllInputfile)).EndInit();
            this.panelOutputTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxChangeOutputFolder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAddOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemoveOutput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRemoveAllOutput)).EndInit();
            this.panelAdvancedOutput.ResumeLayout(false);
            this.panelAdvancedOutput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdvancedOutputSwitcher)).EndInit();
            this.panelAdvancedOutputDetails.ResumeLayout(false);
            this.panelAdvancedOutputDetails.PerformLayout();
            this.panelMetadata.ResumeLayout(false);
            this.panelMetadata.PerformLayout();
            this.groupBoxAudio.ResumeLayout(false);
            this.groupBoxAudio.PerformLayout();
            this.groupBoxAdvancedVideoSettings.ResumeLayout(false);
            this.groupBoxAdvancedVideoSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxkeyFrameInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxVideoBuffer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTargetQuality)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxBitrate)).EndInit();
            this.groupBoxVideo.ResumeLayout(false);
            this.groupBoxVideo.PerformLayout();
            this.groupBoxFrameSize.ResumeLayout(false);
            this.groupBoxFrameSize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVideoFrameRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownVideoAvgBitRate)).EndInit();
            this.panelAdvancedInput.ResumeLayout(false);
            this.panelAdvancedInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAdvancedInputSwitcher)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInputDown)).EndInit();
            this.panelAdvancedInputDetails.ResumeLayout(false);
            this.panelAdvancedInputDetails.PerformLayout();
            this.groupBoxAudioVedioPrefilter.ResumeLayout(false);
            this.flowLayoutPanelPrefilters.ResumeLayout(false);
            this.panelPreview.ResumeLayout(false);
            this.panelRTPreviewTurnOff.ResumeLayout(false);
            this.panelRTPreviewTurnOff.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInputLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInputRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutputLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutputRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInputSettingDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutputDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutputSettingsDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxInputAdvanceDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutputAdvanceDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
