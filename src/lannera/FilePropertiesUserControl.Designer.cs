using System.Drawing;
using System.Windows.Forms;
namespace lannera
{
    partial class FilePropertiesUserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required designer variables.
        /// </summary>
        private GroupBox groupBoxFileProperties;
        private Label labelDuration;
        private Label labelAudioFormat;
        private Label labelChannels;
        private Label labelbitdepth;
        private Label labelDuratioinContent;
        private Label labelAudioFormatContent;
        private Label labelBitDepthContent;
        private Label labelAudioChannelContent;
        private Label labelFramerate;
        private Label labelVideoFormat;
        private Label labelFileSize;
        private Label labelFrameSize;
        private Label labelFrameSizeContent;
        private Label labelFramerateContent;
        private Label labelVideoFormatContent;
        private Label labelFileSizeContent;
       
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
            this.groupBoxFileProperties = new System.Windows.Forms.GroupBox();
            this.labelFrameSizeContent = new System.Windows.Forms.Label();
            this.labelFramerateContent = new System.Windows.Forms.Label();
            this.labelVideoFormatContent = new System.Windows.Forms.Label();
            this.labelFileSizeContent = new System.Windows.Forms.Label();
            this.labelFrameSize = new System.Windows.Forms.Label();
            this.labelFramerate = new System.Windows.Forms.Label();
            this.labelVideoFormat = new System.Windows.Forms.Label();
            this.labelFileSize = new System.Windows.Forms.Label();
            this.labelBitDepthContent = new System.Windows.Forms.Label();
            this.labelAudioChannelContent = new System.Windows.Forms.Label();
            this.labelAudioFormatContent = new System.Windows.Forms.Label();
            this.labelDuratioinContent = new System.Windows.Forms.Label();
            this.labelbitdepth = new System.Windows.Forms.Label();
            this.labelChannels = new System.Windows.Forms.Label();
            this.labelAudioFormat = new System.Windows.Forms.Label();
            this.labelDuration = new System.Windows.Forms.Label();
            this.groupBoxFileProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxFileProperties
            // 
            this.groupBoxFileProperties.Controls.Add(this.labelFrameSizeContent);
            this.groupBoxFileProperties.Controls.Add(this.labelFramerateContent);
            this.groupBoxFileProperties.Controls.Add(this.labelVideoFormatContent);
            this.groupBoxFileProperties.Controls.Add(this.labelFileSizeContent);
            this.groupBoxFileProperties.Controls.Add(this.labelFrameSize);
            this.groupBoxFileProperties.Controls.Add(this.labelFramerate);
            this.groupBoxFileProperties.Controls.Add(this.labelVideoFormat);
            this.groupBoxFileProperties.Controls.Add(this.labelFileSize);
            this.groupBoxFileProperties.Controls.Add(this.labelBitDepthContent);
            this.groupBoxFileProperties.Controls.Add(this.labelAudioChannelContent);
            this.groupBoxFileProperties.Controls.Add(this.labelAudioFormatContent);
            this.groupBoxFileProperties.Controls.Add(this.labelDuratioinContent);
            this.groupBoxFileProperties.Controls.Add(this.labelbitdepth);
            this.groupBoxFileProperties.Controls.Add(this.labelChannels);
            this.groupBoxFileProperties.Controls.Add(this.labelAudioFormat);
            this.groupBoxFileProperties.Controls.Add(this.labelDuration);
            this.groupBoxFileProperties.Font = new System.Drawing.Font("Microsoft YaHei", 9F);
            this.groupBoxFileProperties.Location = new System.Drawing.Point(8, 11);
            this.groupBoxFileProperties.Name = "groupBoxFileProperties";
            this.groupBoxFileProperties.Size = new System.Drawing.Size(396, 137);
            this.groupBoxFileProperties.TabIndex = 0;
            this.groupBoxFileProperties.TabStop = false;
            this.groupBoxFileProperties.Text = "文件属性";
            // 
            // labelFrameSizeContent
            // 
            this.labelFrameSizeContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(138)))), ((int)(((byte)(217)))));
            this.labelFrameSizeContent.Location = new System.Drawing.Point(296, 111);
            this.labelFrameSizeContent.Name = "labelFrameSizeContent";
            this.labelFrameSizeContent.Size = new System.Drawing.Size(90, 16);
            this.labelFrameSizeContent.TabIndex = 15;
            // 
            // labelFramerateContent
            // 
            this.labelFramerateContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(138)))), ((int)(((byte)(217)))));
            this.labelFramerateContent.Location = new System.Drawing.Point(296, 85);
            this.labelFramerateContent.Name = "labelFramerateContent";
            this.labelFramerateContent.Size = new System.Drawing.Size(90, 16);
            this.labelFramerateContent.TabIndex = 14;
            // 
            // labelVideoFormatContent
            // 
            this.labelVideoFormatContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(138)))), ((int)(((byte)(217)))));
            this.labelVideoFormatContent.Location = new System.Drawing.Point(296, 57);
            this.labelVideoFormatContent.Name = "labelVideoFormatContent";
            this.labelVideoFormatContent.Size = new System.Drawing.Size(90, 16);
            this.labelVideoFormatContent.TabIndex = 13;
            // 
            // labelFileSizeContent
            // 
            this.labelFileSizeContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(138)))), ((int)(((byte)(217)))));
            this.labelFileSizeContent.Location = new System.Drawing.Point(296, 30);
            this.labelFileSizeContent.Name = "labelFileSizeContent";
            this.labelFileSizeContent.Size = new System.Drawing.Size(90, 16);
            this.labelFileSizeContent.TabIndex = 12;
            // 
            // labelFrameSize
            // 
            this.labelFrameSize.AutoSize = true;
            this.labelFrameSize.Location = new System.Drawing.Point(236, 111);
            this.labelFrameSize.Name = "labelFrameSize";
            this.labelFrameSize.Size = new System.Drawing.Size(56, 17);
            this.labelFrameSize.TabIndex = 11;
            this.labelFrameSize.Text = "帧大小：";
            // 
            // labelFramerate
            // 
            this.labelFramerate.AutoSize = true;
            this.labelFramerate.Location = new System.Drawing.Point(236, 85);
            this.labelFramerate.Name = "labelFramerate";
            this.labelFramerate.Size = new System.Drawing.Size(44, 17);
            this.labelFramerate.TabIndex = 10;
            this.labelFramerate.Text = "帧频：";
            // 
            // labelVideoFormat
            // 
            this.labelVideoFormat.AutoSize = true;
            this.labelVideoFormat.Location = new System.Drawing.Point(236, 57);
            this.labelVideoFormat.Name = "labelVideoFormat";
            this.labelVideoFormat.Size = new System.Drawing.Size(68, 17);
            this.labelVideoFormat.TabIndex = 9;
            this.labelVideoFormat.Text = "视频格式：";
            // 
            // labelFileSize
            // 
            this.labelFileSize.AutoSize = true;
            this.labelFileSize.Location = new System.Drawing.Point(236, 30);
            this.labelFileSize.Name = "labelFileSize";
            this.labelFileSize.Size = new System.Drawing.Size(68, 17);
            this.labelFileSize.TabIndex = 8;
            this.labelFileSize.Text = "文件大小：";
            // 
            // labelBitDepthContent
            // 
            this.labelBitDepthContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(138)))), ((int)(((byte)(217)))));
            this.labelBitDepthContent.Location = new System.Drawing.Point(119, 111);
            this.labelBitDepthContent.Name = "labelBitDepthContent";
            this.labelBitDepthContent.Size = new System.Drawing.Size(90, 16);
            this.labelBitDepthContent.TabIndex = 7;
            // 
            // labelAudioChannelContent
            // 
            this.labelAudioChannelContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(138)))), ((int)(((byte)(217)))));
            this.labelAudioChannelContent.Location = new System.Drawing.Point(119, 85);
            this.labelAudioChannelContent.Name = "labelAudioChannelContent";
            this.labelAudioChannelContent.Size = new System.Drawing.Size(90, 16);
            this.labelAudioChannelContent.TabIndex = 6;
            // 
            // labelAudioFormatContent
            // 
            this.labelAudioFormatContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(138)))), ((int)(((byte)(217)))));
            this.labelAudioFormatContent.Location = new System.Drawing.Point(119, 57);
            this.labelAudioFormatContent.Name = "labelAudioFormatContent";
            this.labelAudioFormatContent.Size = new System.Drawing.Size(90, 16);
            this.labelAudioFormatContent.TabIndex = 5;
            // 
            // labelDuratioinContent
            // 
            this.labelDuratioinContent.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(2)))), ((int)(((byte)(138)))), ((int)(((byte)(217)))));
            this.labelDuratioinContent.Location = new System.Drawing.Point(119, 30);
            this.labelDuratioinContent.Name = "labelDuratioinContent";
            this.labelDuratioinContent.Size = new System.Drawing.Size(90, 16);
            this.labelDuratioinContent.TabIndex = 4;
            // 
            // labelbitdepth
            // 
            this.labelbitdepth.AutoSize = true;
            this.labelbitdepth.Location = new System.Drawing.Point(60, 111);
            this.labelbitdepth.Name = "labelbitdepth";
            this.labelbitdepth.Size = new System.Drawing.Size(56, 17);
            this.labelbitdepth.TabIndex = 3;
            this.labelbitdepth.Text = "位深度：";
            // 
            // labelChannels
            // 
            this.labelChannels.AutoSize = true;
            this.labelChannels.Location = new System.Drawing.Point(60, 85);
            this.labelChannels.Name = "labelChannels";
            this.labelChannels.Size = new System.Drawing.Size(44, 17);
            this.labelChannels.TabIndex = 2;
            this.labelChannels.Text = "声道：";
            // 
            // labelAudioFormat
            // 
            this.labelAudioFormat.AutoSize = true;
            this.labelAudioFormat.Location = new System.Drawing.Point(60, 57);
            this.labelAudioFormat.Name = "labelAudioFormat";
            this.labelAudioFormat.Size = new System.Drawing.Size(68, 17);
            this.labelAudioFormat.TabIndex = 1;
            this.labelAudioFormat.Text = "音频格式：";
            // 
            // labelDuration
            // 
            this.labelDuration.AutoSize = true;
            this.labelDuration.Location = new System.Drawing.Point(60, 30);
            this.labelDuration.Name = "labelDuration";
            this.labelDuration.Size = new System.Drawing.Size(68, 17);
            this.labelDuration.TabIndex = 0;
            this.labelDuration.Text = "播放时长：";
            // 
            // FilePropertiesUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.groupBoxFileProperties);
            this.Name = "FilePropertiesUserControl";
            this.Size = new System.Drawing.Size(412, 155);
            this.groupBoxFileProperties.ResumeLayout(false);
            this.groupBoxFileProperties.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
