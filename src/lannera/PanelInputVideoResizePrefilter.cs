/*
 * Edits one job's video resize prefilter through width and height boxes, a preset list and
 * aspect-ratio and quality checkboxes. Edits are pushed into the prefilter, into EncoderControl
 * and, under apply-to-all-input, into every other job. A stored width or height of 0 means the
 * input keeps its own size; the boxes then show the resolution EncoderControl reports for the
 * current input, in a different foreground color. The DisableEvents counter silences the
 * ValueChanged and preset handlers while code writes into the controls. A user edit passes through
 * EnforceConstraints, aspect-ratio coupling, ApplyValue and finally UpdateFrameComboBox.
 */
namespace lannera {
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;

    using System.Drawing;

    using JobFile;
    using Microsoft.Win32;


    public class PanelInputVideoResizePrefilter : PanelInputBase {
        public PanelInputVideoResizePrefilter() : base("调整视频大小")
        {
            InitializeComponent();

            // Order matters: UpdateFrameComboBox relies on CUSTOM at index 0 and NO_RESIZE at
            // index 1, with the preset names after them.
            comboboxPresets.Items.Add(CUSTOM);
            comboboxPresets.Items.Add(NO_RESIZE);
            if (CodecTable.FrameSizes != null) {
                foreach (CodecTable.FrameSize size in CodecTable.FrameSizes) {
                    comboboxPresets.Items.Add(size.DisplayedName);
                }
            }

            // Selecting CUSTOM fires the preset handler, which finds no "WxH" token in it and does
            // nothing.
            comboboxPresets.SelectedIndex = 0;

            CheckFormValues();

            // Seeds the values that the ValueChanged handlers compare against when a value lands
            // between 1 and 31.
            this.LastKnownWidth = (int) numericWidth.Value;
            this.LastKnownHeight = (int) numericHeight.Value;
        }

        JobFile.VideoResizePrefilter Prefilter;

        /// <summary>
        /// Width divided by height of the shown size; used to derive one side from the other while
        /// checkboxAspectRatio is checked.
        /// </summary>
        private double AspectRatio = 1.0;
        /// <summary>
        /// True only while SetWidth or SetHeight writes a box, so a ValueChanged handler running
        /// then recomputes AspectRatio instead of resizing the other side.
        /// </summary>
        private bool IgnoreAspectRatio;

        private const string CUSTOM = "定制";
        private const string NO_RESIZE = "不调整";

        public override void CheckFormValues()
        {
            // 复选框 +调整框
            {
                base.CheckFormValues();

                // Every editing control follows the enable checkbox and EditEnabled together.
                bool enable = (checkboxPrefilterEnabled.Checked && EditEnabled);
                labelResizeTo.Enabled = enable;
                labelWidth.Enabled = enable;
                labelHeight.Enabled = enable;
                comboboxPresets.Enabled = enable;
                numericWidth.Enabled = enable;
                numericHeight.Enabled = enable;
                checkboxAspectRatio.Enabled = enable;
                checkboxHighQuality.Enabled = enable;

                if (Prefilter != null)
                {
                    // The enabled flag is always copied; only a real change triggers
                    // ApplyValue(true), which re-sends the state to EncoderControl and the other
                    // jobs, and the UNDO mark.
                    bool isChanged = Prefilter.Enabled != checkboxPrefilterEnabled.Checked;
                    this.Prefilter.Enabled = checkboxPrefilterEnabled.Checked;
                    if (isChanged)
                    {
                        this.ApplyValue(true);
                        JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                    }
                }
            }
        }

        #region Setting values

