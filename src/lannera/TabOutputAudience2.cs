/*
 * Edits one audience's audio and video encoding settings in a modal dialog, writing each control
 * change straight into the JobFile.Audience given to the constructor. Every change handler updates
 * the audience's AudioStream or VideoStream, and most then call
 * UpdateControlOptionsBasedOnConstraints. That refresh asks CodecTable which codecs, channels,
 * bitrates, levels, frame sizes and frame rates are allowed for the output type and profile, then
 * refills the controls from the stream. The DisableCheckFormValues and DisableEvents counters stop
 * the events raised by that refill from starting another refresh. Outside expert mode the refresh
 * also checks macroblock limits and lists breaches in the advisor panel at the top, and OK
 * validates the name before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JobFile;

namespace lannera
{
	public class TabOutputAudience2 : LocationPersistentForm
	{
		/// <summary>
		/// First entry of both codec lists; choosing it sets the matching stream's Enabled to false
		/// and leaves its codec name unchanged.
		/// </summary>
		private const string None = "None";
		/// <summary>
		/// Matched by TextToResolution, which returns a 0 by 0 size for it, the same size used for
		/// the custom entry in the frame-size list.
		/// </summary>
		private const string Custom = "Custom";
		/// <summary>
		/// Display text for a bitrate of 0 in both directions: BitrateToPretty returns it for 0 and
		/// PrettyToBitrate maps it back to 0.
		/// </summary>
		private const string NA = "N/A";
		/// <summary>
		/// Shown in place of the sample-rate id "0", and mapped back to Samplerate 0 when selected.
		/// </summary>
		private const string Auto = "自动";

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.GroupBox audioSettingsBox;
		private System.Windows.Forms.Label audiokHzLabel;
		private System.Windows.Forms.Label bpsLabel;
		private System.Windows.Forms.ComboBox comboBoxAudioSampleRate;
		private System.Windows.Forms.ComboBox comboBoxAudioBitrate;
		private System.Windows.Forms.Label audioSampleRateLabel;
		private System.Windows.Forms.Label audioAvgBitRateLabel;
		private System.Windows.Forms.ComboBox comboBoxAudioChannels;
		private System.Windows.Forms.ComboBox comboBoxAudioCodec;
		private System.Windows.Forms.Label channelsLabel;
		private System.Windows.Forms.Label audioCodecLabel;
		private System.Windows.Forms.GroupBox videoSettingsBox;
		private System.Windows.Forms.Label complexityLabel;
		private System.Windows.Forms.ComboBox comboBoxFrameRateMode;
		private System.Windows.Forms.ComboBox comboBoxEncodingComplexity;
		private System.Windows.Forms.ComboBox comboBoxVideoLevel;
		private System.Windows.Forms.Label levelLabel;
		private System.Windows.Forms.ComboBox comboBoxVideoCodec;
		private System.Windows.Forms.Label videoCodecLabel;
		private System.Windows.Forms.CheckBox checkBoxUseHighQualityResize;
		private System.Windows.Forms.Label videokHzLabel;
		private System.Windows.Forms.Label kbpsLabel;
		private System.Windows.Forms.Label frameRateLabel;
		private System.Windows.Forms.Label frameRateModeLabel;
		private System.Windows.Forms.GroupBox advancedSettingsBox;
		private System.Windows.Forms.Label maxVideoLabel;
		private System.Windows.Forms.Label percentLabel;
		private System.Windows.Forms.Label kbpsAdvancedLabel;
		private SaturatingNumericUpDown numericTargetQuality;
		private SaturatingNumericUpDown numericMaxBitrate;
		private System.Windows.Forms.RadioButton radioTargetQuality;
		private System.Windows.Forms.RadioButton radioMaxBitrate;
		private System.Windows.Forms.Label secLabel2;
		private SaturatingNumericUpDown numericMaxKeyFrameInterval;
		private System.Windows.Forms.Label secLabel1;
		private SaturatingNumericUpDown numericMaxVideoBufferPreRoll;
		private System.Windows.Forms.Label maxFrameLabel;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label nameLabel;
		private System.Windows.Forms.GroupBox frameSizeBox;
		private SaturatingNumericUpDown numericVideoFrameRate;
		private SaturatingNumericUpDown numericAvgBitrate;
		private System.Windows.Forms.TextBox textAudienceName;
		private System.Windows.Forms.CheckBox checkBoxPerformVBR;
		private System.Windows.Forms.Label videoAvgBitRateLabel;
		private FrameSizeControl controlFrameSize;
		private System.Windows.Forms.TextBox textDebug;


		/// <summary>
		/// Owner of the audience being edited; buttonOK_Click scans its Audiences for a duplicate
		/// name.
		/// </summary>
		public JobFile.Output Output;

		/// <summary>
		/// Output type and profile copied at construction; every CodecTable query in this form uses
		/// these copies rather than the live Output.
		/// </summary>
		public JobFile.Output.OutputTypeEnum _OutputType;
		public string _OutputProfileId;

		/// <summary>
		/// Edited in place: each handler writes straight into this object, and nothing in this form
		/// holds the edits back until OK.
		/// </summary>
		public JobFile.Audience Audience;
		private TabOutputAudienceAdvisor audienceSettingsAdvisor;

		/// <summary>
		/// Reentrancy counter. While it is above zero, UpdateControlOptionsBasedOnConstraints and
		/// most change handlers return at once. The SelectedIndexChanged and ValueChanged events
		/// raised while a refresh refills the controls therefore neither write back nor start a
		/// nested refresh.
		/// </summary>
		private int DisableCheckFormValues = 0;
		/// <summary>
		/// Raised only around code that writes numericVideoFrameRate, whose handler checks this
		/// counter instead of DisableCheckFormValues.
		/// </summary>
		private int DisableEvents = 0;
		/// <summary>
		/// Combined audio plus video limit in bits per second, taken from the level options during
		/// a non-expert refresh. A value of 0 means no limit and makes
		/// CheckCombinedAudioVideoBitrateConstraint return at once.
		/// </summary>
		private int maxCombinedAudioVideoBitrate = 0;

		/// <summary>
		/// Passed to VideoStream.ToConstraints. It is set true after a user edit of the frame rate
		/// and false after a frame-size edit, so it records which of the two was changed last.
		/// </summary>
		private bool prioritizeFrameRateConstraintsOverResolution = true;

		/// <summary>
		/// Macroblock errors found by the last non-expert video refresh; cleared and refilled
		/// there, then copied to the advisor by ApplyErrorsToAudienceSettingsAdvisor.
		/// </summary>
		private List<AudienceSettingsAdvisorError> errors = new List<AudienceSettingsAdvisorError>();
		/// <summary>
		/// One advisor entry; both macroblock checks create entries with code 9999.
		/// </summary>
		private struct AudienceSettingsAdvisorError
		{
			public int Code;
			public string Title;
			public string Message;

			public AudienceSettingsAdvisorError(int code, string title, string message)
			{
				this.Code = code;
				this.Title = title;
				this.Message = message;
			}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the disposing path releases components, the container that owns toolTip1.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabOutputAudience2));
            this.audioSettingsBox = new System.Windows.Forms.GroupBox();
            this.audiokHzLabel = new System.Windows.Forms.Label();
            this.bpsLabel = new System.Windows.Forms.Label();
            this.comboBoxAudioSampleRate = new System.Windows.Forms.ComboBox();
            this.comboBoxAudioBitrate = new System.Windows.Forms.ComboBox();
            this.audioSampleRateLabel = new System.Windows.Forms.Label();
            this.audioAvgBitRateLabel = new System.Windows.Forms.Label();
            this.comboBoxAudioChannels = new System.Windows.Forms.ComboBox();
            this.comboBoxAudioCodec = new System.Windows.Forms.ComboBox();
            this.channelsLabel = new System.Windows.Forms.Label();
            this.audioCodecLabel = new System.Windows.Forms.Label();
            this.videoSettingsBox = new System.Windows.Forms.GroupBox();
            this.videoAvgBitRateLabel = new System.Windows.Forms.Label();
            this.numericVideoFrameRate = new lannera.SaturatingNumericUpDown();
            this.videokHzLabel = new System.Windows.Forms.Label();
            this.numericAvgBitrate = new lannera.SaturatingNumericUpDown();
            this.frameSizeBox = new System.Windows.Forms.GroupBox();
            this.checkBoxUseHighQualityResize = new System.Windows.Forms.CheckBox();
            this.controlFrameSize = new lannera.FrameSizeControl();
            this.comboBoxFrameRateMode = new System.Windows.Forms.ComboBox();
            this.kbpsLabel = new System.Windows.Forms.Label();
            this.comboBoxEncodingComplexity = new System.Windows.Forms.ComboBox();
            this.complexityLabel = new System.Windows.Forms.Label();
            this.frameRateModeLabel = new System.Windows.Forms.Label();
            this.comboBoxVideoLevel = new System.Windows.Forms.ComboBox();
            this.frameRateLabel = new System.Windows.Forms.Label();
            this.levelLabel = new System.Windows.Forms.Label();
            this.comboBoxVideoCodec = new System.Windows.Forms.ComboBox();
            this.videoCodecLabel = new System.Windows.Forms.Label();
            this.radioTargetQuality = new System.Windows.Forms.RadioButton();
            this.percentLabel = new System.Windows.Forms.Label();
            this.kbpsAdvancedLabel = new System.Windows.Forms.Label();
            this.radioMaxBitrate = new System.Windows.Forms.RadioButton();
            this.advancedSettingsBox = new System.Windows.Forms.GroupBox();
            this.checkBoxPerformVBR = new System.Windows.Forms.CheckBox();
            this.secLabel2 = new System.Windows.Forms.Label();
            this.numericMaxKeyFrameInterval = new lannera.SaturatingNumericUpDown();
            this.secLabel1 = new System.Windows.Forms.Label();
            this.numericMaxVideoBufferPreRoll = new lannera.SaturatingNumericUpDown();
            this.maxFrameLabel = new System.Windows.Forms.Label();
            this.maxVideoLabel = new System.Windows.Forms.Label();
            this.numericMaxBitrate = new lannera.SaturatingNumericUpDown();
            this.numericTargetQuality = new lannera.SaturatingNumericUpDown();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.nameLabel = new System.Windows.Forms.Label();
            this.textDebug = new System.Windows.Forms.TextBox();
            this.audienceSettingsAdvisor = new lannera.TabOutputAudienceAdvisor();
            this.textAudienceName = new System.Windows.Forms.TextBox();
            this.audioSettingsBox.SuspendLayout();
            this.videoSettingsBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVideoFrameRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAvgBitrate)).BeginInit();
            this.frameSizeBox.SuspendLayout();
            this.advancedSettingsBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxKeyFrameInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxVideoBufferPreRoll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxBitrate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTargetQuality)).BeginInit();
            this.SuspendLayout();
            // 
            // audioSettingsBox
            // 
            this.audioSettingsBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.audioSettingsBox.Controls.Add(this.audiokHzLabel);
            this.audioSettingsBox.Controls.Add(this.bpsLabel);
            this.audioSettingsBox.Controls.Add(this.comboBoxAudioSampleRate);
            this.audioSettingsBox.Controls.Add(this.comboBoxAudioBitrate);
            this.audioSettingsBox.Controls.Add(this.audioSampleRateLabel);
            this.audioSettingsBox.Controls.Add(this.audioAvgBitRateLabel);
            this.audioSettingsBox.Controls.Add(this.comboBoxAudioChannels);
            this.audioSettingsBox.Controls.Add(this.comboBoxAudioCodec);
            this.audioSettingsBox.Controls.Add(this.channelsLabel);
            this.audioSettingsBox.Controls.Add(this.audioCodecLabel);
            this.audioSettingsBox.Location = new System.Drawing.Point(250, 32);
            this.audioSettingsBox.Name = "audioSettingsBox";
            this.audioSettingsBox.Size = new System.Drawing.Size(241, 136);
            this.audioSettingsBox.TabIndex = 30;
            this.audioSettingsBox.TabStop = false;
            this.audioSettingsBox.Text = "音频:";
            // 
            // audiokHzLabel
            // 
            this.audiokHzLabel.AutoSize = true;
            this.audiokHzLabel.Location = new System.Drawing.Point(202, 109);
            this.audiokHzLabel.Name = "audiokHzLabel";
            this.audiokHzLabel.Size = new System.Drawing.Size(20, 13);
            this.audiokHzLabel.TabIndex = 9;
            this.audiokHzLabel.Text = "Hz";
            // 
            // bpsLabel
            // 
            this.bpsLabel.AutoSize = true;
            this.bpsLabel.Location = new System.Drawing.Point(202, 82);
            this.bpsLabel.Name = "bpsLabel";
            this.bpsLabel.Size = new System.Drawing.Size(30, 13);
            this.bpsLabel.TabIndex = 8;
            this.bpsLabel.Text = "kbps";
            // 
            // comboBoxAudioSampleRate
            // 
            this.comboBoxAudioSampleRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAudioSampleRate.FormattingEnabled = true;
            this.comboBoxAudioSampleRate.Location = new System.Drawing.Point(97, 106);
            this.comboBoxAudioSampleRate.Name = "comboBoxAudioSampleRate";
            this.comboBoxAudioSampleRate.Size = new System.Drawing.Size(99, 21);
            this.comboBoxAudioSampleRate.TabIndex = 34;
            this.comboBoxAudioSampleRate.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioSampleRate_SelectedIndexChanged);
            // 
            // comboBoxAudioBitrate
            // 
            this.comboBoxAudioBitrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAudioBitrate.FormattingEnabled = true;
            this.comboBoxAudioBitrate.Location = new System.Drawing.Point(97, 79);
            this.comboBoxAudioBitrate.Name = "comboBoxAudioBitrate";
            this.comboBoxAudioBitrate.Size = new System.Drawing.Size(99, 21);
            this.comboBoxAudioBitrate.TabIndex = 33;
            this.comboBoxAudioBitrate.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioBitrate_SelectedIndexChanged);
            // 
            // audioSampleRateLabel
            // 
            this.audioSampleRateLabel.AutoSize = true;
            this.audioSampleRateLabel.Location = new System.Drawing.Point(18, 109);
            this.audioSampleRateLabel.Name = "audioSampleRateLabel";
            this.audioSampleRateLabel.Size = new System.Drawing.Size(46, 13);
            this.audioSampleRateLabel.TabIndex = 5;
            this.audioSampleRateLabel.Text = "采样率:";
            // 
            // audioAvgBitRateLabel
            // 
            this.audioAvgBitRateLabel.AutoSize = true;
            this.audioAvgBitRateLabel.Location = new System.Drawing.Point(18, 82);
            this.audioAvgBitRateLabel.Name = "audioAvgBitRateLabel";
            this.audioAvgBitRateLabel.Size = new System.Drawing.Size(70, 13);
            this.audioAvgBitRateLabel.TabIndex = 4;
            this.audioAvgBitRateLabel.Text = "平均比特率:";
            // 
            // comboBoxAudioChannels
            // 
            this.comboBoxAudioChannels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAudioChannels.FormattingEnabled = true;
            this.comboBoxAudioChannels.Location = new System.Drawing.Point(66, 49);
            this.comboBoxAudioChannels.Name = "comboBoxAudioChannels";
            this.comboBoxAudioChannels.Size = new System.Drawing.Size(139, 21);
            this.comboBoxAudioChannels.TabIndex = 32;
            this.comboBoxAudioChannels.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioChannels_SelectedIndexChanged);
            // 
            // comboBoxAudioCodec
            // 
            this.comboBoxAudioCodec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAudioCodec.FormattingEnabled = true;
            this.comboBoxAudioCodec.Location = new System.Drawing.Point(66, 22);
            this.comboBoxAudioCodec.Name = "comboBoxAudioCodec";
            this.comboBoxAudioCodec.Size = new System.Drawing.Size(139, 21);
            this.comboBoxAudioCodec.TabIndex = 31;
            this.comboBoxAudioCodec.SelectedIndexChanged += new System.EventHandler(this.comboBoxAudioCodec_SelectedIndexChanged);
            // 
            // channelsLabel
            // 
            this.channelsLabel.AutoSize = true;
            this.channelsLabel.Location = new System.Drawing.Point(6, 52);
            this.channelsLabel.Name = "channelsLabel";
            this.channelsLabel.Size = new System.Drawing.Size(34, 13);
            this.channelsLabel.TabIndex = 1;
            this.channelsLabel.Text = "声道:";
            // 
            // audioCodecLabel
            // 
            this.audioCodecLabel.AutoSize = true;
            this.audioCodecLabel.Location = new System.Drawing.Point(6, 25);
            this.audioCodecLabel.Name = "audioCodecLabel";
            this.audioCodecLabel.Size = new System.Drawing.Size(46, 13);
            this.audioCodecLabel.TabIndex = 0;
            this.audioCodecLabel.Text = "编码器:";
            // 
            // videoSettingsBox
            // 
            this.videoSettingsBox.Controls.Add(this.videoAvgBitRateLabel);
            this.videoSettingsBox.Controls.Add(this.numericVideoFrameRate);
            this.videoSettingsBox.Controls.Add(this.videokHzLabel);
            this.videoSettingsBox.Controls.Add(this.numericAvgBitrate);
            this.videoSettingsBox.Controls.Add(this.frameSizeBox);
            this.videoSettingsBox.Controls.Add(this.comboBoxFrameRateMode);
            this.videoSettingsBox.Controls.Add(this.kbpsLabel);
            this.videoSettingsBox.Controls.Add(this.comboBoxEncodingComplexity);
            this.videoSettingsBox.Controls.Add(this.complexityLabel);
            this.videoSettingsBox.Controls.Add(this.frameRateModeLabel);
            this.videoSettingsBox.Controls.Add(this.comboBoxVideoLevel);
            this.videoSettingsBox.Controls.Add(this.frameRateLabel);
            this.videoSettingsBox.Controls.Add(this.levelLabel);
            this.videoSettingsBox.Controls.Add(this.comboBoxVideoCodec);
            this.videoSettingsBox.Controls.Add(this.videoCodecLabel);
            this.videoSettingsBox.Location = new System.Drawing.Point(6, 32);
            this.videoSettingsBox.Name = "videoSettingsBox";
            this.videoSettingsBox.Size = new System.Drawing.Size(238, 312);
            this.videoSettingsBox.TabIndex = 1;
            this.videoSettingsBox.TabStop = false;
            this.videoSettingsBox.Text = "视频:";
            // 
            // videoAvgBitRateLabel
            // 
            this.videoAvgBitRateLabel.AutoSize = true;
            this.videoAvgBitRateLabel.Location = new System.Drawing.Point(16, 82);
            this.videoAvgBitRateLabel.Name = "videoAvgBitRateLabel";
            this.videoAvgBitRateLabel.Size = new System.Drawing.Size(70, 13);
            this.videoAvgBitRateLabel.TabIndex = 27;
            this.videoAvgBitRateLabel.Text = "平均比特率:";
            // 
            // numericVideoFrameRate
            // 
            this.numericVideoFrameRate.DecimalPlaces = 3;
            this.numericVideoFrameRate.Location = new System.Drawing.Point(95, 109);
            this.numericVideoFrameRate.Maximum = new decimal(new int[] {
            20000000,
            0,
            0,
            0});
            this.numericVideoFrameRate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericVideoFrameRate.Name = "numericVideoFrameRate";
            this.numericVideoFrameRate.Size = new System.Drawing.Size(66, 20);
            this.numericVideoFrameRate.TabIndex = 5;
            this.numericVideoFrameRate.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numericVideoFrameRate.ValueChanged += new System.EventHandler(this.numericVideoFrameRate_ValueChanged);
            // 
            // videokHzLabel
            // 
            this.videokHzLabel.AutoSize = true;
            this.videokHzLabel.Location = new System.Drawing.Point(167, 109);
            this.videokHzLabel.Name = "videokHzLabel";
            this.videokHzLabel.Size = new System.Drawing.Size(21, 13);
            this.videokHzLabel.TabIndex = 10;
            this.videokHzLabel.Text = "fps";
            // 
            // numericAvgBitrate
            // 
            this.numericAvgBitrate.Location = new System.Drawing.Point(95, 82);
            this.numericAvgBitrate.Maximum = new decimal(new int[] {
            20000000,
            0,
            0,
            0});
            this.numericAvgBitrate.Name = "numericAvgBitrate";
            this.numericAvgBitrate.Size = new System.Drawing.Size(65, 20);
            this.numericAvgBitrate.TabIndex = 4;
            this.numericAvgBitrate.Value = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.numericAvgBitrate.ValueChanged += new System.EventHandler(this.numericAvgBitrate_ValueChanged);
            // 
            // frameSizeBox
            // 
            this.frameSizeBox.Controls.Add(this.checkBoxUseHighQualityResize);
            this.frameSizeBox.Controls.Add(this.controlFrameSize);
            this.frameSizeBox.Location = new System.Drawing.Point(19, 144);
            this.frameSizeBox.Name = "frameSizeBox";
            this.frameSizeBox.Size = new System.Drawing.Size(205, 98);
            this.frameSizeBox.TabIndex = 10;
            this.frameSizeBox.TabStop = false;
            this.frameSizeBox.Text = "帧大小";
            // 
            // checkBoxUseHighQualityResize
            // 
            this.checkBoxUseHighQualityResize.AutoSize = true;
            this.checkBoxUseHighQualityResize.Location = new System.Drawing.Point(10, 70);
            this.checkBoxUseHighQualityResize.Name = "checkBoxUseHighQualityResize";
            this.checkBoxUseHighQualityResize.Size = new System.Drawing.Size(86, 17);
            this.checkBoxUseHighQualityResize.TabIndex = 24;
            this.checkBoxUseHighQualityResize.Text = "高质量缩放";
            this.checkBoxUseHighQualityResize.UseVisualStyleBackColor = true;
            this.checkBoxUseHighQualityResize.CheckedChanged += new System.EventHandler(this.checkBoxUseHighQualityResize_CheckedChanged);
            // 
            // controlFrameSize
            // 
            this.controlFrameSize.Location = new System.Drawing.Point(10, 16);
            this.controlFrameSize.MaintainAspectRatio = false;
            this.controlFrameSize.Margin = new System.Windows.Forms.Padding(0);
            this.controlFrameSize.Name = "controlFrameSize";
            this.controlFrameSize.Size = new System.Drawing.Size(165, 45);
            this.controlFrameSize.TabIndex = 11;
            this.controlFrameSize.FrameSizeChanged += new lannera.FrameSizeControl.FrameSizeChangedEvent(this.controlFrameSize_FrameSizeChanged);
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
            this.comboBoxFrameRateMode.Location = new System.Drawing.Point(112, 282);
            this.comboBoxFrameRateMode.Name = "comboBoxFrameRateMode";
            this.comboBoxFrameRateMode.Size = new System.Drawing.Size(120, 21);
            this.comboBoxFrameRateMode.TabIndex = 16;
            this.comboBoxFrameRateMode.SelectedIndexChanged += new System.EventHandler(this.comboBoxFrameRateMode_SelectedIndexChanged);
            // 
            // kbpsLabel
            // 
            this.kbpsLabel.AutoSize = true;
            this.kbpsLabel.Location = new System.Drawing.Point(166, 82);
            this.kbpsLabel.Name = "kbpsLabel";
            this.kbpsLabel.Size = new System.Drawing.Size(30, 13);
            this.kbpsLabel.TabIndex = 10;
            this.kbpsLabel.Text = "kbps";
            // 
            // comboBoxEncodingComplexity
            // 
            this.comboBoxEncodingComplexity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEncodingComplexity.FormattingEnabled = true;
            this.comboBoxEncodingComplexity.Items.AddRange(new object[] {
            "非常低 (最快)",
            "低 (快)",
            "中等",
            "高 (慢)",
            "非常高 (最慢)"});
            this.comboBoxEncodingComplexity.Location = new System.Drawing.Point(112, 252);
            this.comboBoxEncodingComplexity.Name = "comboBoxEncodingComplexity";
            this.comboBoxEncodingComplexity.Size = new System.Drawing.Size(120, 21);
            this.comboBoxEncodingComplexity.TabIndex = 15;
            this.comboBoxEncodingComplexity.SelectedIndexChanged += new System.EventHandler(this.comboBoxEncodingComplexity_SelectedIndexChanged);
            // 
            // complexityLabel
            // 
            this.complexityLabel.AutoSize = true;
            this.complexityLabel.Location = new System.Drawing.Point(6, 255);
            this.complexityLabel.Name = "complexityLabel";
            this.complexityLabel.Size = new System.Drawing.Size(70, 13);
            this.complexityLabel.TabIndex = 17;
            this.complexityLabel.Text = "编码复杂度:";
            // 
            // frameRateModeLabel
            // 
            this.frameRateModeLabel.AutoSize = true;
            this.frameRateModeLabel.Location = new System.Drawing.Point(6, 285);
            this.frameRateModeLabel.Name = "frameRateModeLabel";
            this.frameRateModeLabel.Size = new System.Drawing.Size(58, 13);
            this.frameRateModeLabel.TabIndex = 18;
            this.frameRateModeLabel.Text = "帧率模式:";
            // 
            // comboBoxVideoLevel
            // 
            this.comboBoxVideoLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVideoLevel.FormattingEnabled = true;
            this.comboBoxVideoLevel.Location = new System.Drawing.Point(76, 49);
            this.comboBoxVideoLevel.Name = "comboBoxVideoLevel";
            this.comboBoxVideoLevel.Size = new System.Drawing.Size(131, 21);
            this.comboBoxVideoLevel.TabIndex = 3;
            this.comboBoxVideoLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoLevel_SelectedIndexChanged);
            // 
            // frameRateLabel
            // 
            this.frameRateLabel.AutoSize = true;
            this.frameRateLabel.Location = new System.Drawing.Point(16, 109);
            this.frameRateLabel.Name = "frameRateLabel";
            this.frameRateLabel.Size = new System.Drawing.Size(34, 13);
            this.frameRateLabel.TabIndex = 19;
            this.frameRateLabel.Text = "帧率:";
            // 
            // levelLabel
            // 
            this.levelLabel.AutoSize = true;
            this.levelLabel.Location = new System.Drawing.Point(6, 52);
            this.levelLabel.Name = "levelLabel";
            this.levelLabel.Size = new System.Drawing.Size(34, 13);
            this.levelLabel.TabIndex = 13;
            this.levelLabel.Text = "等级:";
            // 
            // comboBoxVideoCodec
            // 
            this.comboBoxVideoCodec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVideoCodec.FormattingEnabled = true;
            this.comboBoxVideoCodec.Location = new System.Drawing.Point(76, 22);
            this.comboBoxVideoCodec.Name = "comboBoxVideoCodec";
            this.comboBoxVideoCodec.Size = new System.Drawing.Size(131, 21);
            this.comboBoxVideoCodec.TabIndex = 2;
            this.comboBoxVideoCodec.SelectedIndexChanged += new System.EventHandler(this.comboBoxVideoCodec_SelectedIndexChanged);
            // 
            // videoCodecLabel
            // 
            this.videoCodecLabel.AutoSize = true;
            this.videoCodecLabel.Location = new System.Drawing.Point(6, 25);
            this.videoCodecLabel.Name = "videoCodecLabel";
            this.videoCodecLabel.Size = new System.Drawing.Size(46, 13);
            this.videoCodecLabel.TabIndex = 10;
            this.videoCodecLabel.Text = "编码器:";
            // 
            // radioTargetQuality
            // 
            this.radioTargetQuality.AutoSize = true;
            this.radioTargetQuality.Location = new System.Drawing.Point(21, 69);
            this.radioTargetQuality.Name = "radioTargetQuality";
            this.radioTargetQuality.Size = new System.Drawing.Size(76, 17);
            this.radioTargetQuality.TabIndex = 53;
            this.radioTargetQuality.Text = "目标品质:";
            this.radioTargetQuality.UseVisualStyleBackColor = true;
            this.radioTargetQuality.CheckedChanged += new System.EventHandler(this.radioTargetQuality_CheckedChanged);
            // 
            // percentLabel
            // 
            this.percentLabel.AutoSize = true;
            this.percentLabel.Location = new System.Drawing.Point(205, 71);
            this.percentLabel.Name = "percentLabel";
            this.percentLabel.Size = new System.Drawing.Size(15, 13);
            this.percentLabel.TabIndex = 32;
            this.percentLabel.Text = "%";
            // 
            // kbpsAdvancedLabel
            // 
            this.kbpsAdvancedLabel.AutoSize = true;
            this.kbpsAdvancedLabel.Location = new System.Drawing.Point(205, 45);
            this.kbpsAdvancedLabel.Name = "kbpsAdvancedLabel";
            this.kbpsAdvancedLabel.Size = new System.Drawing.Size(30, 13);
            this.kbpsAdvancedLabel.TabIndex = 30;
            this.kbpsAdvancedLabel.Text = "kbps";
            // 
            // radioMaxBitrate
            // 
            this.radioMaxBitrate.AutoSize = true;
            this.radioMaxBitrate.Checked = true;
            this.radioMaxBitrate.Location = new System.Drawing.Point(21, 43);
            this.radioMaxBitrate.Name = "radioMaxBitrate";
            this.radioMaxBitrate.Size = new System.Drawing.Size(88, 17);
            this.radioMaxBitrate.TabIndex = 52;
            this.radioMaxBitrate.TabStop = true;
            this.radioMaxBitrate.Text = "最大比特率:";
            this.radioMaxBitrate.UseVisualStyleBackColor = true;
            this.radioMaxBitrate.CheckedChanged += new System.EventHandler(this.radioMaxBitrate_CheckedChanged);
            // 
            // advancedSettingsBox
            // 
            this.advancedSettingsBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.advancedSettingsBox.Controls.Add(this.checkBoxPerformVBR);
            this.advancedSettingsBox.Controls.Add(this.secLabel2);
            this.advancedSettingsBox.Controls.Add(this.numericMaxKeyFrameInterval);
            this.advancedSettingsBox.Controls.Add(this.secLabel1);
            this.advancedSettingsBox.Controls.Add(this.numericMaxVideoBufferPreRoll);
            this.advancedSettingsBox.Controls.Add(this.maxFrameLabel);
            this.advancedSettingsBox.Controls.Add(this.radioTargetQuality);
            this.advancedSettingsBox.Controls.Add(this.maxVideoLabel);
            this.advancedSettingsBox.Controls.Add(this.radioMaxBitrate);
            this.advancedSettingsBox.Controls.Add(this.percentLabel);
            this.advancedSettingsBox.Controls.Add(this.numericMaxBitrate);
            this.advancedSettingsBox.Controls.Add(this.numericTargetQuality);
            this.advancedSettingsBox.Controls.Add(this.kbpsAdvancedLabel);
            this.advancedSettingsBox.Location = new System.Drawing.Point(250, 174);
            this.advancedSettingsBox.Name = "advancedSettingsBox";
            this.advancedSettingsBox.Size = new System.Drawing.Size(241, 168);
            this.advancedSettingsBox.TabIndex = 50;
            this.advancedSettingsBox.TabStop = false;
            this.advancedSettingsBox.Text = "高级视频设置";
            // 
            // checkBoxPerformVBR
            // 
            this.checkBoxPerformVBR.AutoSize = true;
            this.checkBoxPerformVBR.Location = new System.Drawing.Point(9, 20);
            this.checkBoxPerformVBR.Name = "checkBoxPerformVBR";
            this.checkBoxPerformVBR.Size = new System.Drawing.Size(165, 17);
            this.checkBoxPerformVBR.TabIndex = 51;
            this.checkBoxPerformVBR.Text = "采用可变比特率编码 (VBR)";
            this.checkBoxPerformVBR.UseVisualStyleBackColor = true;
            this.checkBoxPerformVBR.CheckedChanged += new System.EventHandler(this.checkBoxPerformVBR_CheckedChanged);
            // 
            // secLabel2
            // 
            this.secLabel2.AutoSize = true;
            this.secLabel2.Location = new System.Drawing.Point(205, 132);
            this.secLabel2.Name = "secLabel2";
            this.secLabel2.Size = new System.Drawing.Size(19, 13);
            this.secLabel2.TabIndex = 38;
            this.secLabel2.Text = "秒";
            // 
            // numericMaxKeyFrameInterval
            // 
            this.numericMaxKeyFrameInterval.DecimalPlaces = 1;
            this.numericMaxKeyFrameInterval.Location = new System.Drawing.Point(152, 130);
            this.numericMaxKeyFrameInterval.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.numericMaxKeyFrameInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericMaxKeyFrameInterval.Name = "numericMaxKeyFrameInterval";
            this.numericMaxKeyFrameInterval.Size = new System.Drawing.Size(49, 20);
            this.numericMaxKeyFrameInterval.TabIndex = 57;
            this.numericMaxKeyFrameInterval.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericMaxKeyFrameInterval.ValueChanged += new System.EventHandler(this.numericMaxKeyFrameInterval_ValueChanged);
            // 
            // secLabel1
            // 
            this.secLabel1.AutoSize = true;
            this.secLabel1.Location = new System.Drawing.Point(207, 106);
            this.secLabel1.Name = "secLabel1";
            this.secLabel1.Size = new System.Drawing.Size(19, 13);
            this.secLabel1.TabIndex = 36;
            this.secLabel1.Text = "秒";
            // 
            // numericMaxVideoBufferPreRoll
            // 
            this.numericMaxVideoBufferPreRoll.DecimalPlaces = 2;
            this.numericMaxVideoBufferPreRoll.Location = new System.Drawing.Point(152, 104);
            this.numericMaxVideoBufferPreRoll.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericMaxVideoBufferPreRoll.Name = "numericMaxVideoBufferPreRoll";
            this.numericMaxVideoBufferPreRoll.Size = new System.Drawing.Size(49, 20);
            this.numericMaxVideoBufferPreRoll.TabIndex = 56;
            this.numericMaxVideoBufferPreRoll.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericMaxVideoBufferPreRoll.ValueChanged += new System.EventHandler(this.numericMaxVideoBufferPreRoll_ValueChanged);
            // 
            // maxFrameLabel
            // 
            this.maxFrameLabel.AutoSize = true;
            this.maxFrameLabel.Location = new System.Drawing.Point(8, 132);
            this.maxFrameLabel.Name = "maxFrameLabel";
            this.maxFrameLabel.Size = new System.Drawing.Size(94, 13);
            this.maxFrameLabel.TabIndex = 34;
            this.maxFrameLabel.Text = "关键帧最大间隔:";
            // 
            // maxVideoLabel
            // 
            this.maxVideoLabel.AutoSize = true;
            this.maxVideoLabel.Location = new System.Drawing.Point(8, 106);
            this.maxVideoLabel.Name = "maxVideoLabel";
            this.maxVideoLabel.Size = new System.Drawing.Size(82, 13);
            this.maxVideoLabel.TabIndex = 33;
            this.maxVideoLabel.Text = "视频最大缓存:";
            // 
            // numericMaxBitrate
            // 
            this.numericMaxBitrate.Location = new System.Drawing.Point(134, 43);
            this.numericMaxBitrate.Maximum = new decimal(new int[] {
            20000000,
            0,
            0,
            0});
            this.numericMaxBitrate.Name = "numericMaxBitrate";
            this.numericMaxBitrate.Size = new System.Drawing.Size(65, 20);
            this.numericMaxBitrate.TabIndex = 54;
            this.numericMaxBitrate.Value = new decimal(new int[] {
            64,
            0,
            0,
            0});
            this.numericMaxBitrate.ValueChanged += new System.EventHandler(this.numericMaxBitrate_ValueChanged);
            // 
            // numericTargetQuality
            // 
            this.numericTargetQuality.Location = new System.Drawing.Point(152, 69);
            this.numericTargetQuality.Name = "numericTargetQuality";
            this.numericTargetQuality.Size = new System.Drawing.Size(47, 20);
            this.numericTargetQuality.TabIndex = 55;
            this.numericTargetQuality.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            this.numericTargetQuality.ValueChanged += new System.EventHandler(this.numericTargetQuality_ValueChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(433, 348);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(55, 26);
            this.buttonCancel.TabIndex = 101;
            this.buttonCancel.Text = "取消(&C)";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.AutoSize = true;
            this.buttonOK.Location = new System.Drawing.Point(377, 348);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(55, 26);
            this.buttonOK.TabIndex = 100;
            this.buttonOK.Text = "确认(&O)";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(3, 9);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(34, 13);
            this.nameLabel.TabIndex = 5;
            this.nameLabel.Text = "名称:";
            // 
            // textDebug
            // 
            this.textDebug.Location = new System.Drawing.Point(6, 377);
            this.textDebug.Multiline = true;
            this.textDebug.Name = "textDebug";
            this.textDebug.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textDebug.Size = new System.Drawing.Size(485, 211);
            this.textDebug.TabIndex = 102;
            // 
            // audienceSettingsAdvisor
            // 
            this.audienceSettingsAdvisor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(228)))));
            this.audienceSettingsAdvisor.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.audienceSettingsAdvisor.Location = new System.Drawing.Point(0, 2);
            this.audienceSettingsAdvisor.Name = "audienceSettingsAdvisor";
            this.audienceSettingsAdvisor.Size = new System.Drawing.Size(498, 37);
            this.audienceSettingsAdvisor.TabIndex = 103;
            this.audienceSettingsAdvisor.Visible = false;
            this.audienceSettingsAdvisor.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.audienceSettingsAdvisor_ControlRemoved);
            // 
            // textAudienceName
            // 
            this.textAudienceName.Location = new System.Drawing.Point(47, 6);
            this.textAudienceName.MaxLength = 255;
            this.textAudienceName.Name = "textAudienceName";
            this.textAudienceName.Size = new System.Drawing.Size(435, 20);
            this.textAudienceName.TabIndex = 1;
            this.textAudienceName.TextChanged += new System.EventHandler(this.textAudienceName_TextChanged);
            // 
            // TabOutputAudience2
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(499, 376);
            this.Controls.Add(this.audienceSettingsAdvisor);
            this.Controls.Add(this.textDebug);
            this.Controls.Add(this.textAudienceName);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.advancedSettingsBox);
            this.Controls.Add(this.videoSettingsBox);
            this.Controls.Add(this.audioSettingsBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TabOutputAudience2";
            this.SaveKey = "AudienceDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "编码设置";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TabOutputAudience2_MouseDown);
            this.audioSettingsBox.ResumeLayout(false);
            this.audioSettingsBox.PerformLayout();
            this.videoSettingsBox.ResumeLayout(false);
            this.videoSettingsBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericVideoFrameRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericAvgBitrate)).EndInit();
            this.frameSizeBox.ResumeLayout(false);
            this.frameSizeBox.PerformLayout();
            this.advancedSettingsBox.ResumeLayout(false);
            this.advancedSettingsBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxKeyFrameInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxVideoBufferPreRoll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxBitrate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericTargetQuality)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Audience and the output fields are assigned before InitializeComponent, so any change
		/// handler raised while the designer sets initial values finds them in place.
		/// MaintainAspectRatio goes onto the frame-size control before the first refresh, and it is
		/// copied back to the audience only in buttonOK_Click.
		/// </summary>
		public TabOutputAudience2(JobFile.Output output, JobFile.Audience audience)
		{
			Output = output;
			_OutputType = output.OutputType;
			_OutputProfileId = output.OutputProfileId;
			Audience = audience;
			
			InitializeComponent();
			// Replaces the icon that InitializeComponent loaded from resources.
			this.Icon = SKU.BrandedIcon;

			controlFrameSize.MaintainAspectRatio = audience.MaintainAspectRatio;

			// First fill of every control from the audience; outside expert mode this also pulls
			// both streams into the codec table's constraints.
			UpdateControlOptionsBasedOnConstraints();

			if (output.OutputType == JobFile.Output.OutputTypeEnum.THREEGPP_R5 
			 || output.OutputType == JobFile.Output.OutputTypeEnum.THREEGPP_R6)
			{
				// 3GPP R5 and R6 outputs cap the video buffer field at 1. This runs after the
				// first refresh, which has already set the field's Value.
				this.numericMaxVideoBufferPreRoll.Maximum = 1;
			}

		}
		
		/// <summary>
		/// Replaces a combo box's items only when the new list differs in count or order, so an
		/// unchanged list keeps its selection. With setCurrentIfNotSet, the previous selection is
		/// restored if it still exists, otherwise the first item is chosen. A non-null
		/// newValueIfNotNull then selects that value. Example: if the list was rebuilt and that
		/// value is absent, SelectedIndex is still -1, so index 0 is chosen; if the list was
		/// unchanged, the old selection stays. The box is disabled when it is empty or its only
		/// item is "na" in any letter case.
		/// </summary>
		public void SetComboBoxItems
		(
			ComboBox comboBox,
			List<string> items,
			bool setCurrentIfNotSet,
			string newValueIfNotNull
		)
		{
			bool different = false;

			string		oldSelection = (string)comboBox.SelectedItem;

			if (items.Count != comboBox.Items.Count) {
				different = true;
			} else {
				for (int i = 0; i < items.Count; i++) {
					if (items[i] != (string)comboBox.Items[i]) {
						different = true;
						break;
					}
				}
			}

			if (different) {
				// Clearing the selection raises SelectedIndexChanged with a null SelectedItem,
				// which every handler in this form returns on.
				comboBox.SelectedIndex = -1;
				comboBox.Items.Clear();

				// add the items in
				foreach (string item in items) {
					// Duplicate entries are added once, so the box can end up shorter than the
					// list. The next call then sees a count mismatch and rebuilds again.
					if (comboBox.Items.IndexOf(item) == -1) {
						comboBox.Items.Add(item);
					}
				}
			}

			// set to old selection if they want to keep
			if (setCurrentIfNotSet) {
				if (oldSelection != null && comboBox.Items.IndexOf(oldSelection) != -1) {
					comboBox.SelectedIndex = comboBox.Items.IndexOf(oldSelection);
				}

				// if all else failsm select the first item
				if (comboBox.SelectedIndex == -1 && comboBox.Items.Count > 0) {
					comboBox.SelectedIndex = 0;
				}
			}

			// set to the given new value if not null
			if (newValueIfNotNull != null) {
				int index = comboBox.Items.IndexOf(newValueIfNotNull);
				if (index != -1) {
					comboBox.SelectedIndex = index;
				}

				// if all else failsm select the first item
				if (comboBox.SelectedIndex == -1 && comboBox.Items.Count > 0) {
					comboBox.SelectedIndex = 0;
				}
			}

			if (comboBox.Items.Count <= 0) {
				comboBox.Enabled = false;
			} else {
				if (comboBox.Items.Count == 1 && comboBox.Items[0].ToString().ToLowerInvariant() == "na") {
					comboBox.Enabled = false;
				} else {
					comboBox.Enabled = true;
				}
			}

		}

		/// <summary>
		/// Converts bits per second to kbps text. For example, 64000 becomes "64.000" before
		/// Utils.StripUnnecessaryDecimals trims it, and 0 becomes the NA marker. The result must
		/// match a combo box item exactly, because selections are made by string lookup.
		/// </summary>
		private string BitrateToPretty(int bitrate)
		{
			if (bitrate == 0) {
				return NA;
			} else {
			
				string output = string.Format("{0:F3}", bitrate/1000.0);
				return Utils.StripUnnecessaryDecimals(output);
			}
		}

		/// <summary>
		/// Inverse of BitrateToPretty: "64" gives 64000 and NA gives 0. Any other text must parse
		/// as a double, and the cast truncates the product.
		/// </summary>
		private int PrettyToBitrate(string shortBitrate)
		{
			if (shortBitrate == NA) {
				return 0; // N/A Code
			} else {
				return (int) (double.Parse(shortBitrate) * 1000);
			}

		}

		/// <summary>
		/// Splits on 'x' and space, so "320x240" gives 320 by 240.
		/// </summary>
		private Size TextToResolution(string s)
		{
			if (s == Custom) {
				return new Size(0, 0);
			}

			string [] array = s.Split(new char [] {'x', ' '});
			
			return new Size(int.Parse(array[0]), int.Parse(array[1]));
		}

		/// <summary>
		/// Uses the codec table's display name for a known size and falls back to the
		/// "WIDTHxHEIGHT" form that TextToResolution reads.
		/// </summary>
		private string ResolutionToText(Size size)
		{
			CodecTable.FrameSize frameSize = CodecTable.FindFrameSizeBySize(size.Width, size.Height);

			if (frameSize != null) {
				return frameSize.DisplayedName;
			} else {
				return string.Format("{0}x{1}", size.Width, size.Height);
			}
		}

		/// <summary>
		/// Undoes OpenAudienceSettingsAdvisor: the form shrinks by the advisor's height and every
		/// other top-level control moves up by the same amount. The Visible check makes a second
		/// call a no-op, so the shifts stay balanced.
		/// </summary>
		private void CloseAudienceSettingsAdvisor()
		{
			if (!audienceSettingsAdvisor.Visible) {
				return;	
			}
			
			this.SuspendLayout();

			int offset = this.audienceSettingsAdvisor.Size.Height;

			this.Height -= offset;

			// move all controls up
			foreach (Control control in this.Controls) {
				if (control != this.audienceSettingsAdvisor) {
					control.Location = new Point(control.Location.X, control.Location.Y - offset);
				}
			}

			this.audienceSettingsAdvisor.Visible = false;
			this.ResumeLayout();
		}

		private void OpenAudienceSettingsAdvisor()
		{
			// Returns early when the panel is already shown, so the controls are never shifted
			// down twice.
			if (audienceSettingsAdvisor.Visible) {
				return;
			}

			this.SuspendLayout();

			// The reverse of CloseAudienceSettingsAdvisor: the form grows by the advisor's height
			// and every other control moves down to make room for it at the top.
			int offset = this.audienceSettingsAdvisor.Size.Height;

			this.Height += offset;

			// move all controls down
			foreach (Control control in this.Controls) {
				if (control != this.audienceSettingsAdvisor) {
					control.Location = new Point(control.Location.X, control.Location.Y + offset);
				}
			}

			this.audienceSettingsAdvisor.Visible = true;
			this.ResumeLayout();
		}

		/// <summary>
		/// Rebuilds the advisor's entries from errors on every call; an empty list hides the panel,
		/// and any entries fill and show it.
		/// </summary>
		private void ApplyErrorsToAudienceSettingsAdvisor()
		{
			audienceSettingsAdvisor.ClearErrors();

			if (errors.Count == 0) {
				CloseAudienceSettingsAdvisor();
				return;	
			}

			foreach (AudienceSettingsAdvisorError error in errors) {
				audienceSettingsAdvisor.AddError(error.Code,
				                                 error.Title,
				                                 error.Message);
			}
			
			OpenAudienceSettingsAdvisor();
		}

		/// <summary>
		/// Refreshes the audio controls, then the video controls, then the advanced video controls
		/// from the audience. The counter stays raised for the whole refresh, so events fired as
		/// the controls are refilled return early, and a call made during a refresh does nothing.
		/// </summary>
		public void UpdateControlOptionsBasedOnConstraints()
		{
			if (this.DisableCheckFormValues > 0) {
				return;	
			}

			this.DisableCheckFormValues++;


			// Rewrites the name box on each refresh; its TextChanged handler copies the same text
			// back into Audience.Name.
			this.textAudienceName.Text = Audience.Name;

			textDebug.Text = "";; //clear debug
			_UpdateAudioControlOptionsBasedOnConstraints();
			_UpdateVideoControlOptionsBasedOnConstraints();
			_UpdateAdvancedVideoControlOptionsBasedOnConstraints();

			this.DisableCheckFormValues--;
		}

		/// <summary>
		/// Appends to the debug box, turning \n into \r\n because a multiline TextBox breaks lines
		/// only on CR LF.
		/// </summary>
		private void Debug(string s)
		{
			s = s.Replace("\n", "\r\n");
			this.textDebug.Text += s;
		}

		/// <summary>
		/// Fills the four audio boxes in dependency order: the codec, then the channels for that
		/// codec, then the bitrates for codec and channels, then the sample rates for codec,
		/// channels and bitrate. In expert mode the stream's current value is appended to each list
		/// when the table lacks it, so a custom setting stays selectable.
		/// </summary>
		public void _UpdateAudioControlOptionsBasedOnConstraints()
		{
			JobFile.AudioStream audioStream = Audience.AudioStream;

			// Outside expert mode the stream is first pulled into the table's constraints, so the
			// values selected below are among the listed ones.
			if (!JobMan.jobMan.selectedJob.ExpertMode) {
				audioStream.ToConstraints(true);	
			}

			List<string> audioCodecs = 
				CodecTable.GetAudioCodecs(_OutputType, _OutputProfileId, JobMan.jobMan.selectedJob.ExpertMode);

			// None is always the first codec choice, so audio can be turned off from the list.
			audioCodecs.Insert(0, None);

			if (JobMan.jobMan.selectedJob.ExpertMode && audioCodecs.IndexOf(audioStream.CodecName) == -1) {
				// add custom setting
				audioCodecs.Add(audioStream.CodecName);	
			}

			// A disabled stream shows None and greys out the remaining audio controls without
			// refilling their lists.
			if (!audioStream.Enabled) {
				SetComboBoxItems(comboBoxAudioCodec, audioCodecs, false, None);
				comboBoxAudioChannels.Enabled = false;
				comboBoxAudioBitrate.Enabled = false;
				comboBoxAudioSampleRate.Enabled = false;

				this.channelsLabel.Enabled = false;
				this.audioAvgBitRateLabel.Enabled = false;
				this.bpsLabel.Enabled = false;
				this.audioSampleRateLabel.Enabled = false;
				this.audiokHzLabel.Enabled = false;


				return;
			}

			Debug("audioCodecs: ");
			foreach (string s in audioCodecs) {
				Debug(s + " ");
			}
			Debug("\n");

			SetComboBoxItems(comboBoxAudioCodec, audioCodecs, false, audioStream.CodecName);


			comboBoxAudioChannels.Enabled = true;
			comboBoxAudioBitrate.Enabled = true;
			comboBoxAudioSampleRate.Enabled = true;

			this.channelsLabel.Enabled = true;
			this.audioAvgBitRateLabel.Enabled = true;
			this.bpsLabel.Enabled = true;
			this.audioSampleRateLabel.Enabled = true;
			this.audiokHzLabel.Enabled = true;
			
			
			List<string> channelNames = CodecTable.GetAudioChannels
			( 	_OutputType,
			 	_OutputProfileId,
			 	audioStream.CodecName,
				JobMan.jobMan.selectedJob.ExpertMode
			);

			if (JobMan.jobMan.selectedJob.ExpertMode && channelNames.IndexOf(audioStream.Channels) == -1) {
				channelNames.Add(audioStream.Channels);
			}

			SetComboBoxItems(comboBoxAudioChannels, channelNames, false, audioStream.Channels);
			Debug("Channels: ");
			foreach (string s in channelNames) {
				Debug(s + " ");
			}
			Debug("\n");

			string channelId = audioStream.Channels;


			List<int> bitRates = CodecTable.GetAudioBitrates
			(
				_OutputType,
			 	_OutputProfileId,
			 	audioStream.CodecName,
			 	channelId,
				JobMan.jobMan.selectedJob.ExpertMode
			);
              
			List<string> prettyBitRates = new List<string>();

			foreach (int bitRate in bitRates) {
				prettyBitRates.Add(BitrateToPretty(bitRate));
			}

			// Membership is tested on the display text, so two bitrates that format to the same
			// text count as one entry.
			if (JobMan.jobMan.selectedJob.ExpertMode && prettyBitRates.IndexOf(BitrateToPretty(audioStream.Bitrate)) == -1) {
				prettyBitRates.Add(BitrateToPretty(audioStream.Bitrate));
			}

			SetComboBoxItems(comboBoxAudioBitrate, prettyBitRates, false, BitrateToPretty(audioStream.Bitrate));

			Debug("Bitrates: ");
			foreach (int br in CodecTable.GetAudioBitrates(_OutputType, _OutputProfileId, audioStream.CodecName, channelId, JobMan.jobMan.selectedJob.ExpertMode)) {
				Debug(br.ToString() + " ");
			}
			Debug("\n");
           

			List<string> sampleRateIds = CodecTable.GetAudioSamplerateIds
			(	_OutputType,
				_OutputProfileId,
				audioStream.CodecName,
				channelId,
				audioStream.Bitrate,
				JobMan.jobMan.selectedJob.ExpertMode
			);
			
			// The table's "0" sample-rate id is shown as Auto, matching how a Samplerate of 0 is
			// displayed below.
			for (int i = 0; i < sampleRateIds.Count; i++) {
				if (sampleRateIds[i] == "0") {
					sampleRateIds[i] = Auto;
				}
			}

			string sampleRateId;

			if (audioStream.Samplerate == 0) {
				sampleRateId = Auto;
			} else {
				sampleRateId = audioStream.Samplerate.ToString();
			}

			if (JobMan.jobMan.selectedJob.ExpertMode && sampleRateIds.IndexOf(sampleRateId) == -1) {
				sampleRateIds.Add(sampleRateId);
			}

			// Only this box passes setCurrentIfNotSet, so the previous selection is tried before
			// falling back to the first item.
			SetComboBoxItems(comboBoxAudioSampleRate, sampleRateIds, true, sampleRateId);
           
			Debug("Samplerates: ");
			foreach (string sampleRateIdStr in sampleRateIds) {
				Debug(sampleRateIdStr + " ");
			}
			Debug("\n");

		}

		/// <summary>
		/// Fills the video codec and level boxes, then sets the frame-size, bitrate and frame-rate
		/// ranges. Expert mode uses fixed wide ranges. Otherwise the ranges are merged from the
		/// codec table's options for the chosen codec and level, and the macroblock limits are
		/// checked. In both modes the remaining controls are set from the stream at the end.
		/// </summary>
		public void _UpdateVideoControlOptionsBasedOnConstraints()
		{
			JobFile.VideoStream videoStream = Audience.VideoStream;

			if (!JobMan.jobMan.selectedJob.ExpertMode) {
				videoStream.ToConstraints(true, this.prioritizeFrameRateConstraintsOverResolution);
			}

			CodecTable.OutputType codecTableOutput
				= CodecTable.FindOutput(_OutputType);

			List<string> videoCodecs =
				CodecTable.GetVideoCodecs(_OutputType, _OutputProfileId, JobMan.jobMan.selectedJob.ExpertMode);

			videoCodecs.Insert(0, None);

			// DisplayedName serves as the codec identity both in the list and in every CodecTable
			// video query below.
			if (JobMan.jobMan.selectedJob.ExpertMode && videoCodecs.IndexOf(videoStream.DisplayedName) == -1) {
				videoCodecs.Add(videoStream.DisplayedName);
			}

			if (!videoStream.Enabled) {
				SetComboBoxItems(comboBoxVideoCodec, videoCodecs, false, None);
                comboBoxVideoLevel.Enabled = false;
                numericAvgBitrate.Enabled = false;
                numericVideoFrameRate.Enabled = false;
                controlFrameSize.Enabled = false;
                checkBoxUseHighQualityResize.Enabled = false;
                comboBoxEncodingComplexity.Enabled = false;
                comboBoxFrameRateMode.Enabled = false;
                frameSizeBox.Enabled = false;
                advancedSettingsBox.Enabled = false;

				this.levelLabel.Enabled = false;
				this.videoAvgBitRateLabel.Enabled = false;
				this.kbpsLabel.Enabled = false;
				this.frameRateLabel.Enabled = false;
				this.videokHzLabel.Enabled = false;
				this.complexityLabel.Enabled = false;
				this.frameRateModeLabel.Enabled = false;
				this.maxVideoLabel.Enabled = false;
				this.maxFrameLabel.Enabled = false;
				this.kbpsAdvancedLabel.Enabled = false;
				this.percentLabel.Enabled = false;
				this.secLabel1.Enabled = false;
				this.secLabel2.Enabled = false;

				// No video means no combined bitrate limit, so
				// CheckCombinedAudioVideoBitrateConstraint stops at its first test.
				this.maxCombinedAudioVideoBitrate = 0;

				return;
			}


			SetComboBoxItems(comboBoxVideoCodec, videoCodecs, false, videoStream.DisplayedName);

			Debug("VideoCodecs: ");
			foreach (string s in videoCodecs) {
				Debug(s + " ");
			}
			Debug("\n");

			comboBoxVideoLevel.Enabled = true;
            numericAvgBitrate.Enabled = true;
            numericVideoFrameRate.Enabled = true;
            controlFrameSize.Enabled = true;
            checkBoxUseHighQualityResize.Enabled = true;
            comboBoxEncodingComplexity.Enabled = true;
            // Frame rate mode is editable only for the RA_RV output type.
            comboBoxFrameRateMode.Enabled = (_OutputType == Output.OutputTypeEnum.RA_RV);
			checkBoxPerformVBR.Enabled = true;
            frameSizeBox.Enabled = true;
            advancedSettingsBox.Enabled = true;


			this.levelLabel.Enabled = true;
			this.videoAvgBitRateLabel.Enabled = true;
			this.kbpsLabel.Enabled = true;
			this.frameRateLabel.Enabled = true;
			this.videokHzLabel.Enabled = true;
			this.complexityLabel.Enabled = true;
			this.frameRateModeLabel.Enabled = true;
			this.maxVideoLabel.Enabled = true;
			this.maxFrameLabel.Enabled = true;
			this.kbpsAdvancedLabel.Enabled = true;
			this.percentLabel.Enabled = true;
			this.secLabel1.Enabled = true;
			this.secLabel2.Enabled = true;
			


			List<string> levelIds =
				CodecTable.GetVideoLevelIds(_OutputType, _OutputProfileId, videoStream.DisplayedName, JobMan.jobMan.selectedJob.ExpertMode);

			if (JobMan.jobMan.selectedJob.ExpertMode && levelIds.IndexOf(videoStream.LevelId) == -1) {
				levelIds.Add(videoStream.LevelId);
			}

			SetComboBoxItems(comboBoxVideoLevel, levelIds, false, videoStream.LevelId);

			Debug("Levels:: ");
			foreach (string s in CodecTable.GetVideoLevelIds(_OutputType, _OutputProfileId, videoStream.DisplayedName, JobMan.jobMan.selectedJob.ExpertMode)) {
				Debug(s + " ");
			}
			Debug("\n");

			
			if(JobMan.jobMan.selectedJob.ExpertMode){
				//expert mode
				
				//not really needed for expertmode but simpler to do them here
				controlFrameSize.SetFrameSizeAndLimits(
				    new Size(videoStream.OutputWidth, videoStream.OutputHeight),
				    true, 10000, 10000, new List<Size>());
				
				// The boxes are in kbps and the stream stores bits per second, so values are
				// divided by 1000. Expert mode allows 1 to 1000 kbps for both bitrates.
				numericAvgBitrate.Minimum = 1;
				numericAvgBitrate.Maximum = 1000;
				numericAvgBitrate.Value = videoStream.AvgBitrate/1000;

				this.numericMaxBitrate.Minimum = 1;
				this.numericMaxBitrate.Maximum = 1000;
				this.numericMaxBitrate.Value = videoStream.MaxBitrate/1000;
				
				// DisableEvents stops the frame-rate handler from storing the value it is being
				// set to and starting another refresh.
				this.DisableEvents++;
				this.numericVideoFrameRate.Minimum = 0;
				this.numericVideoFrameRate.Maximum = 1000;
				this.numericVideoFrameRate.Value = (decimal)videoStream.MaxFramerate;
				this.DisableEvents--;
				
				
			}else{
				//non expert mode
				//fill in all the constraints
				
				List<CodecTable.VideoLevelOption> videoLevelOptions = CodecTable.GetVideoLevelOptions(_OutputType, _OutputProfileId, videoStream.DisplayedName, videoStream.LevelId, JobMan.jobMan.selectedJob.ExpertMode);

				// Both stay 0 when no options are returned; the bottom becomes 1 as soon as any
				// option gives a positive frame rate.
				double constraintMaxFramerateBottom = 0.0;
				double constraintMaxFramerateTop = 0.0;

                

				// Take absolute max. If bit rates or FPS are not consistent across options
				// this becomes ill defined.
				int constraintMaxBitrate = 1;

				List<Size> constraintSelectableSizes = new List<Size>();
				bool constraintCanMaximize = false;
				int constraintMaxWidth = 0;
				int constraintMaxHeight = 0;

				int constraintMaxMBPerSecond = 0;
				int constraintMaxMBPerFrame = 0;

				Debug("VideoLevelOption:\n");
				// Merges all options by keeping the largest of each limit: macroblocks per frame
				// and per second, width and height, frame rate and bitrate. Fixed-resolution
				// options also add their size to the selectable list. Max-resolution options allow
				// any size up to the largest width and height.
				foreach (CodecTable.VideoLevelOption opt in videoLevelOptions) {
					Debug("  bitrate: " + opt.Bitrate + "\n");
					Debug("  frameRate" + opt.Framerate + "\n");

					switch (opt.FrameSizeConstraint) {
						case CodecTable.VideoLevelOption.FrameSizeConstraintEnum.FIXED_RESOLUTION:
							Debug("  constraint: fixed\n");
							break;
						case CodecTable.VideoLevelOption.FrameSizeConstraintEnum.MAX_RESOLUTION:
							Debug("  constraint: max\n");
							break;
						default:
							Debug("macroblocks\n");
							break;
					}

					
					Debug("  width" + opt.Width + "\n");
					Debug("  height" + opt.Height + "\n");
					Debug("\n");


					if (opt.MacroBlocksPerFrame != 0) {
						if (constraintMaxMBPerFrame == 0 || constraintMaxMBPerFrame < opt.MacroBlocksPerFrame) {
							constraintMaxMBPerFrame = opt.MacroBlocksPerFrame;
						}
					}
					if (opt.MacroBlocksPerSecond != 0) {
						if (constraintMaxMBPerSecond == 0 || constraintMaxMBPerSecond < opt.MacroBlocksPerSecond) {
							constraintMaxMBPerSecond = opt.MacroBlocksPerSecond;
						}
					}

					// Overwritten by each option, so the value from the last option is the one
					// kept.
					maxCombinedAudioVideoBitrate = opt.MaxCombinedAudioVideoBitrate;

					switch (opt.FrameSizeConstraint) {
						case CodecTable.VideoLevelOption.FrameSizeConstraintEnum.FIXED_RESOLUTION:
							constraintSelectableSizes.Add(new Size(opt.Width, opt.Height));

							if (constraintMaxWidth < opt.Width) {
								constraintMaxWidth = opt.Width;
							}
							if (constraintMaxHeight < opt.Height) {
								constraintMaxHeight = opt.Height;
							}
							break;
						case CodecTable.VideoLevelOption.FrameSizeConstraintEnum.MAX_RESOLUTION:
							constraintCanMaximize = true;

							if (constraintMaxWidth < opt.Width) {
								constraintMaxWidth = opt.Width;
							}
							if (constraintMaxHeight < opt.Height) {
								constraintMaxHeight = opt.Height;
							}
							break;
					}

					if (constraintMaxFramerateTop < opt.Framerate) {
						constraintMaxFramerateTop = opt.Framerate;
						constraintMaxFramerateBottom = 1.0;
					}

					// Compared in kbps. The start value of 1 keeps the upper bound at or above the
					// Minimum of 1 set below.
					if (constraintMaxBitrate < opt.Bitrate/1000) {
						constraintMaxBitrate = opt.Bitrate/1000;
					}

				}

				if (constraintSelectableSizes.Count > 0) {
					// A 0 by 0 entry is appended as the custom choice, and only when there are
					// fixed sizes to choose from.
					constraintSelectableSizes.Add(new Size(0,0)); // custom
				}

				controlFrameSize.SetFrameSizeAndLimits(
				    new Size(videoStream.OutputWidth, videoStream.OutputHeight),
				    constraintCanMaximize,
				    constraintMaxWidth,
				    constraintMaxHeight, 
				    constraintSelectableSizes
				);

				this.numericAvgBitrate.Minimum = 1;
				this.numericAvgBitrate.Maximum = constraintMaxBitrate;
				this.numericAvgBitrate.Value = videoStream.AvgBitrate/1000;

				this.numericMaxBitrate.Minimum = 1;
				this.numericMaxBitrate.Maximum = constraintMaxBitrate;
				this.numericMaxBitrate.Value = videoStream.MaxBitrate/1000;

				this.DisableEvents++;
				this.numericVideoFrameRate.Minimum = (decimal)constraintMaxFramerateBottom;
				this.numericVideoFrameRate.Maximum = (decimal)constraintMaxFramerateTop;
				this.numericVideoFrameRate.Value = (decimal)videoStream.MaxFramerate;

				// pixels/frame = aspect ratio * width * height, which is held constant over time. 

				// Macroblocks/sec = (aspect ratio * width * height) / 16^2 * Frames/sec

				// we'll make the assumption that 1:1 aspect ratio is acceptable for now

				
				int calculatedMBPerSecond = (int)((videoStream.OutputWidth * videoStream.OutputHeight / 256) * videoStream.MaxFramerate);
				// Example: 320x240 gives 76800 / 256 = 300 macroblocks per frame, and at 15 fps
				// the line above gives 300 * 15 = 4500 per second. The integer division happens
				// before the frame-rate multiply, so partial macroblocks are dropped.
				int calculatedMBPerFrame = (videoStream.OutputWidth * videoStream.OutputHeight / 256);

				// Holds only this refresh's findings; expert mode never reaches here, so the list
				// and the advisor keep their earlier state.
				errors.Clear();

				// A zero limit means the options give none, so the check is skipped.
				if (constraintMaxMBPerSecond != 0 && constraintMaxMBPerSecond < calculatedMBPerSecond) {
					int code = 9999;
					string title = "Your current settings exceed Macroblocks per second constraint for this Codec/Level";
					string message = string.Format("Your current settings exceed Macroblocks per second constraint for this Codec/Level (calculated macroblocks per second is {0}, max allowed is {1})", calculatedMBPerSecond, constraintMaxMBPerSecond);

					errors.Add(new AudienceSettingsAdvisorError(code, title, message));
				}

				if (constraintMaxMBPerFrame != 0 && constraintMaxMBPerFrame < calculatedMBPerFrame) {
					int code = 9999;
					string title = "Your current settings exceed Macroblocks per frame constraint for this Codec/Level";
					string message = string.Format("Your current settings exceed Macroblocks per frame constraint for this Codec/Level (calculated macroblocks per frame is {0}, max allowed is {1})", calculatedMBPerFrame, constraintMaxMBPerFrame);

					errors.Add(new AudienceSettingsAdvisorError(code, title, message));
				}

				ApplyErrorsToAudienceSettingsAdvisor();

				this.DisableEvents--;
			}
			


			// Set after the ranges above; these writes raise handlers that store the same values
			// back into the stream.
			checkBoxUseHighQualityResize.Checked = videoStream.ResizeQuality;
			numericMaxVideoBufferPreRoll.Value = (decimal)videoStream.MaxVideoBufferTime;
            numericMaxKeyFrameInterval.Value = (decimal)videoStream.MaxKeyFrameInterval;
            // Enum values are used directly as list indices, so the items added in
            // InitializeComponent must stay in enum order.
            comboBoxEncodingComplexity.SelectedIndex = (int)videoStream.EncodingComplexity;
			comboBoxFrameRateMode.SelectedIndex = (int)videoStream.FrameRateMode;
            
		}

		/// <summary>
		/// Sets the rate-control controls from RateControlMethod. CBR clears the VBR box and
		/// disables both choices. VBR_BITRATE and VBR_UNCONSTRAINED_QUALITY select the max-bitrate
		/// radio with its box enabled. VBR_QUALITY and VBR_UNCONSTRAINED_BITRATE select the
		/// target-quality radio with its box enabled.
		/// </summary>
		public void _UpdateAdvancedVideoControlOptionsBasedOnConstraints()
		{
			JobFile.VideoStream videoStream = Audience.VideoStream;

			// Both values are written even when video is off, so the boxes still reflect the
			// stream.
			numericMaxBitrate.Value = videoStream.MaxBitrate/1000;
			numericTargetQuality.Value = videoStream.Quality;

			if (!videoStream.Enabled) {
				this.checkBoxPerformVBR.Enabled = false;
				this.radioMaxBitrate.Enabled = false;
				this.numericMaxBitrate.Enabled = false;
				this.radioTargetQuality.Enabled = false;
				this.numericTargetQuality.Enabled = false;
				this.numericMaxVideoBufferPreRoll.Enabled = false;
				this.numericMaxKeyFrameInterval.Enabled = false;

				return;
			}

			checkBoxPerformVBR.Enabled = true;

			numericMaxVideoBufferPreRoll.Enabled = true;
			numericMaxKeyFrameInterval.Enabled = true;

			// The Checked changes below raise handlers that return early, because the surrounding
			// refresh holds DisableCheckFormValues.
			switch (videoStream.RateControlMethod) {
			case VideoStream.RateControlMethodEnum.CBR:
				this.checkBoxPerformVBR.Checked = false;
				this.radioMaxBitrate.Enabled = false;
				this.numericMaxBitrate.Enabled = false;
				this.radioTargetQuality.Enabled = false;
				this.numericTargetQuality.Enabled = false;
				break;
			case VideoStream.RateControlMethodEnum.VBR_BITRATE:
			case VideoStream.RateControlMethodEnum.VBR_UNCONSTRAINED_QUALITY:
				this.checkBoxPerformVBR.Checked = true;
				this.radioMaxBitrate.Enabled = true;
				this.numericMaxBitrate.Enabled = true;
				this.radioTargetQuality.Enabled = true;
				this.numericTargetQuality.Enabled = false;
				this.radioMaxBitrate.Checked = true;
				break;
			case VideoStream.RateControlMethodEnum.VBR_QUALITY:
			case VideoStream.RateControlMethodEnum.VBR_UNCONSTRAINED_BITRATE:
				this.checkBoxPerformVBR.Checked = true;
				this.radioMaxBitrate.Enabled = true;
				this.numericMaxBitrate.Enabled = false;
				this.radioTargetQuality.Enabled = true;
				this.numericTargetQuality.Enabled = true;
				this.radioTargetQuality.Checked = true;
				break;
			}

		}

		/// <summary>
		/// Selecting None disables the video stream but keeps its codec name; any other item
		/// becomes DisplayedName. The refresh then rebuilds the level list and ranges for the new
		/// codec.
		/// </summary>
		private void comboBoxVideoCodec_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.DisableCheckFormValues > 0) {
				return;	
			}
			JobFile.VideoStream videoStream = Audience.VideoStream;

			string selectedText = (string)comboBoxVideoCodec.SelectedItem;
			if (selectedText == null) {
				return;
			}

			if (selectedText == None) {
				videoStream.Enabled = false;
			} else {
				videoStream.Enabled = true;
				videoStream.DisplayedName = (string)comboBoxVideoCodec.SelectedItem;
			}
			UpdateControlOptionsBasedOnConstraints();
		}

		/// <summary>
		/// A new level changes which options CodecTable returns, so the full refresh recomputes
		/// every range.
		/// </summary>
		private void comboBoxVideoLevel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.DisableCheckFormValues > 0) {
				return;	
			}
			
			String val = (string)comboBoxVideoLevel.SelectedItem;
			if (val == null) {
				return;
			}
			JobFile.VideoStream videoStream = Audience.VideoStream;

			videoStream.LevelId = val;
			UpdateControlOptionsBasedOnConstraints();
		}

		/// <summary>
		/// Keeps the audio bitrate plus a video bitrate within the level's combined limit. When the
		/// audio bitrate changed, the video average and maximum are cut to the remainder. Example:
		/// limit 384000, audio 128000 and video average 300000 total 428000, so the average becomes
		/// 256000 and the box shows 256. When a video bitrate changed, the audio bitrate is instead
		/// stepped down through the table's sorted rates.
		/// </summary>
		private void CheckCombinedAudioVideoBitrateConstraint(Control changedControl)
		{
			if (this.maxCombinedAudioVideoBitrate == 0) {
				return;
			}

			JobFile.VideoStream videoStream = Audience.VideoStream;
			JobFile.AudioStream audioStream = Audience.AudioStream;

			if (!videoStream.Enabled || !audioStream.Enabled) {
				return;
			}

			if (changedControl == comboBoxAudioBitrate) {
				// speedy correction

				if (videoStream.AvgBitrate + audioStream.Bitrate > this.maxCombinedAudioVideoBitrate) {
					videoStream.AvgBitrate = this.maxCombinedAudioVideoBitrate - audioStream.Bitrate;
					numericAvgBitrate.Value = videoStream.AvgBitrate/1000;
				}
				if (videoStream.MaxBitrate + audioStream.Bitrate > this.maxCombinedAudioVideoBitrate) {
					videoStream.MaxBitrate = this.maxCombinedAudioVideoBitrate - audioStream.Bitrate;
					numericMaxBitrate.Value = videoStream.MaxBitrate/1000;
				}
			} else if (changedControl == numericAvgBitrate) {
				// slow correction
				
				List<int> oks = new List<int>();

				oks.AddRange(CodecTable.GetAudioBitrates(_OutputType, _OutputProfileId, audioStream.CodecName, audioStream.Channels, JobMan.jobMan.selectedJob.ExpertMode));

				oks.Sort();

				// If the current audio bitrate is not in the table, cur is -1 and nothing changes.
				// Example: rates 32000, 64000, 96000 and 128000, with audio 128000, video 300000
				// and limit 384000, step down to 96000 (396000 is still over) and then 64000
				// (364000 fits). Index 0 is the floor, even if the total is still over.
				int cur = oks.IndexOf(audioStream.Bitrate);

				while(cur != -1) {
					if (cur == 0 || videoStream.AvgBitrate + audioStream.Bitrate <= this.maxCombinedAudioVideoBitrate) {
						break;
					}
					cur--;
					audioStream.Bitrate = oks[cur];
				}

				// When the selection changes, this raises the audio bitrate handler, which
				// refreshes and re-enters this method with comboBoxAudioBitrate.
				comboBoxAudioBitrate.SelectedItem = BitrateToPretty(audioStream.Bitrate);

			} else if (changedControl == numericMaxBitrate){
				
				List<int> oks = new List<int>();

				oks.AddRange(CodecTable.GetAudioBitrates(_OutputType, _OutputProfileId, audioStream.CodecName, audioStream.Channels, JobMan.jobMan.selectedJob.ExpertMode));

				oks.Sort();

				int cur = oks.IndexOf(audioStream.Bitrate);

				while(cur != -1) {
					if (cur == 0 || videoStream.MaxBitrate + audioStream.Bitrate <= this.maxCombinedAudioVideoBitrate) {
						break;
					}
					cur--;
					audioStream.Bitrate = oks[cur];
				}

				comboBoxAudioBitrate.SelectedItem = BitrateToPretty(audioStream.Bitrate);

			}
		}

		/// <summary>
		/// Stores the box as bits per second and raises MaxBitrate to match when the average
		/// exceeds it, keeping the average at or below the maximum.
		/// </summary>
		private void numericAvgBitrate_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.DisableCheckFormValues > 0) {
				return;	
			}
			JobFile.VideoStream videoStream = Audience.VideoStream;

			// The cast applies to Value before the multiply, so fractional kbps are dropped: 64.7
			// stores 64000.
			videoStream.AvgBitrate = (int)numericAvgBitrate.Value*1000;

			if (videoStream.AvgBitrate > videoStream.MaxBitrate) {
				videoStream.MaxBitrate = videoStream.AvgBitrate;
				numericMaxBitrate.Value = videoStream.MaxBitrate/1000;
			}
			
			CheckCombinedAudioVideoBitrateConstraint(numericAvgBitrate);
		}



		/// <summary>
		/// Guarded by DisableEvents rather than DisableCheckFormValues, so a user value is stored
		/// even during a refresh. The priority flag changes only outside a refresh, and a nested
		/// refresh call does nothing.
		/// </summary>
		private void numericVideoFrameRate_ValueChanged(object sender, System.EventArgs e)
		{
			if (this.DisableEvents > 0) {
				return;	
			}

			JobFile.VideoStream videoStream = Audience.VideoStream;

			videoStream.MaxFramerate = (double)numericVideoFrameRate.Value;

			if (this.DisableCheckFormValues == 0) {
				this.prioritizeFrameRateConstraintsOverResolution = true;
			}
			UpdateControlOptionsBasedOnConstraints();
		}
		
		/// <summary>
		/// Mirrors the video codec handler: None disables audio, and any other item becomes
		/// CodecName before the refresh.
		/// </summary>
		private void comboBoxAudioCodec_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.DisableCheckFormValues > 0) {
				return;	
			}

			JobFile.AudioStream audioStream = Audience.AudioStream;

			string selectedText = (string)comboBoxAudioCodec.SelectedItem;

			if (selectedText == null) {
				return;
			}

			if (selectedText == None) {
				audioStream.Enabled = false;
			} else {
				audioStream.Enabled = true;
				audioStream.CodecName = (string)comboBoxAudioCodec.SelectedItem;
			}
			UpdateControlOptionsBasedOnConstraints();
		}
		
		/// <summary>
		/// Unlike the codec handlers, this one does not check DisableCheckFormValues, so a channel
		/// picked during a refresh is written to the stream; the refresh it calls then returns at
		/// once.
		/// </summary>
		private void comboBoxAudioChannels_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			JobFile.AudioStream audioStream = Audience.AudioStream;

			string val = (string)comboBoxAudioChannels.SelectedItem;
			if (val == null) {
				return;
			}

			audioStream.Channels = val;
			UpdateControlOptionsBasedOnConstraints();
		}

		/// <summary>
		/// Refreshes first so the sample-rate list matches the new bitrate, then trims the video
		/// bitrates to fit the combined limit.
		/// </summary>
		private void comboBoxAudioBitrate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			JobFile.AudioStream audioStream = Audience.AudioStream;

			string val = (string)comboBoxAudioBitrate.SelectedItem;

			if (val == null) {
				return;
			}

			audioStream.Bitrate = PrettyToBitrate(val);
				
			UpdateControlOptionsBasedOnConstraints();
			CheckCombinedAudioVideoBitrateConstraint(comboBoxAudioBitrate);
		}

		/// <summary>
		/// Auto maps back to Samplerate 0; any other item is parsed as an integer rate.
		/// </summary>
		private void comboBoxAudioSampleRate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			JobFile.AudioStream audioStream = Audience.AudioStream;

			string val = (string)comboBoxAudioSampleRate.SelectedItem;

			if (val == null) {
				return;
			}

			if (val == Auto) {
				audioStream.Samplerate = 0;
			} else {
				audioStream.Samplerate = int.Parse(val);
			}

			UpdateControlOptionsBasedOnConstraints();
		}
        
        private void comboBoxEncodingComplexity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            JobFile.VideoStream videoStream = Audience.VideoStream;

            // The index maps straight onto the enum, the same mapping the video refresh uses in
            // reverse.
            videoStream.EncodingComplexity = (VideoStream.EncodingComplexityEnum)comboBoxEncodingComplexity.SelectedIndex;
        }
		private void comboBoxFrameRateMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			JobFile.VideoStream videoStream = Audience.VideoStream;

			videoStream.FrameRateMode = (VideoStream.FrameRateModeEnum)comboBoxFrameRateMode.SelectedIndex;
		}

		/// <summary>
		/// Derives the method from the check box and radios: unchecked gives CBR, checked with max
		/// bitrate gives VBR_BITRATE, and otherwise VBR_QUALITY. The unconstrained modes are never
		/// produced here.
		/// </summary>
		private void ApplyRateControlChange()
		{
			JobFile.VideoStream videoStream = Audience.VideoStream;

			if (!checkBoxPerformVBR.Checked) {
				videoStream.RateControlMethod = VideoStream.RateControlMethodEnum.CBR;
			} else {
				if (radioMaxBitrate.Checked) {
					videoStream.RateControlMethod = VideoStream.RateControlMethodEnum.VBR_BITRATE;
				} else {
					videoStream.RateControlMethod = VideoStream.RateControlMethodEnum.VBR_QUALITY;
				}
			}

		}

		/// <summary>
		/// Stores the new method, then refreshes so the radios and boxes are enabled to match it.
		/// </summary>
		private void checkBoxPerformVBR_CheckedChanged(object sender, EventArgs e)
		{
			if (this.DisableCheckFormValues > 0) {
				return;
			}
			ApplyRateControlChange();
			UpdateControlOptionsBasedOnConstraints();
		}

		/// <summary>
		/// Switching radios raises CheckedChanged on both buttons. Each call derives the method
		/// from the current state, so the second call gives the same result.
		/// </summary>
		private void radioTargetQuality_CheckedChanged(object sender, EventArgs e)
		{
			if (this.DisableCheckFormValues > 0) {
				return;
			}
			ApplyRateControlChange();
			UpdateControlOptionsBasedOnConstraints();
		}

		private void radioMaxBitrate_CheckedChanged(object sender, EventArgs e)
		{
			if (this.DisableCheckFormValues > 0) {
				return;
			}
			ApplyRateControlChange();
			UpdateControlOptionsBasedOnConstraints();
		}

		/// <summary>
		/// Mirror of numericAvgBitrate_ValueChanged: a lower maximum pulls the average down with it
		/// before the combined limit is checked.
		/// </summary>
		private void numericMaxBitrate_ValueChanged(object sender, EventArgs e)
		{
			if (DisableCheckFormValues > 0) {
				return;
			}	

			JobFile.VideoStream videoStream = Audience.VideoStream;

			videoStream.MaxBitrate = ((int)numericMaxBitrate.Value)*1000;

			if (videoStream.AvgBitrate > videoStream.MaxBitrate) {
				videoStream.AvgBitrate = videoStream.MaxBitrate;
				numericAvgBitrate.Value = videoStream.AvgBitrate/1000;
			}
			
			CheckCombinedAudioVideoBitrateConstraint(numericMaxBitrate);
		}

		private void numericTargetQuality_ValueChanged(object sender, EventArgs e)
		{
			JobFile.VideoStream videoStream = Audience.VideoStream;
				
			// Stored without a guard, so the write made during a refresh stores the stream's own
			// value back.
			videoStream.Quality = (int)numericTargetQuality.Value;
		}						        

		private void numericMaxVideoBufferPreRoll_ValueChanged(object sender, EventArgs e)
		{
			JobFile.VideoStream videoStream = Audience.VideoStream;
			
			videoStream.MaxVideoBufferTime = (double)numericMaxVideoBufferPreRoll.Value;
		}

		private void numericMaxKeyFrameInterval_ValueChanged(object sender, EventArgs e)
		{
			JobFile.VideoStream videoStream = Audience.VideoStream;
			
			videoStream.MaxKeyFrameInterval = (double)numericMaxKeyFrameInterval.Value;
		}
	

		/// <summary>
		/// Validates the name before closing. It must differ from the name of every other audience
		/// in the output, told apart by UniqueID, and it must pass through
		/// Utils._TextToValidFilename unchanged. Only then is the aspect setting copied back and
		/// the result set to OK. A failed check leaves the dialog open.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// verify name
		
			foreach (JobFile.Audience otherAudience in Output.Audiences) {
				if (otherAudience.UniqueID != Audience.UniqueID && otherAudience.Name == Audience.Name) {
					MessageBox.Show("Encoding name must be unique.",
					                "Encoding inconsistency found");
					return;
				}
			}

			if (Utils._TextToValidFilename(Audience.Name) != Audience.Name) {
				MessageBox.Show("Encoding name contains invalid characters",
				                "Encoding name is invalid");
				return;
			}

			Audience.MaintainAspectRatio = controlFrameSize.MaintainAspectRatio;
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Clears the priority flag only for user edits, then stores the new size and refreshes so
		/// the frame-rate and macroblock limits are rechecked against it.
		/// </summary>
		private void controlFrameSize_FrameSizeChanged( FrameSizeControl.FrameSizeChangedEventArgs ev )
		{
			JobFile.VideoStream videoStream = Audience.VideoStream;
			
			if (DisableCheckFormValues == 0) {
				this.prioritizeFrameRateConstraintsOverResolution = false;
			}
			videoStream.OutputWidth = ev.NewSize.Width;
			videoStream.OutputHeight = ev.NewSize.Height;
			
			UpdateControlOptionsBasedOnConstraints();
		}

		private void checkBoxUseHighQualityResize_CheckedChanged(object sender, EventArgs e)
		{
			JobFile.VideoStream videoStream = Audience.VideoStream;

			videoStream.ResizeQuality = checkBoxUseHighQualityResize.Checked;
		}

		private void textAudienceName_TextChanged(object sender, EventArgs e)
		{
			// Copies every change into the audience, so buttonOK_Click validates the current text.
			Audience.Name = textAudienceName.Text;
		}

		bool DebugHidden = true;

		/// <summary>
		/// With Program.DebugDialogs on, a right-click within the form's top-left 10 by 10 pixels
		/// toggles between the normal size and a taller one that shows textDebug below the buttons.
		/// </summary>
		private void TabOutputAudience2_MouseDown(object sender, MouseEventArgs e)
		{
			if (!Program.DebugDialogs) {
				return;	
			}

			if (e.Button == MouseButtons.Right
			  && e.X < 10
			  && e.Y < 10) {

				DebugHidden = !DebugHidden;

				if (DebugHidden) {
					this.Size = new Size(505, 407);
				} else {
					this.Size = new Size(505, 632);
				}

			}

		}

		/// <summary>
		/// Hides the advisor once its last error is removed, which moves the other controls back
		/// up.
		/// </summary>
		private void audienceSettingsAdvisor_ControlRemoved(object sender, ControlEventArgs e)
		{
			if (!audienceSettingsAdvisor.HasErrors()) {
				CloseAudienceSettingsAdvisor();
			}
		}
	}
}
