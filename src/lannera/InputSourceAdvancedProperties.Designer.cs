namespace lannera {
    partial class InputSourceAdvancedProperties {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.panelSDP = new System.Windows.Forms.Panel();
            this.buttonSDPNoMediaTimeoutHelp = new System.Windows.Forms.Button();
            this.buttonSDPNoMediaReportingIntervalHelp = new System.Windows.Forms.Button();
            this.buttonSDPMediaConnectionTimeoutHelp = new System.Windows.Forms.Button();
            this.maskedSDPNoMediaTimeout = new System.Windows.Forms.MaskedTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.maskedSDPNoMediaReportingInterval = new System.Windows.Forms.MaskedTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.maskedSDPMediaConnectionTimeout = new System.Windows.Forms.MaskedTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelRTSP = new System.Windows.Forms.Panel();
            this.buttonRTSPConnectionRetryDurationHelp = new System.Windows.Forms.Button();
            this.buttonRTSPConnectionRetryIntervalHelp = new System.Windows.Forms.Button();
            this.buttonRTSPResponseTimeoutHelp = new System.Windows.Forms.Button();
            this.buttonRTSPConnectionTimeoutHelp = new System.Windows.Forms.Button();
            this.maskedRTSPConnectionRetryDuration = new System.Windows.Forms.MaskedTextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.maskedRTSPConnectionRetryInterval = new System.Windows.Forms.MaskedTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.maskedRTSPResponseTimeout = new System.Windows.Forms.MaskedTextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.maskedRTSPConnectionTimeout = new System.Windows.Forms.MaskedTextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelRTSPAnnounce = new System.Windows.Forms.Panel();
            this.buttonRTSPAnnounceNoMediaTimeoutHelp = new System.Windows.Forms.Button();
            this.buttonRTSPAnnounceNoMediaReportingIntervalHelp = new System.Windows.Forms.Button();
            this.buttonRTSPAnnounceMediaConnectionTimeoutHelp = new System.Windows.Forms.Button();
            this.buttonRTSPAnnounceListenTimeoutHelp = new System.Windows.Forms.Button();
            this.maskedRTSPAnnounceNoMediaTimeout = new System.Windows.Forms.MaskedTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.maskedRTSPAnnounceNoMediaReportingInterval = new System.Windows.Forms.MaskedTextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.maskedRTSPAnnounceMediaConnectionTimeout = new System.Windows.Forms.MaskedTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.maskedRTSPAnnounceListenTimeout = new System.Windows.Forms.MaskedTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.panelSAPAnnounce = new System.Windows.Forms.Panel();
            this.buttonSAPAnnounceNoMediaTimeoutHelp = new System.Windows.Forms.Button();
            this.buttonSAPAnnounceNoMediaReportingIntervalHelp = new System.Windows.Forms.Button();
            this.buttonSAPAnnounceMediaConnectionTimeoutHelp = new System.Windows.Forms.Button();
            this.buttonSAPannounceListenTimeoutHelp = new System.Windows.Forms.Button();
            this.maskedSAPAnnounceNoMediaTimeout = new System.Windows.Forms.MaskedTextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.maskedSAPAnnounceNoMediaReportingInterval = new System.Windows.Forms.MaskedTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.maskedSAPAnnounceMediaConnectionTimeout = new System.Windows.Forms.MaskedTextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.maskedSAPannounceListenTimeout = new System.Windows.Forms.MaskedTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.richHelp = new System.Windows.Forms.RichTextBox();
            this.panelSDP.SuspendLayout();
            this.panelRTSP.SuspendLayout();
            this.panelRTSPAnnounce.SuspendLayout();
            this.panelSAPAnnounce.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelSDP
            // 
            this.panelSDP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSDP.Controls.Add(this.buttonSDPNoMediaTimeoutHelp);
            this.panelSDP.Controls.Add(this.buttonSDPNoMediaReportingIntervalHelp);
            this.panelSDP.Controls.Add(this.buttonSDPMediaConnectionTimeoutHelp);
            this.panelSDP.Controls.Add(this.maskedSDPNoMediaTimeout);
            this.panelSDP.Controls.Add(this.label3);
            this.panelSDP.Controls.Add(this.maskedSDPNoMediaReportingInterval);
            this.panelSDP.Controls.Add(this.label2);
            this.panelSDP.Controls.Add(this.maskedSDPMediaConnectionTimeout);
            this.panelSDP.Controls.Add(this.label1);
            this.panelSDP.Location = new System.Drawing.Point(0, 0);
            this.panelSDP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelSDP.Name = "panelSDP";
            this.panelSDP.Size = new System.Drawing.Size(398, 134);
            this.panelSDP.TabIndex = 0;
            // 
            // buttonSDPNoMediaTimeoutHelp
            // 
            this.buttonSDPNoMediaTimeoutHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSDPNoMediaTimeoutHelp.AutoSize = true;
            this.buttonSDPNoMediaTimeoutHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonSDPNoMediaTimeoutHelp.Location = new System.Drawing.Point(359, 70);
            this.buttonSDPNoMediaTimeoutHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSDPNoMediaTimeoutHelp.Name = "buttonSDPNoMediaTimeoutHelp";
            this.buttonSDPNoMediaTimeoutHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonSDPNoMediaTimeoutHelp.TabIndex = 32;
            this.buttonSDPNoMediaTimeoutHelp.UseVisualStyleBackColor = true;
            this.buttonSDPNoMediaTimeoutHelp.Click += new System.EventHandler(this.buttonSDPNoMediaTimeoutHelp_Click);
            // 
            // buttonSDPNoMediaReportingIntervalHelp
            // 
            this.buttonSDPNoMediaReportingIntervalHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSDPNoMediaReportingIntervalHelp.AutoSize = true;
            this.buttonSDPNoMediaReportingIntervalHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonSDPNoMediaReportingIntervalHelp.Location = new System.Drawing.Point(359, 38);
            this.buttonSDPNoMediaReportingIntervalHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSDPNoMediaReportingIntervalHelp.Name = "buttonSDPNoMediaReportingIntervalHelp";
            this.buttonSDPNoMediaReportingIntervalHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonSDPNoMediaReportingIntervalHelp.TabIndex = 22;
            this.buttonSDPNoMediaReportingIntervalHelp.UseVisualStyleBackColor = true;
            this.buttonSDPNoMediaReportingIntervalHelp.Click += new System.EventHandler(this.buttonSDPNoMediaReportingIntervalHelp_Click);
            // 
            // buttonSDPMediaConnectionTimeoutHelp
            // 
            this.buttonSDPMediaConnectionTimeoutHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSDPMediaConnectionTimeoutHelp.AutoSize = true;
            this.buttonSDPMediaConnectionTimeoutHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonSDPMediaConnectionTimeoutHelp.Location = new System.Drawing.Point(359, 6);
            this.buttonSDPMediaConnectionTimeoutHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSDPMediaConnectionTimeoutHelp.Name = "buttonSDPMediaConnectionTimeoutHelp";
            this.buttonSDPMediaConnectionTimeoutHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonSDPMediaConnectionTimeoutHelp.TabIndex = 12;
            this.buttonSDPMediaConnectionTimeoutHelp.UseVisualStyleBackColor = true;
            this.buttonSDPMediaConnectionTimeoutHelp.Click += new System.EventHandler(this.buttonSDPMediaConnectionTimeoutHelp_Click);
            // 
            // maskedSDPNoMediaTimeout
            // 
            this.maskedSDPNoMediaTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedSDPNoMediaTimeout.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedSDPNoMediaTimeout.Location = new System.Drawing.Point(211, 71);
            this.maskedSDPNoMediaTimeout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedSDPNoMediaTimeout.Mask = "00h 00m 00.000s";
            this.maskedSDPNoMediaTimeout.Name = "maskedSDPNoMediaTimeout";
            this.maskedSDPNoMediaTimeout.Size = new System.Drawing.Size(140, 22);
            this.maskedSDPNoMediaTimeout.TabIndex = 31;
            this.maskedSDPNoMediaTimeout.Text = "00000000000";
            this.maskedSDPNoMediaTimeout.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(109, 16);
            this.label3.TabIndex = 30;
            this.label3.Text = "No Media Timeout:";
            // 
            // maskedSDPNoMediaReportingInterval
            // 
            this.maskedSDPNoMediaReportingInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedSDPNoMediaReportingInterval.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedSDPNoMediaReportingInterval.Location = new System.Drawing.Point(211, 39);
            this.maskedSDPNoMediaReportingInterval.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedSDPNoMediaReportingInterval.Mask = "00h 00m 00.000s";
            this.maskedSDPNoMediaReportingInterval.Name = "maskedSDPNoMediaReportingInterval";
            this.maskedSDPNoMediaReportingInterval.Size = new System.Drawing.Size(140, 22);
            this.maskedSDPNoMediaReportingInterval.TabIndex = 21;
            this.maskedSDPNoMediaReportingInterval.Text = "00000000000";
            this.maskedSDPNoMediaReportingInterval.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(160, 16);
            this.label2.TabIndex = 20;
            this.label2.Text = "No Media Reporting Interval:";
            // 
            // maskedSDPMediaConnectionTimeout
            // 
            this.maskedSDPMediaConnectionTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedSDPMediaConnectionTimeout.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedSDPMediaConnectionTimeout.Location = new System.Drawing.Point(211, 7);
            this.maskedSDPMediaConnectionTimeout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedSDPMediaConnectionTimeout.Mask = "00h 00m 00.000s";
            this.maskedSDPMediaConnectionTimeout.Name = "maskedSDPMediaConnectionTimeout";
            this.maskedSDPMediaConnectionTimeout.Size = new System.Drawing.Size(140, 22);
            this.maskedSDPMediaConnectionTimeout.TabIndex = 11;
            this.maskedSDPMediaConnectionTimeout.Text = "00000000000";
            this.maskedSDPMediaConnectionTimeout.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(154, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "Media Connection Timeout:";
            // 
            // panelRTSP
            // 
            this.panelRTSP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRTSP.Controls.Add(this.buttonRTSPConnectionRetryDurationHelp);
            this.panelRTSP.Controls.Add(this.buttonRTSPConnectionRetryIntervalHelp);
            this.panelRTSP.Controls.Add(this.buttonRTSPResponseTimeoutHelp);
            this.panelRTSP.Controls.Add(this.buttonRTSPConnectionTimeoutHelp);
            this.panelRTSP.Controls.Add(this.maskedRTSPConnectionRetryDuration);
            this.panelRTSP.Controls.Add(this.label7);
            this.panelRTSP.Controls.Add(this.maskedRTSPConnectionRetryInterval);
            this.panelRTSP.Controls.Add(this.label4);
            this.panelRTSP.Controls.Add(this.maskedRTSPResponseTimeout);
            this.panelRTSP.Controls.Add(this.label5);
            this.panelRTSP.Controls.Add(this.maskedRTSPConnectionTimeout);
            this.panelRTSP.Controls.Add(this.label6);
            this.panelRTSP.Location = new System.Drawing.Point(0, 0);
            this.panelRTSP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelRTSP.Name = "panelRTSP";
            this.panelRTSP.Size = new System.Drawing.Size(398, 134);
            this.panelRTSP.TabIndex = 6;
            // 
            // buttonRTSPConnectionRetryDurationHelp
            // 
            this.buttonRTSPConnectionRetryDurationHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRTSPConnectionRetryDurationHelp.AutoSize = true;
            this.buttonRTSPConnectionRetryDurationHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonRTSPConnectionRetryDurationHelp.Location = new System.Drawing.Point(359, 101);
            this.buttonRTSPConnectionRetryDurationHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRTSPConnectionRetryDurationHelp.Name = "buttonRTSPConnectionRetryDurationHelp";
            this.buttonRTSPConnectionRetryDurationHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonRTSPConnectionRetryDurationHelp.TabIndex = 42;
            this.buttonRTSPConnectionRetryDurationHelp.UseVisualStyleBackColor = true;
            this.buttonRTSPConnectionRetryDurationHelp.Click += new System.EventHandler(this.buttonRTSPConnectionRetryDurationHelp_Click);
            // 
            // buttonRTSPConnectionRetryIntervalHelp
            // 
            this.buttonRTSPConnectionRetryIntervalHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRTSPConnectionRetryIntervalHelp.AutoSize = true;
            this.buttonRTSPConnectionRetryIntervalHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonRTSPConnectionRetryIntervalHelp.Location = new System.Drawing.Point(359, 70);
            this.buttonRTSPConnectionRetryIntervalHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRTSPConnectionRetryIntervalHelp.Name = "buttonRTSPConnectionRetryIntervalHelp";
            this.buttonRTSPConnectionRetryIntervalHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonRTSPConnectionRetryIntervalHelp.TabIndex = 32;
            this.buttonRTSPConnectionRetryIntervalHelp.UseVisualStyleBackColor = true;
            this.buttonRTSPConnectionRetryIntervalHelp.Click += new System.EventHandler(this.buttonRTSPConnectionRetryIntervalHelp_Click);
            // 
            // buttonRTSPResponseTimeoutHelp
            // 
            this.buttonRTSPResponseTimeoutHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRTSPResponseTimeoutHelp.AutoSize = true;
            this.buttonRTSPResponseTimeoutHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonRTSPResponseTimeoutHelp.Location = new System.Drawing.Point(359, 38);
            this.buttonRTSPResponseTimeoutHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRTSPResponseTimeoutHelp.Name = "buttonRTSPResponseTimeoutHelp";
            this.buttonRTSPResponseTimeoutHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonRTSPResponseTimeoutHelp.TabIndex = 22;
            this.buttonRTSPResponseTimeoutHelp.UseVisualStyleBackColor = true;
            this.buttonRTSPResponseTimeoutHelp.Click += new System.EventHandler(this.buttonRTSPResponseTimeoutHelp_Click);
            // 
            // buttonRTSPConnectionTimeoutHelp
            // 
            this.buttonRTSPConnectionTimeoutHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRTSPConnectionTimeoutHelp.AutoSize = true;
            this.buttonRTSPConnectionTimeoutHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonRTSPConnectionTimeoutHelp.Location = new System.Drawing.Point(359, 6);
            this.buttonRTSPConnectionTimeoutHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRTSPConnectionTimeoutHelp.Name = "buttonRTSPConnectionTimeoutHelp";
            this.buttonRTSPConnectionTimeoutHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonRTSPConnectionTimeoutHelp.TabIndex = 12;
            this.buttonRTSPConnectionTimeoutHelp.UseVisualStyleBackColor = true;
            this.buttonRTSPConnectionTimeoutHelp.Click += new System.EventHandler(this.buttonRTSPConnectionTimeoutHelp_Click);
            // 
            // maskedRTSPConnectionRetryDuration
            // 
            this.maskedRTSPConnectionRetryDuration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedRTSPConnectionRetryDuration.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedRTSPConnectionRetryDuration.Location = new System.Drawing.Point(211, 103);
            this.maskedRTSPConnectionRetryDuration.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedRTSPConnectionRetryDuration.Mask = "00h 00m 00.000s";
            this.maskedRTSPConnectionRetryDuration.Name = "maskedRTSPConnectionRetryDuration";
            this.maskedRTSPConnectionRetryDuration.Size = new System.Drawing.Size(140, 22);
            this.maskedRTSPConnectionRetryDuration.TabIndex = 41;
            this.maskedRTSPConnectionRetryDuration.Text = "00000000000";
            this.maskedRTSPConnectionRetryDuration.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 107);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(96, 16);
            this.label7.TabIndex = 40;
            this.label7.Text = "重新连接持续时间";
            // 
            // maskedRTSPConnectionRetryInterval
            // 
            this.maskedRTSPConnectionRetryInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedRTSPConnectionRetryInterval.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedRTSPConnectionRetryInterval.Location = new System.Drawing.Point(211, 71);
            this.maskedRTSPConnectionRetryInterval.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedRTSPConnectionRetryInterval.Mask = "00h 00m 00.000s";
            this.maskedRTSPConnectionRetryInterval.Name = "maskedRTSPConnectionRetryInterval";
            this.maskedRTSPConnectionRetryInterval.Size = new System.Drawing.Size(140, 22);
            this.maskedRTSPConnectionRetryInterval.TabIndex = 31;
            this.maskedRTSPConnectionRetryInterval.Text = "00000000000";
            this.maskedRTSPConnectionRetryInterval.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 75);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 16);
            this.label4.TabIndex = 30;
            this.label4.Text = "重新连接间隔";
            // 
            // maskedRTSPResponseTimeout
            // 
            this.maskedRTSPResponseTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedRTSPResponseTimeout.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedRTSPResponseTimeout.Location = new System.Drawing.Point(211, 39);
            this.maskedRTSPResponseTimeout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedRTSPResponseTimeout.Mask = "00h 00m 00.000s";
            this.maskedRTSPResponseTimeout.Name = "maskedRTSPResponseTimeout";
            this.maskedRTSPResponseTimeout.Size = new System.Drawing.Size(140, 22);
            this.maskedRTSPResponseTimeout.TabIndex = 21;
            this.maskedRTSPResponseTimeout.Text = "00000000000";
            this.maskedRTSPResponseTimeout.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(74, 16);
            this.label5.TabIndex = 20;
            this.label5.Text = "回复超时时间";
            // 
            // maskedRTSPConnectionTimeout
            // 
            this.maskedRTSPConnectionTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedRTSPConnectionTimeout.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedRTSPConnectionTimeout.Location = new System.Drawing.Point(211, 7);
            this.maskedRTSPConnectionTimeout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedRTSPConnectionTimeout.Mask = "00h 00m 00.000s";
            this.maskedRTSPConnectionTimeout.Name = "maskedRTSPConnectionTimeout";
            this.maskedRTSPConnectionTimeout.Size = new System.Drawing.Size(140, 22);
            this.maskedRTSPConnectionTimeout.TabIndex = 11;
            this.maskedRTSPConnectionTimeout.Text = "00000000000";
            this.maskedRTSPConnectionTimeout.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 16);
            this.label6.TabIndex = 10;
            this.label6.Text = "RTSP连接超时时间";
            // 
            // panelRTSPAnnounce
            // 
            this.panelRTSPAnnounce.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRTSPAnnounce.Controls.Add(this.buttonRTSPAnnounceNoMediaTimeoutHelp);
            this.panelRTSPAnnounce.Controls.Add(this.buttonRTSPAnnounceNoMediaReportingIntervalHelp);
            this.panelRTSPAnnounce.Controls.Add(this.buttonRTSPAnnounceMediaConnectionTimeoutHelp);
            this.panelRTSPAnnounce.Controls.Add(this.buttonRTSPAnnounceListenTimeoutHelp);
            this.panelRTSPAnnounce.Controls.Add(this.maskedRTSPAnnounceNoMediaTimeout);
            this.panelRTSPAnnounce.Controls.Add(this.label8);
            this.panelRTSPAnnounce.Controls.Add(this.maskedRTSPAnnounceNoMediaReportingInterval);
            this.panelRTSPAnnounce.Controls.Add(this.label9);
            this.panelRTSPAnnounce.Controls.Add(this.maskedRTSPAnnounceMediaConnectionTimeout);
            this.panelRTSPAnnounce.Controls.Add(this.label10);
            this.panelRTSPAnnounce.Controls.Add(this.maskedRTSPAnnounceListenTimeout);
            this.panelRTSPAnnounce.Controls.Add(this.label11);
            this.panelRTSPAnnounce.Location = new System.Drawing.Point(0, 0);
            this.panelRTSPAnnounce.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelRTSPAnnounce.Name = "panelRTSPAnnounce";
            this.panelRTSPAnnounce.Size = new System.Drawing.Size(398, 134);
            this.panelRTSPAnnounce.TabIndex = 8;
            // 
            // buttonRTSPAnnounceNoMediaTimeoutHelp
            // 
            this.buttonRTSPAnnounceNoMediaTimeoutHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRTSPAnnounceNoMediaTimeoutHelp.AutoSize = true;
            this.buttonRTSPAnnounceNoMediaTimeoutHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonRTSPAnnounceNoMediaTimeoutHelp.Location = new System.Drawing.Point(359, 100);
            this.buttonRTSPAnnounceNoMediaTimeoutHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRTSPAnnounceNoMediaTimeoutHelp.Name = "buttonRTSPAnnounceNoMediaTimeoutHelp";
            this.buttonRTSPAnnounceNoMediaTimeoutHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonRTSPAnnounceNoMediaTimeoutHelp.TabIndex = 42;
            this.buttonRTSPAnnounceNoMediaTimeoutHelp.UseVisualStyleBackColor = true;
            this.buttonRTSPAnnounceNoMediaTimeoutHelp.Click += new System.EventHandler(this.buttonRTSPAnnounceNoMediaTimeoutHelp_Click);
            // 
            // buttonRTSPAnnounceNoMediaReportingIntervalHelp
            // 
            this.buttonRTSPAnnounceNoMediaReportingIntervalHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRTSPAnnounceNoMediaReportingIntervalHelp.AutoSize = true;
            this.buttonRTSPAnnounceNoMediaReportingIntervalHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonRTSPAnnounceNoMediaReportingIntervalHelp.Location = new System.Drawing.Point(359, 69);
            this.buttonRTSPAnnounceNoMediaReportingIntervalHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRTSPAnnounceNoMediaReportingIntervalHelp.Name = "buttonRTSPAnnounceNoMediaReportingIntervalHelp";
            this.buttonRTSPAnnounceNoMediaReportingIntervalHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonRTSPAnnounceNoMediaReportingIntervalHelp.TabIndex = 32;
            this.buttonRTSPAnnounceNoMediaReportingIntervalHelp.UseVisualStyleBackColor = true;
            this.buttonRTSPAnnounceNoMediaReportingIntervalHelp.Click += new System.EventHandler(this.buttonRTSPAnnounceNoMediaReportingIntervalHelp_Click);
            // 
            // buttonRTSPAnnounceMediaConnectionTimeoutHelp
            // 
            this.buttonRTSPAnnounceMediaConnectionTimeoutHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRTSPAnnounceMediaConnectionTimeoutHelp.AutoSize = true;
            this.buttonRTSPAnnounceMediaConnectionTimeoutHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonRTSPAnnounceMediaConnectionTimeoutHelp.Location = new System.Drawing.Point(359, 37);
            this.buttonRTSPAnnounceMediaConnectionTimeoutHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRTSPAnnounceMediaConnectionTimeoutHelp.Name = "buttonRTSPAnnounceMediaConnectionTimeoutHelp";
            this.buttonRTSPAnnounceMediaConnectionTimeoutHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonRTSPAnnounceMediaConnectionTimeoutHelp.TabIndex = 22;
            this.buttonRTSPAnnounceMediaConnectionTimeoutHelp.UseVisualStyleBackColor = true;
            this.buttonRTSPAnnounceMediaConnectionTimeoutHelp.Click += new System.EventHandler(this.buttonRTSPAnnounceMediaConnectionTimeoutHelp_Click);
            // 
            // buttonRTSPAnnounceListenTimeoutHelp
            // 
            this.buttonRTSPAnnounceListenTimeoutHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRTSPAnnounceListenTimeoutHelp.AutoSize = true;
            this.buttonRTSPAnnounceListenTimeoutHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonRTSPAnnounceListenTimeoutHelp.Location = new System.Drawing.Point(359, 4);
            this.buttonRTSPAnnounceListenTimeoutHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonRTSPAnnounceListenTimeoutHelp.Name = "buttonRTSPAnnounceListenTimeoutHelp";
            this.buttonRTSPAnnounceListenTimeoutHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonRTSPAnnounceListenTimeoutHelp.TabIndex = 12;
            this.buttonRTSPAnnounceListenTimeoutHelp.UseVisualStyleBackColor = true;
            this.buttonRTSPAnnounceListenTimeoutHelp.Click += new System.EventHandler(this.buttonRTSPAnnounceListenTimeoutHelp_Click);
            // 
            // maskedRTSPAnnounceNoMediaTimeout
            // 
            this.maskedRTSPAnnounceNoMediaTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedRTSPAnnounceNoMediaTimeout.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedRTSPAnnounceNoMediaTimeout.Location = new System.Drawing.Point(211, 103);
            this.maskedRTSPAnnounceNoMediaTimeout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedRTSPAnnounceNoMediaTimeout.Mask = "00h 00m 00.000s";
            this.maskedRTSPAnnounceNoMediaTimeout.Name = "maskedRTSPAnnounceNoMediaTimeout";
            this.maskedRTSPAnnounceNoMediaTimeout.Size = new System.Drawing.Size(140, 22);
            this.maskedRTSPAnnounceNoMediaTimeout.TabIndex = 41;
            this.maskedRTSPAnnounceNoMediaTimeout.Text = "00000000000";
            this.maskedRTSPAnnounceNoMediaTimeout.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 107);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(109, 16);
            this.label8.TabIndex = 40;
            this.label8.Text = "No Media Timeout:";
            // 
            // maskedRTSPAnnounceNoMediaReportingInterval
            // 
            this.maskedRTSPAnnounceNoMediaReportingInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedRTSPAnnounceNoMediaReportingInterval.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedRTSPAnnounceNoMediaReportingInterval.Location = new System.Drawing.Point(211, 71);
            this.maskedRTSPAnnounceNoMediaReportingInterval.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedRTSPAnnounceNoMediaReportingInterval.Mask = "00h 00m 00.000s";
            this.maskedRTSPAnnounceNoMediaReportingInterval.Name = "maskedRTSPAnnounceNoMediaReportingInterval";
            this.maskedRTSPAnnounceNoMediaReportingInterval.Size = new System.Drawing.Size(140, 22);
            this.maskedRTSPAnnounceNoMediaReportingInterval.TabIndex = 31;
            this.maskedRTSPAnnounceNoMediaReportingInterval.Text = "00000000000";
            this.maskedRTSPAnnounceNoMediaReportingInterval.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 75);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(160, 16);
            this.label9.TabIndex = 30;
            this.label9.Text = "No Media Reporting Interval:";
            // 
            // maskedRTSPAnnounceMediaConnectionTimeout
            // 
            this.maskedRTSPAnnounceMediaConnectionTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedRTSPAnnounceMediaConnectionTimeout.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedRTSPAnnounceMediaConnectionTimeout.Location = new System.Drawing.Point(211, 39);
            this.maskedRTSPAnnounceMediaConnectionTimeout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedRTSPAnnounceMediaConnectionTimeout.Mask = "00h 00m 00.000s";
            this.maskedRTSPAnnounceMediaConnectionTimeout.Name = "maskedRTSPAnnounceMediaConnectionTimeout";
            this.maskedRTSPAnnounceMediaConnectionTimeout.Size = new System.Drawing.Size(140, 22);
            this.maskedRTSPAnnounceMediaConnectionTimeout.TabIndex = 21;
            this.maskedRTSPAnnounceMediaConnectionTimeout.Text = "00000000000";
            this.maskedRTSPAnnounceMediaConnectionTimeout.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 43);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(154, 16);
            this.label10.TabIndex = 20;
            this.label10.Text = "Media Connection Timeout:";
            // 
            // maskedRTSPAnnounceListenTimeout
            // 
            this.maskedRTSPAnnounceListenTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedRTSPAnnounceListenTimeout.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedRTSPAnnounceListenTimeout.Location = new System.Drawing.Point(211, 7);
            this.maskedRTSPAnnounceListenTimeout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedRTSPAnnounceListenTimeout.Mask = "00h 00m 00.000s";
            this.maskedRTSPAnnounceListenTimeout.Name = "maskedRTSPAnnounceListenTimeout";
            this.maskedRTSPAnnounceListenTimeout.Size = new System.Drawing.Size(140, 22);
            this.maskedRTSPAnnounceListenTimeout.TabIndex = 11;
            this.maskedRTSPAnnounceListenTimeout.Text = "00000000000";
            this.maskedRTSPAnnounceListenTimeout.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 11);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(175, 16);
            this.label11.TabIndex = 10;
            this.label11.Text = "RTSP Announce Listen Timeout:";
            // 
            // panelSAPAnnounce
            // 
            this.panelSAPAnnounce.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelSAPAnnounce.Controls.Add(this.buttonSAPAnnounceNoMediaTimeoutHelp);
            this.panelSAPAnnounce.Controls.Add(this.buttonSAPAnnounceNoMediaReportingIntervalHelp);
            this.panelSAPAnnounce.Controls.Add(this.buttonSAPAnnounceMediaConnectionTimeoutHelp);
            this.panelSAPAnnounce.Controls.Add(this.buttonSAPannounceListenTimeoutHelp);
            this.panelSAPAnnounce.Controls.Add(this.maskedSAPAnnounceNoMediaTimeout);
            this.panelSAPAnnounce.Controls.Add(this.label12);
            this.panelSAPAnnounce.Controls.Add(this.maskedSAPAnnounceNoMediaReportingInterval);
            this.panelSAPAnnounce.Controls.Add(this.label13);
            this.panelSAPAnnounce.Controls.Add(this.maskedSAPAnnounceMediaConnectionTimeout);
            this.panelSAPAnnounce.Controls.Add(this.label14);
            this.panelSAPAnnounce.Controls.Add(this.maskedSAPannounceListenTimeout);
            this.panelSAPAnnounce.Controls.Add(this.label15);
            this.panelSAPAnnounce.Location = new System.Drawing.Point(0, 0);
            this.panelSAPAnnounce.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.panelSAPAnnounce.Name = "panelSAPAnnounce";
            this.panelSAPAnnounce.Size = new System.Drawing.Size(398, 134);
            this.panelSAPAnnounce.TabIndex = 9;
            // 
            // buttonSAPAnnounceNoMediaTimeoutHelp
            // 
            this.buttonSAPAnnounceNoMediaTimeoutHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSAPAnnounceNoMediaTimeoutHelp.AutoSize = true;
            this.buttonSAPAnnounceNoMediaTimeoutHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonSAPAnnounceNoMediaTimeoutHelp.Location = new System.Drawing.Point(359, 101);
            this.buttonSAPAnnounceNoMediaTimeoutHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSAPAnnounceNoMediaTimeoutHelp.Name = "buttonSAPAnnounceNoMediaTimeoutHelp";
            this.buttonSAPAnnounceNoMediaTimeoutHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonSAPAnnounceNoMediaTimeoutHelp.TabIndex = 42;
            this.buttonSAPAnnounceNoMediaTimeoutHelp.UseVisualStyleBackColor = true;
            this.buttonSAPAnnounceNoMediaTimeoutHelp.Click += new System.EventHandler(this.buttonSAPAnnounceNoMediaTimeoutHelp_Click);
            // 
            // buttonSAPAnnounceNoMediaReportingIntervalHelp
            // 
            this.buttonSAPAnnounceNoMediaReportingIntervalHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSAPAnnounceNoMediaReportingIntervalHelp.AutoSize = true;
            this.buttonSAPAnnounceNoMediaReportingIntervalHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonSAPAnnounceNoMediaReportingIntervalHelp.Location = new System.Drawing.Point(359, 70);
            this.buttonSAPAnnounceNoMediaReportingIntervalHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSAPAnnounceNoMediaReportingIntervalHelp.Name = "buttonSAPAnnounceNoMediaReportingIntervalHelp";
            this.buttonSAPAnnounceNoMediaReportingIntervalHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonSAPAnnounceNoMediaReportingIntervalHelp.TabIndex = 32;
            this.buttonSAPAnnounceNoMediaReportingIntervalHelp.UseVisualStyleBackColor = true;
            this.buttonSAPAnnounceNoMediaReportingIntervalHelp.Click += new System.EventHandler(this.buttonSAPAnnounceNoMediaReportingIntervalHelp_Click);
            // 
            // buttonSAPAnnounceMediaConnectionTimeoutHelp
            // 
            this.buttonSAPAnnounceMediaConnectionTimeoutHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSAPAnnounceMediaConnectionTimeoutHelp.AutoSize = true;
            this.buttonSAPAnnounceMediaConnectionTimeoutHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonSAPAnnounceMediaConnectionTimeoutHelp.Location = new System.Drawing.Point(359, 37);
            this.buttonSAPAnnounceMediaConnectionTimeoutHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSAPAnnounceMediaConnectionTimeoutHelp.Name = "buttonSAPAnnounceMediaConnectionTimeoutHelp";
            this.buttonSAPAnnounceMediaConnectionTimeoutHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonSAPAnnounceMediaConnectionTimeoutHelp.TabIndex = 22;
            this.buttonSAPAnnounceMediaConnectionTimeoutHelp.UseVisualStyleBackColor = true;
            this.buttonSAPAnnounceMediaConnectionTimeoutHelp.Click += new System.EventHandler(this.buttonSAPAnnounceMediaConnectionTimeoutHelp_Click);
            // 
            // buttonSAPannounceListenTimeoutHelp
            // 
            this.buttonSAPannounceListenTimeoutHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSAPannounceListenTimeoutHelp.AutoSize = true;
            this.buttonSAPannounceListenTimeoutHelp.Image = global::lannera.Properties.Resources.rp_help_norm_163;
            this.buttonSAPannounceListenTimeoutHelp.Location = new System.Drawing.Point(359, 6);
            this.buttonSAPannounceListenTimeoutHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonSAPannounceListenTimeoutHelp.Name = "buttonSAPannounceListenTimeoutHelp";
            this.buttonSAPannounceListenTimeoutHelp.Size = new System.Drawing.Size(26, 27);
            this.buttonSAPannounceListenTimeoutHelp.TabIndex = 12;
            this.buttonSAPannounceListenTimeoutHelp.UseVisualStyleBackColor = true;
            this.buttonSAPannounceListenTimeoutHelp.Click += new System.EventHandler(this.buttonSAPannounceListenTimeoutHelp_Click);
            // 
            // maskedSAPAnnounceNoMediaTimeout
            // 
            this.maskedSAPAnnounceNoMediaTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedSAPAnnounceNoMediaTimeout.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedSAPAnnounceNoMediaTimeout.Location = new System.Drawing.Point(211, 103);
            this.maskedSAPAnnounceNoMediaTimeout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedSAPAnnounceNoMediaTimeout.Mask = "00h 00m 00.000s";
            this.maskedSAPAnnounceNoMediaTimeout.Name = "maskedSAPAnnounceNoMediaTimeout";
            this.maskedSAPAnnounceNoMediaTimeout.Size = new System.Drawing.Size(140, 22);
            this.maskedSAPAnnounceNoMediaTimeout.TabIndex = 41;
            this.maskedSAPAnnounceNoMediaTimeout.Text = "00000000000";
            this.maskedSAPAnnounceNoMediaTimeout.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 107);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(109, 16);
            this.label12.TabIndex = 40;
            this.label12.Text = "No Media Timeout:";
            // 
            // maskedSAPAnnounceNoMediaReportingInterval
            // 
            this.maskedSAPAnnounceNoMediaReportingInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedSAPAnnounceNoMediaReportingInterval.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedSAPAnnounceNoMediaReportingInterval.Location = new System.Drawing.Point(211, 71);
            this.maskedSAPAnnounceNoMediaReportingInterval.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedSAPAnnounceNoMediaReportingInterval.Mask = "00h 00m 00.000s";
            this.maskedSAPAnnounceNoMediaReportingInterval.Name = "maskedSAPAnnounceNoMediaReportingInterval";
            this.maskedSAPAnnounceNoMediaReportingInterval.Size = new System.Drawing.Size(140, 22);
            this.maskedSAPAnnounceNoMediaReportingInterval.TabIndex = 31;
            this.maskedSAPAnnounceNoMediaReportingInterval.Text = "00000000000";
            this.maskedSAPAnnounceNoMediaReportingInterval.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(14, 75);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(160, 16);
            this.label13.TabIndex = 30;
            this.label13.Text = "No Media Reporting Interval:";
            // 
            // maskedSAPAnnounceMediaConnectionTimeout
            // 
            this.maskedSAPAnnounceMediaConnectionTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedSAPAnnounceMediaConnectionTimeout.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedSAPAnnounceMediaConnectionTimeout.Location = new System.Drawing.Point(211, 39);
            this.maskedSAPAnnounceMediaConnectionTimeout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedSAPAnnounceMediaConnectionTimeout.Mask = "00h 00m 00.000s";
            this.maskedSAPAnnounceMediaConnectionTimeout.Name = "maskedSAPAnnounceMediaConnectionTimeout";
            this.maskedSAPAnnounceMediaConnectionTimeout.Size = new System.Drawing.Size(140, 22);
            this.maskedSAPAnnounceMediaConnectionTimeout.TabIndex = 21;
            this.maskedSAPAnnounceMediaConnectionTimeout.Text = "00000000000";
            this.maskedSAPAnnounceMediaConnectionTimeout.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(14, 43);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(154, 16);
            this.label14.TabIndex = 20;
            this.label14.Text = "Media Connection Timeout:";
            // 
            // maskedSAPannounceListenTimeout
            // 
            this.maskedSAPannounceListenTimeout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.maskedSAPannounceListenTimeout.InsertKeyMode = System.Windows.Forms.InsertKeyMode.Overwrite;
            this.maskedSAPannounceListenTimeout.Location = new System.Drawing.Point(211, 7);
            this.maskedSAPannounceListenTimeout.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.maskedSAPannounceListenTimeout.Mask = "00h 00m 00.000s";
            this.maskedSAPannounceListenTimeout.Name = "maskedSAPannounceListenTimeout";
            this.maskedSAPannounceListenTimeout.Size = new System.Drawing.Size(140, 22);
            this.maskedSAPannounceListenTimeout.TabIndex = 11;
            this.maskedSAPannounceListenTimeout.Text = "00000000000";
            this.maskedSAPannounceListenTimeout.TextMaskFormat = System.Windows.Forms.MaskFormat.ExcludePromptAndLiterals;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(14, 11);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(170, 16);
            this.label15.TabIndex = 10;
            this.label15.Text = "SAP Announce Listen Timeout:";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(170, 139);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(87, 28);
            this.buttonOK.TabIndex = 499;
            this.buttonOK.Text = "确认(&O)";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(265, 139);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(87, 28);
            this.buttonCancel.TabIndex = 500;
            this.buttonCancel.Text = "取消(&C)";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // richHelp
            // 
            this.richHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.richHelp.Location = new System.Drawing.Point(0, 175);
            this.richHelp.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.richHelp.Name = "richHelp";
            this.richHelp.Size = new System.Drawing.Size(397, 82);
            this.richHelp.TabIndex = 501;
            this.richHelp.Text = "";
            // 
            // InputSourceAdvancedProperties
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(387, 250);
            this.Controls.Add(this.richHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.panelRTSP);
            this.Controls.Add(this.panelSDP);
            this.Controls.Add(this.panelSAPAnnounce);
            this.Controls.Add(this.panelRTSPAnnounce);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(403, 288);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(373, 288);
            this.Name = "InputSourceAdvancedProperties";
            this.SaveKey = "NetworkInputAdvancedProperties";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "网络输入高级设置";
            this.panelSDP.ResumeLayout(false);
            this.panelSDP.PerformLayout();
            this.panelRTSP.ResumeLayout(false);
            this.panelRTSP.PerformLayout();
            this.panelRTSPAnnounce.ResumeLayout(false);
            this.panelRTSPAnnounce.PerformLayout();
            this.panelSAPAnnounce.ResumeLayout(false);
            this.panelSAPAnnounce.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelSDP;
        private System.Windows.Forms.MaskedTextBox maskedSDPNoMediaTimeout;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.MaskedTextBox maskedSDPNoMediaReportingInterval;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.MaskedTextBox maskedSDPMediaConnectionTimeout;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelRTSP;
        private System.Windows.Forms.Panel panelRTSPAnnounce;
        private System.Windows.Forms.MaskedTextBox maskedRTSPAnnounceNoMediaTimeout;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.MaskedTextBox maskedRTSPAnnounceNoMediaReportingInterval;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.MaskedTextBox maskedRTSPAnnounceMediaConnectionTimeout;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.MaskedTextBox maskedRTSPAnnounceListenTimeout;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.MaskedTextBox maskedRTSPConnectionRetryDuration;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.MaskedTextBox maskedRTSPConnectionRetryInterval;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.MaskedTextBox maskedRTSPResponseTimeout;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.MaskedTextBox maskedRTSPConnectionTimeout;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panelSAPAnnounce;
        private System.Windows.Forms.MaskedTextBox maskedSAPAnnounceNoMediaTimeout;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.MaskedTextBox maskedSAPAnnounceNoMediaReportingInterval;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.MaskedTextBox maskedSAPAnnounceMediaConnectionTimeout;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.MaskedTextBox maskedSAPannounceListenTimeout;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSAPannounceListenTimeoutHelp;
        private System.Windows.Forms.RichTextBox richHelp;
        private System.Windows.Forms.Button buttonSAPAnnounceNoMediaTimeoutHelp;
        private System.Windows.Forms.Button buttonSAPAnnounceNoMediaReportingIntervalHelp;
        private System.Windows.Forms.Button buttonSAPAnnounceMediaConnectionTimeoutHelp;
        private System.Windows.Forms.Button buttonSDPNoMediaTimeoutHelp;
        private System.Windows.Forms.Button buttonSDPNoMediaReportingIntervalHelp;
        private System.Windows.Forms.Button buttonSDPMediaConnectionTimeoutHelp;
        private System.Windows.Forms.Button buttonRTSPConnectionRetryDurationHelp;
        private System.Windows.Forms.Button buttonRTSPConnectionRetryIntervalHelp;
        private System.Windows.Forms.Button buttonRTSPResponseTimeoutHelp;
        private System.Windows.Forms.Button buttonRTSPConnectionTimeoutHelp;
        private System.Windows.Forms.Button buttonRTSPAnnounceNoMediaTimeoutHelp;
        private System.Windows.Forms.Button buttonRTSPAnnounceNoMediaReportingIntervalHelp;
        private System.Windows.Forms.Button buttonRTSPAnnounceMediaConnectionTimeoutHelp;
        private System.Windows.Forms.Button buttonRTSPAnnounceListenTimeoutHelp;
    }
}