        /// <summary>
        /// Nesting counter; while it is above zero, UpdateFrameComboBox returns at once.
        /// ComboboxTemplate_SelectedIndexChanged raises it while writing a preset's size.
        /// </summary>
        int DisableComboboxUpdate;
        private void UpdateFrameComboBox()
        {
            // Update the preset combobox to match the current
            // resolution.
            //
            // This gets called at the end of the event handlers 
            // for width and height changing.

            // The preset control is disabled when updating the width and
            // height as a result of selecting a preset, in order to avoid
            // updating the selected preset while selecting a preset.
            if (DisableComboboxUpdate > 0) return;
            DisableComboboxUpdate++;

            if (this.Prefilter.Width == 0 && this.Prefilter.Height == 0)
            {
                // Both stored sides 0 mean no resize, which is the NO_RESIZE entry.
                this.comboboxPresets.SelectedIndex = 1;
            }
            else
            {
                // Matches against the stored sizes, not the boxes. The trailing space pins the
                // height, so "128x72 " cannot match an item starting "128x720"; with no match,
                // index 0 (CUSTOM) is selected.
                string size = (Prefilter.Width).ToString() + "x" + (Prefilter.Height).ToString() + " ";
                int sizeIndex = 0;
                for (int i = 0; i < this.comboboxPresets.Items.Count; i++)
                {
                    if (comboboxPresets.Items[i].ToString().StartsWith(size))
                    {
                        sizeIndex = i;
                        break;
                    }
                }

                // Setting the index raises ComboboxTemplate_SelectedIndexChanged, which returns
                // early while DisableEvents is raised and otherwise reapplies the matched preset's
                // size.
                this.comboboxPresets.SelectedIndex = sizeIndex;
            }

            DisableComboboxUpdate--;
        }

        public override string GetFoldedSummary()
        {
            // 小标题栏的
            int width = (int) numericWidth.Value;
            int height = (int) numericHeight.Value;
            bool HQ = checkboxHighQuality.Checked;

            // Built from the boxes, so a stored 0 shows as the input's own size, e.g. "1920 x
            // 1080".
            string result = string.Format("{0} x {1}", width, height);
            if (HQ) {
                result += ", 高质量缩放";
            }
            return result;
        }

        public void SetPrefilter(JobFile.VideoResizePrefilter prefilter)
        {
            // Assigned before the enable checkbox is set because
            // checkboxPrefilterEnabled_CheckedChanged reads the stored size.
            Prefilter = prefilter;
            this.checkboxPrefilterEnabled.Checked = prefilter.Enabled;
            DisableEvents+=1;
            // A stored 0 displays the current input size. SetWidth and SetHeight run under
            // DisableEvents, so the boxes change without aspect coupling or writes back, though
            // EnforceConstraints may still round them.
            Size currentRes = EncoderControl.GetCurrentInputResolution();
            if (prefilter.Width == 0)
                this.SetWidth(currentRes.Width, true);
            else
                this.SetWidth(prefilter.Width, true);
            if (prefilter.Height == 0)
                this.SetHeight(currentRes.Height, true);
            else
                this.SetHeight(prefilter.Height, true);
            // The preset handler raised by this selection returns early because DisableEvents is
            // still raised.
            UpdateFrameComboBox();

            // With a shown height of 0 the ratio stays 1; for example, 1280x720 gives 1.777…
            this.AspectRatio = 1;
            if (this.numericHeight.Value != 0)
                this.AspectRatio = (double)this.numericWidth.Value / (double)this.numericHeight.Value;

            // Any Quality other than "high", in any letter case, clears the box; the checkbox
            // handlers ignore DisableEvents, so a state change writes "high" or "fast" back into
            // the prefilter.
            if (prefilter.Quality.ToLowerInvariant() != "high")
            {
                checkboxHighQuality.Checked = false;
            }
            else
            {
                checkboxHighQuality.Checked = true;
            }

            checkboxAspectRatio.Checked = prefilter.MaintainAspectRatio;

            DisableEvents-=1;

            if (prefilter.Enabled)
                Unfold();
        }

