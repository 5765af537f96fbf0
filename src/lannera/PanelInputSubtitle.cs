/*
 * Settings panel that turns the SubtitleEnabled flag of a job's input file on or off through the
 * inherited checkbox. SetFileInput binds the panel to a FileInput and copies its flag to the
 * checkbox. CheckFormValues then checks that a matching .srt file exists and writes the checkbox
 * state back to the FileInput. On a change, ApplyValue may copy the flag to other jobs and always
 * resets the encoder producer to stopped.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace lannera
{
    public class PanelInputSubtitle : PanelInputBase
    {
        /// <summary>
        /// Null until SetFileInput is called. While it is null, ApplyValue and the write-back in
        /// CheckFormValues do nothing.
        /// </summary>
        private JobFile.FileInput FileInput;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelSubtitleDescription;

        public PanelInputSubtitle()
            : base("添加字幕")
        {
            InitializeComponent();
        }

        public void SetFileInput(JobFile.FileInput fileInput)
        {
            FileInput = fileInput;
            checkboxPrefilterEnabled.Checked = FileInput.SubtitleEnabled;
        }

        public override void CheckFormValues()
        {
            base.CheckFormValues();

            // Subtitles count as requested only when the checkbox is ticked and the base panel
            // reports editing as enabled.
            bool isSubtitleChecked = checkboxPrefilterEnabled.Checked && EditEnabled;

            if (isSubtitleChecked)
            {
                // check whether the subtitle file exists
                string subtitleFileName = System.IO.Path.ChangeExtension(FileInput.Filename, ".srt");

                // The subtitle file must sit beside the input with the same base name. For
                // example, ChangeExtension turns clip.mp4 into clip.srt in the same folder.
                if (!System.IO.File.Exists(subtitleFileName))
                {                    
                    // When the file is missing, the box is unticked and the method returns early.
                    // On this pass, the label state and FileInput.SubtitleEnabled are left
                    // unchanged.
                    checkboxPrefilterEnabled.Checked = false;
                    MessageBox.Show("输入文件相同目录下未找到同名的srt文件", "srt文件不存在", MessageBoxButtons.OK);
                    return;
                }
            }

            labelSubtitleDescription.Enabled = isSubtitleChecked;

            if (FileInput != null)
            {
                // Compared before the write-back, so ApplyValue runs only on an actual change and
                // not on every form check.
                bool prefilterChanged = (checkboxPrefilterEnabled.Checked != FileInput.SubtitleEnabled);

                FileInput.SubtitleEnabled = checkboxPrefilterEnabled.Checked;

                if (prefilterChanged)
                {
                    ApplyValue();
                }
            }
        }

        public override string GetFoldedSummary()
        {
            if (checkboxPrefilterEnabled.Checked)
                return "开启";
            else
                return "Disabled";
        }

        void ApplyValue()
        {
            if (FileInput == null)
                return;

            if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.isApplyToAllInput())
            {
                foreach (JobFile.Top job in JobFile.JobMan.jobMan.listJobs)
                {
                    // Jobs are compared by their list index, so every job except the selected one
                    // receives the flag.
                    if (JobFile.JobMan.jobMan.listJobs.IndexOf(job) != JobFile.JobMan.jobMan.listJobs.IndexOf(JobFile.JobMan.jobMan.selectedJob))
                    {
                        JobFile.FileInput fileInput2;
                        fileInput2 = job.InputSection.GetFileInput();
                        fileInput2.SubtitleEnabled = FileInput.SubtitleEnabled;
                    }
                }
            }
            // Runs whether or not the flag was copied to other jobs.
            EncoderControl.ResetProducerToStopped();
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelSubtitleDescription = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).BeginInit();
            this.SuspendLayout();
            // 
            // checkboxPrefilterEnabled
            // 
            this.checkboxPrefilterEnabled.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkboxPrefilterEnabled.Size = new System.Drawing.Size(85, 21);
            // 
            // labelSubtitleDescription
            // 
            this.labelSubtitleDescription.Location = new System.Drawing.Point(41, 26);
            this.labelSubtitleDescription.Name = "labelSubtitleDescription";
            this.labelSubtitleDescription.Size = new System.Drawing.Size(332, 39);
            this.labelSubtitleDescription.TabIndex = 37;
            this.labelSubtitleDescription.Text = "仅支持srt格式字幕(UTF8或GBK编码)，srt文件应和输入文件在相同目录下且同名，扩展名为srt";
            // 
            // PanelInputSubtitle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelSubtitleDescription);
            this.Name = "PanelInputSubtitle";
            this.Size = new System.Drawing.Size(370, 62);
            this.Controls.SetChildIndex(this.labelSubtitleDescription, 0);
            this.Controls.SetChildIndex(this.FoldBox, 0);
            this.Controls.SetChildIndex(this.checkboxPrefilterEnabled, 0);
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
