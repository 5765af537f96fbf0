/*
 * Binds one job's audio gain prefilter to a trackbar, a numeric box and a mute checkbox, and
 * writes edits back into that prefilter object. SetPrefilter loads the object into the controls
 * while the shared DisableEvents counter is raised. User edits reach ApplyValue, which copies mute
 * and gain into the prefilter and marks the selected job UNDO. When the main form's
 * apply-to-all-input option is on, ApplyValue also copies the settings into every other job. The
 * trackbar and box mirror each other through GainScale, and muting parks both at their lowest
 * position while the stored gain is kept.
 */
namespace lannera {
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using Microsoft.Win32;


    using JobFile;

    public class PanelInputAudioGainPrefilter : PanelInputBase {
        public PanelInputAudioGainPrefilter() : base("音频电平调节") {
            InitializeComponent();
            CheckFormValues();

        }

        /// <summary>
        /// Set by SetPrefilter; the handlers and ApplyValue edit this object in place, and
        /// ApplyValue returns early while it is null.
        /// </summary>
        JobFile.AudioGainPrefilter Prefilter;

        public override void CheckFormValues()
        {
            base.CheckFormValues();

            // Gain controls are editable only when the filter is enabled, editing is allowed and
            // the input is not muted; the mute checkbox ignores the muted state so it can still be
            // cleared.
            bool enable = (checkboxPrefilterEnabled.Checked && EditEnabled);

            Trackbar.Enabled = enable && !this.Prefilter.Muted;
            numericGain.Enabled = enable && !this.Prefilter.Muted;
            checkBoxMute.Enabled = enable;

            // Passes changed = true so that ApplyValue also marks the other jobs when apply-to-all
            // is on.
            if (Prefilter != null && Prefilter.Enabled != checkboxPrefilterEnabled.Checked)
            {
                Prefilter.Enabled = checkboxPrefilterEnabled.Checked;
                JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                ApplyValue(true);
            }
        }

        public override string GetFoldedSummary()
        {
            if (Prefilter == null) return "";
            // The numeric box shows -12 while muted, so the flag is checked first; otherwise the
            // box value is shown with one decimal, e.g. 3.5 gives "3.5 dB".
            if (Prefilter.Muted) return "Muted";
            return string.Format("{0:f1} dB", (double)numericGain.Value);

        }

        public void SetPrefilter(JobFile.AudioGainPrefilter prefilter)
        {
            // Raising the counter keeps Numeric_ValueChanged from calling ApplyValue while the
            // controls are filled, so loading never marks the job changed.
            DisableEvents++;
            Prefilter = prefilter;

            checkboxPrefilterEnabled.Checked = prefilter.Enabled;
            numericGain.Value = (decimal)prefilter.Gain;
            checkBoxMute.Checked = prefilter.Muted;

            // A muted prefilter is shown at the bottom of both ranges, -12 / 0.5 = -24 trackbar
            // steps and -12 dB, while prefilter.Gain itself is left untouched.
            if (prefilter.Muted)
            {
                Trackbar.Value = (int)(-12 / GainScale);
                numericGain.Value = -12;
            }

            if (prefilter.Enabled) Unfold();
            DisableEvents--;
        }

        private void ApplyValue(bool changed)
        {
            if (Prefilter == null) return;

            // changed starts as the caller's flag and turns true if mute or gain differ; it
            // decides below whether the other jobs are marked UNDO.
            if (Prefilter.Muted != checkBoxMute.Checked)
            {
                Prefilter.Muted = checkBoxMute.Checked;
                JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                changed = true;
            }
            // Gain is skipped while muted because the box then shows the -12 placeholder, which
            // would otherwise overwrite the stored gain.
            if (!Prefilter.Muted && Prefilter.Gain != (double) numericGain.Value)
            {
                Prefilter.Gain = (double) numericGain.Value;
                JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                changed = true;
            }


            if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.isApplyToAllInput()) {
                foreach (JobFile.Top j in JobFile.JobMan.jobMan.listJobs) {
                    // Jobs are compared by list position, so only the selected job's slot is
                    // skipped; all others get Enabled, Muted and Gain copied, but their status and
                    // status text are updated only when changed is true.
                    if (JobFile.JobMan.jobMan.listJobs.IndexOf(j) != JobFile.JobMan.jobMan.listJobs.IndexOf(JobFile.JobMan.jobMan.selectedJob)) {
                        j.InputSection.AudioGainPrefilter.Enabled = Prefilter.Enabled;
                        j.InputSection.AudioGainPrefilter.Muted = Prefilter.Muted;
                        j.InputSection.AudioGainPrefilter.Gain = Prefilter.Gain;
                        if (changed) {
                            j.Status = JobFile.Top.JobStatus.UNDO;
                            NewMainForm.newMainFormInstance.updateStatusText(j);
                        }
                    }
                }
            }
        }

        #region Event Handlers
        /// <summary>
        /// dB per trackbar step: the trackbar's -24..24 maps onto -12..12 dB, the limits of the
        /// numeric box.
        /// </summary>
        private static double GainScale = 0.5;