        public void ApplyValue(bool changed) //调节任何一个进度条都会调用.
        {
            //必须要有Prefilter && !DisableEvents.
            if (DisableEvents > 0) return;
            if (this.Prefilter == null) return;

            // A stored 0 is kept while the box just shows the input size: with an input 1920 wide
            // and a stored 0, a box of 1920 leaves 0, while 1280 stores 1280. Any real change
            // marks the job UNDO.
            Size currentRes = EncoderControl.GetCurrentInputResolution();
            if ((this.Prefilter.Width != 0 || (int)this.numericWidth.Value != currentRes.Width) && this.Prefilter.Width != (int)this.numericWidth.Value)
            {
                this.Prefilter.Width = (int)this.numericWidth.Value;
                JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                changed = true;
            }

            if ((this.Prefilter.Height != 0 || (int)this.numericHeight.Value != currentRes.Height) && this.Prefilter.Height != (int)this.numericHeight.Value)
            {
                this.Prefilter.Height = (int)this.numericHeight.Value;
                JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                changed = true;
            }

            if (Prefilter.Width == 0) //当width==0,也即按原视频分辨率缩放时
                this.numericWidth.ForeColor = Color.FromArgb(0, 78, 152);
            else
                this.numericWidth.ForeColor = SystemColors.ControlText;

            if (Prefilter.Height == 0)
                this.numericHeight.ForeColor = Color.FromArgb(0, 78, 152);
            else
                this.numericHeight.ForeColor = SystemColors.ControlText;

            if (this.Prefilter.Width == 0)
                this.numericWidth.ForeColor = Color.FromArgb(0, 78, 152);
            else
                this.numericWidth.ForeColor = SystemColors.ControlText;

            // EncoderControl receives the stored values, so a 0 side is passed as 0, not as the
            // input size.
            EncoderControl.ApplyResizePrefilterChange(Prefilter.Enabled, this.Prefilter.Width, this.Prefilter.Height);

            if (NewMainForm.newMainFormInstance != null && NewMainForm.newMainFormInstance.isApplyToAllInput()) {
                foreach (JobFile.Top j in JobFile.JobMan.jobMan.listJobs) {
                    // Only Enabled, Width and Height are copied to the other jobs, not Quality or
                    // MaintainAspectRatio; status is updated only when changed is true.
                    if (JobFile.JobMan.jobMan.listJobs.IndexOf(j) != JobFile.JobMan.jobMan.listJobs.IndexOf(JobFile.JobMan.jobMan.selectedJob)) {
                        j.InputSection.VideoResizePrefilter.Enabled = this.Prefilter.Enabled;
                        j.InputSection.VideoResizePrefilter.Width = this.Prefilter.Width;
                        j.InputSection.VideoResizePrefilter.Height = this.Prefilter.Height;
                        if (changed) {
                            j.Status = JobFile.Top.JobStatus.UNDO;
                            NewMainForm.newMainFormInstance.updateStatusText(j);
                        }
                    }
                }
            }
        }
        #endregion

        #region Check constraints

        private void EnforceConstraints()
        {
            //维持长宽为4的倍数
            //保证最小长/宽不小于32
            this.DisableEvents++;
            // Rounds to the nearest multiple of 4, with remainder 2 going up: 721 becomes 720, 722
            // and 723 become 724. At the 4096 maximum, 4094 and 4095 both reach exactly 4096. The
            // counter keeps these writes from re-entering the ValueChanged handlers.
            if (this.numericWidth.Value % 4 == 1)
            {
                this.numericWidth.Value--;
            }
            else if (this.numericWidth.Value % 4 == 2)
            {
                this.numericWidth.Value+=2;
            }
            else if (this.numericWidth.Value % 4 == 3)
            {
                this.numericWidth.Value++;
            }
            // 0 passes through as allowed; 1..31 is raised to 32.
            if (this.numericWidth.Value > 0 && this.numericWidth.Value < 32)
            {
                this.numericWidth.Value = 32;
            }

            if (this.numericHeight.Value % 4 == 1)
            {
                this.numericHeight.Value--;
            }
            else if (this.numericHeight.Value % 4 == 2)
            {
                this.numericHeight.Value+=2;
            }
            else if (this.numericHeight.Value % 4 == 3)
            {
                this.numericHeight.Value++;
            }
            if (this.numericHeight.Value > 0 && this.numericHeight.Value < 32)
            {
                this.numericHeight.Value = 32;
            }
            this.DisableEvents--;
        }
        #endregion
        #region Resizing and width/height synchronization
        private void SetWidth(int width, bool force)
        {
            // When DisableEvents is already raised, the ValueChanged handler this write triggers
            // returns before reading the flag.
            this.IgnoreAspectRatio = true;
            this.numericWidth.Value = width;
            this.IgnoreAspectRatio = false;
            this.EnforceConstraints();
        }

