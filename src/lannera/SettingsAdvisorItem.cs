/*
 * Three WinForms pieces are defined here. The first is a one-row advisor message showing a
 * severity icon, an "SA" code and a title, and it can blink for critical items. The second is a
 * progress strip that switches between a standard ProgressBar and a tiled animated image. The
 * third is a text window that shows message details. All advisor items share one static details
 * window through LastErrorForm, and they reuse it while its IsOpen flag is true. Item ordering
 * comes from a static serial counter that SortOrder combines with severity. Both timers are
 * System.Windows.Forms.Timer instances, so their ticks run on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lannera.Properties;

namespace lannera
{
    public class SettingsAdvisorItem : UserControl
    {
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.PictureBox pictureDetails;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label labelCode;

        /// <summary>
        /// Declaration order is not the display rank. SortOrder ranks CRITICAL, ERROR, ALERT,
        /// WARNING, INFO from highest to lowest.
        /// </summary>
        public enum SeverityEnum
        {
            INFO,
            WARNING,
            ERROR,
            ALERT,
            CRITICAL,
        }
        public SeverityEnum Severity;

        /// <summary>
        /// Within this class, only GUI_AUDIENCE changes behaviour, through the size, context menu
        /// and anchor settings in the constructor.
        /// </summary>
        public enum StickyEnum
        {
            NORMAL,
            STICKY,
            GUI_AUDIENCE,
        }
        public StickyEnum Sticky;

        public int Code;
        public String Title;
        public String Details;

        /// <summary>
        /// Counts icon toggles since the last ResetBlink. The tick handler stops blinking once this
        /// exceeds 10.
        /// </summary>
        int CriticalErrorBlinkTimerCount = 0;
        System.Windows.Forms.Timer CriticalErrorBlinkTimer;

        /// <summary>
        /// Shared by every instance and bumped once per construction, so serial numbers rise in
        /// creation order and are never repeated within a run.
        /// </summary>
        static int NextSerialNumber = 0;
        public int SerialNumber;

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
            this.components = new System.ComponentModel.Container();
            this.labelMessage = new System.Windows.Forms.Label();
            this.pictureDetails = new System.Windows.Forms.PictureBox();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.labelCode = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelMessage.AutoEllipsis = true;
            this.labelMessage.Location = new System.Drawing.Point(73, 2);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(484, 23);
            this.labelMessage.TabIndex = 1;
            this.labelMessage.Text = "Test message";
            // 
            // pictureDetails
            // 
            this.pictureDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureDetails.Image = global::lannera.Properties.Resources.rp_help_norm_16;
            this.pictureDetails.Location = new System.Drawing.Point(563, 0);
            this.pictureDetails.Name = "pictureDetails";
            this.pictureDetails.Size = new System.Drawing.Size(16, 17);
            this.pictureDetails.TabIndex = 3;
            this.pictureDetails.TabStop = false;
            this.toolTip1.SetToolTip(this.pictureDetails, "详细");
            this.pictureDetails.Visible = false;
            this.pictureDetails.MouseLeave += new System.EventHandler(this.pictureDetails_MouseLeave);
            this.pictureDetails.Click += new System.EventHandler(this.pictureDetails_Click);
            this.pictureDetails.MouseEnter += new System.EventHandler(this.pictureDetails_MouseEnter_1);
            // 
            // pictureBox
            // 
            this.pictureBox.Image = global::lannera.Properties.Resources.rp_new_norm_16;
            this.pictureBox.Location = new System.Drawing.Point(4, 1);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(20, 17);
            this.pictureBox.TabIndex = 0;
            this.pictureBox.TabStop = false;
            // 
            // labelCode
            // 
            this.labelCode.Location = new System.Drawing.Point(30, 2);
            this.labelCode.Name = "labelCode";
            this.labelCode.Size = new System.Drawing.Size(46, 23);
            this.labelCode.TabIndex = 4;
            this.labelCode.Text = "SA1024";
            // 
            // SettingsAdvisorItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelCode);
            this.Controls.Add(this.pictureDetails);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.pictureBox);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SettingsAdvisorItem";
            this.Size = new System.Drawing.Size(582, 20);

            ((System.ComponentModel.ISupportInitialize)(this.pictureDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// One details window is shared by all items, so clicking details on any item refills that
        /// window instead of opening a second one.
        /// </summary>
        private static GenericErrorForm LastErrorForm = null;

        public SettingsAdvisorItem(StickyEnum sticky,
                                   SeverityEnum severity, int code,
                                   String title, String details)
        {
            // The serial is taken before anything else, so an item whose construction fails later
            // has still used up a number.
            SerialNumber = NextSerialNumber++;

            InitializeComponent();

            Sticky = sticky;
            Severity = severity;
            Code = code;
            Title = title;
            Details = details;

            // There is no default branch. A value outside the enum keeps the placeholder image
            // assigned in InitializeComponent.
            switch (severity)
            {
                case SeverityEnum.ERROR:
                    pictureBox.Image = Properties.Resources.rp_error_norm_16;
                    break;
                case SeverityEnum.WARNING:
                    pictureBox.Image = Properties.Resources.rp_warn_norm_16;
                    break;
                case SeverityEnum.ALERT:
                    pictureBox.Image = Properties.Resources.rp_alert_norm_16;
                    break;
                case SeverityEnum.INFO:
                    pictureBox.Image = Properties.Resources.rp_info_norm_16;
                    break;
                case SeverityEnum.CRITICAL:
                    pictureBox.Image = Properties.Resources.rp_critical_norm_16;
                    break;
            }
            // The d3 format sets a minimum of three digits, not a maximum. Code 7 gives "SA007"
            // and code 1024 gives "SA1024".
            labelCode.Text = String.Format("SA{0:d3}", code);
            labelMessage.Text = title;

            if (sticky == StickyEnum.GUI_AUDIENCE)
            {
                // Size and MinimumSize are set to the same value, so the row cannot shrink below
                // 475x35.
                this.MinimumSize = this.Size = new Size(475, 35);
                this.ContextMenu = null;
                this.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            }

            // Only CRITICAL items start blinking when they are created.
            if (severity == SeverityEnum.CRITICAL)
            {
                ResetBlink();
            }
        }

        /// <summary>
        /// The severity rank sits in bits 24 and up, and the serial fills the low bits. CRITICAL
        /// serial 5 gives 0x0a000005, which beats ERROR serial 5 at 0x09000005. Within one
        /// severity, newer items get larger values. The ranking holds only while serials stay below
        /// 0x01000000. An unknown severity returns 0, the lowest value.
        /// </summary>
        public int SortOrder()
        {
            switch (Severity)
            {
                case SeverityEnum.CRITICAL:
                    return 0x0a000000 | SerialNumber;
                case SeverityEnum.ERROR:
                    return 0x09000000 | SerialNumber;
                case SeverityEnum.ALERT:
                    return 0x08000000 | SerialNumber;
                case SeverityEnum.WARNING:
                    return 0x07000000 | SerialNumber;
                case SeverityEnum.INFO:
                    return 0x06000000 | SerialNumber;
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Any existing timer is disposed first so that a restart never leaves two timers toggling
        /// the icon. The count is reset afterwards, which is fine because ticks only arrive later
        /// on the UI thread.
        /// </summary>
        public void ResetBlink()
        {
            if (this.CriticalErrorBlinkTimer != null)
            {
                this.CriticalErrorBlinkTimer.Dispose();
                this.CriticalErrorBlinkTimer = null;
            }
            this.CriticalErrorBlinkTimer = new System.Windows.Forms.Timer();
            this.CriticalErrorBlinkTimer.Interval = 500;
            this.CriticalErrorBlinkTimer.Tick += new System.EventHandler(this.CriticalErrorBlinkTimer_Tick);
            this.CriticalErrorBlinkTimer.Start();

            this.CriticalErrorBlinkTimerCount = 0;
        }

        /// <summary>
        /// With a 500 ms interval, counts 0 to 10 each toggle once, giving 11 toggles in about 5.5
        /// s. The twelfth tick sees 11, stops the timer and ends the blinking.
        /// </summary>
        private void CriticalErrorBlinkTimer_Tick(object sender, EventArgs e)
        {
            Log.LogTimerCall("CriticalErrorBlinkTimer_Tick");
            // Severity is a public field, so it may change after construction. In that case ticks
            // return early and do nothing.
            if (Severity != SeverityEnum.CRITICAL)
            {
                return;
            }
            if (this.CriticalErrorBlinkTimerCount > 10)
            {
                this.CriticalErrorBlinkTimer.Dispose();
                this.CriticalErrorBlinkTimer = null;
                // Eleven toggles starting from visible leave the icon hidden, so it is forced back
                // to visible here.
                pictureBox.Visible = true;
                return;
            }
            this.CriticalErrorBlinkTimerCount++;
            pictureBox.Visible = !pictureBox.Visible;
        }

        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // This needs the item to have a parent. It takes the control out of its container but
            // does not dispose it.
            this.Parent.Controls.Remove(this);
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Only Yes removes the item. No and Cancel leave it in place.
            if (MessageBox.Show("您确定想删除这条信息吗？",
                                "需要用户确认",
                                MessageBoxButtons.YesNoCancel) == DialogResult.Yes)
            {
                this.Parent.Controls.Remove(this);
            }
        }

        private void pictureDetails_MouseEnter_1(object sender, System.EventArgs e)
        {
            this.pictureDetails.Image = global::lannera.Properties.Resources.rp_help_over16;
        }

        private void pictureDetails_MouseLeave(object sender, EventArgs e)
        {
            this.pictureDetails.Image = global::lannera.Properties.Resources.rp_help_norm_16;
        }

        private void pictureCopyToClipboard_Click(object sender, EventArgs e)
        {
            // Copies the full Details text, not the Title shown in the row.
            Clipboard.SetData(DataFormats.Text, Details);
            MessageBox.Show("信息已经复制到剪切板", "Message copied");
        }

        private void pictureDetails_Click(object sender, EventArgs e)
        {
            String title = "Settings Advisor Message Details";
            String errors = Details;

            // IsOpen is cleared when the window closes. A closed window is therefore replaced with
            // a new one, never reactivated.
            if ((LastErrorForm != null) &&
                (LastErrorForm.IsOpen))
            {
                // A reused window gets the English title held in title. A newly created window
                // gets the title passed to its constructor instead.
                LastErrorForm.SetContents(title, errors);
                LastErrorForm.Activate();
            }
            else
            {
                // Passing false makes the constructor call Show, so this returns immediately and
                // the window stays non-modal.
                LastErrorForm = new GenericErrorForm("错误信息", errors, false);
            }
        }
    }

    partial class ProgressBarControl
    {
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
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.Location = new System.Drawing.Point(0, 0);
            this.progressBar.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(600, 18);
            this.progressBar.TabIndex = 0;
            // 
            // ProgressBarControl
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.progressBar);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ProgressBarControl";
            this.Size = new System.Drawing.Size(600, 18);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.InfiniteProgressBar_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }

    public partial class ProgressBarControl : UserControl
    {
        /// <summary>
        /// Step indexes Images, and Body holds the frame currently being drawn.
        /// </summary>
        System.Windows.Forms.Timer  AnimationTimer;
        bool    ShowInfiniteProgressBar = true;
        Image   Head;
        Image   Tail;
        Image   Body;
        Image[] Images;
        int    Step;

        private System.Windows.Forms.ProgressBar progressBar;
        private System.ComponentModel.IContainer components = null;

        public ProgressBarControl()
        {
            InitializeComponent();

            // The timer runs for the control's whole life, including in finite mode, where Animate
            // simply returns.
            AnimationTimer = new System.Windows.Forms.Timer();
            AnimationTimer.Interval = 50;
            AnimationTimer.Tick += new EventHandler(this.Animate);
            AnimationTimer.Start();

            Head = Properties.Resources.lh_buffermeter_endcap;
            Tail = Properties.Resources.rh_buffermeter_endcap;
            // Ten frames at a 50 ms tick give one animation cycle every 500 ms.
            Images = new Image[10];
            Images[0] = Properties.Resources.buffermeter_f01;
            Images[1] = Properties.Resources.buffermeter_f02;
            Images[2] = Properties.Resources.buffermeter_f03;
            Images[3] = Properties.Resources.buffermeter_f04;
            Images[4] = Properties.Resources.buffermeter_f05;
            Images[5] = Properties.Resources.buffermeter_f06;
            Images[6] = Properties.Resources.buffermeter_f07;
            Images[7] = Properties.Resources.buffermeter_f08;
            Images[8] = Properties.Resources.buffermeter_f09;
            Images[9] = Properties.Resources.buffermeter_f10;

            Body = Images[0];

            // This hides the ProgressBar and selects the animated mode. ShowInfiniteProgressBar is
            // already true, so no repaint is requested here.
            this.SetProgressBar(false, 0, 0);

            this.LocationChanged += new System.EventHandler(this.ProgressBarControl_LocationChanged);
        }

        private void ProgressBarControl_LocationChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Advances one frame per tick, wrapping from 9 back to 0, then invalidates so Paint draws
        /// the new frame.
        /// </summary>
        private void Animate(object sender, EventArgs ea)
        {
            Log.LogTimerCall("Animate");
            if (ShowInfiniteProgressBar == false)
            {
                return;
            }
            Step++;
            if (Step >= Images.Length)
            {
                Step = 0;
            }
            Body = Images[Step];
            this.Invalidate();
        }

        private void InfiniteProgressBar_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Tiles are placed at x + Head.Width for x = 0, Body.Width, and so on while x &lt; Width.
        /// With Width 600 and a 10 px body, the last tile starts at 590 + Head.Width, past the
        /// right edge, so the control clips it. The tail is drawn last, over the end of the tiles.
        /// </summary>
        private void InfiniteProgressBar_Paint(object sender, PaintEventArgs e)
        {
            if (ShowInfiniteProgressBar == true)
            {
                Graphics g = e.Graphics;

                g.DrawImage(Head, new Rectangle(0, 0, Head.Width, Head.Height));

                for (int x = 0; x < this.Width; x += Body.Width)
                {
                    g.DrawImage(Body, new Rectangle(x + Head.Width, 0, Body.Width, Body.Height));
                }

                g.DrawImage(Tail, new Rectangle(this.Width - Tail.Width, 0, Tail.Width, Tail.Height));
            }
        }

        /// <summary>
        /// Finite mode shows the standard ProgressBar with value out of maxValue. Infinite mode
        /// hides it and shows the animated strip instead.
        /// </summary>
        public void SetProgressBar(bool finite, int value, int maxValue)
        {
            bool oldval = this.ShowInfiniteProgressBar;
            if (finite)
            {
                this.ShowInfiniteProgressBar = false;
                // Maximum is set before Value so the value is checked against the new maximum.
                // ProgressBar throws ArgumentOutOfRangeException for a value outside Minimum to
                // Maximum.
                this.progressBar.Maximum = maxValue;
                this.progressBar.Value = value;
                this.progressBar.Visible = true;
            }
            else
            {
                this.progressBar.Visible = false;
                this.ShowInfiniteProgressBar = true;
            }
            // A repaint is needed only when the mode changes. Updates to a finite value are
            // redrawn by the ProgressBar itself.
            if (this.ShowInfiniteProgressBar != oldval)
            {
                this.Invalidate();
            }
        }
    }

    public class GenericErrorForm : LocationPersistentForm
    {
        /// <summary>
        /// Set in the constructor and cleared by both the close button and FormClosed.
        /// SettingsAdvisorItem reads it to decide whether it can reuse this window.
        /// </summary>
        public bool IsOpen = false;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textErrors;
        private System.Windows.Forms.Button buttonClose;

        /// <summary>
        /// The form shows itself. With modal set to true, the constructor blocks inside ShowDialog
        /// until the window closes.
        /// </summary>
        public GenericErrorForm(string title, string errors, bool modal)
        {
            InitializeComponent();
            // Replaces the icon loaded from resources in InitializeComponent.
            this.Icon = SKU.BrandedIcon;
            IsOpen = true;

            this.SetContents(title, errors);

            if (modal)
            {
                this.ShowDialog();
            }
            else
            {
                this.Show();
            }
        }

        public void SetContents(string title, string errors)
        {
            this.Text = title;
            // A multiline TextBox needs CRLF to break lines, so bare LF is widened. The errors
            // argument must not be null.
            this.textErrors.Text = errors.Replace("\n", "\r\n");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            IsOpen = false;
            this.Close();
        }

        private void GenericErrorForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            IsOpen = false;
        }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GenericErrorForm));
            this.label1 = new System.Windows.Forms.Label();
            this.textErrors = new System.Windows.Forms.TextBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "错误:";
            // 
            // textErrors
            // 
            this.textErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textErrors.BackColor = System.Drawing.Color.White;
            this.textErrors.Location = new System.Drawing.Point(12, 25);
            this.textErrors.Multiline = true;
            this.textErrors.Name = "textErrors";
            this.textErrors.ReadOnly = true;
            this.textErrors.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textErrors.Size = new System.Drawing.Size(559, 124);
            this.textErrors.TabIndex = 2;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(496, 155);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "关闭(&C)";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // GenericErrorForm
            // 
            this.AcceptButton = this.buttonClose;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(583, 190);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.textErrors);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GenericErrorForm";
            this.SaveKey = "LoadErrorsDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "无法加载文件";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.GenericErrorForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