        /// <summary>
        /// Static, so the count is shared by every instance of this panel; each raise must be
        /// undone.
        /// </summary>
        private static int DisableEvents = 0;

        private void Trackbar_Scroll(object sender, EventArgs e)
        {
            // E.g. trackbar 7 gives 3.5 dB. Setting the box raises Numeric_ValueChanged when the
            // value differs, and that handler calls ApplyValue as well.
            double gain = Trackbar.Value * GainScale;
            numericGain.Value = (decimal)gain;
            ApplyValue(false);
        }

        private void Numeric_ValueChanged(object sender, EventArgs e)
        {
            // The cast truncates toward zero, so 3.7 dB puts the trackbar at 7 (3.5 dB); the
            // trackbar is synced even while events are disabled, and only the write to the
            // prefilter is suppressed.
            double gain = (double)numericGain.Value / GainScale;
            Trackbar.Value = (int) gain;
            if (DisableEvents > 0) return;
            ApplyValue(false);
        }

        private void checkBoxMute_CheckedChanged(object sender, EventArgs e)
        {
            if (Prefilter == null) return;
            // Keeps the box updates below from reaching ApplyValue, so the -12 placeholder is
            // never stored as gain.
            DisableEvents++;
            bool muteChanged = false;
            if (Prefilter.Muted != checkBoxMute.Checked)
            {
                Prefilter.Muted = checkBoxMute.Checked;
                JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                muteChanged = true;
            }

            if (Prefilter.Muted)
            {
                Trackbar.Value = (int)(-12 / GainScale);
                numericGain.Value = -12;
            }
            else
            {
                // Unmuting restores the stored gain, e.g. 3 dB puts the trackbar at 6.
                Trackbar.Value = (int)(Prefilter.Gain / GainScale);
                numericGain.Value = (decimal)Prefilter.Gain;
            }

            // ApplyValue runs only on a real mute change; CheckFormValues then enables or disables
            // the gain controls for the new state.
            if (muteChanged) ApplyValue(true);
            CheckFormValues();
            DisableEvents--;
        }
        #endregion

        #region 组件   
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.Trackbar = new System.Windows.Forms.TrackBar();
            this.numericGain = new System.Windows.Forms.NumericUpDown();
            this.checkBoxMute = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Trackbar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGain)).BeginInit();
            this.SuspendLayout();
            // 
            // checkboxPrefilterEnabled
            // 
            this.checkboxPrefilterEnabled.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkboxPrefilterEnabled.Size = new System.Drawing.Size(85, 21);
            // 
            // Trackbar
            // 
            this.Trackbar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Trackbar.Location = new System.Drawing.Point(44, 29);
            this.Trackbar.Maximum = 24;
            this.Trackbar.Minimum = -24;
            this.Trackbar.Name = "Trackbar";
            this.Trackbar.Size = new System.Drawing.Size(269, 45);
            this.Trackbar.TabIndex = 71;
            this.Trackbar.Scroll += new System.EventHandler(this.Trackbar_Scroll);
            // 
            // numericGain
            // 
            this.numericGain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.numericGain.DecimalPlaces = 1;
            this.numericGain.Location = new System.Drawing.Point(319, 29);
            this.numericGain.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numericGain.Minimum = new decimal(new int[] {
            12,
            0,
            0,
            -2147483648});
            this.numericGain.Name = "numericGain";
            this.numericGain.Size = new System.Drawing.Size(58, 22);
            this.numericGain.TabIndex = 72;
            this.numericGain.ValueChanged += new System.EventHandler(this.Numeric_ValueChanged);
            // 
            // checkBoxMute
            // 
            this.checkBoxMute.AutoSize = true;
            this.checkBoxMute.Location = new System.Drawing.Point(45, 80);
            this.checkBoxMute.Name = "checkBoxMute";
            this.checkBoxMute.Size = new System.Drawing.Size(189, 20);
            this.checkBoxMute.TabIndex = 73;
            this.checkBoxMute.Text = "静音输入音频(导致输出媒体无声)";
            this.checkBoxMute.UseVisualStyleBackColor = true;
            this.checkBoxMute.CheckedChanged += new System.EventHandler(this.checkBoxMute_CheckedChanged);
            // 
            // PanelInputAudioGainPrefilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.numericGain);
            this.Controls.Add(this.checkBoxMute);
            this.Controls.Add(this.Trackbar);
            this.Font = new System.Drawing.Font("Microsoft YaHei", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "PanelInputAudioGainPrefilter";
            this.Size = new System.Drawing.Size(392, 100);
            this.Controls.SetChildIndex(this.checkboxPrefilterEnabled, 0);
            this.Controls.SetChildIndex(this.Trackbar, 0);
            this.Controls.SetChildIndex(this.checkBoxMute, 0);
            this.Controls.SetChildIndex(this.numericGain, 0);
            this.Controls.SetChildIndex(this.FoldBox, 0);
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Trackbar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericGain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TrackBar Trackbar;
        private NumericUpDown numericGain;
        private CheckBox checkBoxMute;
        #endregion



    }
}