        private void SetHeight(int height, bool force)
        {
            this.IgnoreAspectRatio = true;
            this.numericHeight.Value = height;
            this.IgnoreAspectRatio = false;
            this.EnforceConstraints();
        }

        #endregion

        #region Event Handlers
        
        private void NumericWidth_ValueChanged(object sender, EventArgs e)
        {
            // 长宽调节器的int转换
            {
                // The outer return also drops changes made by SetPrefilter, presets and
                // EnforceConstraints; raising the counter blocks re-entry from this handler's own
                // writes.
                if (this.DisableEvents > 0) return;
                this.DisableEvents++;
                // 1..31 is snapped rather than rounded: stepping up from 0 by 4 lands on 4 and
                // jumps to 32, stepping down from 32 lands on 28 and drops to 0, and any other
                // value goes to 32.
                if (numericWidth.Value < 32 && numericWidth.Value > 0)
                {
                    if (this.LastKnownWidth == 0)
                    {
                        this.numericWidth.Value = 32;
                    }
                    else if (this.LastKnownWidth == 32 && numericWidth.Value < 32 && numericWidth.Value > 16)
                    {
                        this.numericWidth.Value = 0;
                    }
                    else
                        this.numericWidth.Value = 32;
                }
                else
                {
                    this.EnforceConstraints();
                    // With the ratio locked, the other side follows, e.g. width 1280 at ratio 16/9
                    // gives height 720; SetHeight's own handler returns early here, so
                    // LastKnownHeight is not refreshed.
                    if (this.checkboxAspectRatio.Checked && !this.IgnoreAspectRatio)
                        this.SetHeight((int)Math.Round((double)this.numericWidth.Value / this.AspectRatio), true);
                    else
                        this.AspectRatio = (double)this.numericWidth.Value / (double)this.numericHeight.Value;
                }
                // Recorded after snapping, so the next small value is judged against what the box
                // actually shows.
                this.LastKnownWidth = (int)this.numericWidth.Value;
                this.DisableEvents--;
            }
            // These run after the counter drops, so ApplyValue is not suppressed and the preset
            // list follows the newly stored size.
            this.CheckFormValues();
            this.ApplyValue(false);
            this.UpdateFrameComboBox();
        }

        private void NumericHeight_ValueChanged(object sender, EventArgs e)
        {
            if (this.DisableEvents > 0) return;
            this.DisableEvents++;
            if (numericHeight.Value < 32 && numericHeight.Value > 0)
            {
                if (this.LastKnownHeight == 0)
                {
                    this.numericHeight.Value = 32;
                }
                else if (this.LastKnownHeight == 32 && numericHeight.Value < 32 && numericHeight.Value > 16)
                {
                    this.numericHeight.Value = 0;
                }
                else
                    this.numericHeight.Value = 32;
            }
            else
            {
                this.EnforceConstraints();
                // Height drives width by multiplying: height 720 at ratio 16/9 gives 1280.
                if (this.checkboxAspectRatio.Checked && !this.IgnoreAspectRatio)
                    this.SetWidth((int)Math.Round((double)this.numericHeight.Value * this.AspectRatio), true);
                else
                    this.AspectRatio = (double)this.numericWidth.Value / (double)this.numericHeight.Value;
            }
            this.LastKnownHeight = (int)this.numericHeight.Value;
            this.DisableEvents--;
            this.CheckFormValues();
            this.ApplyValue(false);
            this.UpdateFrameComboBox();
        }

        private void ComboboxTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while code is writing controls, including the selection SetPrefilter makes
            // through UpdateFrameComboBox.
            if (DisableEvents > 0) return;

