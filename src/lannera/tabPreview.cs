/*
 * Builds a user control that stacks three foldable panels (preview selectors, encoding statistics
 * and a message log) and keeps them in step with the static EncoderControl. Encoder messages
 * arrive through an event and are appended to the log list, which keeps per-type counters. A
 * Windows Forms timer pulls output statistics every two seconds into the statistics tables. The
 * preview combo boxes are rebuilt from the selected job's outputs and audiences, remember the
 * chosen output and audience across rebuilds, and report each choice back to EncoderControl.
 * Resizing the control or clicking a fold arrow recomputes the stacked layout from the three fold
 * flags.
 */
namespace lannera
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public class TabPreview : UserControl
    {
        /// <summary>
        /// Points at the most recently constructed control, because the constructor assigns it
        /// before anything else.
        /// </summary>
        private static TabPreview Instance;
        private ColumnHeader listviewLog_date;
        private ColumnHeader listviewLog_message;
        private ColumnHeader listviewLog_type;
        /// <summary>
        /// Fold flags read by ResizePanelsWithStats; a folded panel shrinks to the height of its
        /// arrow icon and the open panels share the rest.
        /// </summary>
        private bool PreviewFolded;
        private bool StatsFolded;
        private bool LogFolded;
        /// <summary>
        /// Message counts since the last clear. Trimming the list to 1000 rows does not lower them,
        /// so they can exceed the number of rows shown.
        /// </summary>
        private int Errors;
        private int Warnings;
        private int Infos;
        /// <summary>
        /// Reentry counter for UpdateComboBoxes. It is above zero while a rebuild runs, so the
        /// selection changes the rebuild makes still run the combo handlers but cannot start a
        /// nested rebuild.
        /// </summary>
        private int DisableEvents;
        /// <summary>
        /// The output and audience last chosen for preview. UpdateComboBoxes keeps them while they
        /// still belong to the selected job; otherwise it falls back to the first entry, or to null
        /// when the list is empty.
        /// </summary>
        private JobFile.Output SelectedOutput;
        private JobFile.Audience SelectedAudience;
        /// <summary>
        /// Created by the constructor with a 2000 ms interval. EncoderControl_EncodingStatsChange
        /// creates a timer only while this is null.
        /// </summary>
        private Timer updateStatsTimer;

        /// <summary>
        /// Markup pieces that open and close bordered tables. The left prefix also carries the page
        /// and cell styles, the right prefix starts a second table after a line break, and each
        /// suffix closes the table its own prefix opened.
        /// </summary>
        private string HtmlPrefixLeft = "<html><body><style>html, body { margin: 0px; padding: 0px; }.border { border-color: #cccccc; border-width: 0 0 1px 1px; border-style: solid;}td { border-color: #cccccc; border-width: 1px 1px 0 0; border-style: solid; font-family: Microsoft Sans Serif; font-size: 8.25pt; padding: 3px; }th { background: #eeeeee; border-color: #cccccc; border-width: 1px 1px 0 0; border-style: solid; font-family: Microsoft Sans Serif; font-size: 8.25pt; padding: 3px; font-weight: normal; }</style><table class=\"border\" width=\"100%\" xheight=\"100%\" cellpadding=\"0\" cellspacing=\"0\">";
        private string HtmlSuffixLeft = "</table>";
        private string HtmlPrefixRight = "<br><table class=\"border\" width=\"100%\" xheight=\"100%\" cellpadding=\"0\" cellspacing=\"0\">";
        private string HtmlSuffixRight = "</table>";

        #region Windows Forms Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        private System.Windows.Forms.Label label5;
        private ListView listviewLog;
        private System.Windows.Forms.Label labelSummary;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panelLog;
        private System.Windows.Forms.Panel panelStats;
        public PictureBox pictureFoldPreview;
        public PictureBox pictureFoldLog;
        public PictureBox pictureFoldStats;
        public Panel panelPreview;
        private ToolTip toolTip;
        private ContextMenuStrip contextMenuListviewLog;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ComboBox comboBoxPreviewOutput;
        private System.Windows.Forms.Label labelPreviewOutput;
        private ComboBox comboBoxPreviewAudiences;
        private System.Windows.Forms.Label labelPreviewAudience;
        private Button buttonClearLog;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Shows one row per output and audience pair, filled by UpdateStats.
        /// </summary>
        private StatsTable2 statsTableOutputs;
        /// <summary>
        /// Sits in the narrow second layout column and is hidden by the designer setup, yet
        /// UpdateStats still fills it with destination rows on every refresh.
        /// </summary>
        private StatsTable2 statsTableStreams;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the tooltip and the log context menu, so disposing it
            // releases them along with the control.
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
            this.components = new System.ComponentModel.Container();
            this.label5 = new System.Windows.Forms.Label();
            this.listviewLog = new System.Windows.Forms.ListView();
            this.listviewLog_date = new System.Windows.Forms.ColumnHeader();
            this.listviewLog_type = new System.Windows.Forms.ColumnHeader();
            this.listviewLog_message = new System.Windows.Forms.ColumnHeader();
            this.contextMenuListviewLog = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelSummary = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panelLog = new System.Windows.Forms.Panel();
            this.buttonClearLog = new System.Windows.Forms.Button();
            this.pictureFoldLog = new System.Windows.Forms.PictureBox();
            this.panelStats = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.statsTableOutputs = new global::lannera.StatsTable2();
            this.statsTableStreams = new global::lannera.StatsTable2();
            this.pictureFoldStats = new System.Windows.Forms.PictureBox();
            this.panelPreview = new System.Windows.Forms.Panel();
            this.labelPreviewAudience = new System.Windows.Forms.Label();
            this.comboBoxPreviewOutput = new System.Windows.Forms.ComboBox();
            this.labelPreviewOutput = new System.Windows.Forms.Label();
            this.comboBoxPreviewAudiences = new System.Windows.Forms.ComboBox();
            this.pictureFoldPreview = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuListviewLog.SuspendLayout();
            this.panelLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFoldLog)).BeginInit();
            this.panelStats.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFoldStats)).BeginInit();
            this.panelPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFoldPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(17, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 13);
            this.label5.TabIndex = 30;
            this.label5.Text = "预览";
            // 
            // listviewLog
            // 
            this.listviewLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.listviewLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.listviewLog_date,
            this.listviewLog_type,
            this.listviewLog_message});
            this.listviewLog.ContextMenuStrip = this.contextMenuListviewLog;
            this.listviewLog.FullRowSelect = true;
            this.listviewLog.GridLines = true;
            this.listviewLog.Location = new System.Drawing.Point(0, 25);
            this.listviewLog.Name = "listviewLog";
            this.listviewLog.Size = new System.Drawing.Size(960, 47);
            this.listviewLog.TabIndex = 82;
            this.listviewLog.UseCompatibleStateImageBehavior = false;
            this.listviewLog.View = System.Windows.Forms.View.Details;
            // 
            // listviewLog_date
            // 
            this.listviewLog_date.Text = "日期";
            this.listviewLog_date.Width = 130;
            // 
            // listviewLog_type
            // 
            this.listviewLog_type.Text = "类型";
            this.listviewLog_type.Width = 78;
            // 
            // listviewLog_message
            // 
            this.listviewLog_message.Text = "信息";
            this.listviewLog_message.Width = 730;
            // 
            // contextMenuListviewLog
            // 
            this.contextMenuListviewLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem});
            this.contextMenuListviewLog.Name = "contextMenuListviewLog";
            this.contextMenuListviewLog.Size = new System.Drawing.Size(103, 26);
            this.contextMenuListviewLog.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuListviewLog_Opening);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(102, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // labelSummary
            // 
            this.labelSummary.AutoSize = true;
            this.labelSummary.Location = new System.Drawing.Point(17, 6);
            this.labelSummary.Name = "labelSummary";
            this.labelSummary.Size = new System.Drawing.Size(151, 13);
            this.labelSummary.TabIndex = 81;
            this.labelSummary.Text = "记录 (x 错误, y 警告, z 信息):";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 13);
            this.label4.TabIndex = 50;
            this.label4.Text = "编码统计(&B):";
            // 
            // panelLog
            // 
            this.panelLog.BackColor = System.Drawing.SystemColors.Window;
            this.panelLog.Controls.Add(this.buttonClearLog);
            this.panelLog.Controls.Add(this.pictureFoldLog);
            this.panelLog.Controls.Add(this.labelSummary);
            this.panelLog.Controls.Add(this.listviewLog);
            this.panelLog.Location = new System.Drawing.Point(0, 464);
            this.panelLog.Name = "panelLog";
            this.panelLog.Size = new System.Drawing.Size(960, 72);
            this.panelLog.TabIndex = 70;
            // 
            // buttonClearLog
            // 
            this.buttonClearLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClearLog.Location = new System.Drawing.Point(885, 0);
            this.buttonClearLog.Name = "buttonClearLog";
            this.buttonClearLog.Size = new System.Drawing.Size(75, 24);
            this.buttonClearLog.TabIndex = 83;
            this.buttonClearLog.Text = "清空记录(&C)";
            this.buttonClearLog.UseVisualStyleBackColor = true;
            this.buttonClearLog.Click += new System.EventHandler(this.buttonClearLog_Click);
            // 
            // pictureFoldLog
            // 
            this.pictureFoldLog.Image = global::lannera.Properties.Resources.downarrow_t;
            this.pictureFoldLog.Location = new System.Drawing.Point(0, 6);
            this.pictureFoldLog.Name = "pictureFoldLog";
            this.pictureFoldLog.Size = new System.Drawing.Size(11, 14);
            this.pictureFoldLog.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureFoldLog.TabIndex = 30;
            this.pictureFoldLog.TabStop = false;
            this.toolTip.SetToolTip(this.pictureFoldLog, "展开/折叠该区域");
            this.pictureFoldLog.Click += new System.EventHandler(this.pictureFoldLog_Click);
            // 
            // panelStats
            // 
            this.panelStats.BackColor = System.Drawing.SystemColors.Window;
            this.panelStats.Controls.Add(this.tableLayoutPanel1);
            this.panelStats.Controls.Add(this.pictureFoldStats);
            this.panelStats.Controls.Add(this.label4);
            this.panelStats.Location = new System.Drawing.Point(0, 397);
            this.panelStats.Name = "panelStats";
            this.panelStats.Size = new System.Drawing.Size(960, 67);
            this.panelStats.TabIndex = 40;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 99.16666F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0.8333333F));
            this.tableLayoutPanel1.Controls.Add(this.statsTableOutputs, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.statsTableStreams, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 19);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(960, 48);
            this.tableLayoutPanel1.TabIndex = 51;
            // 
            // statsTableOutputs
            // 
            this.statsTableOutputs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statsTableOutputs.Location = new System.Drawing.Point(3, 3);
            this.statsTableOutputs.Name = "statsTableOutputs";
            this.statsTableOutputs.Size = new System.Drawing.Size(945, 42);
            this.statsTableOutputs.TabIndex = 0;
            // 
            // statsTableStreams
            // 
            this.statsTableStreams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statsTableStreams.Location = new System.Drawing.Point(954, 3);
            this.statsTableStreams.Name = "statsTableStreams";
            this.statsTableStreams.Size = new System.Drawing.Size(3, 42);
            this.statsTableStreams.TabIndex = 1;
            this.statsTableStreams.Visible = false;
            // 
            // pictureFoldStats
            // 
            this.pictureFoldStats.Image = global::lannera.Properties.Resources.downarrow_t;
            this.pictureFoldStats.Location = new System.Drawing.Point(0, 3);
            this.pictureFoldStats.Name = "pictureFoldStats";
            this.pictureFoldStats.Size = new System.Drawing.Size(11, 14);
            this.pictureFoldStats.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureFoldStats.TabIndex = 29;
            this.pictureFoldStats.TabStop = false;
            this.toolTip.SetToolTip(this.pictureFoldStats, "展开/折叠该区域");
            this.pictureFoldStats.Click += new System.EventHandler(this.pictureFoldStats_Click);
            // 
            // panelPreview
            // 
            this.panelPreview.Controls.Add(this.labelPreviewAudience);
            this.panelPreview.Controls.Add(this.comboBoxPreviewOutput);
            this.panelPreview.Controls.Add(this.labelPreviewOutput);
            this.panelPreview.Controls.Add(this.comboBoxPreviewAudiences);
            this.panelPreview.Controls.Add(this.pictureFoldPreview);
            this.panelPreview.Controls.Add(this.label5);
            this.panelPreview.Location = new System.Drawing.Point(0, 0);
            this.panelPreview.Name = "panelPreview";
            this.panelPreview.Size = new System.Drawing.Size(960, 296);
            this.panelPreview.TabIndex = 29;
            // 
            // labelPreviewAudience
            // 
            this.labelPreviewAudience.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPreviewAudience.AutoSize = true;
            this.labelPreviewAudience.Location = new System.Drawing.Point(750, 3);
            this.labelPreviewAudience.Name = "labelPreviewAudience";
            this.labelPreviewAudience.Size = new System.Drawing.Size(46, 13);
            this.labelPreviewAudience.TabIndex = 33;
            this.labelPreviewAudience.Text = "比特率:";
            // 
            // comboBoxPreviewOutput
            // 
            this.comboBoxPreviewOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPreviewOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreviewOutput.FormattingEnabled = true;
            this.comboBoxPreviewOutput.Location = new System.Drawing.Point(572, 0);
            this.comboBoxPreviewOutput.Name = "comboBoxPreviewOutput";
            this.comboBoxPreviewOutput.Size = new System.Drawing.Size(172, 21);
            this.comboBoxPreviewOutput.TabIndex = 32;
            this.comboBoxPreviewOutput.SelectedIndexChanged += new System.EventHandler(this.comboBoxPreviewOutput_SelectedIndexChanged);
            // 
            // labelPreviewOutput
            // 
            this.labelPreviewOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelPreviewOutput.AutoSize = true;
            this.labelPreviewOutput.Location = new System.Drawing.Point(524, 3);
            this.labelPreviewOutput.Name = "labelPreviewOutput";
            this.labelPreviewOutput.Size = new System.Drawing.Size(34, 13);
            this.labelPreviewOutput.TabIndex = 31;
            this.labelPreviewOutput.Text = "输出:";
            // 
            // comboBoxPreviewAudiences
            // 
            this.comboBoxPreviewAudiences.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxPreviewAudiences.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPreviewAudiences.FormattingEnabled = true;
            this.comboBoxPreviewAudiences.Location = new System.Drawing.Point(796, 0);
            this.comboBoxPreviewAudiences.Name = "comboBoxPreviewAudiences";
            this.comboBoxPreviewAudiences.Size = new System.Drawing.Size(164, 21);
            this.comboBoxPreviewAudiences.TabIndex = 34;
            this.comboBoxPreviewAudiences.SelectedIndexChanged += new System.EventHandler(this.comboBoxPreviewAudiences_SelectedIndexChanged);
            // 
            // pictureFoldPreview
            // 
            this.pictureFoldPreview.Image = global::lannera.Properties.Resources.downarrow_t;
            this.pictureFoldPreview.Location = new System.Drawing.Point(0, 6);
            this.pictureFoldPreview.Name = "pictureFoldPreview";
            this.pictureFoldPreview.Size = new System.Drawing.Size(11, 14);
            this.pictureFoldPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureFoldPreview.TabIndex = 28;
            this.pictureFoldPreview.TabStop = false;
            this.toolTip.SetToolTip(this.pictureFoldPreview, "展开/折叠该区域");
            this.pictureFoldPreview.Click += new System.EventHandler(this.pictureFoldPreview_Click);
            // 
            // TabPreview
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.panelStats);
            this.Controls.Add(this.panelLog);
            this.Controls.Add(this.panelPreview);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TabPreview";
            this.Size = new System.Drawing.Size(960, 536);
            this.Resize += new System.EventHandler(this.TabPreview_Resize);
            this.contextMenuListviewLog.ResumeLayout(false);
            this.panelLog.ResumeLayout(false);
            this.panelLog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFoldLog)).EndInit();
            this.panelStats.ResumeLayout(false);
            this.panelStats.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureFoldStats)).EndInit();
            this.panelPreview.ResumeLayout(false);
            this.panelPreview.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureFoldPreview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion

        public TabPreview()
        {
            // Assigned before InitializeComponent, so Instance is set even while the child
            // controls are still being built.
            Instance = this;

            InitializeComponent();

            // Loads real statistics once, but the placeholder rows set further down replace them
            // until the timer's first tick two seconds later.
            UpdateStats();

            // The instance is created before the static events are subscribed, so the handlers
            // attach to a live encoder controller.
            EncoderControl.CreateInstance();
            EncoderControl.EncoderEvent += this.Encoder_OnEncoderEvent;
            EncoderControl.EncodingStatsChange += this.EncoderControl_EncodingStatsChange;

            updateStatsTimer = new Timer();
            // Refreshes statistics every 2000 ms. A Windows Forms timer ticks on the UI thread, so
            // UpdateStats can write to the tables directly.
            updateStatsTimer.Interval = 2000;
            updateStatsTimer.Tick += new EventHandler(updateStatsTimer_Tick);
            updateStatsTimer.Start();

            EncoderControl.EncoderChangeEvent += this.EncoderControl_EncoderChangeEvent;

            // A single row of ten "n/a" cells shows in both tables until the first timer refresh.
            List<List<string>> it = new List<List<string>>();
            it.Add(new List<string> { "n/a", "n/a", "n/a", "n/a", "n/a", "n/a", "n/a", "n/a", "n/a", "n/a" });
            statsTableOutputs.SetTableContents(StatsTable2.StatsTableTypeEnum.AUDIENCE, it);
            statsTableStreams.SetTableContents(StatsTable2.StatsTableTypeEnum.DESTINATION, it);

            // Replaces the designer's sample summary text with zero counts, then lays the panels
            // out for the current size.
            UpdateLogSummary();
            this.ResizePanels();
        }

        void EnableOrDisablePreviewOutputAndAudience()
        {
            // This flag is true when the encoder is not running, so the selectors are enabled only
            // while it is stopped.
            bool isEncoderRunning = !EncoderControl.IsEncoderRunning();
            // A selector with no items stays disabled whatever the encoder state.
            if (comboBoxPreviewAudiences.Items.Count == 0)
            {
                labelPreviewAudience.Enabled = false;
                comboBoxPreviewAudiences.Enabled = false;
            }
            else
            {
                labelPreviewAudience.Enabled = isEncoderRunning;
                comboBoxPreviewAudiences.Enabled = isEncoderRunning;
            }
            if (comboBoxPreviewOutput.Items.Count == 0)
            {
                labelPreviewOutput.Enabled = false;
                comboBoxPreviewOutput.Enabled = false;
            }
            else
            {
                labelPreviewOutput.Enabled = isEncoderRunning;
                comboBoxPreviewOutput.Enabled = isEncoderRunning;
            }
        }

        /// <summary>
        /// Runs whenever the encoder starts or stops, so the selectors lock and unlock with it.
        /// </summary>
        void EncoderControl_EncoderChangeEvent()
        {
            EnableOrDisablePreviewOutputAndAudience();
        }

        /// <summary>
        /// An empty string becomes a non-breaking space so an empty table cell keeps its borders
        /// and height. Any other string, including null, comes back as is.
        /// </summary>
        static string _EscapeHtml(string s)
        {
            if (s == "")
                return "&nbsp;";
            return s;
        }

        /// <summary>
        /// Picks a scale by size. Below 1000 the value is shown as a fraction of K: 500 gives 0.5,
        /// formatted as "0.5", so the result is "0.5 K". From 1000 up to one million it gives whole
        /// K: 128000 becomes "128 K". Larger values give whole M: 4200000 becomes "4 M".
        /// </summary>
        static public string BitrateToPretty(double bitrate)
        {
            int kilo = 1000;
            int mega = kilo * kilo;

            string numericValue;
            string unit;

            if (bitrate < kilo)
            {
                // Dividing a value below 1000 by 1000 gives a result under 1. For 40 the division
                // yields 0.04, printed as "0.0"; the loop trims that to "0." and the separator
                // check trims it to "0".
                numericValue = string.Format("{0:F1}", bitrate / 1000);
                // strip unnecessary decimal part
                while (numericValue.EndsWith("0"))
                    numericValue = numericValue.Substring(0, numericValue.Length - 1);
                // The separator comes from the current culture because string.Format also used it,
                // so the same character is matched.
                if (numericValue.EndsWith(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator))
                    numericValue = numericValue.Substring(0, numericValue.Length - 1);
                unit = "K";
            }
            else if (bitrate < mega)
            {
                numericValue = string.Format("{0:F0}", bitrate / kilo);
                unit = "K";
            }
            else
            {
                numericValue = string.Format("{0:F0}", bitrate / mega);
                unit = "M";
            }

            // The result goes through Utils.StripUnnecessaryDecimals before the unit is appended,
            // and the unit is always "K" or "M".
            numericValue = Utils.StripUnnecessaryDecimals(numericValue);
            return numericValue + " " + unit;   // bps is the default and can be omitted
        }

        /// <summary>
        /// One decimal place, so 29.97 becomes "30.0 fps".
        /// </summary>
        string FpsToPretty(double fps) { return string.Format("{0:f1} fps", fps); }

        /// <summary>
        /// The int is formatted with one decimal place, so 3 becomes "3.0 sec".
        /// </summary>
        string PreRollToPretty(int preroll) { return string.Format("{0:f1} sec", preroll); }

        /// <summary>
        /// Shows the resent count with its share of sent packets. With 200 sent and 7 resent,
        /// 7*100/200 = 3.5 truncates to 3, giving "7 (3%)".
        /// </summary>
        string ResentToPretty(double sent, double resent)
        {
            int percent = 0;
            // With zero sent the percentage stays 0, which avoids dividing by zero; higher ratios
            // are capped at 100.
            if (sent != 0)
                percent = (int)(resent * 100 / sent);
            if (percent > 100) percent = 100;
            return string.Format("{0} ({1}%)", resent, percent);
        }

        /// <summary>
        /// Takes a snapshot from EncoderControl.SafeGetOutputStats and builds seven text cells per
        /// row. Each audience row holds its name pair, average and peak bitrate, average and
        /// minimum fps, and average and minimum quality. Each destination row holds its name pair,
        /// media and packetized bitrate, sent count, resent share, and average and maximum latency.
        /// </summary>
        void UpdateStats()
        {
            EncoderControl.OutputStats output_stats = EncoderControl.SafeGetOutputStats();

            List<List<string>> rowsOfAudiences = new List<List<string>>();
            List<List<string>> rowsOfDestinations = new List<List<string>>();

            foreach (EncoderControl.AudienceStats a in output_stats.Audiences)
            {
                List<string> row = new List<string>();
                row.Add(string.Format("{0} / {1}", a.OutputName, a.AudienceName));
                row.Add(BitrateToPretty(a.AvgBitrate));
                row.Add(BitrateToPretty(a.MaxBitrate));
                row.Add(FpsToPretty(a.AvgFPS));
                row.Add(FpsToPretty(a.MinFPS));
                row.Add(a.AvgQuality.ToString());
                row.Add(a.MinQuality.ToString());
                rowsOfAudiences.Add(row);
            }

            foreach (EncoderControl.DestinationStats d in output_stats.Destinations)
            {
                List<string> row = new List<string>();
                row.Add(string.Format("{0} / {1}", d.OutputName, d.DestinationName));
                row.Add(BitrateToPretty(d.MediaBitrate));
                row.Add(BitrateToPretty(d.PacketizedBitrate));
                row.Add(d.PacketsSent.ToString());
                row.Add(ResentToPretty(d.PacketsSent, d.PacketsResent));
                // Latencies are printed with one decimal place and no unit.
                row.Add(string.Format("{0:f1}", d.AvgLatency));
                row.Add(string.Format("{0:f1}", d.MaxLatency));
                rowsOfDestinations.Add(row);
            }

            // Both tables are replaced on every refresh, so an output with no audiences or
            // destinations yields an empty table.
            statsTableOutputs.SetTableContents(StatsTable2.StatsTableTypeEnum.AUDIENCE, rowsOfAudiences);
            statsTableStreams.SetTableContents(StatsTable2.StatsTableTypeEnum.DESTINATION, rowsOfDestinations);
        }

        /// <summary>
        /// Creates a timer with a 1 ms interval only when none exists. When a timer already exists
        /// this returns at once, and that timer's ticks keep driving UpdateStats.
        /// </summary>
        void EncoderControl_EncodingStatsChange()
        {
            if (updateStatsTimer != null)
                return;
            updateStatsTimer = new Timer();
            updateStatsTimer.Interval = 1;
            updateStatsTimer.Tick += new EventHandler(updateStatsTimer_Tick);
            updateStatsTimer.Start();
        }

        /// <summary>
        /// Every tick, from either interval, is reported through Log.LogTimerCall and then
        /// refreshes both tables.
        /// </summary>
        void updateStatsTimer_Tick(object sender, EventArgs e)
        {
            Log.LogTimerCall("updateStatsTimer_Tick");

            UpdateStats();
        }

        /// <summary>
        /// Rebuilds the items only when the new list differs in count or in any position. This
        /// keeps an unchanged list, and its selection, from being cleared on every refresh.
        /// </summary>
        void SetComboBoxItems(ComboBox comboBox, List<string> items, string selectedItem)
        {
            bool itemsChanged = false;
            string oldSelectedItem = (string)comboBox.SelectedItem;
            if (items.Count != comboBox.Items.Count)
                itemsChanged = true;
            else
            {
                for (int i = 0; i < items.Count; i++)
                {
                    if (items[i] != (string)comboBox.Items[i])
                    {
                        itemsChanged = true;
                        break;
                    }
                }
            }
            if (itemsChanged)
            {
                // The selection is cleared before the items so the combo never points at an index
                // that no longer exists. Duplicate names are added only once.
                comboBox.SelectedIndex = -1;
                comboBox.Items.Clear();
                foreach (string str in items)
                    if (comboBox.Items.IndexOf(str) == -1)
                        comboBox.Items.Add(str);
            }
            // Selects the requested item when present, otherwise the first item, and selects
            // nothing when the list is empty. Each change fires SelectedIndexChanged, which
            // reaches the combo handlers.
            if (comboBox.Items.Count == 0)
                comboBox.SelectedIndex = -1;
            else if (comboBox.Items.IndexOf(selectedItem) != -1)
                comboBox.SelectedItem = selectedItem;
            else
                comboBox.SelectedIndex = 0;
            // EnableOrDisablePreviewOutputAndAudience can override this afterwards based on the
            // encoder state.
            comboBox.Enabled = (comboBox.Items.Count > 0);
        }

        public void UpdateMonitoringTab()
        {
            UpdateComboBoxes();
        }

        /// <summary>
        /// Rebuilds both selectors from the job selected in JobFile.JobMan.jobMan. The output list
        /// is done first because the audience list depends on which output is selected.
        /// </summary>
        void UpdateComboBoxes()
        {
            // Handlers fired by SetComboBoxItems call back into this method; the counter turns
            // those nested calls into no-ops.
            if (DisableEvents > 0)
                return;

            DisableEvents++;

            JobFile.OutputSection os = JobFile.JobMan.jobMan.selectedJob.OutputSection;
            if (os.Outputs.Count == 0)
            {
                SelectedOutput = null;
            }
            else
            {
                // An output from an earlier job, or one since removed, is not found by IndexOf, so
                // the first output is chosen in its place.
                if (os.Outputs.IndexOf(SelectedOutput) == -1)
                    SelectedOutput = os.Outputs[0];
            }

            List<string> outputs = new List<string>();
            foreach (JobFile.Output o in JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs)
                outputs.Add(o.Name);
            if (SelectedOutput == null)
                SetComboBoxItems(comboBoxPreviewOutput, outputs, "");
            else
                SetComboBoxItems(comboBoxPreviewOutput, outputs, SelectedOutput.Name);

            {
                List<string> audiences = new List<string>();
                if (SelectedOutput == null)
                {
                    SelectedAudience = null;
                }
                else
                {
                    if (SelectedOutput.Audiences.Count == 0)
                    {
                        SelectedAudience = null;
                    }
                    else
                    {
                        // The audience is checked against the selected output's own list, so
                        // switching outputs resets it to that output's first audience.
                        if (SelectedOutput.Audiences.IndexOf(SelectedAudience) == -1)
                            SelectedAudience = SelectedOutput.Audiences[0];
                    }

                    foreach (JobFile.Audience a in SelectedOutput.Audiences)
                        audiences.Add(a.Name);
                }
                if (SelectedAudience == null)
                    SetComboBoxItems(comboBoxPreviewAudiences, audiences, "");
                else
                    SetComboBoxItems(comboBoxPreviewAudiences, audiences, SelectedAudience.Name);
            }

            // The label copies the audience combo's enabled state, which SetComboBoxItems set from
            // its item count.
            labelPreviewAudience.Enabled = comboBoxPreviewAudiences.Enabled;

            DisableEvents--;

            // Called after the counter is released, so the encoder-state rule has the final say
            // over enabling.
            EnableOrDisablePreviewOutputAndAudience();
        }

        /// <summary>
        /// Nothing is added while Program.DisableLogEvents is set. Otherwise the matching counter
        /// is bumped, the summary refreshed and a date, type and message row appended.
        /// </summary>
        private void AddLogMessage(EncoderEventArgs.EventTypeEnum type, string date, string message)
        {
            if (Program.DisableLogEvents) return;
            string type_prefix = "unknown";
            switch (type)
            {
                case EncoderEventArgs.EventTypeEnum.ERROR:
                    ++Errors;
                    type_prefix = "Error";
                    break;
                case EncoderEventArgs.EventTypeEnum.WARNING:
                    ++Warnings;
                    type_prefix = "Warning";
                    break;
                case EncoderEventArgs.EventTypeEnum.INFO:
                    ++Infos;
                    type_prefix = "Info";
                    break;
                default:
                    type_prefix = "Unknown";
                    break;
            }
            UpdateLogSummary();
            string[] sa = {date, type_prefix, message};
            listviewLog.Items.Add(new ListViewItem(sa));
            // Keeps at most 1000 rows by dropping the oldest first; the 1001st message removes row
            // 0.
            while (listviewLog.Items.Count > 1000)
                listviewLog.Items.RemoveAt(0);
        }
   
        /// <summary>
        /// Builds the label text as the error, warning and info counts in that order, inside
        /// parentheses after a heading.
        /// </summary>
        void UpdateLogSummary()
        {
            string s = "任务日志 (";
            s += Errors.ToString();
            s += " 错误";
            s += ", ";
            s += Warnings.ToString();
            s += " 警告";
            s += ", ";
            s += Infos.ToString();
            s += " 信息";
            s += ")";
            this.labelSummary.Text = s;
        }

        void Encoder_OnEncoderEvent(EncoderEventArgs ev)
        {
            // The event's timestamp is turned into text with its own ToString before it is stored.
            AddLogMessage(ev.Type, ev.TimeStamp.ToString(), ev.Message);
        }

        /// <summary>
        /// Stacks preview, statistics and log from the top. With the arrow at Y 6 and 14 high, a
        /// folded panel takes 14+6+1 = 21 px. At a height of 536 with nothing folded, each panel
        /// gets 536/3 = 178. With one panel folded, the other two get (536-21)/2 = 257 each. With
        /// two folded, the open panel gets 536-42 = 494.
        /// </summary>
        private void ResizePanelsWithStats()
        {
            int panelPreview_Top = 0;
            int panelPreview_Height = 0;
            int panelStats_Top = 0;
            int panelStats_Height = 0;
            int panelLog_Top = 0;
            int panelLog_Height = 0;
            int foldedCount = 0;

            int pictureFoldHeight = pictureFoldPreview.Size.Height + pictureFoldPreview.Location.Y + 1;
            if (PreviewFolded) foldedCount++;
            if (StatsFolded) foldedCount++;
            if (LogFolded) foldedCount++;
            // With all three panels folded the expanded height is computed but never used, because
            // every panel takes the folded height.
            int panelExpandedHeight = this.Size.Height - foldedCount * pictureFoldHeight;
            if (foldedCount == 0)
                panelExpandedHeight /= 3;
            else if (foldedCount == 1)
                panelExpandedHeight /= 2;

            panelPreview_Top = 0;
            if (PreviewFolded) panelPreview_Height = pictureFoldHeight;
                else panelPreview_Height = panelExpandedHeight;

            panelStats_Top = panelPreview_Height;
            if (StatsFolded) panelStats_Height = pictureFoldHeight;
                else panelStats_Height = panelExpandedHeight;

            // Each panel's top is the sum of the heights above it, so the panels never overlap.
            panelLog_Top = panelPreview_Height + panelStats_Height;
            if (LogFolded) panelLog_Height = pictureFoldHeight;
                else panelLog_Height = panelExpandedHeight;

            panelPreview.Size = new Size(this.Size.Width, panelPreview_Height);
            panelPreview.Location = new Point(0, panelPreview_Top);

            panelStats.Size = new Size(this.Size.Width, panelStats_Height);
            panelStats.Location = new Point(0, panelStats_Top);

            panelLog.Size = new Size(this.Size.Width, panelLog_Height);
            panelLog.Location = new Point(0, panelLog_Top);
        }

        /// <summary>
        /// Hides and disables the statistics panel, then splits the client height between preview
        /// and log inside a 2 px margin. At a client height of 536 the usable height is 536-4-5 =
        /// 527. With both panels open this gives 263 and 264; a folded panel takes the clear
        /// button's height.
        /// </summary>
        private void _removed_ResizePanelsWithoutStats()
        {
            panelStats.Visible = false;
            panelStats.Enabled = false;

            int margin = 2;
            int top = 2;
            int folded = this.buttonClearLog.Height;

            int panelHeight = this.ClientSize.Height - top * 2 - 5;
            int panelWidth = this.ClientSize.Width - margin * 2;
            int panelPreview_Height, panelLog_Height;
            if (PreviewFolded && LogFolded)
            {
                panelPreview_Height = folded;
                panelLog_Height = folded;
            }
            else if (PreviewFolded && !LogFolded)
            {
                panelPreview_Height = folded;
                panelLog_Height = panelHeight - folded;
            }
            else if (!PreviewFolded && LogFolded)
            {
                panelPreview_Height = panelHeight - folded;
                panelLog_Height = folded;
            }
            else
            {
                panelPreview_Height = panelHeight / 2;
                panelLog_Height = panelHeight - panelPreview_Height;
            }

            panelPreview.Location = new Point(margin, top);
            panelPreview.Size = new Size(panelWidth, panelPreview_Height);

            panelLog.Location = new Point(margin, top + panelPreview_Height);
            panelLog.Size = new Size(panelWidth, panelLog_Height);
        }

        /// <summary>
        /// All layout goes through here, so the constructor, resizes and fold clicks share the same
        /// stacked layout.
        /// </summary>
        void ResizePanels()
        {
            this.ResizePanelsWithStats();
        }

        private void TabPreview_Resize(object sender, System.EventArgs e)
        {
            this.ResizePanels();
        }

        /// <summary>
        /// Toggles the flag, swaps the arrow image (right means folded, down means open) and
        /// re-lays all panels. The statistics and log handlers below work the same way.
        /// </summary>
        private void pictureFoldPreview_Click(object sender, System.EventArgs e)
        {
            this.PreviewFolded = !this.PreviewFolded;
            if (PreviewFolded)
                this.pictureFoldPreview.Image = Properties.Resources.rightarrow_t;
            else
                this.pictureFoldPreview.Image = Properties.Resources.downarrow_t;
            this.ResizePanels();
        }

        private void pictureFoldStats_Click(object sender, System.EventArgs e)
        {
            this.StatsFolded = !this.StatsFolded;
            if (StatsFolded)
                this.pictureFoldStats.Image = Properties.Resources.rightarrow_t;
            else
                this.pictureFoldStats.Image = Properties.Resources.downarrow_t;
            this.ResizePanels();
        }

        private void pictureFoldLog_Click(object sender, System.EventArgs e)
        {
            this.LogFolded = !this.LogFolded;
            if (LogFolded)
                this.pictureFoldLog.Image = Properties.Resources.rightarrow_t;
            else
                this.pictureFoldLog.Image = Properties.Resources.downarrow_t;
            this.ResizePanels();
        }

        private void contextMenuListviewLog_Opening(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Copies each selected row as date, type and message separated by spaces, one line per
        /// row. With nothing selected the clipboard receives an empty string.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string str = "";
            foreach (ListViewItem item in listviewLog.SelectedItems)
            {
                str += string.Format("{0} {1} {2}\n", item.SubItems[0].Text, item.SubItems[1].Text, item.SubItems[2].Text);
            }
            Clipboard.SetData(DataFormats.Text, str);
        }

        /// <summary>
        /// The name is passed to EncoderControl before the lookup. If it matches no output, for
        /// example a null name while the list has no selection, SelectedOutput keeps its earlier
        /// value.
        /// </summary>
        private void comboBoxPreviewOutput_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string outputName = (string)comboBoxPreviewOutput.SelectedItem;
            EncoderControl.SetPreviewedOutput(outputName);
            foreach (JobFile.Output o in JobFile.JobMan.jobMan.selectedJob.OutputSection.Outputs)
            {
                if (o.Name == outputName)
                {
                    SelectedOutput = o;
                    break;
                }
            }
            // Rebuilds the audience list for the newly chosen output. When this handler was fired
            // by a rebuild already in progress, the call returns at once.
            UpdateComboBoxes();
        }

        private void comboBoxPreviewAudiences_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // As with the output, the chosen audience is kept so the next refresh shows it again.
            string audienceName = (string)comboBoxPreviewAudiences.SelectedItem;
            EncoderControl.SetPreviewedAudience(audienceName);
            // The encoder is told the audience name even when there is no output to look it up in.
            if (SelectedOutput == null)
                return;
            foreach (JobFile.Audience a in SelectedOutput.Audiences)
            {
                if (a.Name == audienceName)
                {
                    SelectedAudience = a;
                    break;
                }
            }
        }

        /// <summary>
        /// Clears the rows and resets all three counters so the summary starts again from zero.
        /// </summary>
        private void buttonClearLog_Click(object sender, System.EventArgs e)
        {
            listviewLog.Items.Clear();
            Errors = 0;
            Warnings = 0;
            Infos = 0;
            UpdateLogSummary();
        }
    }
}