            string selectedFrameSize = (string) this.comboboxPresets.SelectedItem;
            if (selectedFrameSize == "") 
            {
                return;
            }

            if (selectedFrameSize == NO_RESIZE)
            {
                // Stores 0 x 0 and shows the input size; ApplyValue then keeps the zeros because
                // each box equals the input size. The other jobs are marked UNDO only when the
                // stored size was not already 0 x 0.
                bool changed = this.Prefilter.Width != 0 || this.Prefilter.Height != 0;
                this.Prefilter.Height = 0;
                this.Prefilter.Width = 0;

                this.DisableEvents+=1;
                this.numericWidth.Value = EncoderControl.GetCurrentInputResolution().Width;
                this.numericHeight.Value = EncoderControl.GetCurrentInputResolution().Height;
                this.DisableEvents-=1;
                
                if (changed)
                    JobFile.JobMan.jobMan.selectedJob.Status = JobFile.Top.JobStatus.UNDO;
                this.ApplyValue(changed);
                return;
            }

            // Takes the first space-separated token and splits it on "x": "1280x720 ..." gives
            // 1280 and 720, while CUSTOM yields one part and is skipped.
            string[] parsePortion = selectedFrameSize.Split(new[] { " " }, StringSplitOptions.None);
            if (parsePortion.Length < 1)
                return;
            string[] parseWidthHeight = parsePortion[0].Split(new[] { "x" }, StringSplitOptions.None);
            if (parseWidthHeight.Length == 2)
            {
                int width = int.Parse(parseWidthHeight[0]);
                int height = int.Parse(parseWidthHeight[1]);

                // Both counters are raised, so the box writes neither couple through the aspect
                // ratio nor re-select a preset; EnforceConstraints may still round the size, e.g.
                // 854 becomes 856.
                DisableComboboxUpdate++;
                DisableEvents+=1;

                this.SetWidth(width, true);
                this.SetHeight(height, false);

                DisableEvents-=1;
                DisableComboboxUpdate--;

                // The ratio comes from the rounded boxes, and ApplyValue then stores those values.
                if (this.numericHeight.Value == 0)
                {
                    this.AspectRatio = 1;
                }
                else
                {
                    this.AspectRatio = ((double)this.numericWidth.Value/(double)this.numericHeight.Value);
                }

                ApplyValue(false);
            }
        }

        private void CheckboxHighQuality_CheckedChanged(object sender, EventArgs e) {
            if (this.checkboxHighQuality.Checked) {
                // SetPrefilter compares against "high" ignoring case.
                this.Prefilter.Quality = "high";
            }
            else {
                this.Prefilter.Quality = "fast";
            }
        }

        private void checkboxAspectRatio_CheckedChanged(object sender, EventArgs e) {
            this.Prefilter.MaintainAspectRatio = this.checkboxAspectRatio.Checked;
        }

        private void checkboxPrefilterEnabled_CheckedChanged(object sender, EventArgs e) {
            // Turning the filter on with a stored 0 x 0 shows the input size without running the
            // ValueChanged handlers, so the stored zeros stay.
            if (checkboxPrefilterEnabled.Checked && this.Prefilter.Width == 0 && this.Prefilter.Height == 0)
            {
                this.DisableEvents+=1;
                this.numericWidth.Value = EncoderControl.GetCurrentInputResolution().Width;
                this.numericHeight.Value = EncoderControl.GetCurrentInputResolution().Height;
                this.DisableEvents-=1;
            }
        }
        #endregion


        #region 控件绑定
        /// <summary>
        /// The last values the ValueChanged handlers accepted, used to decide which way a value
        /// between 1 and 31 snaps.
        /// </summary>
        private int LastKnownWidth;
        private int LastKnownHeight;
        /// <summary>
        /// Per-instance nesting counter; while it is above zero, the ValueChanged handlers, the
        /// preset handler and ApplyValue return early.
        /// </summary>
        private int DisableEvents;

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
            this.labelResizeTo = new System.Windows.Forms.Label();
            this.comboboxPresets = new System.Windows.Forms.ComboBox();
            this.labelWidth = new System.Windows.Forms.Label();
            this.labelHeight = new System.Windows.Forms.Label();
            this.checkboxAspectRatio = new System.Windows.Forms.CheckBox();
            this.checkboxHighQuality = new System.Windows.Forms.CheckBox();
            this.numericWidth = new System.Windows.Forms.NumericUpDown();
            this.numericHeight = new System.Windows.Forms.NumericUpDown();
            this.verySimpleVectorPanel2 = new lannera.VerySimpleVectorPanel();
            this.verySimpleVectorPanel1 = new lannera.VerySimpleVectorPanel();
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeight)).BeginInit();
            this.SuspendLayout();
            // 
            // checkboxPrefilterEnabled
            // 
            this.checkboxPrefilterEnabled.Font = new System.Drawing.Font("Microsoft YaHei", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkboxPrefilterEnabled.Size = new System.Drawing.Size(85, 21);
            this.checkboxPrefilterEnabled.CheckedChanged += new System.EventHandler(this.checkboxPrefilterEnabled_CheckedChanged);
            // 
            // labelResizeTo
            // 
            this.labelResizeTo.AutoSize = true;
            this.labelResizeTo.Location = new System.Drawing.Point(41, 27);
            this.labelResizeTo.Name = "labelResizeTo";
            this.labelResizeTo.Size = new System.Drawing.Size(77, 16);
            this.labelResizeTo.TabIndex = 42;
            this.labelResizeTo.Text = "调整视频大小:";
            // 
            // comboboxPresets
            // 
            this.comboboxPresets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboboxPresets.FormattingEnabled = true;
            this.comboboxPresets.Location = new System.Drawing.Point(131, 24);
            this.comboboxPresets.Name = "comboboxPresets";
            this.comboboxPresets.Size = new System.Drawing.Size(107, 24);
            this.comboboxPresets.TabIndex = 91;
            this.comboboxPresets.SelectedIndexChanged += new System.EventHandler(this.ComboboxTemplate_SelectedIndexChanged);
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new System.Drawing.Point(78, 54);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(22, 16);
            this.labelWidth.TabIndex = 44;
            this.labelWidth.Text = "宽:";
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(78, 80);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(22, 16);
            this.labelHeight.TabIndex = 45;
            this.labelHeight.Text = "高:";
            // 
            // checkboxAspectRatio
            // 
            this.checkboxAspectRatio.AutoSize = true;
            this.checkboxAspectRatio.Location = new System.Drawing.Point(206, 68);
            this.checkboxAspectRatio.Name = "checkboxAspectRatio";
            this.checkboxAspectRatio.Size = new System.Drawing.Size(15, 14);
            this.checkboxAspectRatio.TabIndex = 94;
            this.checkboxAspectRatio.UseVisualStyleBackColor = true;
            this.checkboxAspectRatio.CheckedChanged += new System.EventHandler(this.checkboxAspectRatio_CheckedChanged);
            // 
            // checkboxHighQuality
            // 
            this.checkboxHighQuality.AutoSize = true;
            this.checkboxHighQuality.Location = new System.Drawing.Point(131, 104);
            this.checkboxHighQuality.Name = "checkboxHighQuality";
            this.checkboxHighQuality.Size = new System.Drawing.Size(82, 20);
            this.checkboxHighQuality.TabIndex = 95;
            this.checkboxHighQuality.Text = "高质量缩放";
            this.checkboxHighQuality.UseVisualStyleBackColor = true;
            this.checkboxHighQuality.CheckedChanged += new System.EventHandler(this.CheckboxHighQuality_CheckedChanged);
            // 
            // numericWidth
            // 
            this.numericWidth.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericWidth.Location = new System.Drawing.Point(131, 52);
            this.numericWidth.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.numericWidth.Name = "numericWidth";
            this.numericWidth.Size = new System.Drawing.Size(66, 22);
            this.numericWidth.TabIndex = 92;
            this.numericWidth.ValueChanged += new System.EventHandler(this.NumericWidth_ValueChanged);
            // 
            // numericHeight
            // 
            this.numericHeight.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericHeight.Location = new System.Drawing.Point(131, 78);
            this.numericHeight.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
            this.numericHeight.Name = "numericHeight";
            this.numericHeight.Size = new System.Drawing.Size(66, 22);
            this.numericHeight.TabIndex = 93;
            this.numericHeight.ValueChanged += new System.EventHandler(this.NumericHeight_ValueChanged);
            // 
            // verySimpleVectorPanel2
            // 
            this.verySimpleVectorPanel2.CoordsX = new int[] {
        0,
        -1,
        -1};
            this.verySimpleVectorPanel2.CoordsY = new int[] {
        0,
        0,
        -1};
            this.verySimpleVectorPanel2.Location = new System.Drawing.Point(202, 61);
            this.verySimpleVectorPanel2.Name = "verySimpleVectorPanel2";
            this.verySimpleVectorPanel2.nPenWidth = 1F;
            this.verySimpleVectorPanel2.Size = new System.Drawing.Size(11, 7);
            this.verySimpleVectorPanel2.TabIndex = 97;
            // 
            // verySimpleVectorPanel1
            // 
            this.verySimpleVectorPanel1.CoordsX = new int[] {
        0,
        -1,
        -1};
            this.verySimpleVectorPanel1.CoordsY = new int[] {
        -1,
        -1,
        0};
            this.verySimpleVectorPanel1.Location = new System.Drawing.Point(202, 83);
            this.verySimpleVectorPanel1.Name = "verySimpleVectorPanel1";
            this.verySimpleVectorPanel1.nPenWidth = 1F;
            this.verySimpleVectorPanel1.Size = new System.Drawing.Size(11, 7);
            this.verySimpleVectorPanel1.TabIndex = 98;
            // 
            // PanelInputVideoResizePrefilter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.verySimpleVectorPanel1);
            this.Controls.Add(this.verySimpleVectorPanel2);
            this.Controls.Add(this.numericHeight);
            this.Controls.Add(this.numericWidth);
            this.Controls.Add(this.checkboxHighQuality);
            this.Controls.Add(this.checkboxAspectRatio);
            this.Controls.Add(this.labelHeight);
            this.Controls.Add(this.labelWidth);
            this.Controls.Add(this.comboboxPresets);
            this.Controls.Add(this.labelResizeTo);
            this.Name = "PanelInputVideoResizePrefilter";
            this.Size = new System.Drawing.Size(415, 126);
            this.Controls.SetChildIndex(this.checkboxPrefilterEnabled, 0);
            this.Controls.SetChildIndex(this.FoldBox, 0);
            this.Controls.SetChildIndex(this.labelResizeTo, 0);
            this.Controls.SetChildIndex(this.comboboxPresets, 0);
            this.Controls.SetChildIndex(this.labelWidth, 0);
            this.Controls.SetChildIndex(this.labelHeight, 0);
            this.Controls.SetChildIndex(this.checkboxAspectRatio, 0);
            this.Controls.SetChildIndex(this.checkboxHighQuality, 0);
            this.Controls.SetChildIndex(this.numericWidth, 0);
            this.Controls.SetChildIndex(this.numericHeight, 0);
            this.Controls.SetChildIndex(this.verySimpleVectorPanel2, 0);
            this.Controls.SetChildIndex(this.verySimpleVectorPanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.FoldBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        private System.Windows.Forms.Label labelResizeTo;
        private System.Windows.Forms.ComboBox comboboxPresets;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.CheckBox checkboxAspectRatio;
        private System.Windows.Forms.CheckBox checkboxHighQuality;
        private NumericUpDown numericWidth;
        private NumericUpDown numericHeight;
        private VerySimpleVectorPanel verySimpleVectorPanel2;
        private VerySimpleVectorPanel verySimpleVectorPanel1;
        #endregion
    }
}
